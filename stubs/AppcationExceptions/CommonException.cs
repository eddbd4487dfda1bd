// Stand-in for the product's AppcationExceptions library: the error the data layer reports.
using System;

namespace AppcationExceptions
{
    public class CommonException : Exception
    {
        public CommonException(string message) : base(message)
        {
        }
    }
}

// Stand-in for the product's Translator library: the texts shown for errors.
using System;
using AppcationExceptions;

namespace Translator
{
    public class ExceptionTranslator
    {
        public static string Translate(CommonException ex)
        {
            return ex.Message;
        }

        public static string UnknowException(Exception ex)
        {
            return "Lỗi không xác định: " + ex.Message;
        }
    }
}

// Stand-in for the product's Communication library: the contracts between the host (Mainframe),
// its modules and their functions, and the id formatting they share.
using System.Collections.Generic;

namespace Communication.Module
{
    public interface IModule
    {
        string ModuleID { get; }
        string ModuleName { get; }
    }
}

namespace Communication.Function
{
    public interface IFunction
    {
        string FunctionName { get; }
    }
}

namespace Communication.Mainframe
{
    public interface IMainframe
    {
        Entities.UserEntity getUser();
        void setCaptionWindow(string caption);
        IList<Communication.Module.IModule> getListModuleByLicenseKey();
    }
}

namespace Communication.Commons.Defines
{
    public class FunctionCommon
    {
        /// <summary>
        /// The id as 8 digits with leading zeros, so text order follows id order.
        /// </summary>
        public static string IntIdToString(int id)
        {
            return id.ToString("00000000");
        }
    }
}

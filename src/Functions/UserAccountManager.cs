/*
 * Defines the admin-only function for managing system accounts. It uses the same
 * logged-in-and-administrator gate as the module registration function, and on start it shows
 * UserAccountManagerForm through the owning module.
 */
using BaseImplementModule.Commons.Functions;
using ModuleManager.Functions.Forms;

namespace ModuleManager.Functions
{
    public class UserAccountManager:AbsFunction
    {
        #region AbsFunction Members

        public override bool InitStartFunction(string funcId)
        {
            Entities.UserEntity userEntity = this.Module.Mainframe.getUser();
            if (userEntity == null || !AccessPermissionManager.Permission.IsAdmin())
            {
                return false;
            }
            return true;
        }

        #endregion

        #region IFunction Members

        public override string Description
        {
            get { return "Chức năng các tài khoản hệ thống"; }
        }

        public override string FunctionID
        {
            // This is the same constant that ModuleManagerModule.StartFunctionID returns, which
            // makes this the function the module starts with.
            get { return Commons.Constants.USER_ACCOUNT_MANAGER_ID; }
        }

        public override string FunctionName
        {
            get { return "Tài khoản"; }
        }

        public override void start()
        {
            this.Module.Show(typeof(UserAccountManagerForm));
        }

        #endregion
    }
}

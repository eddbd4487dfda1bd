/*
 * Defines an admin-only function that opens the module registration form. InitStartFunction lets
 * it start only when a user is logged in and the permission check reports an administrator. start
 * then shows ModuleRegisterForm through the owning module.
 */
using BaseImplementModule.Commons.Functions;
using ModuleManager.Functions.Forms;

namespace ModuleManager.Functions
{
    public class ModuleManager:AbsFunction
    {
        #region AbsFunction Members

        public override bool InitStartFunction(string funcId)
        {
            Entities.UserEntity userEntity = this.Module.Mainframe.getUser();
            // Because of short-circuit order, IsAdmin is not consulted when no user is returned;
            // the user entity is used only for this null check.
            if (userEntity == null || !AccessPermissionManager.Permission.IsAdmin())
            {
                return false;
            }
            return true;
        }
        protected override void Init()
        {
            
        }

        #endregion

        #region IFunction Members
        public override string Description
        {
            get { return "Đăng ký license key"; }
        }

        public override string FunctionID
        {
            get { return Commons.Constants.MODULE_MANAGER_FUNCTION_ID; }
        }

        public override string FunctionName
        {
            get { return "Đăng ký module"; }
        }

        public override void start()
        {
            // The form is chosen by its type, so the owning module decides how the instance is
            // created and shown.
            this.Module.Show(typeof(ModuleRegisterForm));
                    }
        #endregion
    }
}

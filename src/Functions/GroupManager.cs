/*
 * Registers the function for managing user groups. It supplies its ID, name and description, lets
 * it start only for a logged-in admin, and opens GroupManagerForm when started.
 */
using BaseImplementModule.Commons.Functions;
using ModuleManager.Functions.Forms;
using Entities;
using Monitors;
using ISevicesLib;
using ISevicesLib.Factories;
namespace ModuleManager.Functions
{
    public class GroupManager : AbsFunction
    {
        #region override method
        /// <summary>
        /// Needs no setup, so the override is empty.
        /// </summary>
        protected override void Init()
        {
        }

        /// <summary>
        /// Returns false when no user is logged in or the permission check reports a non-admin. The
        /// funcId argument is not consulted.
        /// </summary>
        public override bool InitStartFunction(string funcId)
        {
            UserEntity user = this.Module.Mainframe.getUser();
            if (user == null || !AccessPermissionManager.Permission.IsAdmin())
            {                
                return false;
            }
            else
                return true;
        }
        #endregion

        #region inherit methods
        public override string Description
        {
            get { return "Quản lý nhóm người dùng hệ thống"; }
        }

        public override string FunctionID
        {
            get { return Commons.Constants.GROUP_MANAGER_FUNCTION_ID; }
        }

        public override string FunctionName
        {
            get { return "Nhóm người dùng"; }
        }

        public override void start()
        {
            this.Module.Show(typeof(GroupManagerForm));
        }
        #endregion
    }
}

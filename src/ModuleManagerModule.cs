/*
 * Describes the administration module to its host: its ID, display name, description, icon, help
 * file, keyboard shortcut and starting function. InitModule runs the base setup and then gives the
 * module its own FormSpaceHolder, and checkLicenseKey returns true.
 */
using BaseImplementModule.Commons.Module;
using System.Drawing;
using BaseImplementModule.Commons.Forms;
using Entities;
using System.Windows.Forms;

namespace ModuleManager
{
    public class ModuleManagerModule:AbstractModule
    {
        /// <summary>
        /// Names UserAccountManager's FunctionID, so account management is the function this module
        /// starts with.
        /// </summary>
        public override string StartFunctionID
        {
            get { return Commons.Constants.USER_ACCOUNT_MANAGER_ID; }
        }

        protected override void InitModule()
        {
            base.InitModule();
            // Because this assignment comes after base.InitModule, this new FormSpaceHolder is the
            // one left in place, even if the base call set one.
            this.FormSpaceHolder = new FormSpaceHolder();            
        }
        #region IModule Members

        public override Image getModuleIcon()
        {
            return Properties.Resources.file_locked_48x48;
        }

        public override string ModuleID
        {
            get { return Commons.Constants.MODULE_ID; }
        }

        public override string ModuleName
        {
            get { return "Quản trị"; }
        }

        public override string Description
        {
            get { return "Chức năng quản lý module"; }
        }

        public override string FileHelp
        {
            // The help file is given as a bare file name with no directory part.
            get { return "help.html"; }
        }


        #endregion

        public override bool checkLicenseKey()
        {
            return true;
        }

        public override Shortcut ShortCutKey
        {
            get
            {
                return Shortcut.CtrlH;
            }
        }
    }
}

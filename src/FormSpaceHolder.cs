/*
 * Hosts a module's function forms in a panel under a header that has one button per function.
 * Clicking a button asks the module to activate the matching function id. Init tags each function
 * with its button, so the module's activate and deactivate events can highlight or clear that
 * button. Load subscribes the title updates, so the header label shows the last activated module
 * and function. Module must be available before Init runs and before the form loads, because both
 * subscribe to its events.
 */
using System;
using System.Windows.Forms;

using BaseImplementModule.Commons.Forms;
using CommonVariables;
using Communication.Function;
using Communication.Module;


namespace ModuleManager
{
    public partial class FormSpaceHolder : BaseFormSpaceHolder
    {
        /// <summary>
        /// Child forms added through this collection are placed inside panel_FormHolder.
        /// </summary>
        public override Control.ControlCollection FormContainer
        {
            get { return panel_FormHolder.Controls; }
        }
        #region Global Variables


        /// <summary>
        /// Both names start empty, so if only a module named M has been activated, the title reads
        /// "M - ".
        /// </summary>
        private string functionName = "";
        private string moduleName = "";

        #endregion

        #region Constructor
        public FormSpaceHolder()
        {
            
            InitializeComponent();
        }
        #endregion

        #region Get Function Name, Module Name and Set Title
        //Get function name that active in module
        private void Module_OnActiveModule(object sender, EventArgs e)
        {
            IModule module = sender as IModule;
            moduleName = module.ModuleName;
            this.setModuleTitle();
        }
        private void Module_OnActiveFunction(object sender, EventArgs e)
        {
            IFunction function = sender as IFunction;
            functionName = function.FunctionName;
            this.setModuleTitle();
        }
        public void setModuleTitle()
        {
            lb_FunctionTitle.Text = moduleName + " - " + functionName;
        }

        #endregion
        #region EventHandler Function Click
        private void bt_GroupManager_Click(object sender, EventArgs e)
        {
            Module.activeWithFunction(Commons.Constants.GROUP_MANAGER_FUNCTION_ID);
        }

        private void bt_ModuleRegister_Click(object sender, EventArgs e)
        {
            Module.activeWithFunction(Commons.Constants.MODULE_MANAGER_FUNCTION_ID);
        }

        private void bt_AccountManager_Click(object sender, EventArgs e)
        {
            Module.activeWithFunction(Commons.Constants.USER_ACCOUNT_MANAGER_ID);
        }
        #endregion

         
        /// <summary>
        /// These handlers are added alongside the ones attached in Init, so one activation event
        /// both updates the title and highlights the button.
        /// </summary>
        private void FormSpaceHolder_Load(object sender, EventArgs e)
        {
            Module.OnActiveFunction += new EventHandler(Module_OnActiveFunction);
            Module.OnActiveModule += new EventHandler(Module_OnActiveModule);
        }

        /// <summary>
        /// The Tag links each function to its button, and the two handlers below read it back, so a
        /// function whose Tag is not a CommandLink is skipped.
        /// </summary>
        public override void Init()
        {
            this.Module.getFunctionWithId(Commons.Constants.GROUP_MANAGER_FUNCTION_ID).Tag = bt_GroupManager;
            this.Module.getFunctionWithId(Commons.Constants.MODULE_MANAGER_FUNCTION_ID).Tag = bt_ModuleRegister;
            this.Module.getFunctionWithId(Commons.Constants.USER_ACCOUNT_MANAGER_ID).Tag = bt_AccountManager;

            this.Module.OnActiveFunction += new EventHandler(Module_OnActiveFunction1);
            this.Module.OnUnActiveFunction += new EventHandler(Module_OnUnActiveFunction);
        }

        /// <summary>
        /// The property keeps no state of its own: get and set go straight to the object returned
        /// by EnvironmentVars.getEnvironmentVars.
        /// </summary>
        public DllProductCodeGenerator.ProductCode LicenseKey
        {
            get
            {
                EnvironmentVars env = EnvironmentVars.getEnvironmentVars();
                return env.LicenseKey;
            }
            set
            {
                EnvironmentVars env = EnvironmentVars.getEnvironmentVars();
                env.LicenseKey = value;
            }
        }

        public DllProductCodeGenerator.ProductCode getLicenseKey()
        {
            return LicenseKey;
        }

        /// <summary>
        /// Clears the highlight on the button tagged in Init, and ignores senders that are not
        /// AbsFunction or have no CommandLink tag.
        /// </summary>
        private void Module_OnUnActiveFunction(object sender, EventArgs e)
        {
            BaseImplementModule.Commons.Functions.AbsFunction func = sender as BaseImplementModule.Commons.Functions.AbsFunction;
            if (func == null) return;
            GenericCommandLink.CommandLink comLink = func.Tag as GenericCommandLink.CommandLink;
            if (comLink == null) return;
            comLink.setActive(false);
        }

        /// <summary>
        /// Mirrors the deactivate handler but sets the tagged button active.
        /// </summary>
        private void Module_OnActiveFunction1(object sender, EventArgs e)
        {
            BaseImplementModule.Commons.Functions.AbsFunction func = sender as BaseImplementModule.Commons.Functions.AbsFunction;
            if (func == null) return;
            GenericCommandLink.CommandLink comLink = func.Tag as GenericCommandLink.CommandLink;
            if (comLink == null) return;
            comLink.setActive(true);
        }
    }
}

// Stand-in for the product's BaseImplementModule library: the base of a module that the host
// loads. It finds and starts the module's functions and places their forms in the module's
// FormSpaceHolder.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BaseImplementModule.Commons.Forms;
using BaseImplementModule.Commons.Functions;
using Communication.Mainframe;
using Communication.Module;

namespace BaseImplementModule.Commons.Module
{
    public abstract class AbstractModule : IModule
    {
        private BaseFormSpaceHolder formSpaceHolder;
        private AbsFunction currentFunction;
        private readonly List<AbsFunction> functions = new List<AbsFunction>();
        private readonly Dictionary<Type, BaseForm> forms = new Dictionary<Type, BaseForm>();

        public abstract string ModuleID { get; }
        public abstract string ModuleName { get; }
        public abstract string Description { get; }
        public abstract string FileHelp { get; }
        public abstract string StartFunctionID { get; }
        public abstract Image getModuleIcon();
        public abstract bool checkLicenseKey();

        public virtual Shortcut ShortCutKey
        {
            get { return Shortcut.None; }
        }

        public event EventHandler OnActiveModule;
        public event EventHandler OnActiveFunction;
        public event EventHandler OnUnActiveFunction;

        public IMainframe Mainframe { get; set; }

        public BaseFormSpaceHolder FormSpaceHolder
        {
            get { return this.formSpaceHolder; }
            set
            {
                this.formSpaceHolder = value;
                if (value != null)
                    value.Module = this;
            }
        }

        public IList<AbsFunction> Functions
        {
            get { return this.functions; }
        }

        /// <summary>
        /// Creates every concrete function class of the module's assembly.
        /// </summary>
        protected virtual void InitModule()
        {
            foreach (Type type in this.GetType().Assembly.GetTypes())
            {
                if (type.IsAbstract || !typeof(AbsFunction).IsAssignableFrom(type))
                    continue;
                AbsFunction function = (AbsFunction)Activator.CreateInstance(type);
                function.Module = this;
                function.Init();
                this.functions.Add(function);
            }
        }

        /// <summary>
        /// Called by the host once, when it loads the module.
        /// </summary>
        public void init(IMainframe mainframe)
        {
            this.Mainframe = mainframe;
            this.InitModule();
            this.FormSpaceHolder.Init();
        }

        /// <summary>
        /// Called by the host when the module comes to the front: opens the start function.
        /// </summary>
        public void active()
        {
            if (this.OnActiveModule != null)
                this.OnActiveModule(this, EventArgs.Empty);
            this.activeWithFunction(this.StartFunctionID);
        }

        public AbsFunction getFunctionWithId(string id)
        {
            foreach (AbsFunction function in this.functions)
            {
                if (function.FunctionID == id)
                    return function;
            }
            return null;
        }

        public void activeWithFunction(string id)
        {
            AbsFunction function = this.getFunctionWithId(id);
            if (function == null || !function.InitStartFunction(id))
                return;
            if (this.currentFunction != null)
            {
                if (this.currentFunction.IsEditing)
                    return;
                if (this.OnUnActiveFunction != null)
                    this.OnUnActiveFunction(this.currentFunction, EventArgs.Empty);
            }
            this.currentFunction = function;
            function.start();
            if (this.OnActiveFunction != null)
                this.OnActiveFunction(function, EventArgs.Empty);
        }

        public void Show(Type formType)
        {
            this.Show(formType, null);
        }

        /// <summary>
        /// One form per type, created on first use; it replaces the form shown before it.
        /// </summary>
        public void Show(Type formType, object[] args)
        {
            BaseForm form;
            if (!this.forms.TryGetValue(formType, out form))
            {
                form = (BaseForm)Activator.CreateInstance(formType);
                form.Module = this;
                this.forms.Add(formType, form);
                form.connectHandler();
            }
            form.Function = this.currentFunction;
            Control.ControlCollection container = this.FormSpaceHolder.FormContainer;
            if (!container.Contains(form))
            {
                container.Clear();
                form.Dock = DockStyle.Fill;
                container.Add(form);
            }
            if (args != null)
                form.RefreshWithParams(args);
            else
                form.LoadData();
        }
    }
}

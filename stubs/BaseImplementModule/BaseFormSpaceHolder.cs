// Stand-in for the product's BaseImplementModule library: the area a module fills in the host,
// a header for the function buttons above the module's forms.
using System.Drawing;
using System.Windows.Forms;

namespace BaseImplementModule.Commons.Forms
{
    public abstract class BaseFormSpaceHolder : UserControl
    {
        protected Panel headerPanel_FunctionButton;

        protected BaseFormSpaceHolder()
        {
            this.headerPanel_FunctionButton = new Panel();
            this.headerPanel_FunctionButton.Name = "headerPanel_FunctionButton";
            this.headerPanel_FunctionButton.Dock = DockStyle.Top;
            this.headerPanel_FunctionButton.Height = 72;
            this.Controls.Add(this.headerPanel_FunctionButton);
            this.Size = new Size(858, 489);
        }

        public abstract Control.ControlCollection FormContainer { get; }

        public BaseImplementModule.Commons.Module.AbstractModule Module { get; set; }

        public virtual void Init()
        {
        }
    }
}

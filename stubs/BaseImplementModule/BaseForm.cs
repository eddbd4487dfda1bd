// Stand-in for the product's BaseImplementModule library: the base of a form that a module shows
// in its FormSpaceHolder.
using System.Windows.Forms;

namespace BaseImplementModule.Commons.Forms
{
    public class BaseForm : UserControl
    {
        public string FunctionID { get; set; }
        public BaseImplementModule.Commons.Module.AbstractModule Module { get; set; }
        public BaseImplementModule.Commons.Functions.AbsFunction Function { get; set; }

        public Monitors.Monitor Monitor
        {
            get { return Monitors.Monitor.getMonitor(); }
        }

        public virtual void connectHandler()
        {
        }

        public virtual void LoadData()
        {
        }

        public virtual void RefreshWithParams(object[] args)
        {
        }
    }
}

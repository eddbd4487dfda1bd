// Stand-in for the product's BaseImplementModule library: the base of one function of a module.
using Communication.Function;

namespace BaseImplementModule.Commons.Functions
{
    public abstract class AbsFunction : IFunction
    {
        public abstract string FunctionID { get; }
        public abstract string FunctionName { get; }
        public abstract string Description { get; }
        public abstract void start();
        public abstract bool InitStartFunction(string funcId);

        protected internal virtual void Init()
        {
        }

        public BaseImplementModule.Commons.Module.AbstractModule Module { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// While a function is editing, its module does not switch to another function.
        /// </summary>
        public bool IsEditing { get; private set; }

        public void startEdit()
        {
            this.IsEditing = true;
        }

        public void endEdit()
        {
            this.IsEditing = false;
        }
    }
}

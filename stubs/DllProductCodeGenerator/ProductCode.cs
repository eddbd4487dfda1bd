// Stand-in for the product's licence-key library. It refuses every key: no key is valid here.
namespace DllProductCodeGenerator
{
    public class ProductCode
    {
        private ProductCode()
        {
        }

        /// <summary>
        /// The module the key is for.
        /// </summary>
        public string ModuleID { get; private set; }

        /// <summary>
        /// Reads a key text; null means the key is refused, and this stand-in refuses them all.
        /// </summary>
        public static ProductCode Decode(string keyText)
        {
            return null;
        }
    }
}

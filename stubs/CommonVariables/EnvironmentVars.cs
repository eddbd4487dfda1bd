// Stand-in for the product's CommonVariables library: values shared by every module of the host.
namespace CommonVariables
{
    public class EnvironmentVars
    {
        private static readonly EnvironmentVars instance = new EnvironmentVars();

        public static EnvironmentVars getEnvironmentVars()
        {
            return instance;
        }

        public DllProductCodeGenerator.ProductCode LicenseKey { get; set; }
    }
}

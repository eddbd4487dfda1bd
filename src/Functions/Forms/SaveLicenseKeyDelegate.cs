/*
 * Declares the callback signature that passes a product code along with its key text.
 */
using DllProductCodeGenerator;

namespace ModuleManager.Functions.Forms
{
    public delegate void SaveLicenseKeyDelegate( DllProductCodeGenerator.ProductCode key ,string keyText);
}

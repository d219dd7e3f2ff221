/*
 * Product name that a signed license payload must match exactly.
 */
namespace WELRENEX.Core
{
    public static class LicenseConfiguration
    {
        public const string ProductName = "MyMainApp";
    }
}

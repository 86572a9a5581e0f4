// Stand-in for the maker's licence service, which cannot be reached here: it refuses every
// request, so the product always stays a demo.
namespace PrinoVex.License
{
    public static class LicenseService
    {
        /// <summary>
        /// Whether this machine holds a valid licence: never.
        /// </summary>
        public static bool IsLicensed()
        {
            return false;
        }

        /// <summary>
        /// Asks the service to activate the product with a key: always refused.
        /// </summary>
        public static bool Activate(string product, string key)
        {
            return false;
        }
    }
}

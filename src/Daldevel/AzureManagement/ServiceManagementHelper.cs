using System.Security.Cryptography.X509Certificates;

namespace Daldevel.AzureManagement
{
    public static class ServiceManagementHelper
    {
        /// <summary>
        /// A channel authenticated by the management certificate with that thumbprint, looked
        /// for in the personal store of the user, then of the machine; null when it is in
        /// neither.
        /// </summary>
        public static IServiceManagement CreateServiceManagementChannel(string thumbprint)
        {
            X509Certificate2 certificate = FindCertificate(StoreLocation.CurrentUser, thumbprint) ?? FindCertificate(StoreLocation.LocalMachine, thumbprint);
            return certificate == null ? null : new ServiceManagementChannel();
        }

        private static X509Certificate2 FindCertificate(StoreLocation location, string thumbprint)
        {
            if (string.IsNullOrEmpty(thumbprint))
            {
                return null;
            }

            var store = new X509Store(StoreName.My, location);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint.Replace(" ", string.Empty), false);
                return found.Count > 0 ? found[0] : null;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
            finally
            {
                store.Close();
            }
        }
    }
}

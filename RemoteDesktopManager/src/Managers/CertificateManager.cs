/*
 * Wraps X509Store access to look up, install, delete and export certificates, and decrypts data
 * with a certificate's RSA private key. FindCertificate caches every certificate it finds, keyed
 * by store name, location and thumbprint, in one process-wide table. Entries are never removed,
 * not even by DeleteCertificate. IsCertificateHasPrivateKey and IsValidateCertificate both go
 * through that cache.
 */
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class CertificateManager
    {
        #region Members

        /* Static member(s) */
        private static readonly Hashtable certificateCache = new Hashtable();

        #endregion

        #region Public methods

        /* Static method(s) */
        public static X509Certificate2 FindCertificate(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            // The cache table is also the lock, and the lock covers the store search, so
            // concurrent lookups run one at a time. Only hits are cached; a miss searches the
            // store again on every call.
            lock (certificateCache)
            {
                // Enum names form the key, e.g. "My|CurrentUser|<thumbprint>", so the same
                // thumbprint in another store or location gets its own entry.
                string cacheKey = storeName + "|" + storeLocation + "|" + thumbprint;
                if (certificateCache.ContainsKey(cacheKey))
                    return certificateCache[cacheKey] as X509Certificate2;

                X509Store store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadOnly);
                // validOnly is false, so expired or untrusted certificates are found as well.
                X509Certificate2Collection certificates = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
                store.Close();

                if (certificates.Count > 0)
                {
                    certificateCache[cacheKey] = certificates[0];
                    return certificates[0];
                }

                return null;
            }
        }

        /// <summary>
        /// Exports the private key parameters, which requires an exportable key, and loads them
        /// into a new RSACryptoServiceProvider. The true argument to Decrypt selects OAEP padding,
        /// so the data must have been encrypted with OAEP.
        /// </summary>
        public static byte[] DecryptData(byte[] data, X509Certificate2 certificate)
        {
            var RSA = new RSACryptoServiceProvider();
            var parameters = RSACertificateExtensions.GetRSAPrivateKey(certificate).ExportParameters(true);
            RSA.ImportParameters(parameters);
            return RSA.Decrypt(data, true);
        }

        public static X509Certificate2 InstallCertificate(X509Certificate2 certificate, StoreName storeName, StoreLocation storeLocation)
        {
            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadWrite);
            // Re-imports the certificate from its PFX bytes with MachineKeySet and PersistKeySet,
            // so the private key is kept in the machine key store. The caller gets this new
            // instance, not the one passed in.
            certificate = new X509Certificate2(certificate.Export(X509ContentType.Pfx), (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
            store.Add(certificate);
            store.Close();
            return certificate;
        }

        public static void DeleteCertificate(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadWrite);

            // Compares by plain string equality. Thumbprint is upper-case hex, so a lower-case
            // argument finds nothing and the method returns without removing anything.
            var CAcert = store.Certificates.FirstOrDefault(cert => cert.Thumbprint == thumbprint);
            if (CAcert == null) return;

            store.Remove(CAcert);
            store.Close();
        }

        public static bool IsCertificateHasPrivateKey(string thumbprint)
        {
            if(string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
            {
                return false;
            }
            // Searches only the current user's personal store, whatever store other callers use.
            var cert = FindCertificate(thumbprint, StoreName.My, StoreLocation.CurrentUser);
            return cert != null && cert.HasPrivateKey;
        }

        public static bool IsValidateCertificate(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            if (string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
            {
                return false;
            }

            return FindCertificate(thumbprint, storeName, storeLocation) != null;
        }

        /// <summary>
        /// Any value without its own case, including a value cast from an out-of-range number, maps
        /// to 4096.
        /// </summary>
        public static int KeySizeToInt(CertificateKeySize value)
        {
            switch (value)
            {
                case CertificateKeySize.Size384:
                    return 384;
                case CertificateKeySize.Size512:
                    return 512;
                case CertificateKeySize.Size1024:
                    return 1024;
                case CertificateKeySize.Size2048:
                    return 2048;
                case CertificateKeySize.Size8192:
                    return 8192;
                case CertificateKeySize.Size16384:
                    return 16384;
                default:
                    return 4096;
            }
        }

        public static void SaveToPfx(X509Certificate2 certificate, string fileName, string password)
        {
            if (string.IsNullOrEmpty(fileName) || certificate == null)
            {
                return;
            }

            // An empty password becomes null, so the PFX is exported without a password.
            if (password == string.Empty)
            {
                password = null;
            }

            // File.Create overwrites an existing file of that name.
            using (var stream = System.IO.File.Create(fileName))
            {
                var bytes = certificate.Export(X509ContentType.Pfx, password);

                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
            }
        }

        /// <summary>
        /// Only a parse failure is reported to the user; other exceptions, such as a null argument,
        /// reach the caller.
        /// </summary>
        public static bool ValidateDN(string distinguishedName)
        {
            try
            {
                new X500DistinguishedName(distinguishedName);

                return true;
            }
            catch (CryptographicException exception)
            {
                UIService.ShowValidationMessage(exception.Message);
            }

            return false;
        }

        #endregion
    }
}

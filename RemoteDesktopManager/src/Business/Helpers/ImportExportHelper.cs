using System;
using System.Text;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    /// <summary>Opens export content protected with a master key (both export versions).</summary>
    public static class ImportExportHelper
    {
        public class UnprotectResult
        {
            public SaveResult Result { get; set; }

            public string Data { get; set; }
        }

        /// <summary>
        /// Decrypts content the way the export protected it: version 2 derives a 32-byte key from the
        /// master key text; version 1 used the master key as Base64 key bytes or else as a password.
        /// Throws when no way opens it.
        /// </summary>
        public static UnprotectResult Unprotect(string content, string masterKey)
        {
            if (string.IsNullOrEmpty(content))
                return new UnprotectResult { Result = SaveResult.Success, Data = content };

            var masterKeyString = masterKey ?? string.Empty;
            Exception last = null;

            foreach (var attempt in new Func<string>[]
            {
                () => content.DecryptWithKeyAsUtf8String(Managed.DeriveKey(Encoding.UTF8.GetBytes(masterKeyString), null, 10000, 32)),
                () =>
                {
                    var key = Cryptography.Utils.DecodeFromBase64(masterKeyString);
                    if (key == null)
                        throw new DaldevelCryptoException("The master key is not a key.");
                    return content.DecryptWithKeyAsUtf8String(key);
                },
                () => Managed.DecryptWithPasswordAsUtf8String(content, masterKeyString)
            })
            {
                try
                {
                    var data = attempt();
                    if (data != null)
                        return new UnprotectResult { Result = SaveResult.Success, Data = data };
                }
                catch (Exception ex)
                {
                    last = ex;
                }
            }

            throw new DaldevelCryptoException("The content could not be decrypted with this master key.", last);
        }
    }
}

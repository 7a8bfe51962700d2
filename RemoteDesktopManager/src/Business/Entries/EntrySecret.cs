using System;
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// How the entries keep their passwords when serialized: in memory a password is clear text,
    /// in the XML and JSON it is the "Safe" form obfuscated by UnsafeEncryptionManager (the same
    /// on every machine, so .rdm files move between machines; the data sources add their own
    /// encryption on top).
    /// </summary>
    public static class EntrySecret
    {
        private const string PassPhrase = "Daldevel.RemoteDesktopManager.Business.Connection";

        /// <summary>The stored form of a clear value; null and empty stay as they are.</summary>
        public static string Protect(string clear)
        {
            return string.IsNullOrEmpty(clear) ? clear : UnsafeEncryptionManager.Obfuscate(clear, PassPhrase);
        }

        /// <summary>The clear value of a stored form; a value that is not in the stored form (written by hand) is taken as it is.</summary>
        public static string Unprotect(string stored)
        {
            if (string.IsNullOrEmpty(stored))
            {
                return stored;
            }

            try
            {
                return UnsafeEncryptionManager.Deobfuscate(stored, PassPhrase);
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
            catch (ArgumentException)
            {
                return stored;
            }
        }
    }
}

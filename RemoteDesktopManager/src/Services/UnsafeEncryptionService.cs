using System.IO;
using System.Security.Cryptography.X509Certificates;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class UnsafeEncryptionService : IUnsafeEncryptionService
    {
        /// <summary>
        /// Reports the literal "EncryptionService" rather than the class name, so lookups by
        /// service name must use that string.
        /// </summary>
        public string ServiceName => "EncryptionService";

        /// <summary>
        /// CalculateMD5 accepts either raw bytes or a string and returns the result as text.
        /// </summary>
        public string CalculateMD5(byte[] image)
        {
            return UnsafeEncryptionManager.CalculateMD5(image);
        }

        public string CalculateMD5(string value)
        {
            return UnsafeEncryptionManager.CalculateMD5(value);
        }

        public string CreateHash(string value)
        {
            return UnsafeEncryptionManager.CreateHash(value);
        }

        public byte[] Deobfuscate(byte[] data, string passPhrase)
        {
            return UnsafeEncryptionManager.Deobfuscate(data, passPhrase);
        }

        public string Deobfuscate(string cipherText, string passPhrase)
        {
            return UnsafeEncryptionManager.Deobfuscate(cipherText, passPhrase);
        }

        public string DecryptWithSalt(string cipherText, string passPhrase, string saltValue)
        {
            return UnsafeEncryptionManager.DecryptWithSalt(cipherText, passPhrase, saltValue);
        }

        public byte[] DecryptWithSalt(byte[] cipherText, string passPhrase, string saltValue)
        {
            return UnsafeEncryptionManager.DecryptWithSalt(cipherText, passPhrase, saltValue);
        }

        public string Obfuscate(string plainText, string passPhrase)
        {
            return UnsafeEncryptionManager.Obfuscate(plainText, passPhrase);
        }

        public Stream Obfuscate(Stream plainText, string passPhrase)
        {
            return UnsafeEncryptionManager.Obfuscate(plainText, passPhrase);
        }

        public string EncryptWithSalt(string plainText, string passPhrase, string saltValue)
        {
            return UnsafeEncryptionManager.EncryptWithSalt(plainText, passPhrase, saltValue);
        }

        public byte[] EncryptWithSalt(byte[] plainText, string passPhrase, string saltValue)
        {
            return UnsafeEncryptionManager.EncryptWithSalt(plainText, passPhrase, saltValue);
        }

        public byte[] GenerateKey()
        {
            return UnsafeEncryptionManager.GenerateKey();
        }

        /// <summary>
        /// The file name, the flag for creating an instance when the file does not exist, and the
        /// optional machine name all pass through unchanged.
        /// </summary>
        public T LoadObjectFromEncryptedFile<T>(string fileName, bool createAnInstanceIfNotExists, string machineName = null)
        {
            return UnsafeEncryptionManager.LoadObjectFromEncryptedFile<T>(fileName, createAnInstanceIfNotExists, machineName);
        }

    }
}

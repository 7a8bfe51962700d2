/*
 * Declares the encryption service: MD5 sums of bytes or text, a hash of text, and string, byte and
 * stream transforms keyed by a passphrase. It also has salted encrypt and decrypt pairs, key
 * generation, and loading an object of any type from an encrypted file.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered UnsafeEncryptionService.
    /// </summary>
    public interface IUnsafeEncryptionService : IService
    {
        string CalculateMD5(byte[] image);
        string CalculateMD5(string value);
        string CreateHash(string value);
        byte[] Deobfuscate(byte[] data, string passPhrase);
        string Deobfuscate(string cipherText, string passPhrase);
        string DecryptWithSalt(string cipherText, string passPhrase, string saltValue);
        byte[] DecryptWithSalt(byte[] cipherText, string passPhrase, string saltValue);
        string Obfuscate(string plainText, string passPhrase);
        Stream Obfuscate(Stream plainText, string passPhrase);
        string EncryptWithSalt(string plainText, string passPhrase, string saltValue);
        byte[] EncryptWithSalt(byte[] plainText, string passPhrase, string saltValue);
        byte[] GenerateKey();
        /// <summary>
        /// createAnInstanceIfNotExists decides what happens when the file is missing. machineName
        /// defaults to null.
        /// </summary>
        T LoadObjectFromEncryptedFile<T>(string fileName, bool createAnInstanceIfNotExists, string machineName = null);
    }
}


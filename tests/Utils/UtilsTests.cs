/*
 * Checks helper libraries by round trips: encryption with a random key or a password, password
 * hashing, password-protected zip files, and copying a string into a fixed native buffer. Each
 * test also feeds a wrong secret or an undersized target and expects a rejection or a truncation.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Daldevel.Compression;
using Daldevel.Cryptography;
using Daldevel.Utils;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.Utils
{
    public class UtilsTests
    {
        [Fact]
        public void KeyAndPasswordEncryptionRoundTripAndRejectWrongSecret()
        {
            byte[] key = Managed.GenerateKey(32);
            string cipher = "secret é".EncryptWithKeyAsBase64String(key);
            Assert.Equal("secret é", cipher.DecryptWithKeyAsUtf8String(key));
            // Decrypting with a second, freshly generated key must throw rather than return wrong
            // text.
            Assert.Throws<DaldevelCryptoException>(() => cipher.DecryptWithKeyAsUtf8String(Managed.GenerateKey(32)));

            // Both calls take the same 10000 as their third argument, so only the password differs
            // in the failing call.
            string byPassword = Managed.EncryptWithPasswordAsBase64String("duo", "pw", 10000);
            Assert.Equal("duo", Managed.DecryptWithPasswordAsUtf8String(byPassword, "pw", 10000));
            Assert.Throws<DaldevelCryptoException>(() => Managed.DecryptWithPasswordAsUtf8String(byPassword, "other", 10000));
        }

        [Fact]
        public void HashedPasswordVerifiesOnlyTheSamePassword()
        {
            byte[] hash = Managed.HashPassword(Daldevel.Cryptography.Utils.StringToUtf8ByteArray("pw"), 10000u);
            Assert.True(Managed.VerifyPassword(Encoding.UTF8.GetBytes("pw"), hash, null));
            // Only the case of one letter differs, so the comparison must be case-sensitive.
            Assert.False(Managed.VerifyPassword(Encoding.UTF8.GetBytes("pW"), hash, null));
        }

        /// <summary>
        /// Runs once with useZipCrypto off and once with it on.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PasswordZipOpensOnlyWithThePassword(bool useZipCrypto)
        {
            // GetTempFileName creates an empty file that the zip helper then writes; the finally
            // block removes it even when an assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                ZipHelper.CreateZipFileFromString(path, "export.csv", "a;b", "pw", useZipCrypto);
                using var zip = new ZipFile(path);
                // Reading the entry before the password is set must fail; ThrowsAny accepts
                // whatever exception type the library raises.
                Assert.ThrowsAny<Exception>(() => new StreamReader(zip.GetInputStream(zip.GetEntry("export.csv"))).ReadToEnd());
                zip.Password = "pw";
                Assert.Equal("a;b", new StreamReader(zip.GetInputStream(zip.GetEntry("export.csv"))).ReadToEnd());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CopyToTruncatesAndTerminatesTheNativeBuffer()
        {
            // AllocHGlobal memory is not collected, so finally frees it.
            IntPtr dest = Marshal.AllocHGlobal(4);
            try
            {
                using (var value = (CString)"abcdef")
                    value.Handle.CopyTo(dest, 4, value.Length + 1);
                Assert.Equal("abc", dest.FromCString());
            }
            finally
            {
                Marshal.FreeHGlobal(dest);
            }
        }
    }
}

using System;

namespace Daldevel.Cryptography
{
    public class DaldevelCryptoException : Exception
    {
        public DaldevelCryptoException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    public class KeyPair
    {
        /// <summary>
        /// PKCS#8 DER of an RSA private key.
        /// </summary>
        public byte[] PrivateKey { get; set; }
    }
}

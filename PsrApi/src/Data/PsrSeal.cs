using System;

namespace PsrApi.Data
{
    public class PsrSeal
    {
        public Guid Id { get; set; }
        public byte[] PublicKey { get; set; }
    }

    public class PsrSealKey
    {
        /// <summary>
        /// The seal's private key, encrypted for the legitimate that asked for it.
        /// </summary>
        public byte[] PrivateKey { get; set; }
    }

    public class PsrSealKeyRelease { }
    public class PsrSealTemplate { }
    public class PsrSealTemplateLegitimate { }
}

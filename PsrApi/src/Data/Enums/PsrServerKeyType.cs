/*
 * Two server key kinds, certificate or PKCS#11; certificate is value 0, the default.
 */
namespace PsrApi.Data.Enums
{
    public enum PsrServerKeyType
    {
        ServerKeyTypeCertificate,

        ServerKeyTypePkcs11,
    }
}

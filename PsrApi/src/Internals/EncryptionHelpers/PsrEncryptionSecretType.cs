/*
 * Encryption secret kinds: private key (0, the default) or password.
 */
namespace PsrApi.Internals.EncryptionHelpers
{
    public enum PsrEncryptionSecretType
    {
        SecretTypePrivateKey,

        SecretTypePassword,
    }
}

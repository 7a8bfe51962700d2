/*
 * Certificate key size choices; values follow declaration order, so Size2048 is 3, not 2048.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CertificateKeySize
    {
        Default,
        Size1024,
        Size16384,
        Size2048,
        Size384,
        Size512,
        Size8192
    }
}

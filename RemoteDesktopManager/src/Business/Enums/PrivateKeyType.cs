/*
 * Seven private key sources numbered 0 to 6; None is 0, so unset fields read None.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum PrivateKeyType
    {
        None,
        ConnectionFile,
        ConnectionPrivateKeyFile,
        ConnectionPrivateVaultFile,
        Data,
        Personal,
        PrivateKeyFile
    }
}

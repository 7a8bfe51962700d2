namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public enum TwoFactorAuthenticationType
    {
        None,
        Duo
    }
}

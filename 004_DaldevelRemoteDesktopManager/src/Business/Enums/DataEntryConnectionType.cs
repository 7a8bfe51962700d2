namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DataEntryConnectionType
    {
        AddOn,
        Generic,
        OTP,
        SecureNote,
        Serial,
        Web
    }
}

/*
 * Nineteen data entry kinds numbered 0 to 18; AddOn is 0 and so the default, Generic is 8 and Wifi
 * is 18.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum DataEntryConnectionType
    {
        AddOn,
        Alarm,
        Bank,
        CreditCard,
        CryptoColdStorage,
        DoorCode,
        DriverLicense,
        EmailAccount,
        Generic,
        Membership,
        OTP,
        Other,
        Passport,
        SafeDeposit,
        SecureNote,
        Serial,
        SocialSecurityNumber,
        Web,
        Wifi
    }
}

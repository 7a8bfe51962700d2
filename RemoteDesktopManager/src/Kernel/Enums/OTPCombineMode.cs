/*
 * Three combine modes; GetInheritedOTPCombineMode falls back to InheritFromSetting, value one.
 */
namespace Daldevel.RemoteDesktopManager.Kernel
{
    public enum OTPCombineMode
    {
        Append,
        InheritFromSetting,
        Prepend
    }
}

/*
 * States of an extension; Missing is value 0, the enum's default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ExtensionStatus
    {
        Missing,
        Obsolete,
        UpToDate
    }
}

/*
 * Five key types numbered 0 to 4; Linux is the default.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum KeyType
    {
        Linux,
        SCO,
        VT220,
        VT50,
        XTermR6
    }
}

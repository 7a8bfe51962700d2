/*
 * Five handler actions numbered 0 to 4; Connect is the default value.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ProtocolHandlerAction
    {
        Connect,
        Create,
        CreateWithMacro,
        Edit,
        Find
    }
}

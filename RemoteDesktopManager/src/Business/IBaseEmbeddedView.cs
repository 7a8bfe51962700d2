namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A session shown inside the program (a tab or an undocked window), named where a macro must
    /// reach one particular open terminal.
    /// </summary>
    public interface IBaseEmbeddedView
    {
        Connection Connection { get; }
    }
}

using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// An opened session as the user interface holds it.
    /// </summary>
    public interface IEmbeddedView
    {
        Connection Connection { get; }
        bool Connected { get; }
        bool IsRDP { get; }
    }
}

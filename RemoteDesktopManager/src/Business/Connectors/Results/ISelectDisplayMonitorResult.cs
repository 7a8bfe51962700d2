/*
 * A display-monitor choice: whether the user cancelled, else the monitor picked.
 */
namespace Daldevel.RemoteDesktopManager.Business.Connectors.Results
{
    public interface ISelectDisplayMonitorResult
    {
        bool Canceled { get; }

        DisplayMonitor SelectedMonitor { get; }
    }
}

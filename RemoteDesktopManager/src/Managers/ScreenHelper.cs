/*
 * Forwards a GDK display monitor to the kernel's screen helper service to get the matching screen.
 */
using Gdk;

namespace Daldevel.RemoteDesktopManager.Managers
{
	internal static class ScreenHelper
	{
		internal static Core.IScreen GetDestinationScreen(DisplayMonitor displayMonitor)
		{
			return Kernel.ScreenHelperService.GetDestinationScreen(displayMonitor);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tmds.DBus;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>The desktop notification service (org.freedesktop.Notifications) on the D-Bus session bus.</summary>
    [DBusInterface("org.freedesktop.Notifications")]
    public interface IFreeDesktopNotifications : IDBusObject
    {
        /// <summary>Shows a notification (replacing replacesId when not 0) and returns its id.</summary>
        Task<uint> NotifyAsync(string appName, uint replacesId, string appIcon, string summary, string body, string[] actions, IDictionary<string, object> hints, int expireTimeout);

        /// <summary>Calls handler with (id, reason) when a notification is closed.</summary>
        Task<IDisposable> WatchNotificationClosedAsync(Action<(uint id, uint reason)> handler, Action<Exception> onError = null);
    }
}

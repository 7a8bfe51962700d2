/*
 * Shows desktop notifications through the freedesktop notification service on the D-Bus session
 * bus. The static constructor connects and builds a proxy on first use of the class. If there is
 * no session connection, the proxy stays null and every notification request does nothing. Each
 * call replaces the previous notification by passing its id, and the close-signal handler clears
 * that id so the next notification opens fresh.
 */
using System;
using System.Collections.Generic;
using Daldevel.Hub.Interoperability.Common;
using Daldevel.Utils;
using Tmds.DBus;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TrayNotifierManager
    {
        #region Constants

        private const string NOTIFICATION_SERVICE = "org.freedesktop.Notifications";
        private const string FREEDESKTOP_NOTIFICATION_PATH = "/org/freedesktop/Notifications";

        #endregion Constants

        #region Members

        /// <summary>
        /// Stays null when there is no session bus connection; ShowNotification checks it before
        /// doing any work.
        /// </summary>
        private static readonly IFreeDesktopNotifications proxy;
        /// <summary>
        /// Id of the notification on screen, or null when none is shown or it was closed. In that
        /// case 0 is sent, which the notification spec treats as a request for a new notification.
        /// </summary>
        private static uint? lastNotificationId;

        #endregion Members

        static TrayNotifierManager()
        {
            Connection connection = Connection.Session;
            if (connection == null)
                return;

            // The connect task is not awaited, so construction does not block; calls made through
            // the proxy depend on that connection.
            connection.ConnectAsync();
            proxy = connection.CreateProxy<IFreeDesktopNotifications>(NOTIFICATION_SERVICE, new ObjectPath(FREEDESKTOP_NOTIFICATION_PATH));
            // Subscribes to NotificationClosed so that lastNotificationId is cleared when the user
            // or the server closes the notification.
            proxy.WatchNotificationClosedAsync(OnNotificationClosed);
        }

        #region Methods

        public static void Initialize()
        {
            // Calling this also triggers the static constructor, so the bus connection is set up
            // here at the latest.
            NotifyTrial();
        }

        public static void NotifyTrial()
        {
            if (!RegistrationManager.IsTrial)
                return;

            // The body is a link to the purchase page, tagged with the taskbar campaign, around
            // the text giving the remaining trial days. Servers that support body markup render it
            // as a hyperlink.
            string message = $"<a href=\"{TrackingManager.CreateUrl(ApplicationManager.Descriptor.WebSiteBuy, TrackingManager.CampaignTaskbar)}\">{string.Format(Properties.MsgResources.TrialExpireInXDaysTrayNotifier, RegistrationManager.TrialRemainingDays)}</a>";
            ShowNotification(string.Empty, message, (Gdk.Pixbuf)ApplicationManager.Descriptor.ApplicationLarge);
        }

        public static void ShowStatusToolTip(string title, string message, Daldevel.Drawing.Image image)
        {
            ShowNotification(title, message, (Gdk.Pixbuf)image);
        }

        /// <summary>
        /// Uses async void, so callers cannot await the call; DBus errors and a session bus that
        /// cannot be reached are caught and logged; any other exception escapes to the
        /// synchronization context.
        /// </summary>
        private static async void ShowNotification(string title, string message, Gdk.Pixbuf image, params (string, string)[] actions)
        {
            if (proxy == null)
                return;

            try
            {
                string iconPath = FileUtils.Combine(FileManager.ApplicationHomeDirectory, "ApplicationTray.ico");
                // Actions become the flat key, label, key, label list the spec expects; e.g.
                // (open, Open) gives [open, Open].
                string[] actionsArray = actions == null ? new string[0] : ToActionsArray(actions);

                var hints = new Dictionary<string, object> { { "urgency", (byte)0 } };
                // image-data is the spec's raw image structure: width, height, rowstride, alpha
                // flag, bits per sample, channel count and pixel bytes. A null image sends zeros
                // and an empty byte array.
                hints.Add("image-data", (
                    image?.Width ?? 0,
                    image?.Height ?? 0,
                    image?.Rowstride ?? 0,
                    image?.HasAlpha ?? false,
                    image?.BitsPerSample ?? 0,
                    image?.NChannels ?? 0,
                    image?.ReadPixelBytes()?.Data ?? Array.Empty<byte>()));

                // -1 asks the server for its default timeout. Otherwise the delay option, in
                // seconds, becomes milliseconds; e.g. 5 gives 5000.
                int expireTimeout = OptionManager.Options.NotificationDelayUseSystemDefault ? -1 : OptionManager.Options.NotificationDelay * 1000;

                uint notificationId = await proxy.NotifyAsync(
                    ApplicationManager.Descriptor.OptionBaseFileName,
                    lastNotificationId.GetValueOrDefault(),
                    iconPath,
                    title ?? string.Empty,
                    message ?? string.Empty,
                    actionsArray,
                    hints,
                    expireTimeout);

                lastNotificationId = notificationId;
            }
            catch (DBusException ex)
            {
                LogManager.LogSilentError(ex.ErrorMessage, true);
            }
            catch (Exception ex) when (ex is ConnectException || ex is DisconnectedException)
            {
                // No session bus, or none that answers: the notification is not shown.
                LogManager.LogSilentError(ex.Message, false);
            }
        }

        private static void OnNotificationClosed((uint, uint) args)
        {
            // Signals for other notifications, or signals arriving when no notification is
            // tracked, are ignored. Item1 is the id of the closed notification.
            if (!lastNotificationId.HasValue || args.Item1 != lastNotificationId.Value)
                return;

            lastNotificationId = null;
        }

        private static string[] ToActionsArray(this (string, string)[] tuples)
        {
            if (tuples == null)
                return Array.Empty<string>();

            List<string> result = new List<string>();
            foreach ((string key, string label) in tuples)
            {
                result.AddRange(new string[] { key, label });
            }
            return result.ToArray();
        }

        #endregion Methods
    }
}

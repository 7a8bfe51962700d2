/*
 * Thin static wrapper that reads and writes the device key and per-username refresh tokens
 * directly on OptionManager's option objects. It keeps no state of its own and saves nothing.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.Business.Shared.Managers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Facade to help with Lucid things
    /// </summary>
    public static class LucidManager
    {
        public static LucidDeviceKey GetDeviceKey()
        {
            return OptionManager.OptionSensitive.DeviceKey;
        }

        public static LucidDeviceKey GetOrSetDeviceKey()
        {
            // Creates the key on first use and stores it in the sensitive options, so later calls,
            // including GetDeviceKey, return the same instance; GetDeviceKey alone can return
            // null.
            if (OptionManager.OptionSensitive.DeviceKey == null)
            {
                OptionManager.OptionSensitive.DeviceKey = new LucidDeviceKey();
            }
            return OptionManager.OptionSensitive.DeviceKey;
        }

        public static string GetRefreshToken(string username)
        {
            return OptionManager.Options.GetLucidRefreshToken(username);
        }

        public static void AddRefreshToken(string username, string refreshToken)
        {
            OptionManager.Options.AddLucidRefreshToken(username, refreshToken);
        }

        public static void RemoveRefreshToken(string username)
        {
            OptionManager.Options.RemoveLucidRefreshToken(username);
        }
    }
}

using System;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The machine policy: read once from Policy.xml in the system configuration folder of the
    /// application (/etc/&lt;option base name&gt;/), which only an administrator can write. With no
    /// file, no policy is imposed.
    /// </summary>
    public static class PolicyManager
    {
        private static readonly object sync = new object();
        private static ApplicationPolicy policy;

        public static string PolicyFileName => Path.Combine("/etc", ((string)ApplicationManager.Descriptor.OptionBaseFileName).ToLowerInvariant(), "Policy.xml");

        public static ApplicationPolicy Policy
        {
            get
            {
                lock (sync)
                {
                    return policy ?? (policy = Load());
                }
            }
        }

        private static ApplicationPolicy Load()
        {
            try
            {
                string fileName = PolicyFileName;
                if (File.Exists(fileName))
                {
                    var loaded = SerializationUtils.LoadObjectFromString<ApplicationPolicy>(File.ReadAllText(fileName), true);
                    if (loaded != null)
                    {
                        LogManager.LogInfo("Policy loaded from " + fileName);
                        return loaded;
                    }
                }
            }
            catch (Exception ex)
            {
                // An unreadable policy file is logged; nothing is imposed then.
                LogManager.LogDebug(ex, false, true);
            }

            return new ApplicationPolicy();
        }
    }
}

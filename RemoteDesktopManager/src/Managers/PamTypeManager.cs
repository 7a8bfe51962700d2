using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The kinds of privileged-access entries. Their kinds are named by the privileged-access
    /// server that holds the accounts; Find knows a kind by its type and sub type (case ignored,
    /// null as empty) and keeps one descriptor a kind.
    /// </summary>
    public static class PamTypeManager
    {
        private static readonly Dictionary<string, PamTypeDescriptor> descriptors = new Dictionary<string, PamTypeDescriptor>(StringComparer.OrdinalIgnoreCase);

        public static PamTypeDescriptor[] Descriptors
        {
            get
            {
                lock (descriptors)
                {
                    return new List<PamTypeDescriptor>(descriptors.Values).ToArray();
                }
            }
        }

        public static PamTypeDescriptor Find(string pamType, string connectionSubType)
        {
            if (string.IsNullOrEmpty(pamType))
            {
                return null;
            }

            string key = pamType + "|" + StringUtils.NullToEmpty(connectionSubType);

            lock (descriptors)
            {
                if (!descriptors.TryGetValue(key, out PamTypeDescriptor descriptor))
                {
                    descriptor = new PamTypeDescriptor(pamType, StringUtils.NullToEmpty(connectionSubType));
                    descriptors.Add(key, descriptor);
                }

                return descriptor;
            }
        }
    }
}

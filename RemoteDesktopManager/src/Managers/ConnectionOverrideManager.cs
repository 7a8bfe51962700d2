using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// A user's own overrides of shared entries (other credentials, …): those the data source keeps
    /// for the user, and those kept on this machine, which win. Both are kept as serialized lists.
    /// </summary>
    public static class ConnectionOverrideManager
    {
        /// <summary>The overrides kept on this machine, serialized (from the sensitive options).</summary>
        public static string ConnectionLocalOverridesSaverString
        {
            get => localOverridesString;
            set
            {
                localOverridesString = value;
                localOverrides = Parse(value);
            }
        }

        /// <summary>The overrides the data source keeps for the user, serialized.</summary>
        public static string ConnectionUserOverridesSaverString
        {
            get => userOverridesString;
            set
            {
                userOverridesString = value;
                userOverrides = Parse(value);
            }
        }

        /// <summary>
        /// Puts the user's overrides of the entry on it (the data source's first, then this
        /// machine's). Without applyOverrideCredentials an override that links another credential
        /// entry is left out (preparing that entry would come back here). JumpOnly takes only what
        /// decides the jump host, which the credential overrides do not touch.
        /// </summary>
        public static void ApplyOverride(Connection connection, OverrideMode mode, bool applyOverrideCredentials = true, bool groupEditor = false)
        {
            if (connection == null || mode == OverrideMode.JumpOnly || connection.AppliedOverrideMode == mode)
                return;

            connection.AppliedOverrideMode = mode;

            foreach (var item in userOverrides.Concat(localOverrides))
            {
                if (item == null || item.ConnectionID != connection.ID)
                    continue;

                if (!applyOverrideCredentials && !string.IsNullOrEmpty(item.CredentialConnectionID))
                    continue;

                item.Apply(connection);
            }
        }

        /// <summary>Moves the overrides kept in the extension options to the sensitive options, once.</summary>
        public static void MigrateLocalOverrideToSensitive()
        {
            var fromExtension = OptionManager.OptionExtension?.ConnectionLocalOverrides;
            if (string.IsNullOrEmpty(fromExtension) || OptionManager.OptionSensitive == null)
                return;

            if (string.IsNullOrEmpty(OptionManager.OptionSensitive.ConnectionLocalOverrides))
                OptionManager.OptionSensitive.ConnectionLocalOverrides = fromExtension;

            OptionManager.OptionExtension.ConnectionLocalOverrides = null;
            ConnectionLocalOverridesSaverString = OptionManager.OptionSensitive.ConnectionLocalOverrides;
        }

        private static BaseConnectionOverride[] Parse(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return new BaseConnectionOverride[0];

            try
            {
                return SerializationManager.LoadObjectFromString(value, typeof(BaseConnectionOverride[])) as BaseConnectionOverride[] ?? new BaseConnectionOverride[0];
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                return new BaseConnectionOverride[0];
            }
        }

        private static string localOverridesString;
        private static string userOverridesString;
        private static BaseConnectionOverride[] localOverrides = new BaseConnectionOverride[0];
        private static BaseConnectionOverride[] userOverrides = new BaseConnectionOverride[0];
    }
}

/*
 * Gives typed, read-only access to the text entries compiled into this assembly's
 * BusinessResources resource set. Each string property passes its own key to one shared
 * ResourceManager, which is created on first use, together with the class-wide culture override.
 * The lookup runs again on every property read, so setting Culture changes what later reads
 * return. All members are static and the constructor is internal, so no instance is ever needed.
 */
using System.Globalization;
using System.Resources;

namespace Daldevel.RemoteDesktopManager.Properties
{
    /// <summary>
    /// Log messages and names of business values. Strongly typed access to BusinessResources.resx.
    /// </summary>
    public class BusinessResources
    {
        /// <summary>
        /// Null until the ResourceManager getter first runs. After that the same instance serves
        /// every lookup in this class for the rest of the process, so the resource sets it loads
        /// stay cached.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Stays null unless Culture is set. A null culture makes GetString use the reading
        /// thread's CurrentUICulture at the moment of each read.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal BusinessResources() { }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name and assembly locate the neutral resources in this assembly and
                    // the culture-specific sets in satellite assemblies. A key missing from the
                    // requested culture falls back to the parent culture and then to the neutral
                    // set.
                    resourceMan = new ResourceManager("Daldevel.RemoteDesktopManager.Properties.BusinessResources", typeof(BusinessResources).Assembly);
                }

                return resourceMan;
            }
        }

        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            // Because the field is static, this affects every property here from the next read on,
            // on all threads. It leaves MsgResources alone, since that class keeps its culture in
            // its own field. Assigning null goes back to the thread's UI culture.
            set { resourceCulture = value; }
        }

        /// <summary>
        /// The key is the property's own name, matched exactly and case-sensitively because
        /// IgnoreCase stays false. A key found in no culture of the fallback chain returns null
        /// rather than throwing.
        /// </summary>
        public static string ConnectionDefaultMessage_OpenSession => ResourceManager.GetString("ConnectionDefaultMessage_OpenSession", resourceCulture);

        public static string ConnectionDefaultMessage_OpenSessionQuickConnect => ResourceManager.GetString("ConnectionDefaultMessage_OpenSessionQuickConnect", resourceCulture);

        public static string ConnectionLogMessage_ConnectionStringViewed => ResourceManager.GetString("ConnectionLogMessage_ConnectionStringViewed", resourceCulture);

        public static string ConnectionLogMessage_PasswordViewed => ResourceManager.GetString("ConnectionLogMessage_PasswordViewed", resourceCulture);

        public static string ConnectionLogMessage_SensitiveDataViewed => ResourceManager.GetString("ConnectionLogMessage_SensitiveDataViewed", resourceCulture);

        public static string ConnectionLogMessage_TypingMacroExecuted => ResourceManager.GetString("ConnectionLogMessage_TypingMacroExecuted", resourceCulture);

        public static string ConnectionType_FileExplorer => ResourceManager.GetString("ConnectionType_FileExplorer", resourceCulture);

        public static string DataSourceType_DOD => ResourceManager.GetString("DataSourceType_DOD", resourceCulture);

        public static string LogMessage_CopiedDomainToClipboard => ResourceManager.GetString("LogMessage_CopiedDomainToClipboard", resourceCulture);

        public static string LogMessage_CopiedOneTimePasswordToClipboard => ResourceManager.GetString("LogMessage_CopiedOneTimePasswordToClipboard", resourceCulture);

        public static string LogMessage_CopiedPasswordToClipboard => ResourceManager.GetString("LogMessage_CopiedPasswordToClipboard", resourceCulture);

        public static string LogMessage_CopiedSerialToClipboard => ResourceManager.GetString("LogMessage_CopiedSerialToClipboard", resourceCulture);

        public static string LogMessage_CopiedUsernameToClipboard => ResourceManager.GetString("LogMessage_CopiedUsernameToClipboard", resourceCulture);

        /// <summary>
        /// Takes no arguments and returns the stored text unchanged, so a caller that wants values
        /// inserted must add them itself, for example with string.Format.
        /// </summary>
        public static string LogMessage_CopiedXToClipboard => ResourceManager.GetString("LogMessage_CopiedXToClipboard", resourceCulture);

        public static string LogMessage_DomainWasReadInPowerShell => ResourceManager.GetString("LogMessage_DomainWasReadInPowerShell", resourceCulture);

        public static string LogMessage_PasswordWasReadInPowerShell => ResourceManager.GetString("LogMessage_PasswordWasReadInPowerShell", resourceCulture);

        public static string LogMessage_SuppliedUsernamePasswordToWebLogin => ResourceManager.GetString("LogMessage_SuppliedUsernamePasswordToWebLogin", resourceCulture);

        public static string LogMessage_SyncAddedConnectionX => ResourceManager.GetString("LogMessage_SyncAddedConnectionX", resourceCulture);

        public static string LogMessage_SyncDeletedConnectionX => ResourceManager.GetString("LogMessage_SyncDeletedConnectionX", resourceCulture);

        public static string LogMessage_SyncExpiredConnectionX => ResourceManager.GetString("LogMessage_SyncExpiredConnectionX", resourceCulture);

        public static string LogMessage_SyncMovedConnectionXToY => ResourceManager.GetString("LogMessage_SyncMovedConnectionXToY", resourceCulture);

        public static string LogMessage_SyncUpdatedConnectionX => ResourceManager.GetString("LogMessage_SyncUpdatedConnectionX", resourceCulture);

        public static string LogMessage_UsedByConnectionXDestinationY => ResourceManager.GetString("LogMessage_UsedByConnectionXDestinationY", resourceCulture);

        public static string LogMessage_UsedUsernamePasswordForLogin => ResourceManager.GetString("LogMessage_UsedUsernamePasswordForLogin", resourceCulture);

        public static string LogMessage_UsedUsernamePasswordInWebLogin => ResourceManager.GetString("LogMessage_UsedUsernamePasswordInWebLogin", resourceCulture);

        public static string LogMessage_UsernameWasReadInPowerShell => ResourceManager.GetString("LogMessage_UsernameWasReadInPowerShell", resourceCulture);

        public static string OfflineMode_Disabled => ResourceManager.GetString("OfflineMode_Disabled", resourceCulture);

        public static string SecurityRoleRight_Execute => ResourceManager.GetString("SecurityRoleRight_Execute", resourceCulture);
    }
}

/*
 * Maps credential kinds to descriptors and resolvers, and fills an entry's credential fields from
 * the source that its credential ID names. The static constructor makes one descriptor for each
 * value Enum.GetValues returns; Find, GetResolver and ResolveCredentials build on each other to
 * turn an entry's credentials into a resolver. PrepareCredentials takes one of two paths. Fixed
 * IDs go through CreateStaticResolver and the resolver's Execute, while other IDs go through
 * FindSource and the found entry's host credential info. Both paths end in Apply, which writes the
 * values where the destination keeps them or, for link-only destinations, passes the found entry's
 * ID to the entry's own PrepareCredentials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Kernel;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Credential entries: their kinds (one descriptor per kind) and the resolution of the
    /// credentials an entry links to, which Prepare puts on the copy of the entry being opened.
    /// </summary>
    public static class CredentialTypeManager
    {
        /// <summary>The credential ID that asks for a search of the user's vault by name.</summary>
        private const string UserVaultSearchCredentialID = ConnectionID.Personal;

        /// <summary>The credential ID that asks for another entry's credentials, found by name.</summary>
        private const string LinkedEntryCredentialID = ConnectionID.Private;

        /// <summary>
        /// Runs before any member is used, so descriptors, though declared at the end of the class,
        /// is set before Find reads it. Personal gets its own icon; every other kind gets the
        /// shared credentials icon.
        /// </summary>
        static CredentialTypeManager()
        {
            descriptors = Enum.GetValues(typeof(CredentialResolverConnectionType)).Cast<CredentialResolverConnectionType>()
                .Select(type => new CredentialResolverConnectionTypeDescriptor(type, LocalizationManager.GetEnumText(type),
                    type == CredentialResolverConnectionType.Personal ? SvgNames.MyPersonalCredentials : SvgNames.Credentials))
                .ToArray();
        }

        #region Kinds

        /// <summary>
        /// Hands out the array itself, not a copy.
        /// </summary>
        public static CredentialResolverConnectionTypeDescriptor[] Descriptors => descriptors;

        public static CredentialResolverConnectionTypeDescriptor Find(CredentialResolverConnectionType credentialType, string subType)
        {
            // Narrows to the descriptors of the requested kind; the sub type only chooses among
            // these.
            var ofType = descriptors.Where(d => d.ConnectionType == credentialType).ToArray();
            // A sub type match is tried only when one is given, and it ignores case.
            if (!string.IsNullOrEmpty(subType))
            {
                var exact = ofType.FirstOrDefault(d => string.Equals(d.SubType, subType, StringComparison.OrdinalIgnoreCase));
                if (exact != null)
                    return exact;
            }

            // Falls back to the first descriptor of the kind, so an unknown sub type still finds
            // one when the kind exists; null only when the kind has no descriptor.
            return ofType.FirstOrDefault();
        }

        public static CredentialResolverConnectionTypeDescriptor Find(Connection connection)
        {
            // Only credential entries that carry a credentials object have a kind to look up.
            if (connection == null || connection.ConnectionType != ConnectionType.Credential || connection.Credentials == null)
                return null;

            return Find((CredentialResolverConnectionType)connection.Credentials.CredentialType, (string)connection.Credentials.ConnectionSubType);
        }

        public static bool IsSupported(CredentialsConnection credentials)
        {
            // Because of Find's fallback, an unmatched sub type still counts as supported as long
            // as its kind has a descriptor.
            return credentials != null && Find(credentials.CredentialType, credentials.ConnectionSubType) != null;
        }

        #endregion

        #region Values of credential entries

        public static CredentialResolver GetResolver(CredentialsConnection credentials)
        {
            if (credentials == null)
                return null;

            // Null when no descriptor matches; otherwise the matching descriptor builds a resolver
            // for these credentials.
            return Find(credentials.CredentialType, credentials.ConnectionSubType)?.CreateResolver(credentials);
        }

        /// <summary>The modes that read the credentials where they are kept (the others take the values as stored).</summary>
        public static bool IsResolving(CredentialResolveMode mode)
        {
            // Only Preset, MainConfiguration and Normal take stored values; any other mode
            // resolves. PrepareCredentials turns this into the flag it passes to
            // GetHostCredentialInfo.
            return mode != CredentialResolveMode.Preset && mode != CredentialResolveMode.MainConfiguration && mode != CredentialResolveMode.Normal;
        }

        /// <summary>
        /// Resolves a credential entry: its resolver fetches the credentials where the entry's kind
        /// keeps them; when they must be asked for and prompt is on, the user is asked. Null when
        /// nothing could be resolved or the user cancelled.
        /// </summary>
        public static CredentialResolver ResolveCredentials(Connection connection, Connection source, CredentialRepositoryDestination destination, CredentialResolveMode mode, bool prompt = true)
        {
            if (connection == null)
                return null;

            var resolver = GetResolver(connection.Credentials);
            // A resolver whose Execute returns false is treated like having no resolver: the
            // caller gets null.
            if (resolver == null || !resolver.Execute(connection, source, destination))
                return null;

            // The prompt comes only after Execute has succeeded, so the login dialog opens
            // prefilled with what the resolver found.
            if (prompt && resolver.HasPromptForCredentials(connection))
            {
                IUserLoginResult login = UIService.ShowUserLogin(resolver.UserName, resolver.Domain, resolver.Password);
                // No answer or a cancel discards the resolver entirely, even though Execute had
                // found values.
                if (login == null || login.Cancel)
                    return null;

                // The user's input replaces all three values, empty ones included.
                resolver.UserName = login.UserName;
                resolver.Domain = login.Domain;
                resolver.Password = login.Password;
            }

            return resolver;
        }

        public static DataPrivateKey GetPrivateKey(Connection connection)
        {
            // Null when either the entry or its credentials is null.
            return connection?.Credentials?.ToPrivateKey();
        }

        public static void SetPrivateKey(Connection connection, DataPrivateKey privateKey)
        {
            // Nothing changes when either side is null. Otherwise all seven private key fields are
            // copied as they are, empty values included.
            if (connection?.Credentials == null || privateKey == null)
                return;

            var credentials = connection.Credentials;
            credentials.PrivateKeyType = privateKey.PrivateKeyType;
            credentials.PrivateKeyFileName = privateKey.PrivateKeyFileName;
            credentials.PrivateKeyData = privateKey.PrivateKeyData;
            credentials.PrivateKeyPassPhrase = privateKey.PrivateKeyPassPhrase;
            credentials.PrivateKeyPromptForPassPhrase = privateKey.PrivateKeyPromptForPassPhrase;
            credentials.PrivateKeyOverrideUsername = privateKey.PrivateKeyOverrideUsername;
            credentials.PrivateKeyOverridePassword = privateKey.PrivateKeyOverridePassword;
        }

        public static DataConnectionString GetConnectionString(Connection connection)
        {
            if (connection?.Credentials == null)
                return null;

            // Wraps the clear-text string in a new object; edits to that object reach the entry
            // only through SetConnectionString.
            return new DataConnectionString { ConnectionString = connection.Credentials.ClearTextConnectionString };
        }

        public static void SetConnectionString(Connection connection, DataConnectionString connectionString)
        {
            if (connection?.Credentials == null)
                return;

            // A null connectionString clears the stored string instead of leaving it unchanged.
            connection.Credentials.ClearTextConnectionString = connectionString?.ConnectionString;
        }

        #endregion

        #region Prepare

        /// <summary>
        /// Resolves the credentials credentialID links to and puts them where the destination
        /// keeps them on the entry: the entry's own user, domain and password (General, Inherited,
        /// …), the RD gateway's, the SSH proxy's. For the destinations that keep only a link (VPN,
        /// private vault, data entry) the link is set to the entry found, so that its user reads
        /// it there. A link that finds nothing leaves the entry as it is.
        /// </summary>
        public static void PrepareCredentials(Connection connection, string credentialID, CredentialRepositoryDestination destination, string privateVaultSearchString = null,
            CredentialResolveMode credentialResolveMode = CredentialResolveMode.ConsoleFallback)
        {
            // Returns without changes when there is no entry or no credential ID; an ID equal to
            // Guid.Empty as text is treated like a missing one.
            if (connection == null || string.IsNullOrEmpty(credentialID) || credentialID == Guid.Empty.ToString())
                return;

            CredentialInfo info;
            // Stays null on the fixed-ID path, where Apply's link-only destinations then do
            // nothing.
            Connection source = null;

            // Fixed IDs name a place to take credentials from (parent, group, vault) rather than a
            // specific entry.
            if (IsStatic(credentialID))
            {
                var resolver = CreateStaticResolver(connection, credentialID);
                // An unrecognised fixed ID yields no resolver, and the entry is left as it is.
                if (resolver == null)
                    return;

                // The entry serves as both connection and source; a false Execute is logged and
                // ends the call.
                if (!resolver.Execute(connection, connection, destination))
                {
                    LogManager.LogDebug($"PrepareCredentials: {credentialID} resolved nothing for {connection.Name}");
                    return;
                }

                // Apply reads only UserName, Domain and Password from this.
                info = new CredentialInfo { UserName = resolver.UserName, Domain = resolver.Domain, Password = resolver.Password, Description = resolver.Description };
            }
            else
            {
                // Any other ID names an entry, and FindSource looks it up.
                source = FindSource(connection, credentialID, destination, privateVaultSearchString);
                if (source == null)
                {
                    LogManager.LogDebug($"PrepareCredentials: the credential {credentialID} of {connection.Name} was not found");
                    return;
                }

                // IsResolving turns the mode into the flag that GetHostCredentialInfo takes.
                info = ConnectionTypeManager.GetHostCredentialInfo(source, IsResolving(credentialResolveMode));
            }

            // Both paths meet here with info set.
            Apply(connection, destination, info, source, credentialResolveMode);
        }

        private static bool IsStatic(string credentialID)
        {
            return Connection.IsStaticCredentialID(credentialID);
        }

        private static bool IsID(string credentialID, object staticID)
        {
            // Case-insensitive text comparison; Convert.ToString turns a null staticID into an
            // empty string, which cannot equal the non-empty IDs that reach this point.
            return string.Equals(credentialID, Convert.ToString(staticID), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The resolver of a credential source named by a fixed ID; null for the entry's own credentials (nothing to resolve).</summary>
        private static CredentialResolver CreateStaticResolver(Connection connection, string credentialID)
        {
            // Every resolver below wraps this same credentials object.
            CredentialsConnection credentials = connection.Credentials;

            // Checks run in order and the first matching ID wins.
            if (IsID(credentialID, ConnectionID.ParentConnection))
                return new CredentialInheritedResolver(credentials);
            if (IsID(credentialID, ConnectionID.ParentGroup))
                return new CredentialParentResolver(credentials);
            if (IsID(credentialID, ConnectionID.PrivateMine))
                return new CredentialMyPersonalCredentialResolver(credentials);
            if (IsID(credentialID, ConnectionID.PrivilegedAccount))
                return new CredentialPAMCredentialResolver(credentials);
            if (IsID(credentialID, ConnectionID.PrivilegedAccountMine))
                return new CredentialMyPrivilegedAccountResolver(credentials);
            // Personal and Private share one resolver here.
            if (IsID(credentialID, ConnectionID.Personal) || IsID(credentialID, ConnectionID.Private))
            {
                // The vault search runs only when no personal entry ID is stored but a search
                // string is. Its result is saved on the entry (null when nothing is found), so a
                // successful search is not repeated.
                if (string.IsNullOrEmpty(connection.PersonalConnectionID) && !string.IsNullOrEmpty(connection.CredentialPrivateVaultSearchString))
                {
                    // Variables in the search string are expanded against the entry, then a
                    // personal credential entry is looked up by that name.
                    var found = PrivateConnectionManager.FindConnectionIDByName(VariableManager.ReplaceVariables(connection.CredentialPrivateVaultSearchString, connection),
                        ConnectionType.Credential, CredentialResolverConnectionType.Personal);
                    connection.PersonalConnectionID = found?.GetConnectionID(false);
                }

                return new CredentialPersonalCredentialResolver(credentials);
            }

            // An unknown fixed ID returns null, so PrepareCredentials leaves the entry unchanged.
            return null;
        }

        /// <summary>The entry credentialID names: in the data source, else in the private vault; the fixed search IDs search by name.</summary>
        private static Connection FindSource(Connection connection, string credentialID, CredentialRepositoryDestination destination, string privateVaultSearchString)
        {
            if (string.Equals(credentialID, UserVaultSearchCredentialID, StringComparison.OrdinalIgnoreCase))
            {
                // The caller's search string takes precedence over the one stored on the entry.
                var search = privateVaultSearchString ?? connection.CredentialPrivateVaultSearchString;
                if (string.IsNullOrEmpty(search))
                    return string.IsNullOrEmpty(connection.PersonalConnectionID) ? null : PrivateConnectionManager.Engine.FindConnection((string)connection.PersonalConnectionID);

                // Searches for a private vault meta entry of the UserVaultSearch kind under the
                // expanded name.
                var found = PrivateConnectionManager.FindConnectionIDByName(VariableManager.ReplaceVariables(search, connection), ConnectionType.MetaPrivateVaultConnection, CredentialResolverConnectionType.UserVaultSearch);
                return PrivateConnectionManager.Engine.FindConnection(found?.GetConnectionID());
            }

            // A linked entry is searched for by name among the current data source's entries.
            if (string.Equals(credentialID, LinkedEntryCredentialID, StringComparison.OrdinalIgnoreCase))
            {
                var search = privateVaultSearchString ?? connection.CredentialPrivateVaultSearchString;
                if (string.IsNullOrEmpty(search))
                    return null;

                var name = VariableManager.ReplaceVariables(search, connection);
                var engine = EngineCurrencyManager.DataSourceEngine;
                // Names are compared with the current culture, ignoring case. The entry itself is
                // skipped so it cannot link to itself; the first match wins, and the result is
                // null when there is no data source.
                return engine?.Connections.FirstOrDefault(c => c != null && c.ID != connection.ID && string.Equals((string)c.Name, name, StringComparison.CurrentCultureIgnoreCase));
            }

            // For the private vault destination the vault is searched first and then the data
            // source; every other destination searches in the reverse order.
            if (destination == CredentialRepositoryDestination.PrivateVault)
                return PrivateConnectionManager.Engine.FindConnection(credentialID) ?? EngineCurrencyManager.DataSourceEngine?.FindConnection(credentialID);

            return EngineCurrencyManager.DataSourceEngine?.FindConnection(credentialID) ?? PrivateConnectionManager.Engine.FindConnection(credentialID);
        }

        private static void Apply(Connection connection, CredentialRepositoryDestination destination, CredentialInfo info, Connection source, CredentialResolveMode mode)
        {
            // Chooses where on the entry the values go.
            switch (destination)
            {
                // Both gateway destinations write the RD gateway's user, domain and password.
                case CredentialRepositoryDestination.RemoteDesktopGateway:
                case CredentialRepositoryDestination.Gateway:
                    connection.RDP.GatewayUserName = info.UserName;
                    connection.RDP.GatewayDomain = info.Domain;
                    connection.RDP.GatewayPassword = info.Password;
                    break;
                // The SSH proxy keeps no domain, so info.Domain is dropped here.
                case CredentialRepositoryDestination.SSHGateway:
                    connection.Putty.ProxyUserName = info.UserName;
                    connection.Putty.ProxyPassword = info.Password;
                    break;
                // VPN and PrivateVault both pass destination VPN, with the found entry's ID, to
                // the entry's own PrepareCredentials. On the fixed-ID path source is null, so
                // nothing happens.
                case CredentialRepositoryDestination.VPN:
                case CredentialRepositoryDestination.PrivateVault:
                    if (source != null)
                        connection.PrepareCredentials(source.ID.ToString(), CredentialRepositoryDestination.VPN, null, mode, null, null, null);
                    break;
                // The data entry destinations pass their own destination along with the found
                // entry's ID.
                case CredentialRepositoryDestination.DataEntry:
                case CredentialRepositoryDestination.DataEntrySendKeys:
                    if (source != null)
                        connection.PrepareCredentials(source.ID.ToString(), destination, null, mode, null, null, null);
                    break;
                // Every other destination overwrites the host user, domain and password, null
                // values included.
                default:
                    connection.HostUserName = info.UserName;
                    connection.HostDomain = info.Domain;
                    connection.HostPassword = info.Password;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Declared last but assigned in the static constructor, which runs before any member is
        /// used.
        /// </summary>
        private static readonly CredentialResolverConnectionTypeDescriptor[] descriptors;
    }
}

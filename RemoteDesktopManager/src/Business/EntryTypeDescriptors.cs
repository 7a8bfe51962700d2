/*
 * Describes the entry kinds that are not remote sessions to the connection type system:
 * credential, document, contact, data entry, session tool and synchronizer. Each kind is a type
 * descriptor paired with a connector descriptor. EntryTypeDescriptor switches off credential,
 * external and host support, and some subclasses turn back on what their kind uses. Each TypeName
 * asks the kind's own registry for a sub-type descriptor and falls back to the fixed Name when
 * none is found. Every connector descriptor except the synchronizer's returns an EntryConnector
 * built around itself; the synchronizer's returns a private connector that runs the sync.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    // The connection types of entries that are not sessions. Their kinds are told apart by their
    // own registries (credential, document, contact, data entry, session tool, synchronizer);
    // opening one goes the way other entries go, through the entry actions.

    public abstract class EntryTypeDescriptor : ConnectionTypeDescriptor
    {
        /// <summary>
        /// These three defaults hold for every kind below unless overridden. Credentials are turned
        /// back on for Credential, Data Entry and Synchronizer, and external support for Document;
        /// host support is turned on for none.
        /// </summary>
        public override bool SupportCredentials => false;

        public override bool SupportExternal => false;

        public override bool SupportHost => false;
    }

    public class CredentialTypeDescriptor : EntryTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Credential;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Credential;

        public override string Name => "Credential";

        public override bool SupportCredentials => true;

        public override string TypeName(Connection connection)
        {
            // A null connection skips the lookup and yields Name. Otherwise the credential
            // sub-type found by CredentialTypeManager.Find supplies the displayed name, and Name
            // is used only when nothing matches.
            CredentialResolverConnectionTypeDescriptor descriptor = connection == null ? null : CredentialTypeManager.Find(connection);
            return descriptor == null ? Name : descriptor.Name;
        }
    }

    public class CredentialConnectorDescriptor : ConnectionConnectorDescriptor
    {
        /// <summary>
        /// Connection and mode are not used; the EntryConnector receives only this descriptor. The
        /// other EntryConnector-returning descriptors below follow the same pattern.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode) => new EntryConnector(this);
    }

    public class ConnectionDocumentTypeDescriptor : EntryTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Document;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Document;

        public override string Name => "Document";

        public override bool SupportExternal => true;

        public override string TypeName(Connection connection)
        {
            // The connection is passed to the registry as is. A null result from Find falls back
            // to Name.
            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connection);
            return descriptor == null ? Name : descriptor.Name;
        }
    }

    public class ConnectionDocumentConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode) => new EntryConnector(this);
    }

    public class ContactDescriptor : EntryTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Contact;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Contact;

        public override string Name => "Contact";

        public override string TypeName(Connection connection)
        {
            // The contact sub-type is found from two MetaInformation fields, ContactType and
            // ConnectionSubType, rather than from the connection itself. A null connection or an
            // unmatched pair gives Name.
            ContactTypeDescriptor descriptor = connection == null ? null : ContactTypeManager.Find(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType);
            return descriptor == null ? Name : descriptor.Name;
        }
    }

    public class ContactConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode) => new EntryConnector(this);
    }

    public class DataEntryDescriptor : EntryTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.DataEntry;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.DataEntry;

        public override string Name => "Data Entry";

        public override bool SupportCredentials => true;

        public override string TypeName(Connection connection)
        {
            // A null connection or an empty ConnectionTypeInfos array returns Name before any
            // indexing, so the index 0 below cannot go out of range.
            if (connection == null || connection.DataEntry.ConnectionTypeInfos.Length == 0)
            {
                return Name;
            }

            // Only the first type info names the entry, and later items do not affect the
            // displayed type. Example: with infos [A, B], the lookup uses A's
            // DataEntryConnectionType and SubConnectionType alone.
            DataEntryConnectionTypeInfo info = connection.DataEntry.ConnectionTypeInfos[0];
            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeManager.Find(info.DataEntryConnectionType, info.SubConnectionType);
            return descriptor == null ? Name : descriptor.Name;
        }
    }

    public class DataEntryConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode) => new EntryConnector(this);
    }

    public class SessionToolDescriptor : EntryTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.SessionTool;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.MacroScript;

        public override string Name => "Session Tool";

        public override string TypeName(Connection connection)
        {
            // Same lookup pattern as the document kind, through SessionToolTypeManager, with Name
            // as the fallback.
            SessionToolConnectionTypeDescriptor descriptor = SessionToolTypeManager.Find(connection);
            return descriptor == null ? Name : descriptor.Name;
        }
    }

    public class SessionToolConnectorDescriptor : ConnectionConnectorDescriptor
    {
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode) => new EntryConnector(this);
    }

    public class ConnectionSyncTypeDescriptor : EntryTypeDescriptor
    {
        public override ConnectionType ConnectionType => ConnectionType.Synchronizer;

        public override ImagePaletteType ImagePaletteType => ImagePaletteType.Sync;

        public override string Name => "Synchronizer";

        public override bool SupportCredentials => true;

        public override string TypeName(Connection connection)
        {
            // Same pattern again, through SyncTypeManager; an unmatched connection shows
            // "Synchronizer".
            SyncTypeDescriptor descriptor = SyncTypeManager.Find(connection);
            return descriptor == null ? Name : descriptor.Name;
        }
    }

    /// <summary>
    /// Opening a synchronizer runs it.
    /// </summary>
    public class ConnectionSyncConnectorDescriptor : ConnectionConnectorDescriptor
    {
        /// <summary>
        /// Unlike the other entry kinds, opening a synchronizer does not get an EntryConnector. It
        /// gets the nested SyncConnector, which performs the sync in Connect.
        /// </summary>
        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode mode) => new SyncConnector(this);

        /// <summary>
        /// Private and sealed, so it exists only as what CreateConnector returns.
        /// </summary>
        private sealed class SyncConnector : BaseConnector
        {
            public SyncConnector(ConnectionConnectorDescriptor connectorDescriptor) : base(connectorDescriptor)
            {
            }

            public override ConnectionResult Connect(Connection connection, OpenConnectionMode mode, IForm window)
            {
                // Calls SyncTypeManager.Synchronize for the opened entry before returning; mode
                // and window are not used.
                SyncTypeManager.Synchronize(connection);
                // Returns null instead of a ConnectionResult, so a synchronizer run produces no
                // result object.
                return null;
            }
        }
    }
}

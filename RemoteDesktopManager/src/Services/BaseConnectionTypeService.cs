/*
 * Serves as the base for per-family entry type services. Subclasses supply the descriptor list,
 * the service name and Find. Every host and credential getter and setter here passes its arguments
 * unchanged to the static ConnectionTypeManager and returns its result. All of these are virtual,
 * so one family can answer from its own fields while the rest keep the shared behaviour. The typed
 * Descriptors of the generic interface is derived from the untyped list on each read.
 */
using System.Linq;
using System.Security;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// Base of the type services whose entries carry a host and credentials. The host getters and
    /// setters hand on to ConnectionTypeManager, which answers for every entry type; a family that
    /// keeps its host elsewhere overrides them.
    /// </summary>
    public abstract class BaseConnectionTypeService<TConnectionType, TDescriptor> : IBaseConnectionTypeService<TConnectionType, TDescriptor>
    {
        public abstract IConnectionTypeDescriptor[] Descriptors { get; }

        public abstract string ServiceName { get; }

        /// <summary>
        /// This explicit implementation lets the typed Descriptors of the generic interface coexist
        /// with the public untyped one. Null stays null, and descriptors of other types are
        /// dropped: a list of three with one TDescriptor yields an array of one. A new array is
        /// built on every read.
        /// </summary>
        TDescriptor[] IBaseConnectionTypeService<TConnectionType, TDescriptor>.Descriptors => Descriptors == null ? null : Descriptors.OfType<TDescriptor>().ToArray();

        /// <summary>
        /// Each family implements this to pick a descriptor by type and sub-type; what it returns
        /// when nothing matches is up to the subclass.
        /// </summary>
        public abstract TDescriptor Find(TConnectionType connectionType, string connectionSubType);

        public virtual string GetHost(Connection connection)
        {
            return ConnectionTypeManager.GetHost(connection);
        }

        /// <summary>
        /// The resolving flag passes through unchanged, and ConnectionTypeManager decides its
        /// effect.
        /// </summary>
        public virtual string GetHostDomain(Connection connection, bool resolving = true)
        {
            return ConnectionTypeManager.GetHostDomain(connection, resolving);
        }

        public virtual string GetHostExtended(Connection connection)
        {
            return ConnectionTypeManager.GetHostExtended(connection);
        }

        public virtual string GetHostFull(Connection connection)
        {
            return ConnectionTypeManager.GetHostFull(connection);
        }

        public virtual bool GetHostHasPromptForCredentials(Connection connection)
        {
            return ConnectionTypeManager.GetHostHasPromptForCredentials(connection);
        }

        /// <summary>
        /// Defaults to CredentialResolveMode.Host when the caller gives no mode.
        /// </summary>
        public virtual string GetHostPassword(Connection connection, CredentialResolveMode resolveMode = CredentialResolveMode.Host)
        {
            return ConnectionTypeManager.GetHostPassword(connection, resolveMode);
        }

        public virtual int GetHostPort(Connection connection)
        {
            return ConnectionTypeManager.GetHostPort(connection);
        }

        public virtual string GetHostUserName(Connection connection, bool resolving = true)
        {
            return ConnectionTypeManager.GetHostUserName(connection, resolving);
        }

        public virtual string GetHostWithPort(Connection connection)
        {
            return ConnectionTypeManager.GetHostWithPort(connection);
        }

        public virtual string GetTypeName(Connection connection)
        {
            return ConnectionTypeManager.GetTypeName(connection);
        }

        public virtual void SetHost(Connection connection, string host)
        {
            ConnectionTypeManager.SetHost(connection, host);
        }

        public virtual void SetHostDomain(Connection connection, string domain)
        {
            ConnectionTypeManager.SetHostDomain(connection, domain);
        }

        public virtual void SetHostFull(Connection connection, string host)
        {
            ConnectionTypeManager.SetHostFull(connection, host);
        }

        /// <summary>
        /// Both SetHostPassword overloads return ConnectionTypeManager's bool unchanged. Overriding
        /// one does not affect the other, so a family that stores passwords itself must override
        /// both.
        /// </summary>
        public virtual bool SetHostPassword(Connection connection, string password)
        {
            return ConnectionTypeManager.SetHostPassword(connection, password);
        }

        public virtual bool SetHostPassword(Connection connection, SecureString password)
        {
            return ConnectionTypeManager.SetHostPassword(connection, password);
        }

        public virtual void SetHostPort(Connection connection, int port)
        {
            ConnectionTypeManager.SetHostPort(connection, port);
        }

        public virtual void SetHostUserName(Connection connection, string userName)
        {
            ConnectionTypeManager.SetHostUserName(connection, userName);
        }

        public virtual void SetHostWithPort(Connection connection, string host)
        {
            ConnectionTypeManager.SetHostWithPort(connection, host);
        }
    }
}

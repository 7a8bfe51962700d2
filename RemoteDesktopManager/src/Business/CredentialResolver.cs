using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Resolves the credentials an entry uses. This base serves credentials stored in the entry
    /// itself; each subclass fetches them from where its link points (parent, group, private
    /// vault, ...). Execute fills UserName, Domain and Password; until then they are the stored
    /// values.
    /// </summary>
    public class CredentialResolver
    {
        public CredentialResolver(CredentialsConnection credentials)
        {
            Credentials = credentials;
            CanUsePassword = true;
            CanViewPassword = true;

            if (credentials != null)
            {
                UserName = credentials.UserName;
                Domain = credentials.Domain;
                Password = credentials.Password;

                if (!string.IsNullOrEmpty(credentials.OTPKey))
                {
                    OTPInfo = new OTPInfo
                    {
                        Key = credentials.OTPKey,
                        TimeStep = credentials.OTPTimeStep,
                        CodeSize = credentials.OTPCodeSize,
                        HashAlgorithm = credentials.OTPHashAlgorithm
                    };
                }
            }
        }

        public bool CanUseInsecure { get; protected set; }

        public bool CanUsePassword { get; protected set; }

        public bool CanViewPassword { get; protected set; }

        public CredentialsConnection Credentials { get; private set; }

        public string Description { get; protected set; }

        public string Domain { get; set; }

        public OTPInfo OTPInfo { get; protected set; }

        public string Password { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Resolves for connection (source is the entry that asked, destination where the
        /// credentials go); false when nothing could be resolved.
        /// </summary>
        public virtual bool Execute(Connection connection, Connection source, CredentialRepositoryDestination destination)
        {
            return Credentials != null;
        }

        public virtual bool HasPromptForCredentials(Connection connection)
        {
            return Credentials != null && Credentials.PromptForPassword;
        }

        /// <summary>
        /// Takes the credentials another entry resolves to; false when there is no such entry.
        /// </summary>
        protected bool CopyFrom(Connection entry)
        {
            if (entry == null)
            {
                return false;
            }

            CredentialInfo info = ConnectionTypeManager.GetHostCredentialInfo(entry);
            UserName = info.UserName;
            Domain = info.Domain;
            Password = info.Password;
            Description = info.Description;
            return true;
        }

        protected bool NotAvailable(string what)
        {
            UIService.ShowErrorMessage(string.Format("{0} is not available here.", what));
            UserName = string.Empty;
            Domain = string.Empty;
            Password = string.Empty;
            return false;
        }
    }

    /// <summary>
    /// No credentials at all.
    /// </summary>
    public class CredentialNoneResolver : CredentialResolver
    {
        public CredentialNoneResolver(CredentialsConnection credentials) : base(credentials)
        {
            UserName = string.Empty;
            Domain = string.Empty;
            Password = string.Empty;
        }

        public override bool Execute(Connection connection, Connection source, CredentialRepositoryDestination destination)
        {
            return true;
        }

        public override bool HasPromptForCredentials(Connection connection)
        {
            return false;
        }
    }

    /// <summary>
    /// The credentials of the entry this one is a sub entry of.
    /// </summary>
    public class CredentialInheritedResolver : CredentialResolver
    {
        public CredentialInheritedResolver(CredentialsConnection credentials) : base(credentials) { }

        public override bool Execute(Connection connection, Connection source, CredentialRepositoryDestination destination)
        {
            return CopyFrom(ParentOf(connection));
        }

        public override bool HasPromptForCredentials(Connection connection)
        {
            Connection parent = ParentOf(connection);
            return parent != null && ConnectionTypeManager.GetHostHasPromptForCredentials(parent);
        }

        private static Connection ParentOf(Connection connection)
        {
            return connection?.ParentLegacy;
        }
    }

    /// <summary>
    /// The credentials of the nearest group above the entry that holds any.
    /// </summary>
    public class CredentialParentResolver : CredentialResolver
    {
        public CredentialParentResolver(CredentialsConnection credentials) : base(credentials) { }

        public override bool Execute(Connection connection, Connection source, CredentialRepositoryDestination destination)
        {
            return CopyFrom(FindGroup(connection));
        }

        public override bool HasPromptForCredentials(Connection connection)
        {
            Connection group = FindGroup(connection);
            return group != null && ConnectionTypeManager.GetHostHasPromptForCredentials(group);
        }

        private static Connection FindGroup(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            // Inherited groups come outermost first, so the nearest group is the last one with a
            // user name.
            Connection[] groups = GroupConnectionTypeManager.GetInheritedGroups(connection, true);
            for (int i = groups.Length - 1; i >= 0; i--)
            {
                if (!string.IsNullOrEmpty(GroupConnectionTypeManager.GetHostUserName(groups[i])))
                {
                    return groups[i];
                }
            }

            return null;
        }
    }

    /// <summary>
    /// The credential entry of the user's private vault the entry names (PersonalConnectionID).
    /// </summary>
    public class CredentialPersonalCredentialResolver : CredentialResolver
    {
        public CredentialPersonalCredentialResolver(CredentialsConnection credentials) : base(credentials) { }

        public override bool Execute(Connection connection, Connection source, CredentialRepositoryDestination destination)
        {
            return CopyFrom(FindPersonal(connection));
        }

        public override bool HasPromptForCredentials(Connection connection)
        {
            return FindPersonal(connection) == null;
        }

        private static Connection FindPersonal(Connection connection)
        {
            if (connection == null || string.IsNullOrEmpty(connection.PersonalConnectionID) || PrivateConnectionManager.Engine == null)
            {
                return null;
            }

            return PrivateConnectionManager.Engine.FindConnection(connection.PersonalConnectionID);
        }
    }

    /// <summary>
    /// The user's own default credentials ("my personal credentials").
    /// </summary>
    public class CredentialMyPersonalCredentialResolver : CredentialResolver
    {
        public CredentialMyPersonalCredentialResolver(CredentialsConnection credentials) : base(credentials) { }

        public override bool Execute(Connection connection, Connection source, CredentialRepositoryDestination destination)
        {
            Connection mine = TemplateManager.CreateMyPersonalCredentials(true);
            if (mine == null)
            {
                return false;
            }

            UserName = mine.Credentials.UserName;
            Domain = mine.Credentials.Domain;
            Password = mine.Credentials.Password;
            return true;
        }

        public override bool HasPromptForCredentials(Connection connection)
        {
            return TemplateManager.CreateMyPersonalCredentials(true) == null;
        }
    }

    /// <summary>
    /// A privileged account checked out of a privileged-access server; no such server can be
    /// reached here.
    /// </summary>
    public class CredentialPAMCredentialResolver : CredentialResolver
    {
        public CredentialPAMCredentialResolver(CredentialsConnection credentials) : base(credentials)
        {
            CanViewPassword = false;
        }

        public override bool Execute(Connection connection, Connection source, CredentialRepositoryDestination destination)
        {
            return NotAvailable("The privileged account server");
        }

        public override bool HasPromptForCredentials(Connection connection)
        {
            return false;
        }
    }

    /// <summary>
    /// The user's own privileged account, checked out of a privileged-access server; no such
    /// server can be reached here.
    /// </summary>
    public class CredentialMyPrivilegedAccountResolver : CredentialPAMCredentialResolver
    {
        public CredentialMyPrivilegedAccountResolver(CredentialsConnection credentials) : base(credentials) { }
    }
}

using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Kernel;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>The folder settings of a group entry.</summary>
    public class GroupDetails
    {
        public GroupConnectionType GroupType { get; set; }

        public string ConnectionSubType { get; set; }

        /// <summary>True for a folder that only holds credentials.</summary>
        public bool IsCredendialOnly { get; set; }

        /// <summary>True for a folder made up from a path, not stored.</summary>
        public bool IsVirtual { get; set; }
    }

    /// <summary>The VNC settings of an entry.</summary>
    public class VNCConnection
    {
        public VNCType VNCType { get; set; }

        public VNCEmbeddedType VNCEmbeddedType { get; set; }

        public string ConfigFileName { get; set; }

        public string PreConnectionBlob { get; set; }
    }

    /// <summary>The privileged-access settings of a PAM entry.</summary>
    public class ConnectionPAM
    {
        public string PamType { get; set; }

        public string ConnectionSubType { get; set; }
    }

    /// <summary>How an entry is reached through a jump host.</summary>
    public class ConnectionJump
    {
        public JumpType JumpType { get; set; }

        /// <summary>The ID of the jump host entry.</summary>
        public string ConnectionID { get; set; }
    }

    /// <summary>Where an entry opened through a jump host runs (set while it opens).</summary>
    public class JumpCommand
    {
        /// <summary>The jump host the session runs on.</summary>
        public Connection ParentConnection { get; set; }

        public string DataSourceID { get; set; }

        public string ID { get; set; }

        public bool IsJump => ParentConnection != null;

        public JumpCommand Clone()
        {
            return (JumpCommand)MemberwiseClone();
        }
    }

    /// <summary>The settings of a synchronizer entry.</summary>
    public class ConnectionSync
    {
        public SyncConnectionType SyncType { get; set; }

        public string ConnectionSubType { get; set; }

        public bool AutomaticSync { get; set; }

        public bool IsSilent { get; set; }

        /// <summary>The folder the entries that no longer match are moved to.</summary>
        public string EntryMismatchDestinationGroup { get; set; }

        public string EntryMismatchExpirationMessage { get; set; }
    }

    /// <summary>The settings of a session tool entry.</summary>
    public class ConnectionTools
    {
        public SessionToolConnectionType ConnectionType { get; set; }

        public string ConnectionSubType { get; set; }

        public string CredentialConnectionID { get; set; }

        public bool IntelAMTIsSupported { get; set; }
    }

    /// <summary>The FTP settings of an entry.</summary>
    public class ConnectionFtp
    {
        public FtpApplication Application { get; set; }

        public string PreConnectionBlob { get; set; }
    }

    /// <summary>The SCP settings of an entry.</summary>
    public class ConnectionScp
    {
        public string PreConnectionBlob { get; set; }
    }

    /// <summary>The PowerShell settings of an entry.</summary>
    public class ConnectionPowerShell
    {
        public PowerShellRemoteConsoleConnectionMode RemoteConsoleConnectionMode { get; set; }

        public string PreConnectionBlob { get; set; }
    }

    /// <summary>A list of entries opened together.</summary>
    public class ConnectionPlayListInfo
    {
        public string Name { get; set; }

        public string[] ConnectionIDs { get; set; } = new string[0];
    }

    /// <summary>The settings of a play list entry.</summary>
    public class PlayListConnection
    {
        public ConnectionPlayListInfo ConnectionPlayList { get; set; }
    }

    /// <summary>The LogMeIn settings of an entry.</summary>
    public class ConnectionLogMeIn
    {
        public WebBrowserApplication WebBrowserApplication { get; set; }
    }

    /// <summary>The command line settings of an entry.</summary>
    public class ConnectionCmd
    {
        public string CommandLine { get; set; }

        public bool UseDefaultWorkingDirectory { get; set; } = true;
    }

    /// <summary>The proxy another entry's terminal can go through (a proxy tunnel entry's settings).</summary>
    public class ProxyTunnelConnection
    {
        public ProxyTunnelType ProxyType { get; set; }

        public string ProxyHost { get; set; }

        public int ProxyPort { get; set; }

        public string Username { get; set; }

        [XmlIgnore, JsonIgnore]
        public string Password { get; set; }

        /// <summary>The stored form of Password.</summary>
        public string SafePassword
        {
            get => EntrySecret.Protect(Password);
            set => Password = EntrySecret.Unprotect(value);
        }
    }

    /// <summary>The session recording of an entry.</summary>
    public class ConnectionRecording
    {
        public SessionRecordingMode Mode { get; set; }
    }

    /// <summary>The credentials an entry's program runs as.</summary>
    public class ConnectionRunAs
    {
        public string CredentialConnectionID { get; set; }
    }

    /// <summary>The gateway host and port an entry goes through (set from the gateway's token when it opens).</summary>
    public class ConnectionDaldevelGateway
    {
        public string Host { get; set; }

        public string Port { get; set; }
    }

    /// <summary>What the root entry of a data source records about it.</summary>
    public class ConnectionRootInformation
    {
        /// <summary>The version of the data migrations applied.</summary>
        public int DataVersion { get; set; }
    }
}

using System;
using System.IO;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>How a user's override of an entry is applied.</summary>
    public enum OverrideMode
    {
        /// <summary>On the copy being opened only.</summary>
        InMemory,

        /// <summary>Only the settings that matter when the entry is a jump host.</summary>
        JumpOnly
    }

    /// <summary>The rights a security role grants on an entry.</summary>
    public enum SecurityRoleRight
    {
        View,
        Edit,
        Delete,
        ViewPassword,
        ViewDocumentation,
        EditDocumentation
    }

    /// <summary>An int kept as the value of a tree row (the root row has 0).</summary>
    public class IntTag
    {
        public IntTag(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }

    /// <summary>A string kept as the value of a tree row (a folder path).</summary>
    public class StringTag
    {
        public StringTag(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>A read-only stream over the UTF-8 bytes of a string.</summary>
    public class StringStream : MemoryStream
    {
        public StringStream(string value)
            : base(Encoding.UTF8.GetBytes(value ?? string.Empty), false)
        {
        }
    }

    /// <summary>The security provider new data sources are set to.</summary>
    public static class DefaultSecurityProvider
    {
        public static string ProviderName => "Default";
    }

    /// <summary>A connection's check-out/lock state, as the state manager reports it.</summary>
    public class ConnectionStateInformation
    {
        public Guid ConnectionID { get; set; }

        public ConnectionStateType State { get; set; }

        public string UserName { get; set; }

        public DateTime? Date { get; set; }
    }

    /// <summary>
    /// The token a gateway issues for a session: where the gateway is, and the token the client
    /// gives it (as the pre-connection blob).
    /// </summary>
    public class DaldevelGatewayToken
    {
        public string Token { get; set; }

        public string GatewayUrl { get; set; }

        public string GatewayHost { get; set; }

        public int GatewayPort { get; set; }

        public string KdcProxyUrl { get; set; }
    }
}

using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Registry of session tool kinds; Find matches the type and the sub type (case ignored, null
    /// as empty), first registered first.
    /// </summary>
    public static class SessionToolTypeManager
    {
        private static readonly List<SessionToolConnectionTypeDescriptor> descriptors = new List<SessionToolConnectionTypeDescriptor>
        {
            new SessionToolConnectionTypeDescriptor(SessionToolConnectionType.MacroScript, "Macro/Script Tool", SvgNames.MacroScriptTool, true),
            new SessionToolConnectionTypeDescriptor(SessionToolConnectionType.Ping, "Ping", SvgNames.IsOnline, false),
            new SessionToolConnectionTypeDescriptor(SessionToolConnectionType.PortScan, "Port Scan", SvgNames.Toolbox, false),
            new SessionToolConnectionTypeDescriptor(SessionToolConnectionType.WakeOnLan, "Wake-on-LAN", SvgNames.Start, false)
        };

        public static SessionToolConnectionTypeDescriptor[] Descriptors => descriptors.ToArray();

        public static SessionToolConnectionTypeDescriptor Find(SessionToolConnectionType connectionType, string connectionSubType)
        {
            return descriptors.FirstOrDefault(d => d.ConnectionType == connectionType &&
                StringUtils.NullToEmpty((string)d.SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper());
        }

        public static SessionToolConnectionTypeDescriptor Find(Connection connection)
        {
            if (connection == null || (connection.ConnectionType != ConnectionType.SessionTool && connection.ConnectionType != ConnectionType.Remoting))
            {
                return null;
            }

            return Find(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
        }

        /// <summary>
        /// Registered tools are shown by default; an entry of no registered tool is Undefined.
        /// </summary>
        public static MacroScriptToolVisibility GetDefaultVisibility(Connection connection)
        {
            return Find(connection) == null ? MacroScriptToolVisibility.Undefined : MacroScriptToolVisibility.Visible;
        }

        /// <summary>
        /// The prompt a quick script of this tool shows; null for tools that take none.
        /// </summary>
        public static QuickScriptMessage GetQuickScriptMessage(Connection connection)
        {
            if (!IsQuickScriptSupported(connection))
            {
                return null;
            }

            return new QuickScriptMessage
            {
                Title = Find(connection).Name,
                Message = string.Format("Script to run with {0}:", connection.Name)
            };
        }

        public static string GetTypeID(SessionToolConnectionType connectionType, string connectionSubType)
        {
            return "SessionTool" + connectionType.ToString() + connectionSubType;
        }

        public static bool IsQuickScriptSupported(Connection connection)
        {
            SessionToolConnectionTypeDescriptor descriptor = Find(connection);
            return descriptor != null && descriptor.SupportQuickScript;
        }

        public static bool IsSupported(ConnectionTools connection)
        {
            if (connection == null)
            {
                return false;
            }

            SessionToolConnectionTypeDescriptor descriptor = Find(connection.ConnectionType, connection.ConnectionSubType);
            return descriptor != null && SupportManager.IsSupported(descriptor);
        }
    }

    /// <summary>
    /// The session tools as the options list them, by type ID.
    /// </summary>
    public static class SessionToolManager
    {
        /// <summary>
        /// The default visibility of a registered tool; Undefined for an ID no tool has.
        /// </summary>
        public static OptionSessionToolVisibility GetDefaultVisibility(string id)
        {
            SessionToolConnectionTypeDescriptor descriptor = SessionToolTypeManager.Descriptors.FirstOrDefault(d => d.TypeID == id);
            return descriptor == null ? OptionSessionToolVisibility.Undefined : descriptor.DefaultVisibility;
        }
    }
}

/*
 * Holds five switches for what copying entries carries over. IsEmpty is true only when all five
 * are false, and XmlIgnore keeps that derived value out of the serialized form.
 */
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What copying entries carries over.
    /// </summary>
    public class ConnectionCopyParameters
    {
        public bool ChangeID { get; set; }

        public bool IncludePasswordHistory { get; set; }

        public bool IncludeSubConnections { get; set; }

        public bool ResetGroupName { get; set; }

        public bool ResolveVariables { get; set; }

        [XmlIgnore]
        public bool IsEmpty => !ChangeID && !IncludePasswordHistory && !IncludeSubConnections && !ResetGroupName && !ResolveVariables;
    }
}

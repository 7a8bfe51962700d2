using System;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    /// <summary>
    /// A VPN that is up: its name, kind, the entry it was opened for, when, and what keeps it up
    /// (the client process, or the linked entry opened as the tunnel).
    /// </summary>
    public class OpenedConnection
    {
        public OpenedConnection(string name, VPNApplication application, string applicationSubType, Connection connection)
        {
            Name = name;
            Application = application;
            ApplicationSubType = applicationSubType;
            Connection = connection;
            OpenedAt = DateTime.Now;
        }

        public VPNApplication Application { get; private set; }

        public string ApplicationSubType { get; private set; }

        public Connection Connection { get; private set; }

        public Connection LinkedConnection { get; set; }

        public string Name { get; private set; }

        public DateTime OpenedAt { get; private set; }

        public Process Process { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

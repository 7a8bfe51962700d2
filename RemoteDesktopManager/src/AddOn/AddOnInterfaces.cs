using System;
using System.Diagnostics;
using Daldevel.Drawing;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The add-on SDK: what an add-on offers (a session type, a VPN, an import, an application
    /// tool) and the parts of the program it works with.
    /// </summary>
    public interface ISessionAddOn
    {
        string AddOnDescription { get; }

        Guid AddOnID { get; }

        string AddOnVersion { get; }

        SessionAddOnConnectionCategory ConnectionCategory { get; }

        Image LargeImage { get; }

        string Name { get; }

        Image SmallImage { get; }

        bool SupportEmbedded { get; }

        bool SupportExternal { get; }

        /// <summary>
        /// Starts the add-on's own program for the session; null when it starts none.
        /// </summary>
        Process ConnectExternal(string parameters);

        ISessionEditorUserControl CreateEditor();

        IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters, ISession session);
    }

    public interface ISessionImportAddOn
    {
        Guid AddOnID { get; }

        string Name { get; }

        /// <summary>
        /// Reads the file and returns the sessions it holds, as the add-on's own session
        /// parameters, one a session.
        /// </summary>
        string[] Import(string fileName);
    }

    public interface IVPNAddOn
    {
        Guid AddOnID { get; }

        string Name { get; }

        bool Connect(string vpnName);

        bool Disconnect(string vpnName);
    }

    public interface IApplicationToolAddOn
    {
        Guid AddOnID { get; }

        string Name { get; }

        void Execute();
    }

    /// <summary>
    /// The open session an embedded add-on frame belongs to.
    /// </summary>
    public interface ISession
    {
        string Name { get; }

        void Close();
    }

    public interface IEmbeddedSessionUserControl
    {
        void Connect();

        void Disconnect();
    }

    public interface ISessionEditorUserControl
    {
        string Parameters { get; set; }
    }
}

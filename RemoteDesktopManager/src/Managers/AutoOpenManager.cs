using System;
using System.Collections.Generic;
using System.Security;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// What the command line (and the protocol handler) asks the main window to do once it is
    /// ready: the entries to open or close, a quick connect or template to open with its host and
    /// credentials, a filter, and the data source, repository and department to switch to. The
    /// values stay queued until the main window takes them (TakePending).
    /// </summary>
    public static class AutoOpenManager
    {
        public static ProtocolHandlerAction? Action { get; set; }
        public static bool Close { get; set; }
        public static bool CloseOnDisconnnect { get; set; }
        public static Connection Connection { get; set; }
        public static Guid[] ConnectionIDs { get; set; }
        public static string CustomField1 { get; set; }
        public static string CustomField2 { get; set; }
        public static string CustomField3 { get; set; }
        public static string CustomField4 { get; set; }
        public static string CustomField5 { get; set; }
        public static Guid? DataSourceID { get; set; }
        public static string Department { get; set; }
        public static string Domain { get; set; }
        public static string Filter { get; set; }
        public static string HostName { get; set; }
        public static Connection[] LinkedConnections { get; set; }
        public static OpenConnectionMode OpenConnectionMode { get; set; }
        public static Dictionary<string, string> OpeningAttributes { get; set; }
        public static SecureString Password { get; set; }
        public static Guid? PlayListMacroConnectionID { get; set; }
        public static string PortText { get; set; }
        public static string Repository { get; set; }
        public static string TabPageText { get; set; }
        public static string TabTitle { get; set; }
        public static string TemplateID { get; set; }
        public static string UserName { get; set; }

        /// <summary>
        /// True while something is queued for the main window.
        /// </summary>
        public static bool HasPending =>
            Action.HasValue || Close || Connection != null || (ConnectionIDs != null && ConnectionIDs.Length > 0) ||
            !string.IsNullOrEmpty(Filter) || DataSourceID.HasValue || !string.IsNullOrEmpty(Repository) ||
            !string.IsNullOrEmpty(Department) || !string.IsNullOrEmpty(TemplateID) || !string.IsNullOrEmpty(HostName);

        /// <summary>
        /// Clears the queued request (CloseOnDisconnnect stays: it holds for the whole run).
        /// </summary>
        public static void Clear()
        {
            Action = null;
            Close = false;
            Connection = null;
            ConnectionIDs = null;
            CustomField1 = null;
            CustomField2 = null;
            CustomField3 = null;
            CustomField4 = null;
            CustomField5 = null;
            DataSourceID = null;
            Department = null;
            Domain = null;
            Filter = null;
            HostName = null;
            LinkedConnections = null;
            OpenConnectionMode = OpenConnectionMode.Normal;
            OpeningAttributes = null;
            Password = null;
            PlayListMacroConnectionID = null;
            PortText = null;
            Repository = null;
            TabPageText = null;
            TabTitle = null;
            TemplateID = null;
            UserName = null;
        }
    }
}

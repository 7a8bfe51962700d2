/*
 * Describes the VMware Remote Console session add-on to the add-on host: a name, description,
 * icons, an identifier parsed from ADDON_ID and a version read from the running assembly; it
 * starts no external process and builds no editor or frame.
 */
using System;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;
using System.Reflection;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VMwareVmrcAddOn : BaseSessionAddOn
    {
        #region Constants

        /// <summary>
        /// Written without braces; the Guid constructor accepts this form as well as the braced
        /// one.
        /// </summary>
        public const string ADDON_ID = "0a58565b-e319-44ad-96ae-eeaf851ded46";
        public const string ADDON_NAME = "VMWare Remote Console";

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "VMware Remote Console Connection AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // GetExecutingAssembly is the assembly this class is built into, so the add-on reports
            // that assembly's version, formatted like 1.2.3.4.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public override Image LargeImage
        {
            get { return ImageResources.SessionVMwareVmrcConsoleLarge; }
        }

        public override string Name
        {
            get { return "VMware Remote Console"; }
        }

        public override Image SmallImage
        {
            get { return ImageResources.SessionVMwareVmrcConsoleSmall; }
        }

        #endregion

        #region Methods

        public override Process ConnectExternal(string parameters)
        {
            return null;
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            return null;
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return null;
        }

        #endregion
    }
}

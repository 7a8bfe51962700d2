/*
 * Describes a file explorer session add-on to the add-on host with a fixed identifier, icons and a
 * name; its connect, editor and embedded frame factories return null.
 */
using System;
using System.Diagnostics;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class WindowsExplorerAddOn : BaseSessionAddOn
    {
        #region Constructors

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "File Explorer AddOn"; }
        }

        public override Guid AddOnID
        {
            // Parsed from the literal on each read, and every read gives an equal value.
            get { return new Guid("{2B657353-30DC-411a-891D-8874E457F35F}"); }
        }

        public override Image LargeImage
        {
            get { return ImageResources.SessionExplorerLarge; }
        }

        public override string Name
        {
            // The name comes from the localized business resources, so it follows the UI language,
            // unlike the fixed description literal.
            get { return BusinessResources.ConnectionType_FileExplorer; }
        }

        public override Image SmallImage
        {
            get { return ImageResources.SessionExplorerSmall; }
        }
        #endregion

        #region Methods

        public override Process ConnectExternal(string parameters)
        {
            return null;
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return null;
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            return null;
        }

        #endregion
    }
}

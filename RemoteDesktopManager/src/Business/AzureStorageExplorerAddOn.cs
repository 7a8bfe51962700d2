/*
 * Describes a session add-on for Azure Blob Storage to the add-on host: a display name and
 * description from fixed literals, a fixed identifier, and small and large icons taken from the
 * image resources; it builds no editor or embedded frame of its own.
 */
using System;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class AzureStorageExplorerAddOn : BaseSessionAddOn
    {
        public override string AddOnDescription
        {
            get { return "Azure Blob Storage Explorer"; }
        }

        public override Guid AddOnID
        {
            // A new Guid is parsed from the same literal on every read, so every read yields an
            // equal value.
            get { return new Guid("{45CF16EE-81AF-42fd-8585-BDCB69E390A8}"); }
        }

        public override Image LargeImage
        {
            get { return ImageResources.SessionAzureStorageLarge; }
        }

        public override string Name
        {
            get { return "Azure Blob Storage Explorer"; }
        }

        public override Image SmallImage
        {
            get { return ImageResources.SessionAzureStorageSmall; }
        }


        public override ISessionEditorUserControl CreateEditor()
        {
            return null;
        }

        public override IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters, ISession session)
        {
            return null;
        }

    }
}

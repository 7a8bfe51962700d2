/*
 * Wraps the static ImageManager behind IImageService, giving the rest of the program one object
 * for the shared image lists, per-connection icons, default icons per kind of entry, favicons and
 * image byte conversion. Every member forwards to ImageManager except RunningImageIndex and
 * ServiceName, which return fixed values, so the service holds no state and sees any change the
 * manager makes. Default images come as one overload per connection-type enum, and C# picks the
 * overload from the declared type of the first argument. LoadConnectionImages fills the manager's
 * image data; the service never calls it itself, so loading is left to callers.
 */
using Core.Graphics;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class ImageService : IImageService
    {
        /// <summary>
        /// Reads ImageManager.LargeImageList on every access instead of caching it, so a list
        /// replaced in the manager is picked up on the next read.
        /// </summary>
        public ImageList LargeImageList
        {
            get { return ImageManager.LargeImageList; }
        }

        /// <summary>
        /// A fixed value; the getter does not consult ImageManager or check the index against the
        /// size of SmallImageList or LargeImageList.
        /// </summary>
        public int RunningImageIndex
        {
            get
            {
                return 2;
            }
        }

        public string ServiceName
        {
            get
            {
                return nameof(ImageService);
            }
        }

        public ImageList SmallImageList
        {
            get { return ImageManager.SmallImageList; }
        }

        public Color GetColorFromImageName(string imageName)
        {
            return ImageManager.GetColorFromImageName(imageName);
        }

        /// <summary>
        /// Overloads are chosen at compile time from the declared type of the first argument, so a
        /// value typed as one enum cannot reach another enum's overload; the subtype string is
        /// passed through untouched.
        /// </summary>
        public Image GetDefaultLargeImage(ConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionSubType);
        }

        public Image GetDefaultLargeImage(ContactConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionSubType);
        }

        public Image GetDefaultLargeImage(DataEntryConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionSubType);
        }

        public Image GetDefaultLargeImage(GroupConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionSubType);
        }

        public Image GetDefaultLargeImage(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionSubType);
        }

        public Image GetDefaultLargeImage(SessionToolConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionSubType);
        }

        public Image GetDefaultLargeImage(DocumentConnectionType connectionType, string connectionsSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionsSubType);
        }

        public Image GetDefaultLargeImage(VPNApplication connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultLargeImage(connectionType, connectionSubType);
        }

        /// <summary>
        /// Small counterparts of the large overloads, covering the same eight enums in a different
        /// order, each forwarding to the matching ImageManager overload.
        /// </summary>
        public Image GetDefaultSmallImage(ConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        public Image GetDefaultSmallImage(ContactConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        public Image GetDefaultSmallImage(DocumentConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        public Image GetDefaultSmallImage(DataEntryConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        public Image GetDefaultSmallImage(GroupConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        public Image GetDefaultSmallImage(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        public Image GetDefaultSmallImage(SessionToolConnectionType connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        public Image GetDefaultSmallImage(VPNApplication connectionType, string connectionSubType)
        {
            return ImageManager.GetDefaultSmallImage(connectionType, connectionSubType);
        }

        /// <summary>
        /// timeout defaults to 2000 and is forwarded as is along with defaultImage; how the timeout
        /// is applied and when the default image is returned are decided by the manager.
        /// </summary>
        public Image GetFavicon(string website, Image defaultImage, int timeout = 2000)
        {
            return ImageManager.GetFavicon(website, defaultImage, timeout);
        }

        public Image GetImage(string fileName, int defaultWidth)
        {
            return ImageManager.GetImage(fileName, defaultWidth);
        }

        public Image GetImageByConnectionID(string connectionID)
        {
            return ImageManager.GetImageByConnectionID(connectionID);
        }

        /// <summary>
        /// The byte layout of the returned array is chosen by the manager.
        /// </summary>
        public byte[] GetImageBytes(Image image)
        {
            return ImageManager.GetImageBytes(image);
        }

        /// <summary>
        /// selected defaults to false, so callers that omit it get the manager's index for an
        /// unselected connection.
        /// </summary>
        public int GetImageIndex(Connection connection, bool selected = false)
        {
            return ImageManager.GetImageIndex(connection, selected);
        }

        public Image GetLargeImage(Connection connection)
        {
            return ImageManager.GetLargeImage(connection);
        }
        /// <summary>
        /// Lookup by list index sits beside lookup by connection; this overload adds no bounds
        /// check before calling the manager.
        /// </summary>
        public Image GetLargeImage(int index)
        {
            return ImageManager.GetLargeImage(index);
        }

        public Image GetSmallImage(Connection connection)
        {
            return ImageManager.GetSmallImage(connection);
        }

        public Image GetSmallImage(int index)
        {
            return ImageManager.GetSmallImage(index);
        }
        public bool IsDefaultColoredImage(Connection connection)
        {
            return ImageManager.IsDefaultColoredImage(connection);
        }

        public void LoadConnectionImages()
        {
            ImageManager.LoadConnectionImages();
        }
    }
}

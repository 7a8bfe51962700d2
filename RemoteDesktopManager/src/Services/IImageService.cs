/*
 * Defines image lookup for connections: large and small image lists, images by connection, by
 * connection ID or by list index, favicons, and conversion of an Image to bytes.
 * GetDefaultLargeImage and GetDefaultSmallImage each have eight overloads, one per type family.
 * The compiler chooses among them by the static type of the first argument.
 */
using Core.Graphics;
using Daldevel.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered ImageService.
    /// </summary>
    public interface IImageService : IService
    {
        ImageList LargeImageList { get; }
        int RunningImageIndex { get; }
        ImageList SmallImageList { get; }
        Color GetColorFromImageName(string imageName);
        Image GetDefaultLargeImage(ConnectionType connectionType, string connectionSubType);
        Image GetDefaultLargeImage(ContactConnectionType connectionType, string connectionSubType);
        Image GetDefaultLargeImage(DataEntryConnectionType connectionType, string connectionSubType);
        Image GetDefaultLargeImage(GroupConnectionType connectionType, string connectionSubType);
        Image GetDefaultLargeImage(CredentialResolverConnectionType connectionType, string connectionSubType);
        Image GetDefaultLargeImage(SessionToolConnectionType connectionType, string connectionSubType);
        /// <summary>
        /// The second parameter of this overload is named connectionsSubType rather than
        /// connectionSubType, which matters only to callers that use named arguments.
        /// </summary>
        Image GetDefaultLargeImage(DocumentConnectionType connectionType, string connectionsSubType);
        Image GetDefaultLargeImage(VPNApplication connectionType, string connectionSubType);
        Image GetDefaultSmallImage(ConnectionType connectionType, string connectionSubType);
        Image GetDefaultSmallImage(ContactConnectionType connectionType, string connectionSubType);
        Image GetDefaultSmallImage(DocumentConnectionType connectionType, string connectionSubType);
        Image GetDefaultSmallImage(DataEntryConnectionType connectionType, string connectionSubType);
        Image GetDefaultSmallImage(GroupConnectionType connectionType, string connectionSubType);
        Image GetDefaultSmallImage(CredentialResolverConnectionType connectionType, string connectionSubType);
        Image GetDefaultSmallImage(SessionToolConnectionType connectionType, string connectionSubType);
        Image GetDefaultSmallImage(VPNApplication connectionType, string connectionSubType);
        /// <summary>
        /// The caller supplies the fallback defaultImage itself; timeout defaults to 2000.
        /// </summary>
        Image GetFavicon(string website, Image defaultImage, int timeout = 2000);
        Image GetImage(string fileName, int defaultWidth);
        Image GetImageByConnectionID(string connectionID);
        byte[] GetImageBytes(Image image);
        /// <summary>
        /// selected defaults to false. The int result is the same kind of value that the
        /// GetLargeImage(int) and GetSmallImage(int) overloads take.
        /// </summary>
        int GetImageIndex(Connection connection, bool selected = false);
        Image GetLargeImage(Connection connection);
        Image GetLargeImage(int index);
        Image GetSmallImage(Connection connection);
        Image GetSmallImage(int index);
        bool IsDefaultColoredImage(Connection connection);
        void LoadConnectionImages();
    }
}


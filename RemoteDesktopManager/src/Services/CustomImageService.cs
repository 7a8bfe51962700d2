/*
 * Serves custom image lookups by name, forwarding to the static CustomImageManager for either a
 * hex color string or a large image.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class CustomImageService : ICustomImageService
    {
        public string ServiceName => nameof(CustomImageService);
        public string GetCustomImageColorHex(string imageName)
        {
            return CustomImageManager.GetCustomImageColorHex(imageName);
        }
            
        /// <summary>
        /// Fully qualified as Daldevel.Drawing.Image, so no using directive is needed for that
        /// type.
        /// </summary>
        public Daldevel.Drawing.Image LoadCustomLargeImage(string imageName)
        {
            return CustomImageManager.LoadCustomLargeImage(imageName);
        }
    }
}

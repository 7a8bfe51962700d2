using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered CustomImageService.
    /// </summary>
    public interface ICustomImageService : IService
    {
        string GetCustomImageColorHex(string imageName);
        Daldevel.Drawing.Image LoadCustomLargeImage(string imageName);
    }
}


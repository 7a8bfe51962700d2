using System;
using System.IO;
using System.Linq;

namespace Daldevel.RemoteManagement
{
    /// <summary>
    /// Device queries of this machine. The cameras are the video capture devices the system lists
    /// (/sys/class/video4linux), each known by its device name (video0, …).
    /// </summary>
    public static class WmiManager
    {
        private const string VideoDeviceFolder = "/sys/class/video4linux";

        public static string[] GetConnectedCameras()
        {
            try
            {
                if (!Directory.Exists(VideoDeviceFolder))
                    return new string[0];

                return Directory.GetFileSystemEntries(VideoDeviceFolder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return new string[0];
            }
        }

        /// <summary>True when the ';'-separated device list names a camera connected here.</summary>
        public static bool ContainsCameraID(string deviceList)
        {
            if (string.IsNullOrEmpty(deviceList))
                return false;

            var cameras = GetConnectedCameras();
            return deviceList.Split(';').Select(d => d.Trim()).Any(d => cameras.Contains(d, StringComparer.OrdinalIgnoreCase));
        }
    }
}

/*
 * Reads and writes one layout object at the current option layout file path, logging any failure
 * silently instead of raising it.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Services.Managers
{
    public static class LayoutManager
    {
        /// <summary>
        /// Load layout
        /// </summary>
        public static T LoadLayout<T>()
        {
            // A missing file, or a load that throws, returns default(T), which is null for
            // reference types.
            if (File.Exists(FileManager.CurrentOptionLayoutFileName))
            {
                try
                {
                    return (T)SerializationManager.LoadObjectFromFile(FileManager.CurrentOptionLayoutFileName, typeof(T));
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                }
            }

            return default(T);
        }


        /// <summary>
        /// Save layout
        /// </summary>
        public static void SaveLayout<T>(T obj)
        {
            try
            {
                SerializationManager.SaveObjectToFile(FileManager.CurrentOptionLayoutFileName, obj);
            }
            catch (Exception ex)
            {
                // Save errors are logged and swallowed, so callers cannot tell whether the layout
                // was written.
                LogManager.LogSilentError(ex);
            }
        }
    }
}

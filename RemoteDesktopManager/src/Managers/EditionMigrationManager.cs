/*
 * Moves option files named "RemoteDesktopManagerFree.*" in the application home directory onto
 * "RemoteDesktopManager.*" names. Outside a first enterprise launch, the user is asked first.
 * Declining sets a persistent option that stops future attempts. The home folder is backed up
 * before any file is moved. After moving, the folder is opened with xdg-open and the application
 * shuts down, with Migrating set to true while Shutdown runs.
 */
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;
using System;
using System.Diagnostics;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class EditionMigrationManager
    {
        public static bool Migrating { get; private set; }

        public static void AttemptToMigrate(bool firstEnterpriseLaunch)
        {
            if (OptionManager.Options.EditionMigrationDisabled)
                return;
            
            var folder = FileManager.ApplicationHomeDirectory;
            if (!Directory.Exists(folder))
                return;
            // Only the top level of the home folder is searched.
            string[] oldFiles;
            try
            {
                 oldFiles = Directory.GetFiles(folder, "RemoteDesktopManagerFree.*");
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                UIService.ShowErrorMessage($"Failed to list files in { folder }.");
                return;
            }

            if (oldFiles.IsEmpty())
                return;

            // A first enterprise launch migrates without asking; otherwise any answer but button 0
            // ("Migrate") counts as a refusal.
            if (!firstEnterpriseLaunch && UIService.ShowActionsMessageWithInformativeText(
                    ApplicationService.Descriptor.ApplicationLarge,
                    "Some Remote Desktop Manager Free option files were found. Do you want to migrate them and overwrite the Remote Desktop Manager option files with them?",
                    $"A backup (.bak) of the unmodified folder will be made. The application will relaunch automatically.\r\n\r\nRDM option folder:\r\n{FileManager.ApplicationHomeDirectory}", new[]{ "Migrate", "Do not migrate" } ) != 0)
            {
                OptionManager.Options.EditionMigrationDisabled = true;
                return;
            }

            // No file is touched unless the backup copy succeeded.
            if (!BackupFolder(folder))
            {
                UIService.ShowErrorMessage($"Failed to backup Remote Desktop Manager option folder ({ folder }).");
                return;
            }

            foreach (var fileNameWithPath in oldFiles)
            {
                // For ".../RemoteDesktopManagerFree.cfg" this gives
                // ".../RemoteDesktopManager.cfg"; Replace acts on the whole path string.
                var newFileNameWithPath = fileNameWithPath.Replace("RemoteDesktopManagerFree.", "RemoteDesktopManager.");
                try
                {
                    // File.Move does not overwrite, so an existing target is deleted first.
                    if (File.Exists(newFileNameWithPath))
                        File.Delete(newFileNameWithPath);
                    File.Move(fileNameWithPath, newFileNameWithPath);
                }
                catch (Exception ex)
                {
                    LogManager.LogError(ex);
                    // A failed file is reported and skipped; the loop goes on with the remaining
                    // files.
                    UIService.ShowErrorMessage($"Failed to move {fileNameWithPath} to {newFileNameWithPath}.");
                }
            }

            // Lets code running during Shutdown tell that the exit comes from a migration.
            Migrating = true;
            Process.Start(new ProcessStartInfo("xdg-open") { ArgumentList = { FileManager.ApplicationHomeDirectory }, UseShellExecute = false });
            Services.Application.Shutdown();
            Migrating = false;
        }

        private static bool BackupFolder(string folder)
        {
            // Picks the first free backup name: "folder.bak", then "folder.bak2", "folder.bak3",
            // and so on; because of the pre-increment, no "bak1" is ever produced.
            var backupPath = $"{ folder }.bak";
            var newBackupPath = backupPath;
            var i = 1;
            while (Directory.Exists(newBackupPath))
            {
                newBackupPath = $"{ backupPath }{ ++i }";
            }
            try
            {
                // Copy errors are logged and reported to the caller as false.
                FileUtils.CopyDirectoryContent(folder, newBackupPath, false);
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
                return false;
            }
            return true;
        }
    }
}

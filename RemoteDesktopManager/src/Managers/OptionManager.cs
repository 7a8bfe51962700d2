/*
 * Loads, migrates and saves four kinds of settings, each held in a lazily created static object:
 * the main options, an extension object, an encryption object, and a sensitive object that is
 * encrypted on disk. Each loader reads its current file and falls back to a backup copy. If the
 * backup fails too, it uses a new default instance. LoadOptions first copies any "Free"-named
 * files into place, then loads the main, extension and encryption objects. The sensitive object is
 * loaded separately by LoadSensitiveOptions. Every save goes through DoSaveOptionsObject, which
 * first copies the existing valid file to its backup name and then retries a write that fails.
 */
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Business.Settings;
using Daldevel.RemoteDesktopManager.CredentialManagement;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.Business.Shared.Managers;
using System;
using System.IO;
using System.Linq;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class OptionManager
    {
        #region Enums

        /// <summary>
        /// Declares three states: no override, forced true and forced false.
        /// </summary>
        public enum IsDevelopmentComputerOverrideValue
        {
            None,
            True,
            False
        }

        #endregion Enums

        #region Fields

        /// <summary>
        /// These backing fields start null. Each matching property creates a default instance on
        /// first read, and the loaders replace that instance through the private setters.
        /// </summary>
        private static OptionExtension optionExtensionInternal;
        private static Option optionsInternal;

        private static OptionSensitive optionSensitiveInternal;

        private static OptionEncryption optionEncryptionInternal;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Checks the raw option file text for the exact attribute string and does not deserialize
        /// it. A missing file gives false, and so does a match found at the very first character,
        /// because the test is "&gt; 0".
        /// </summary>
        public static bool AllowMultiInstance
        {
            get
            {
                if (!File.Exists(FileManager.CurrentOptionFileName))
                    return false;

                return FileUtils.ReadAllText(FileManager.CurrentOptionFileName).IndexOf("AllowMultiInstance=\"true\"") > 0;
            }
        }

        /// <summary>
        /// Reads the raw file text. The result is false only when the file exists and contains the
        /// element with the value false and no earlier match for the "true" form. Every other case,
        /// including a missing file, gives true.
        /// </summary>
        public static bool IsDpiAwareEnabled
        {
            get
            {
                if (File.Exists(FileManager.CurrentOptionFileName))
                {
                    var options = File.ReadAllText(FileManager.CurrentOptionFileName);

                    if (options.IndexOf("<DisableHDPIAutoScaling>true") > 0)
                        return true;

                    if (options.IndexOf("<DisableHDPIAutoScaling>false") > 0)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Never returns null. A default instance is created on first read if nothing has been
        /// loaded yet.
        /// </summary>
        public static OptionEncryption OptionEncryption
        {
            get
            {
                if (optionEncryptionInternal == null)
                {
                    optionEncryptionInternal = new OptionEncryption();
                }

                return optionEncryptionInternal;
            }
            private set
            {
                optionEncryptionInternal = value;
            }
        }

        public static OptionSensitive OptionSensitive
        {
            get
            {
                if (optionSensitiveInternal == null)
                {
                    optionSensitiveInternal = new OptionSensitive();
                }

                return optionSensitiveInternal;
            }
            private set
            {
                optionSensitiveInternal = value;
            }
        }

        public static OptionExtension OptionExtension
        {
            get
            {
                if (optionExtensionInternal == null)
                {
                    optionExtensionInternal = new OptionExtension();
                }

                return optionExtensionInternal;
            }
            private set
            {
                optionExtensionInternal = value;
            }
        }

        public static Option Options
        {
            get
            {
                if (optionsInternal == null)
                {
                    optionsInternal = new Option();
                }

                return optionsInternal;
            }
            private set
            {
                optionsInternal = value;
            }
        }

        /// <summary>
        /// Set to true by LoadOptions after the main, extension and encryption objects are loaded.
        /// PreLoadOptions does not set it.
        /// </summary>
        public static bool OptionsLoaded { get; set; }

        /// <summary>
        /// Holds the UTC last-write time of the current option file, recorded by DoLoadOption just
        /// before the file is deserialized.
        /// </summary>
        public static DateTime OriginalOptionsFileNameDateTime { get; set; }

        private static string StandardOptionsFileName
        {
            get
            { 
				// Builds the name relative to the local app subdirectory, removes "Free", and
				// changes ".exe" to ".cfg". For example, an executable named AppFree.exe gives
				// App.cfg. Both replacements act on the whole combined path, not just the file
				// name.
				string optionFileName = FileUtils.Combine(FileManager.LocalApplicationSubDirectory, ApplicationManager.Descriptor.ExecutableName).Replace("Free", string.Empty).Replace(".exe", ".cfg");
                // The relative name is placed under the user's local application data folder.
                return FileUtils.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), optionFileName);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Overwrites any existing .bak copy. File.Copy throws if the current option file does not
        /// exist.
        /// </summary>
        public static void BackupCurrentOptionFileName()
        {
            File.Copy(FileManager.CurrentOptionFileName, FileManager.CurrentOptionFileName + ".bak", true);
        }

        /// <summary>
        /// SaveOptions is called without forceSave, so nothing is written if the main form is not
        /// ready yet.
        /// </summary>
        public static void ClearLocalLicenseToken()
        {
            RegistrationManager.Serial = string.Empty;
            RegistrationManager.LicenseDatasourceID = Guid.Empty;
            SaveOptions();
        }

        /// <summary>
        /// A stored mode of None is treated as ManifestV3. Any other stored value is returned
        /// unchanged.
        /// </summary>
        public static WebBrowserExtensionMode GetWebBrowserExtensionMode()
        {
            var extension = Options.WebBrowserExtensionMode;

            if (Options.WebBrowserExtensionMode == WebBrowserExtensionMode.None)
                return WebBrowserExtensionMode.ManifestV3;

            return extension;
        }

        /// <summary>
        /// Does nothing when no default configuration file exists. Only InvalidOperationException
        /// is caught and logged; any other exception reaches the caller.
        /// </summary>
        public static void LoadDefaultOption()
        {
            if (!File.Exists(FileManager.DefaultConfigurationFileName))
                return;
            try
            {
                Options = LoadOptionFromFile(FileManager.DefaultConfigurationFileName);
            }
            catch (InvalidOperationException e)
            {
                LogManager.LogSilentError(e);
            }
        }

        /// <summary>
        /// An empty fileName opens a file picker. Its callback takes the first selected file and
        /// overwrites the local fileName, which the check below then reads.
        /// </summary>
        public static Option LoadImportOption(string fileName = "")
        {
            if (string.IsNullOrEmpty(fileName))
            {
                UIService.ShowOpenPanel(FilterConsts.CFG_FILTER, false, delegate(string[] files)
                {
                    if (!ArrayUtils.IsNullOrEmpty(files))
                    {
                        fileName = files[0];
                    }
                }, true, true);
            }

            // Returns null when the picker was cancelled or no file was chosen.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            Option newOption = null;
            // Returns null when deserialization fails, after logging the error and showing the
            // user an error message.
            try
            {
                newOption = LoadOptionFromFile(fileName);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                UIService.ShowErrorMessage(MsgResources.UnableToLoadOptionFile);
            }

            return newOption;
        }

        public static void LoadSensitiveOptions()
        {
            DoLoadOptionSensitive();

            // The fingerprint flag is copied only from the first data source. With no data
            // sources, LockManager keeps its current value.
            if (OptionSensitive.DataSources.Length > 0)
            {
                LockManager.ProtectWithFingerprint = OptionSensitive.DataSources[0].ProtectWithFingerprint;
            }
        }

        public static void LoadOptions()
        {
            // Runs before any load so that a "Free"-named file copied into place is the one read
            // next. An existing file is never overwritten.
            MigrateFreeOptions();
            DoLoadOption();
            DoLoadOptionExtension();
            DoLoadOptionEncryption();

            OptionsLoaded = true;

            LocalizationManager.CurrentLanguage = Options.CurrentLanguage;

            try
            {
                // Only the system and custom proxy types change the process-wide default proxy;
                // other types leave it as it is. Errors here are only debug-logged, so a bad proxy
                // setting does not stop startup.
                switch (Options.DefaultProxy.ProxySettingType)
                {
                    case ProxySettingType.UseSystemProxy:
                        System.Net.WebRequest.DefaultWebProxy = ProxyManager.GetDefaultWebProxy();
                        break;
                    case ProxySettingType.UseCustomProxy:
                        System.Net.WebRequest.DefaultWebProxy = ProxyManager.GetCustomWebProxy();
                        break;
                }
            }
            catch (Exception e)
            {
                LogManager.LogDebug(e);
            }

            if (Options.ForceShowSessionListAtStartup)
            {
                Options.ShowSessionSectionPane = true;
            }

            SerializationManager.UseConnectionLoaderManager = Options.UseConnectionLoaderManager;
        }

        /// <summary>
        /// A lighter load that reads only the main options and applies the language. It skips
        /// migration, the extension and encryption objects, proxy setup and the OptionsLoaded flag.
        /// </summary>
        public static void PreLoadOptions()
        {
            DoLoadOption();
            LocalizationManager.CurrentLanguage = Options.CurrentLanguage;
        }

        public static void SaveAllOptions()
        {
            // Saves the encryption object first, then the sensitive object, the main options and
            // the extension object. The main options save is still skipped if the main form is not
            // ready.
            SaveOptionsEncryption();
            SaveOptionsSensitive();
            SaveOptions();
            SaveOptionExtension();
        }

        public static void SaveOptionExtension()
        {
            // When CollapseOnClose is on, the remembered open-node lists are cleared before
            // writing, so they are not restored next time.
            if (Options.CollapseOnClose)
            {
                OptionExtension.OpenedNodeListByDataSource.Clear();
				OptionExtension.OpenedPamVaultNodeListByDataSource.Clear();
			}
            // Passes silent as true, so a failed save of this file never shows the user a
            // validation message.
            DoSaveOptionsObject(FileManager.CurrentOptionExtensionFileName, FileManager.BackupOptionExtensionFileName, OptionExtension, true);
        }

        public static void SaveOptionsEncryption()
        {
            DoSaveOptionsObject(FileManager.CurrentOptionEncryptionFileName, FileManager.BackupOptionEncryptionFileName, OptionEncryption);
        }

        public static void SaveOptionsSensitive()
        {
            // Writes only when local encryption is ready and the object was marked loaded. This
            // stops an instance that was never read from disk from replacing the stored encrypted
            // file.
            if (LocalEncryptionManager.IsReady && OptionSensitive.IsLoaded)
                DoSaveOptionsObject(FileManager.CurrentOptionSensitiveFileName, FileManager.BackupOptionSensitiveFileName, OptionSensitive, encrypt: true);
        }

        public static void SaveOptions(bool forceSave = false)
        {
            // Prevent saving options if MainForm is not ready
            if (!UIService.MainFormReady && !forceSave)
            {
                return;
            }
            DoSaveOptionsObject(FileManager.CurrentOptionFileName, FileManager.BackupOptionFileName, Options);
        }

        /// <summary>
        /// Leaves exactly one default when one data source has the given ID. An unknown ID clears
        /// the default flag on every data source, and duplicate IDs all become default.
        /// </summary>
        public static void SetDataSourceToDefault(Guid datasourceID)
        {
            foreach (BaseConnectionDataSource ds in OptionSensitive.DataSourceList)
            {
                if (ds.ID == datasourceID)
                {
                    ds.IsDefault = true;
                }
                else
                {
                    ds.IsDefault = false;
                }
            }
        }

        /// <summary>
        /// Reads the fingerprint flag from the first legacy data source before the legacy list is
        /// moved.
        /// </summary>
        public static void MigrateOptionsToSensitive()
        {
            bool protectWithFingerprint = false;

            if (Options.DataSourcesLegacy.Length > 0)
            {
                protectWithFingerprint = Options.DataSourcesLegacy[0].ProtectWithFingerprint;
            }

            // Migration happens only when the main options still hold encrypted data sources.
            // Otherwise nothing changes.
            if (Options.EncryptedDataSources != null && !Options.EncryptedDataSources.IsEmpty())
            {
                try
                {
                    // Keeps a copy of the options file before migrating. The copy does not
                    // overwrite, so if a copy from an earlier run exists it throws, and the empty
                    // catch ignores that and lets migration go on.
                    File.Copy(FileManager.CurrentOptionFileName, FileManager.CurrentOptionFileName + ".migration20211");
                }
                catch (Exception)
                {
                }

                // Moves the legacy data sources into the sensitive object and saves it. They are
                // then removed from the main options, which are force-saved even before the main
                // form is ready.
                OptionSensitive.DataSources = Options.DataSourcesLegacy;
                LockManager.ProtectWithFingerprint = protectWithFingerprint;
                SaveOptionsSensitive();
                Options.ExcludeDataSources();
                SaveOptions(true);
            }
        }

        /// <summary>
        /// Inserts "Free" after every occurrence of the option base name in the file name only; the
        /// directory is kept as it is. For example, with base name Opt, a file named Opt.cfg
        /// becomes OptFree.cfg. A null input returns null.
        /// </summary>
        private static string ConvertToFreeOptionFileName(string fileName)
        {
            if (fileName == null) return null;

            var path = Path.GetDirectoryName(fileName);
            var name = Path.GetFileName(fileName);
            name = name.Replace(ApplicationManager.Descriptor.OptionBaseFileName, ApplicationManager.Descriptor.OptionBaseFileName + "Free");
            return FileUtils.Combine(path, name);
        }

        private static void DoLoadOption()
        {
            bool save = false;

            // The option directory must exist before EnsureOptionsExist copies files into it and
            // before later saves write there.
            if (!Directory.Exists(FileManager.CurrentOptionDirectory))
            {
                Directory.CreateDirectory(FileManager.CurrentOptionDirectory);
            }

            EnsureOptionsExist();

            if (File.Exists(FileManager.CurrentOptionFileName))
            {
                // Recorded before deserializing, so the time is set even if loading fails and the
                // backup is used instead.
                OriginalOptionsFileNameDateTime = File.GetLastWriteTimeUtc(FileManager.CurrentOptionFileName);

                try
                {
                    Options = LoadOptionFromFile(FileManager.CurrentOptionFileName);
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e);
                    // A corrupt or unreadable current file is replaced in memory by the backup, or
                    // by a default instance.
                    LoadBackupOption();
                }
            }

            // Returns true only when the delete-on-startup list was processed. The save that
            // follows uses SaveOptions without force, so it is skipped if the main form is not
            // ready.
            if (InitializeOptions(Options))
            {
                save = true;
            }

            if (save)
            {
                SaveOptions();
            }
        }

        private static void DoLoadOptionSensitive()
        {
            if (File.Exists(FileManager.CurrentOptionSensitiveFileName))
            {
                try
                {
                    // The file is decrypted as a whole before deserializing. A decryption failure,
                    // or a malformed migration version in MigrateOptionsSensitive, lands in the
                    // catch and causes the backup to be loaded.
                    OptionSensitive = (OptionSensitive)SerializationManager.LoadObjectFromBytes(LocalEncryptionManager.Decrypt(FileUtils.ReadAllBytes(FileManager.CurrentOptionSensitiveFileName)), typeof(OptionSensitive));
                    // Marks the object as loaded so that SaveOptionsSensitive will later write it.
                    OptionSensitive.IsLoaded = true;
                    MigrateOptionsSensitive(OptionSensitive);
                    // DoLoadOptionExtension also sets this override string. Whichever of the two
                    // loaders runs last decides its value.
                    ConnectionOverrideManager.ConnectionLocalOverridesSaverString = OptionSensitive.ConnectionLocalOverrides;
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e);
                    LoadBackupOptionSensitive();
                }
            }
            else
            {
                LoadBackupOptionSensitive();
            }

            // Runs on every path: successful load, backup load, or a new default.
            OptionSensitive.InitializeOptionsSensitive();
        }

        private static void DoLoadOptionEncryption()
        {
            if (File.Exists(FileManager.CurrentOptionEncryptionFileName))
            {
                try
                {
                    OptionEncryption = (OptionEncryption)SerializationManager.LoadObjectFromFile(FileManager.CurrentOptionEncryptionFileName, typeof(OptionEncryption));
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e);
                    LoadBackupOptionEncryption();
                }
            }
            else
            {
                LoadBackupOptionEncryption();
            }

            // A key is created only when none was loaded. It is saved at once so later loads find
            // it and do not generate another.
            if (OptionEncryption.LocalKeyStored == null)
            {
                OptionEncryption.LocalKeyStored = Cryptography.Managed.GenerateKey(32);
                SaveOptionsEncryption();
            }
        }

        private static void DoLoadOptionExtension()
        {
            // A missing file keeps the current instance, which may be the lazily created default.
            // Only a failed read falls back to the backup.
            if (File.Exists(FileManager.CurrentOptionExtensionFileName))
            {
                try
                {
                    OptionExtension = (OptionExtension)SerializationManager.LoadObjectFromFile(FileManager.CurrentOptionExtensionFileName, typeof(OptionExtension));
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e);
                    LoadBackupOptionExtension();
                }
            }
            ConnectionOverrideManager.ConnectionLocalOverridesSaverString = OptionExtension.ConnectionLocalOverrides;
        }

        /// <summary>
        /// A null object is ignored. Exceptions other than UnauthorizedAccessException and
        /// IOException reach the caller.
        /// </summary>
        private static void DoSaveOptionsObject(string fileName, string backupFileName, object data, bool silent = false, bool encrypt = false)
        {
            if (data == null) return;

            try
            {
                // The backup is overwritten only when the existing file passes
                // FileUtils.FileIsValid, so one bad write does not replace the last good backup.
                if (FileUtils.FileIsValid(fileName))
                {
                    try
                    {
                        File.Copy(fileName, backupFileName, true);
                    }
                    catch (Exception e)
                    {
                        LogManager.LogDebug(e);
                    }
                }
                if (encrypt)
                {
                    var bytes = LocalEncryptionManager.Encrypt(SerializationManager.SaveObjectToBytes(data));
                    File.WriteAllBytes(fileName, bytes);
                }
                else
                {
                    SerializationManager.SaveObjectToFile(fileName, data);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                LogManager.LogDebug(e);
            }
            catch (IOException e)
            {
                LogManager.LogSilentError(e);
            }

            // If the first write produced a valid file, the method stops here. Otherwise it writes
            // once more below.
            if (FileUtils.FileIsValid(fileName))
            {
                return;
            }

            try
            {
                if (encrypt)
                {
                    var bytes = LocalEncryptionManager.Encrypt(SerializationManager.SaveObjectToBytes(data));
                    File.WriteAllBytes(fileName, bytes);
                }
                else
                {
                    SerializationManager.SaveObjectToFile(fileName, data);
                }
            }
            catch (UnauthorizedAccessException e)
            {
                LogManager.LogDebug(e);
            }
            catch (IOException e)
            {
                LogManager.LogDebug(e);
            }

            // This point is reached only after the first write failed to leave a valid file. The
            // message is shown after the second attempt unless silent is set, whatever the result
            // of that attempt.
            if (!silent)
                UIService.ShowValidationMessage(MsgResources.ErrorInSave);
        }

        private static void EnsureOptionsExist()
        {
            // Acts only when the current option file is missing. It first tries the file from the
            // other location, local or roaming, then the root file. Other option sources copy
            // nothing.
            if (File.Exists(FileManager.CurrentOptionFileName)) return;

            switch (FileManager.OptionSource)
            {
                case FileManager.OptionSourceEnum.LocalApplicationSettings:
                    {
                        if (File.Exists(FileManager.LocalRoamingOptionFileNameRaw))
                        {
                            File.Copy(FileManager.LocalRoamingOptionFileNameRaw, FileManager.CurrentOptionFileName);
                        }
                        else if (File.Exists(FileManager.RootOptionFileName))
                        {
                            File.Copy(FileManager.RootOptionFileName, FileManager.CurrentOptionFileName);
                        }
                    }
                    break;

                case FileManager.OptionSourceEnum.RoamingApplicationSettings:
                    {
                        if (File.Exists(FileManager.LocalOptionFileNameRaw))
                        {
                            File.Copy(FileManager.LocalOptionFileNameRaw, FileManager.CurrentOptionFileName);
                        }
                        else if (File.Exists(FileManager.RootOptionFileName))
                        {
                            File.Copy(FileManager.RootOptionFileName, FileManager.CurrentOptionFileName);
                        }
                    }
                    break;
            }

            // If nothing could be copied, the default configuration is loaded, its MD5 hash is
            // stored, and the result is force-saved. A file now exists for DoLoadOption to read.
            if (!File.Exists(FileManager.CurrentOptionFileName) && File.Exists(FileManager.DefaultConfigurationFileName))
            {
                LoadDefaultOption();
                Options.DefaultMD5Hash = FileManager.GetFileMD5Hash(FileManager.DefaultConfigurationFileName);
                OptionManager.SaveOptions(true);
            }
        }

        private static bool InitializeOptions(Option options)
        {
            // Adds the default application tools and initializes the sensitive object on every
            // call, whether or not anything needs saving.
            ApplicationToolManager.AddDefaultApplicationTools();

            bool save = false;

            OptionSensitive.InitializeOptionsSensitive();

            if (options.DeleteOnStartUp.Count > 0)
            {
                // Duplicates are removed before deleting. For example, the list ["a","a","b"]
                // where "b" is locked ends as ["b"], and the method returns true.
                string[] files = options.DeleteOnStartUp.Distinct().ToArray();
                options.DeleteOnStartUp.Clear();
                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    {
                        // A file that could not be deleted is put back in the list, so it is tried
                        // again at the next startup. Missing files do not throw in File.Delete and
                        // simply drop off the list.
                        options.DeleteOnStartUp.Add(file);
                    }
                }
                // Returns true whenever the list was non-empty, even if every delete failed and
                // the list is unchanged.
                save = true;
            }

            return save;
        }

        private static void LoadBackupOption()
        {
            try
            {
                if (FileUtils.FileIsValid(FileManager.BackupOptionFileName))
                {
                    Options = LoadOptionFromFile(FileManager.BackupOptionFileName);
                }
                else
                {
                    Options = new Option();
                    // A new default Option is used when no valid backup exists; this case is
                    // logged.
                    LogManager.LogSilentError("Backup option loaded");
                }
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                Options = new Option();
            }
        }

        private static void LoadBackupOptionExtension()
        {
            try
            {
                if (FileUtils.FileIsValid(FileManager.BackupOptionExtensionFileName))
                {
                    OptionExtension = (OptionExtension)SerializationManager.LoadObjectFromFile(FileManager.BackupOptionExtensionFileName, typeof(OptionExtension));
                }
                else
                {
                    OptionExtension = new OptionExtension();
                }
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                OptionExtension = new OptionExtension();
            }
        }

        private static void LoadBackupOptionSensitive()
        {
            try
            {
                if (FileUtils.FileIsValid(FileManager.BackupOptionSensitiveFileName))
                {
                    OptionSensitive = (OptionSensitive)SerializationManager.LoadObjectFromBytes(LocalEncryptionManager.Decrypt(FileUtils.ReadAllBytes(FileManager.BackupOptionSensitiveFileName)), typeof(OptionSensitive));
                    // IsLoaded is set to true on every branch, including a new empty instance, so
                    // a later SaveOptionsSensitive will write it.
                    OptionSensitive.IsLoaded = true;
                }
                else
                {
                    OptionSensitive = new OptionSensitive();
                    OptionSensitive.IsLoaded = true;
                }
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                OptionSensitive = new OptionSensitive();
                OptionSensitive.IsLoaded = true;
            }
        }

        private static void LoadBackupOptionEncryption()
        {
            try
            {
                if (FileUtils.FileIsValid(FileManager.BackupOptionEncryptionFileName))
                {
                    OptionEncryption = (OptionEncryption)SerializationManager.LoadObjectFromFile(FileManager.BackupOptionEncryptionFileName, typeof(OptionEncryption));
                }
                else
                {
                    OptionEncryption = new OptionEncryption();
                }
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                OptionEncryption = new OptionEncryption();
            }
        }

        private static Option LoadOptionFromFile(string fileName)
        {
            return (Option)SerializationManager.LoadObjectFromFile(fileName, typeof(Option));
        }

        private static OptionEncryption LoadEncryptionOptionFromFile(string fileName)
        {
            return (OptionEncryption)SerializationManager.LoadObjectFromFile(fileName, typeof(OptionEncryption));
        }

        private static OptionSensitive LoadSensitiveOptionFromFile(string fileName)
        {
            return (OptionSensitive)SerializationManager.LoadObjectFromFile(fileName, typeof(OptionSensitive));
        }

        /// <summary>
        /// Copies the "Free"-named file only when the target is missing and that file exists. An
        /// existing target is never overwritten.
        /// </summary>
        private static void MigrateFreeOptionFile(string fileName)
        {
            var freeFileName = ConvertToFreeOptionFileName(fileName);

            if (!File.Exists(fileName) && File.Exists(freeFileName))
            {
                File.Copy(freeFileName, fileName);
            }
        }

        /// <summary>
        /// Handles the sensitive, encryption, extension and main option files in turn.
        /// </summary>
        private static void MigrateFreeOptions()
        {
            MigrateFreeOptionFile(FileManager.CurrentOptionSensitiveFileName);
            MigrateFreeOptionFile(FileManager.CurrentOptionEncryptionFileName);
            MigrateFreeOptionFile(FileManager.CurrentOptionExtensionFileName);
            MigrateFreeOptionFile(FileManager.CurrentOptionFileName);
        }

        private static void MigrateOptionsSensitive(OptionSensitive optionsSensitive)
        {
            // Skipped when no object was loaded or when running embedded 32-bit.
            if (optionsSensitive == null || Embedded32Manager.IsEmbedded32)
                return;

            // Runs only when no migration version is stored or it is older than the current
            // version. For example, a stored 2.0 against an application version of 2.1 migrates,
            // while 2.1 against 2.1 returns. A malformed string throws from the Version
            // constructor.
            if (!string.IsNullOrEmpty(optionsSensitive.OptionMigrationVersion) &&
                new Version(optionsSensitive.OptionMigrationVersion) >= new Version(ApplicationManager.Version))
                return;

            DataSourceManager.MigrateDataSources(optionsSensitive.DataSourceList);

            optionsSensitive.DataSourceList.ForEach(ds => ds.Migrate());
            ConnectionOverrideManager.MigrateLocalOverrideToSensitive();

            // Stamping the current version makes later loads skip migration until the application
            // version goes up.
            optionsSensitive.OptionMigrationVersion = ApplicationManager.Version;
        }

        #endregion Methods
    }
}

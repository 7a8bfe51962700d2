/*
 * Decides which lock methods are available, stores and checks the application logon, and locks the
 * UI. Availability flags come from OptionManager's options and encryption settings, and the two
 * password-related ones are cached in nullable fields. SaveApplicationLogon, SaveIntegratedFlag
 * and ClearApplicationLogon reset those caches to null after changing stored credentials. Password
 * logon has two modes: with ApplicationPasswordEncrypt set, the password is held in memory and the
 * local key and several secrets are rekeyed with a master key; otherwise only a password hash is
 * kept in OptionEncryption.Hash. An older scheme keeps an MD5 value in the first legacy data
 * source's VersionStamp, which ExtractLockInfo reads and ValidateApplicationLogon converts to a
 * hash on a successful match.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;
using RemoteDesktopManager.Business.Shared.Managers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Manager for logon and lock functions
    /// </summary>
    static class LockManager
    {
        #region IntegratedFlag

        /// <summary>
        /// The hex MD5 of this fixed text marks the lock as using integrated security rather than a
        /// typed application password.
        /// </summary>
        public const string IntegratedValue = "[INTEGRATED]";

        /// <summary>
        /// Lazily filled with the hex MD5 of IntegratedValue; the input never changes, so once
        /// computed it stays valid.
        /// </summary>
        private static string integratedFlag;

        private static string IntegratedFlag
        {
            get
            {
                if (integratedFlag == null)
                {
                    integratedFlag = UnsafeEncryptionManager.CalculateMD5(IntegratedValue);
                }

                return integratedFlag;
            }
        }

        #endregion

        #region Props

        /// <summary>
        /// Backing field for ProtectWithFingerprint. CanLockWithFingerprint does not read it; it
        /// reads the first sensitive data source instead.
        /// </summary>
        private static bool protectWithFingerprint;

        /// <summary>
        /// Null means not yet computed. Methods that change stored credentials reset it to null so
        /// the next read recomputes.
        /// </summary>
        private static bool? canLockWithApplicationPassword;
        /// <summary>
        /// Get if application is protected with password or is accessible in clear
        /// The value is precalculated in optimized way
        /// </summary>
        public static bool CanLockWithApplicationPassword
        {
            get
            {
                if (canLockWithApplicationPassword == null)
                {
                    // In encrypt mode the password is needed to open the options, so locking is
                    // possible without further checks.
                    if (OptionManager.Options.ApplicationPasswordEncrypt)
                    {
                        canLockWithApplicationPassword = true;
                    }
                    else
                    {
                        string password;
                        // Otherwise locking is possible if the first legacy data source holds an
                        // MD5 stamp or a password hash is stored. SaveIntegratedFlag also stores a
                        // hash, so integrated security counts here too.
                        ExtractLockInfo(out password);
                        canLockWithApplicationPassword = !string.IsNullOrEmpty(password) || !ArrayUtils.IsNullOrEmpty(OptionManager.OptionEncryption.Hash);
                    }
                }

                return canLockWithApplicationPassword.GetValueOrDefault();
            }
        }

        public static bool CanLockWithGoogleAuthenticator
        {
            get
            {
                // Each two-factor getter runs the one-time upgrade first, so values from legacy
                // data sources are copied into the options before they are tested.
                BackwardCompatibilityUpgrade();
                return !string.IsNullOrEmpty(OptionManager.Options.TwoFactorGoogleAuthenticator);
            }
        }

        public static bool CanLockWithDuo
        {
            get
            {
                BackwardCompatibilityUpgrade();
                return !string.IsNullOrEmpty(OptionManager.Options.TwoFactorDuo);
            }
        }

        public static bool CanLockWithYubikey
        {
            get
            {
                BackwardCompatibilityUpgrade();
                return !(string.IsNullOrEmpty(OptionManager.Options.TwoFactorYubiKey));
            }
        }

        /// <summary>
        /// Only the first sensitive data source decides; with no data sources, fingerprint locking
        /// is off.
        /// </summary>
        public static bool CanLockWithFingerprint => (OptionManager.OptionSensitive.DataSources.Length == 0) ? false : OptionManager.OptionSensitive.DataSources[0].ProtectWithFingerprint;

        /// <summary>
        /// Cached result; null means not computed yet.
        /// </summary>
        private static bool? canLockWithWindowsPassword;
        public static bool CanLockWithWindowsPassword
        {
            get
            {
                // Integrated security is recorded as a stored hash, which makes
                // CanLockWithApplicationPassword true, so that getter returning true is a
                // precondition for this one.
                if (!CanLockWithApplicationPassword)
                {
                    return false;
                }

                if (canLockWithWindowsPassword == null)
                {
                    string password;
                    ExtractLockInfo(out password);
                    // The legacy stamp is passed as the password. IsIntegratedSecurityPassword
                    // also compares the stored hash, so a setup that only has the integrated hash
                    // still yields true.
                    canLockWithWindowsPassword = IsIntegratedSecurityPassword(password);
                }

                return canLockWithWindowsPassword.GetValueOrDefault();
            }
        }
        
        public static bool CanLockApplication
        {
            get
            {
                // True as soon as any single method is configured; Lock refuses to lock when this
                // is false.
                return CanLockWithApplicationPassword || CanLockWithWindowsPassword || CanLockWithDuo || CanLockWithYubikey || CanLockWithGoogleAuthenticator || CanLockWithFingerprint;
            }
        }

        /// <summary>
        /// Application:
        /// application password or first datasource versionstamp
        /// </summary>
        public static string ApplicationPassword
        {
            get
            {
                string password;
                // The value returned is the first legacy data source's VersionStamp, not a typed
                // password, or empty when there is none.
                ExtractLockInfo(out password);

                if (string.IsNullOrEmpty(password))
                {
                    return string.Empty;
                }

                return password;
            }
        }

        /// <summary>
        /// Set that app has been lock
        /// </summary>
        public static bool IsLocked { get; set; }

        /// <summary>
        /// Written by DisconnectDataSource with the state that caused the disconnect.
        /// </summary>
        public static AutoDisconnectState AutoDisconnectState { get; set; }

        /// <summary>
        /// Also overwritten as a side effect of ExtractLockInfo and BackwardCompatibilityUpgrade.
        /// </summary>
        public static string VersionStamp { get; set; }

        /// <summary>
        /// Google Authenticator Key
        /// </summary>
        public static string GoogleAuthenticatorKey
        {
            get
            {
                BackwardCompatibilityUpgrade();
                return OptionManager.Options.TwoFactorGoogleAuthenticator;
            }
            set
            {
                OptionManager.Options.TwoFactorGoogleAuthenticator = value;
            }
        }

        public static string DuoKey
        {
            get
            {
                BackwardCompatibilityUpgrade();
                return OptionManager.Options.TwoFactorDuo;
            }
            set
            {
                OptionManager.Options.TwoFactorDuo = value;
            }
        }

        public static string DuoAuthenticationAccountName
        {
            get
            {
                BackwardCompatibilityUpgrade();
                return OptionManager.Options.TwoFactorDuo;
            }
            set
            {
                OptionManager.Options.TwoFactorDuo = value;
            }
        }

        public static string Yubikey
        {
            get
            {
                BackwardCompatibilityUpgrade();
                return OptionManager.Options.TwoFactorYubiKey;
            }
            set
            {
                OptionManager.Options.TwoFactorYubiKey = value;
            }
        }

        /// <summary>
        /// Reading returns the last value set here. Setting it copies the value to every sensitive
        /// data source and saves nothing.
        /// </summary>
        public static bool ProtectWithFingerprint
        {
            get
            {
                return protectWithFingerprint;
            }
            set
            {
                protectWithFingerprint = value;
                foreach (var ds in OptionManager.OptionSensitive.DataSources)
                {
                    ds.ProtectWithFingerprint = value;
                }
            }
        }

        #endregion

        #region Methods

        public static void BackwardCompatibilityUpgrade()
        {
            // The body runs only once, because the flag is set and then persisted by the
            // SaveOptions call at the end.
            if (OptionManager.Options.NewTwoFactorUpgrade)
            {
                return;
            }

            OptionManager.Options.NewTwoFactorUpgrade = true;

            // The stamp and two-factor settings are copied from the first legacy data source into
            // the top-level options. With no legacy sources only the flag is saved.
            if (OptionManager.Options.DataSourcesLegacy.Length > 0)
            {
                VersionStamp = OptionManager.Options.DataSourcesLegacy[0].VersionStamp;
                OptionManager.Options.TwoFactorYubiKey = OptionManager.Options.DataSourcesLegacy[0].Yubikey;
                OptionManager.Options.TwoFactorGoogleAuthenticator = OptionManager.Options.DataSourcesLegacy[0].GoogleAuthenticator;
                OptionManager.Options.TwoFactorDuo = OptionManager.Options.DataSourcesLegacy[0].Duo;
            }

            OptionManager.SaveOptions(true);
        }

        /// <summary>
        /// Loads the typed password into memory and prepares the encrypted values. It returns early
        /// when encryption is off or a password is already loaded, so repeated calls do nothing.
        /// </summary>
        public static void DecryptOptions(string password)
        {
            BackwardCompatibilityUpgrade();

            if (!OptionManager.Options.ApplicationPasswordEncrypt)
            {
                return;
            }

            if (OptionManager.Options.ApplicationPassword != null)
            {
                return;
            }

            OptionManager.Options.ApplicationPassword = StringUtils.ToSecureString(password);
            // Each Encrypted property receives its Plain counterpart; these copies run only after
            // ApplicationPassword has been set.
            OptionManager.Options.EncryptedDataSources = OptionManager.Options.EncryptedDataSourcesPlain;
            OptionManager.Options.EncryptedTwoFactorDuo = OptionManager.Options.EncryptedTwoFactorDuoPlain;
            OptionManager.Options.EncryptedTwoFactorYubiKey = OptionManager.Options.EncryptedTwoFactorYubiKeyPlain;
            OptionManager.Options.EncryptedTwoFactorGoogleAuthenticator = OptionManager.Options.EncryptedTwoFactorGoogleAuthenticatorPlain;

            // If the local key is stored encrypted by the lock, it is decrypted. Otherwise it was
            // stored plain, as ClearApplicationLogon leaves it, so it is adopted as is, then
            // encrypted and saved, and later calls take the first branch.
            if (OptionManager.OptionEncryption.IsEncryptedByLock)
            {
                LocalEncryptionManager.Key = UnsafeAdvancedEncryptionManager.ApplicationPasswordDecrypt(OptionManager.OptionEncryption.LocalKeyStored, null);
            }
            else
            {
                LocalEncryptionManager.Key = OptionManager.OptionEncryption.LocalKeyStored;
                OptionManager.OptionEncryption.LocalKeyStored = UnsafeAdvancedEncryptionManager.ApplicationPasswordEncrypt(LocalEncryptionManager.Key, null);
                OptionManager.OptionEncryption.IsEncryptedByLock = true;
                OptionManager.SaveOptionsEncryption();
            }
        }

        /// <summary>
        /// nIterations is used only in encrypt mode; hash mode always uses 10000 iterations.
        /// </summary>
        public static void SaveApplicationLogon(string password, int nIterations = 1000)
        {
            if (OptionManager.Options.ApplicationPasswordEncrypt)
            {
                OptionManager.Options.ApplicationPassword = StringUtils.ToSecureString(password);
                // The rekey calls below pass null as the old key and Masterkey as the new one;
                // ClearApplicationLogon makes the same calls with the arguments reversed.
                UnsafeAdvancedEncryptionManager.GenerateEncryptionInfo(password, nIterations);

                OptionManager.OptionEncryption.LocalKeyStored = UnsafeAdvancedEncryptionManager.ApplicationPasswordEncrypt(LocalEncryptionManager.Key, null);
                OptionManager.OptionEncryption.IsEncryptedByLock = true;

                OptionManager.Options.RekeyLucidRefreshTokens(null, UnsafeAdvancedEncryptionManager.Masterkey);
                OptionManager.Options.RekeyDaldevelAccountApplicationPassword(null, UnsafeAdvancedEncryptionManager.Masterkey);
                TemplateManager.RekeyMyPersonnalFiles(null, UnsafeAdvancedEncryptionManager.Masterkey);
                foreach (var ds in DataSourceManager.DataSources)
                {
                    if (ds is DaldevelOnlineDriveConnectionDataSource dos)
                    {
                        dos.RekeyApplicationPassword(null, UnsafeAdvancedEncryptionManager.Masterkey);
                    }
                }
            }
            else
            {
                byte[] bPass = Cryptography.Utils.StringToUtf8ByteArray(password);
                // Hash mode stores only a password hash, which ValidateApplicationLogon later
                // checks with VerifyPassword.
                OptionManager.OptionEncryption.Hash = Cryptography.Managed.HashPassword(bPass, 10000u);
            }

            // Both option sets are saved, and the caches are cleared so the availability getters
            // recompute.
            OptionManager.SaveOptions(false);
            OptionManager.SaveOptionsEncryption();

            canLockWithApplicationPassword = null;
            canLockWithWindowsPassword = null;
        }

        /// <summary>
        /// Stores the hex-decoded MD5 of IntegratedValue as the password hash;
        /// IsIntegratedSecurityPassword recognises it by comparing the bytes.
        /// </summary>
        public static void SaveIntegratedFlag()
        {
            var integratedHashed = StringUtils.HexStringToByteArray(IntegratedFlag);

            OptionManager.OptionEncryption.Hash = integratedHashed;
            OptionManager.SaveOptionsEncryption();

            canLockWithApplicationPassword = null;
            canLockWithWindowsPassword = null;
        }

        /// <summary>
        /// Removes the application password and undoes SaveApplicationLogon: it clears legacy
        /// stamps, shortens the encryption info, stores the local key plain, rekeys secrets from
        /// the master key to none, saves, and then wipes the master key.
        /// </summary>
        public static void ClearApplicationLogon()
        {
            VersionStamp = string.Empty;

            foreach (var ds in DataSourceManager.DataSources)
            {
                ds.VersionStamp = string.Empty;
            }

            if (!string.IsNullOrEmpty(OptionManager.Options.EncryptionInfo))
            {
                // Keeps only the first five bytes of the decoded encryption info. The decoded data
                // must be at least five bytes long, or BlockCopy throws.
                var ecInfo = Convert.FromBase64String(OptionManager.Options.EncryptionInfo);
                var b = new byte[5];
                Buffer.BlockCopy(ecInfo, 0, b, 0, b.Length);
                OptionManager.Options.EncryptionInfo = Convert.ToBase64String(b);
            }

            OptionManager.Options.ApplicationPassword = null;
            OptionManager.Options.ApplicationPasswordEncrypt = false;


            canLockWithApplicationPassword = null;
            canLockWithWindowsPassword = null;

            OptionManager.OptionEncryption.LocalKeyStored = LocalEncryptionManager.Key; //No application password, store data in plain
            OptionManager.OptionEncryption.Hash = null;
            OptionManager.OptionEncryption.IsEncryptedByLock = false;

            // These rekeys read Masterkey, so they must run before it is wiped at the end.
            OptionManager.Options.RekeyLucidRefreshTokens(UnsafeAdvancedEncryptionManager.Masterkey, null);
            OptionManager.Options.RekeyDaldevelAccountApplicationPassword(UnsafeAdvancedEncryptionManager.Masterkey, null);

            foreach (var ds in DataSourceManager.DataSources)
            {
                if (ds is DaldevelOnlineDriveConnectionDataSource dos)
                {
                    dos.RekeyApplicationPassword(UnsafeAdvancedEncryptionManager.Masterkey, null);
                }
            }

            OptionManager.SaveOptions(false);
            OptionManager.SaveOptionsEncryption();

            // Personal files are rekeyed only when a master key exists. Its bytes are then zeroed
            // in place before the reference is dropped.
            if (UnsafeAdvancedEncryptionManager.Masterkey != null)
            {
                TemplateManager.RekeyMyPersonnalFiles(UnsafeAdvancedEncryptionManager.Masterkey, null);
                //wipe get back to zeros
                for (int i = 0; i < UnsafeAdvancedEncryptionManager.Masterkey.Length; i++)
                {
                    UnsafeAdvancedEncryptionManager.Masterkey[i] = default;
                }
                UnsafeAdvancedEncryptionManager.Masterkey = null;
            }
        }

        /// <summary>
        /// Validate password stored in options
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool ValidateApplicationLogon(string password)
        {
            if (OptionManager.Options.ApplicationPasswordEncrypt)
            {
                // When encryption info exists, the check is handed to VerifyApplicationPassword.
                if (!string.IsNullOrEmpty(OptionManager.Options.EncryptionInfo))
                {
                    return UnsafeAdvancedEncryptionManager.VerifyApplicationPassword(password);
                }
                else
                {
                    // With nothing loaded in memory, the first plain encrypted data source is
                    // decrypted with the password. Success proves the password and creates
                    // encryption info with 1000 iterations for later calls.
                    // EncryptedDataSourcesPlain must have at least one element.
                    if (OptionManager.Options.ApplicationPassword == null)
                    {
                        var data = UnsafeAdvancedEncryptionManager.LocalDecryptWithPassword(OptionManager.Options.EncryptedDataSourcesPlain[0], password);

                        if (data != null)
                        {
                            UnsafeAdvancedEncryptionManager.GenerateEncryptionInfo(password, 1000);
                            OptionManager.SaveOptions(true);
                            return true;
                        }

                        return false;
                    }
                    else
                    {
                        // A password already loaded in memory is compared as plain strings.
                        return password == StringUtils.FromSecureString(OptionManager.Options.ApplicationPassword);
                    }
                }
            }
            else
            {
                var bPass = Cryptography.Utils.StringToUtf8ByteArray(password);

                // Hash mode: a legacy stamp, if present, is checked instead of the stored hash.
                string oldVersionStamp;
                ExtractLockInfo(out oldVersionStamp);

                //Old password saved in datasource entry
                if (!string.IsNullOrEmpty(oldVersionStamp))
                {
                    // On an MD5 match the password is converted to a 10000-iteration hash, and the
                    // stamps on the current data sources are cleared.
                    if (StringUtils.NullToEmpty(UnsafeEncryptionManager.CalculateMD5(password)) == StringUtils.NullToEmpty(oldVersionStamp))
                    {
                        OptionManager.OptionEncryption.Hash = Cryptography.Managed.HashPassword(bPass, 10000u);

                        if (DataSourceManager.DataSources.Length > 0)
                        {
                            foreach (var ds in DataSourceManager.DataSources)
                            {
                                ds.VersionStamp = null;
                            }
                        }

                        return true;
                    }
                    return false;
                }
                // With no legacy stamp, the password is verified against the stored hash.
                return Cryptography.Managed.VerifyPassword(bPass, OptionManager.OptionEncryption.Hash, null);
            }
        }

        /// <summary>
        /// Validate the credentials of a system user
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns>True if password is valid for username</returns>
        public static bool ValidateIntegratedSecurity(string username, string password)
        {
            return AuthenticationService.AuthenticateUser(username, password);
        }

        internal enum LogonType : int
        {
            /// <summary>
            /// Values match the Win32 logon type constants named in the trailing comments.
            /// </summary>
            Interactive = 2,             //LOGON32_LOGON_INTERACTIVE = 2,
            Network = 3,                 //LOGON32_LOGON_NETWORK = 3,
            Batch = 4,                   //LOGON32_LOGON_BATCH = 4,
            Service = 5,                 //LOGON32_LOGON_SERVICE = 5,
            Unlock = 7,                  //LOGON32_LOGON_UNLOCK = 7,
            NetworkClearText = 8,
            NewCredentials = 9,          //LOGON32_LOGON_NEW_CREDENTIALS = 9,                
        }

        internal enum LogonProvider : int
        {
            Default = 0, // default for platform (use this!)
            WinNT35 = 1,
            WinNT40 = 2, // use NTLM
            WinNT50 = 3  // use negotiate NTLM/Kerberos
        }

        /// <summary>
        /// Outputs the first legacy data source's VersionStamp, or empty. It also sets the static
        /// VersionStamp property as a side effect, even to null or empty.
        /// </summary>
        public static void ExtractLockInfo(out string password)
        {
            password = string.Empty;
            if (OptionManager.Options.DataSourcesLegacy.Length == 0)
                return;

            VersionStamp = OptionManager.Options.DataSourcesLegacy[0].VersionStamp;

            if (string.IsNullOrEmpty(VersionStamp))
                return;

            password = VersionStamp;
        }

        #endregion
        /// <summary>
        /// Lock Application
        /// </summary>
        /// <param name="minimize">Minimize the application</param>
        /// <param name="isAutomatic">Do not show any message if no lock is defined</param>
        public static void Lock(bool minimize, bool isAutomatic = false)
        {
            // Locking twice does nothing; this method never clears IsLocked.
            if (IsLocked)
            {
                return;
            }

            if (!CanLockApplication)
            {
                // Automatic locks stay silent. A manual request queues a message through
                // ThreadManager instead of showing it directly.
                if (!isAutomatic)
                {
                    ThreadManager.Push(() =>
                            UIService.ShowMessage(Properties.MsgResources.TheApplicationLockMustBeConfigured), 500);
                }
                return;
            }

            // The flag is set before LockUI, so a call made during locking returns early.
            IsLocked = true;
            UIService.LockUI();
        }

        public static void DisconnectDataSource(AutoDisconnectState state)
        {
            // Goes offline only when the setting is explicitly True; any other value logs off.
            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.AutoLockGoOfflineIfAvailable == DefaultBoolean.True)
            {
                OfflineManager.GoOffline(EngineCurrencyManager.CurrentUIEngine, true);
            }
            else
            {
                ConnectionManager.Logoff(true);
            }

            AutoDisconnectState = state;
        }

        public static bool EnsureDataSourceUnlockedTwoFactor(TwoFactorInfo mfaInfo)
        {
            bool IsConfigured(TwoFactorInfo info)
            {
                return info?.IsConfigured ?? false;
            }

            // Returns true without validating when the info is null or not configured; otherwise
            // returns the validation result.
            return !IsConfigured(mfaInfo) || TwoFactorManager.Validate(mfaInfo);
        }

        public static bool EnsureDataSourceUnlockedTwoFactorLegacy(BaseConnectionDataSource dataSource)
        {
            // Sources that are not two-factor locked pass straight through.
            if (!IsDataSourceTwoFactorLocked(dataSource))
            {
                return true;
            }

            if (!UnlockTwoFactor(dataSource))
            {
                return false;
            }

            return true;
        }

        private static bool IsDataSourceTwoFactorLocked(BaseConnectionDataSource source)
        {
            // A private-vault child uses its parent's lock flag. Other sources count as locked
            // only when not yet checked, when two-factor info exists, and when that info is
            // available.
            if (source.PrivateVaultMode && source.PrivateVaultParentDataSource != null)
            {
                return source.PrivateVaultParentDataSource.IsTwoFactorLocked;
            }

                if (source.IsTwoFactorChecked)
                {
                    return false;
                }

                if (source.TwoFactorInfo == null)
                {
                    return false;
                }

                if (source.TwoFactorInfo.IsAvailable)
                {
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Copies the source's Duo settings onto the resolved info before validating, and marks the
        /// source checked on success. With the default false, a failed validation still returns the
        /// existing IsTwoFactorChecked value; passing true forces false on failure.
        /// </summary>
        private static bool UnlockTwoFactor(BaseConnectionDataSource source, bool ignoreTwoFactorChecked = false)
        {
            var twoFactorInfo = source.GetResolvedTwoFactorInfo();
            twoFactorInfo.DuoIntegrationKey = source.DuoIntegrationKey;
            twoFactorInfo.DuoSecretKey = source.DuoSecretKey;
            twoFactorInfo.DuoApiHostname = source.DuoApiHostname;
            twoFactorInfo.DuoUsername = source.DuoUsername;

            if (TwoFactorManager.ValidateDataSourceMode(twoFactorInfo, source))
            {
                source.IsTwoFactorChecked = true;
            }
            else if (ignoreTwoFactorChecked)
            {
                return false;
            }

            return source.IsTwoFactorChecked;
        }

        /// <summary>
        /// Verify if password match the IntegratedFlag
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool IsIntegratedSecurityPassword(string password)
        {
            // Returns false when the computed flag is null or empty.
            if (string.IsNullOrEmpty(IntegratedFlag))
            {
                return false;
            }

            // The caller passes the legacy stamp. When it equals the flag, the in-memory hash is
            // set to the flag's bytes so later hash comparisons also match; nothing is saved here.
            if (password == IntegratedFlag)
            {
                //On rare occasion two users will fall in having the same hash, grabbing it to assit UI feature.
                OptionManager.OptionEncryption.Hash = StringUtils.HexStringToByteArray(IntegratedFlag);
                return true;
            }

            // Otherwise integrated security is detected by comparing the stored hash bytes with
            // the flag's bytes, as written by SaveIntegratedFlag.
            return ArrayUtils.AreEqual(OptionManager.OptionEncryption.Hash, StringUtils.HexStringToByteArray(IntegratedFlag));
        }
    }
}

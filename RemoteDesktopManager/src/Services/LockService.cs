/*
 * Decides when the application is locked and what it takes to unlock it, sharing the lock flag,
 * keys and settings held by LockManager and the option encryption in OptionManager.
 * EnsureLockedIfNeeded sets the lock from whatever protection is configured, and
 * EnsureApplicationUnlocked runs the unlock chain: password or integrated check, loading and
 * migrating sensitive options, then the Yubikey and GoogleAuthenticator checks, clearing the lock
 * only if all pass. The only state of its own is a flag that stops that chain from being
 * re-entered. DisconnectDataSource either takes the engine offline or logs off, then records the
 * auto-disconnect state.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.Business.Shared.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class LockService : ILockService
    {
        /// <summary>
        /// True only while EnsureApplicationUnlocked is running ApplicationLogon on this instance;
        /// a nested call during that time gets false instead of starting a second logon.
        /// </summary>
        private bool checkingEnsureUnlocked;

        public bool CanLockApplication
        {
            get
            {
                return LockManager.CanLockApplication;
            }
        }

        public bool CanLockWithApplicationPassword
        {
            get
            {
                return LockManager.CanLockWithApplicationPassword;
            }
        }

        public bool CanLockWithDuo
        {
            get
            {
                return LockManager.CanLockWithDuo;
            }
        }

        public bool CanLockWithGoogleAuthenticator
        {
            get
            {
                return LockManager.CanLockWithGoogleAuthenticator;
            }
        }

        public bool CanLockWithWindowsPassword
        {
            get
            {
                return LockManager.CanLockWithWindowsPassword;
            }
        }

        public bool CanLockWithYubikey
        {
            get
            {
                return LockManager.CanLockWithYubikey;
            }
        }

        public string DuoAuthenticationAccountName
        {
            get
            {
                return LockManager.DuoAuthenticationAccountName;
            }
            set
            {
                LockManager.DuoAuthenticationAccountName = value;
            }
        }

        public string GoogleAuthenticatorKey
        {
            get
            {
                return LockManager.GoogleAuthenticatorKey;
            }
            set
            {
                LockManager.GoogleAuthenticatorKey = value;
            }
        }

        /// <summary>
        /// A fixed marker string; this service returns it but never compares stored passwords
        /// against it itself.
        /// </summary>
        public string IntegratedValue
        {
            get
            {
                return "[INTEGRATED]";
            }
        }

        public bool IsLocked
        {
            get
            {
                return LockManager.IsLocked;
            }
        }

        public bool ProtectWithFingerprint
        {
            get
            {
                return LockManager.ProtectWithFingerprint;
            }
            set
            {
                LockManager.ProtectWithFingerprint = value;
            }
        }

        public string ServiceName
        {
            get
            {
                return nameof(LockService);
            }
        }

        public string Yubikey
        {
            get
            {
                return LockManager.Yubikey;
            }
            set
            {
                LockManager.Yubikey = value;
            }
        }

        public void ClearApplicationLogon()
        {
            LockManager.ClearApplicationLogon();
        }

        public void DisconnectDataSource(AutoDisconnectState state)
        {
            // Only an explicit DefaultBoolean.True chooses offline mode; any other value of the
            // setting falls through to a logoff.
            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.AutoLockGoOfflineIfAvailable == DefaultBoolean.True)
            {
                OfflineManager.GoOffline(EngineCurrencyManager.CurrentUIEngine, true);
            }
            else
            {
                ConnectionManager.Logoff(true);
            }

            // Set after either branch has run, so the same state is recorded whichever way the
            // data source was disconnected.
            LockManager.AutoDisconnectState = state;
        }

        public bool EnsureApplicationUnlocked(string password, bool localKeyAlreadyObtained = false)
        {
            // An unlocked application returns true at once, without looking at the password.
            if (!this.IsLocked)
            {
                return true;
            }

            // Re-entry guard: a call arriving while a check is in progress fails instead of
            // recursing into another logon.
            if (this.checkingEnsureUnlocked)
            {
                return false;
            }

            this.checkingEnsureUnlocked = true;
            try
            {
                return ApplicationLogon(password);
            }
            finally
            {
                // Reset in finally so an exception from the logon chain cannot leave every later
                // call refused.
                this.checkingEnsureUnlocked = false;
            }
        }

        public bool EnsureDataSourceUnlockedTwoFactor(TwoFactorInfo mfaInfo)
        {
            return LockManager.EnsureDataSourceUnlockedTwoFactor(mfaInfo);
        }

        public void EnsureLockedIfNeeded()
        {
            // If a stored ApplicationPassword, CanLockWithApplicationPassword,
            // ApplicationPasswordEncrypt or IsEncryptedByLock applies, the lock is set and the
            // method returns before sensitive options are loaded.
            if (!String.IsNullOrEmpty(LockManager.ApplicationPassword) ||
                LockManager.CanLockWithApplicationPassword ||
                OptionManager.Options.ApplicationPasswordEncrypt ||
                OptionManager.OptionEncryption.IsEncryptedByLock)
            {
                LockManager.IsLocked = true;
                return;
            }

            // Runs before the second set of checks, so the Yubikey, GoogleAuthenticatorKey and
            // fingerprint values are read only after sensitive options are loaded and migrated.
            LoadAndMigrateSensitive();

            // Example: no password but a non-empty Yubikey value gives IsLocked true; with no
            // Yubikey, no authenticator key and fingerprint off, IsLocked is set false.
            LockManager.IsLocked = !String.IsNullOrEmpty(LockManager.Yubikey) ||
                                  !String.IsNullOrEmpty(LockManager.GoogleAuthenticatorKey) ||
                                  LockManager.ProtectWithFingerprint;
        }

        public void Lock(bool minimize, bool isAutomatic = false)
        {
            LockManager.Lock(minimize, isAutomatic);
        }

        public void SaveApplicationLogon(string password, int nIterations = 1000)
        {
            LockManager.SaveApplicationLogon(password, nIterations);
        }

        public void SaveIntegratedFlag()
        {
            LockManager.SaveIntegratedFlag();
        }

        /// <summary>
        /// Steps run in order and stop at the first failure, returning false and leaving IsLocked
        /// as earlier steps set it; the lock clears only after the password step, the
        /// sensitive-option load and both two-factor checks succeed.
        /// </summary>
        private static bool ApplicationLogon(string password)
        {
            if (!ValidateApplicationPasswordLogon(password))
                return false;

            // Sensitive options are loaded only once the password step has passed, and before
            // either two-factor check runs.
            LoadAndMigrateSensitive();

            if (!TwoFactorManager.YubikeyDescriptor.ValidateApplicationMode())
            {
                return false;
            }

            if (!TwoFactorManager.GoogleAuthenticatorDescriptor.ValidateApplicationMode())
            {
                return false;
            }

            LockManager.IsLocked = false;
            return true;
        }

        /// <summary>
        /// When options are not encrypted by the lock, the locally stored key is put into
        /// LocalEncryptionManager before loading; otherwise the key is left as it is. Loading then
        /// runs before migration.
        /// </summary>
        private static void LoadAndMigrateSensitive()
        {
            if (!OptionManager.OptionEncryption.IsEncryptedByLock)
            {
                LocalEncryptionManager.Key = OptionManager.OptionEncryption.LocalKeyStored;
            }
            OptionManager.LoadSensitiveOptions();
            OptionManager.MigrateOptionsToSensitive();
        }

        #region Encryption Methods

        private static void ExtractLockInfo(out string password)
        {
            LockManager.ExtractLockInfo(out password);
        }

        /// <summary>
        /// Returns true in three cases: no lock configured, a passing integrated-security check
        /// against the current user name, or a valid application password, which also decrypts the
        /// options.
        /// </summary>
        private static bool ValidateApplicationPasswordLogon(string userPassword)
        {
            string password;
            ExtractLockInfo(out password);

            // the lock hasnt been set (zero password), remove the lock
            if (string.IsNullOrEmpty(password)
                && !OptionManager.Options.ApplicationPasswordEncrypt
                && OptionManager.OptionEncryption.Hash == null)
                return true;
            
            // Set before validating, so the application reads as locked during the check and after
            // a failure; a success leaves it set too, for ApplicationLogon to clear at the end.
            LockManager.IsLocked = true;

            // Is the locked option set to integrated security
            if (LockManager.IsIntegratedSecurityPassword(password))
            {
                // Integrated security validates against Environment.UserName and returns without
                // calling DecryptOptions.
                return LockManager.ValidateIntegratedSecurity(Environment.UserName, userPassword);
            }

            if (LockManager.ValidateApplicationLogon(userPassword))
            {
                // Options are decrypted with the typed password only after that password has
                // validated.
                LockManager.DecryptOptions(userPassword);
                return true;
            }

            return false;
        }
        #endregion
    }
}

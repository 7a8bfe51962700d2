/*
 * Declares the lock service. The CanLock flags tell which ways of locking apply, and settable
 * properties hold the second-factor settings. Methods save or clear the application logon, unlock
 * with a password or a data source second factor, disconnect the data source, and lock on demand
 * or when needed.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using RemoteDesktopManager.Business.Shared.Managers;
using System;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered LockService.
    /// </summary>
    public interface ILockService : IService
    {
        bool CanLockApplication { get; }
        bool CanLockWithApplicationPassword { get; }
        bool CanLockWithDuo { get; }
        bool CanLockWithGoogleAuthenticator { get; }
        bool CanLockWithWindowsPassword { get; }
        bool CanLockWithYubikey { get; }
        string DuoAuthenticationAccountName { get; set; }
        string GoogleAuthenticatorKey { get; set; }
        string IntegratedValue { get; }
        bool IsLocked { get; }
        bool ProtectWithFingerprint { get; set; }
        string Yubikey { get; set; }
        void ClearApplicationLogon();
        void DisconnectDataSource(AutoDisconnectState state);
        bool EnsureApplicationUnlocked(string password, bool localKeyAlreadyObtained = false);
        bool EnsureDataSourceUnlockedTwoFactor(TwoFactorInfo mfaInfo);
        void EnsureLockedIfNeeded();
        /// <summary>
        /// isAutomatic defaults to false when the caller leaves it out.
        /// </summary>
        void Lock(bool minimize, bool isAutomatic = false);
        /// <summary>
        /// The iteration count defaults to 1000 when the caller leaves it out.
        /// </summary>
        void SaveApplicationLogon(string password, int nIterations = 1000);
        void SaveIntegratedFlag();
    }
}


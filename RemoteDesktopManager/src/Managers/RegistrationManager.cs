using System;
using System.Reflection;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Registration state. No serial can be verified here, so the program always runs unregistered:
    /// in trial from the day its options were created, then in limited mode once the trial is over.
    /// </summary>
    public static class RegistrationManager
    {
        private const int TrialDays = 30;

        public static string Serial { get; set; } = string.Empty;

        public static Guid LicenseDatasourceID { get; set; }

        /// <summary>True once a serial has been verified; never the case here.</summary>
        public static bool IsReady { get; private set; }

        public static bool IsTrial => !IsReady;

        public static int TrialRemainingDays => Math.Max(0, TrialDays - (DateTime.Today - OptionManager.Options.CreationDate.Date).Days);

        /// <summary>An unregistered program whose trial is over.</summary>
        public static bool IsLimitedMode => !IsReady && TrialRemainingDays == 0;

        /// <summary>The end of the free upgrade period of a registration; none without one.</summary>
        public static DateTime? UpgradeExpiration => null;

        public static bool IsBeta
        {
            get
            {
                string version = Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
                return version != null && version.IndexOf("beta", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        public static bool CanUpdateApplication()
        {
            return UpgradeExpiration == null || DateTime.Today <= UpgradeExpiration.Value;
        }

        /// <summary>Checks the serial held; no serial can be verified here, so the check refuses it.</summary>
        public static void CheckRegistration()
        {
            IsReady = false;

            if (!string.IsNullOrEmpty(Serial))
                LogManager.LogInfo("The serial cannot be verified; the application stays unregistered.");
        }

        public static string GetExpirationLabel()
        {
            return UpgradeExpiration == null ? string.Empty : "Upgrade expiration: " + UpgradeExpiration.Value.ToShortDateString();
        }

        public static void ShowFeatureNotSupported(string message)
        {
            UIService.ShowErrorMessage(message);
        }

        /// <summary>Takes the serial the data source holds for the application, then checks it.</summary>
        public static void TrySetSerial(ConnectionEngine engine)
        {
            SetSerial(LicenseManager.GetSerial(engine, ApplicationManager.Descriptor.Product));
        }

        /// <summary>Takes the serial the data source holds for the current user, then checks it.</summary>
        public static void TrySetSerialFromUser(ConnectionEngine engine)
        {
            SetSerial(LicenseManager.GetUserSerial(SecurityManager.User, ApplicationManager.Descriptor.Product));
        }

        private static void SetSerial(string serial)
        {
            if (IsReady || string.IsNullOrEmpty(serial))
                return;

            Serial = serial;
            CheckRegistration();
        }
    }
}

/*
 * Keeps one shared descriptor per multi-factor authentication type and answers lookups and
 * validation for TwoFactorInfo settings. The static constructor builds the descriptors, exposes
 * each typed one through a property, and registers them all in a list with a no-factor entry
 * first. Find and FindByName search that list in order. The three validators treat null,
 * unconfigured and server-side cases differently, and the data source mode can fill in Duo
 * settings before handing the info to the descriptor.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.DelayLoad;
using Daldevel.RemoteDesktopManager.Kernel;
using System.Collections.Generic;
using System.Linq;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Data;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TwoFactorManager
    {
        #region Members

        /// <summary>
        /// Lookup list filled only in the static constructor; nothing in this class adds or removes
        /// entries afterwards.
        /// </summary>
        private static readonly List<BaseTwoFactorDescriptor> descriptors;

        #endregion Members

        static TwoFactorManager()
        {
            descriptors = new List<BaseTwoFactorDescriptor>();

            GoogleAuthenticatorDescriptor = new GoogleAuthenticatorTwoFactorDescriptor();
            YubikeyDescriptor = new YubikeyTwoFactorDescriptor();
            EmailTwoFactorDescriptor = new EmailTwoFactorDescriptor();
            DuoDescriptor = new DuoTwoFactorDescriptor();
            SmsTwoFactorDescriptor = new SmsTwoFactorDescriptor();
            AzureMfaTwoFactorDescriptor = new AzureMFATwoFactorDescriptor();
            RadiusTwoFactorDescriptor = new RadiusTwoFactorDescriptor();
            VascoSoapTwoFactorDescriptor = new VascoSoapTwoFactorDescriptor();

            // The no-factor descriptor is registered but has no typed property. It can be reached
            // only through Find, FindByName or Descriptors.
            descriptors.Add(new NoTwoFactorDescriptor());
            descriptors.Add(GoogleAuthenticatorDescriptor);
            descriptors.Add(YubikeyDescriptor);
            descriptors.Add(EmailTwoFactorDescriptor);
            descriptors.Add(DuoDescriptor);
            descriptors.Add(SmsTwoFactorDescriptor);
            descriptors.Add(AzureMfaTwoFactorDescriptor);
            descriptors.Add(RadiusTwoFactorDescriptor);
            descriptors.Add(VascoSoapTwoFactorDescriptor);
        }

        #region Properties

        /// <summary>
        /// Gets the Azure MFA two factor descriptor.
        /// </summary>
        public static AzureMFATwoFactorDescriptor AzureMfaTwoFactorDescriptor { get; private set; }

        /// <summary>
        /// Gets a clone of all two factor descriptors.
        /// </summary>
        /// <value>The descriptors.</value>
        public static BaseTwoFactorDescriptor[] Descriptors
        {
            // Builds a new array on each call, so callers can reorder or drop entries without
            // affecting the list. The descriptor objects themselves are shared.
            get { return descriptors.ToArray(); }
        }

        /// <summary>
        /// Gets the duo descriptor.
        /// </summary>
        public static DuoTwoFactorDescriptor DuoDescriptor { get; private set; }

        /// <summary>
        /// Gets the email two factor descriptor
        /// </summary>
        public static EmailTwoFactorDescriptor EmailTwoFactorDescriptor { get; private set; }

        /// <summary>
        /// Gets the google authenticator descriptor.
        /// </summary>
        public static GoogleAuthenticatorTwoFactorDescriptor GoogleAuthenticatorDescriptor { get; private set; }

        /// <summary>
        /// Gets the radius two factor descriptor.
        /// </summary>
        public static RadiusTwoFactorDescriptor RadiusTwoFactorDescriptor { get; private set; }

        /// <summary>
        /// Gets the SMS two factor descriptor.
        /// </summary>
        public static SmsTwoFactorDescriptor SmsTwoFactorDescriptor { get; private set; }

        /// <summary>
        /// Gets the vasco SOAP two factor descriptor.
        /// </summary>
        /// <value>The vasco SOAP two factor descriptor.</value>
        public static VascoSoapTwoFactorDescriptor VascoSoapTwoFactorDescriptor { get; private set; }

        /// <summary>
        /// Gets the Yubikey two factor descriptor.
        /// </summary>
        /// <value>The yubikey descriptor.</value>
        public static YubikeyTwoFactorDescriptor YubikeyDescriptor { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Finds the specified authentication type descriptor.
        /// </summary>
        /// <param name="authenticationType">Type of the authentication.</param>
        /// <returns>BaseTwoFactorDescriptor.</returns>
        public static BaseTwoFactorDescriptor Find(TwoFactorAuthenticationType authenticationType)
        {
            // Returns the first descriptor of that type in registration order, or null when none
            // matches.
            return descriptors.FirstOrDefault(descriptor => descriptor.AuthenticationType == authenticationType);
        }

        public static BaseTwoFactorDescriptor FindByName(string name)
        {
            // Exact, case-sensitive comparison on Name; returns null when nothing matches.
            return descriptors.FirstOrDefault(descriptor => descriptor.Name == name);
        }

        /// <summary>
        /// Validates the specified information.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns><c>true</c> if the specified information is valid, <c>false</c> otherwise</returns>
        public static bool ValidateDataSourceMode(TwoFactorInfo info, BaseConnectionDataSource dataSource)
        {
            // Checks run in this order: null info fails, no factor passes, an unknown type fails,
            // and unconfigured info passes without asking the descriptor.
            if (info == null)
                return false;

            if (info.AuthenticationType == TwoFactorAuthenticationType.None)
                return true;

            BaseTwoFactorDescriptor descriptor = Find(info.AuthenticationType);
            if (descriptor == null)
                return false;
            if (!info.IsConfigured)
                return true;

            // When the user's Duo settings have no username, the Duo hostname, keys and username
            // are copied from the data source into info. This changes the caller's object before
            // validation; dataSource is only read here.
            if (info.AuthenticationType == TwoFactorAuthenticationType.Duo && string.IsNullOrEmpty(info.DuoUsername))
            {
                info.DuoApiHostname = dataSource.DuoApiHostname;
                info.DuoIntegrationKey = dataSource.DuoIntegrationKey;
                info.DuoSecretKey = dataSource.DuoSecretKey;
                info.DuoUsername = dataSource.DuoUsername;
            }

            return descriptor.ValidateDataSourceMode(info);
        }

        public static bool ValidateServerMode(TwoFactorInfo info)
        {
            if (info == null)
                return false;

            if (info.AuthenticationType == TwoFactorAuthenticationType.None)
                return true;

            if (Find(info.AuthenticationType) == null)
                return false;

            // Server mode never calls the descriptor. A known type passes only if the info reports
            // itself configured, so an unconfigured known type fails here, unlike in data source
            // mode.
            if (info.IsConfigured)
                return true;

            return false;
        }

        public static void EditDataSourceMFA()
        {
            DataSourceUserSettings settings = SecurityManager.CustomSecurity.UserSettings;
            // Opens the configuration dialog preset to the current type and replaces the stored
            // info with the dialog's result. The user settings are then saved.
            settings.TwoFactorInfo = UIService.ShowTwoFactorConfiguration(SecurityManager.DefaultManager, settings.TwoFactorInfo.AuthenticationType).Info;
            DataSourceManager.SaveUserSettings();
        }

        public static bool Validate(TwoFactorInfo info)
        {
            // Unlike the other validators, this one counts null info as valid.
            if (info == null)
                return true;

            if (info.AuthenticationType == TwoFactorAuthenticationType.None)
                return true;

            BaseTwoFactorDescriptor descriptor = Find(info.AuthenticationType);
            if (descriptor == null)
                return false;

            // Skips the configured check and the Duo fill-in, so the descriptor sees the info
            // exactly as given.
            return descriptor.ValidateDataSourceMode(info);
        }

        #endregion Methods
    }
}

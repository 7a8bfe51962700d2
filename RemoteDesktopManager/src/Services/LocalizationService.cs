/*
 * Exposes the current localization settings and a few message strings through
 * ILocalizationService, reading them from LocalizationManager on each access. Culture properties,
 * date formats and Source come straight from the manager, and the VPN and session messages from
 * its Resources object, so a change there is seen on the next read. CreatedByUnknown reads
 * UIResources directly instead. Helper methods build a CultureInfo from a language string and turn
 * enum values and booleans into display text.
 */
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class LocalizationService : ILocalizationService
    {
        /// <summary>
        /// Read from UIResources, not from LocalizationManager.Resources like the message
        /// properties below.
        /// </summary>
        public string CreatedByUnknown
        {
            get
            {
                return UIResources.lblUnknown;
            }
        }

        public string CurrentDateTimeFormat
        {
            get { return LocalizationManager.CurrentDateTimeFormat; }
        }
        public string CurrentDateFormat
        {
            get { return LocalizationManager.CurrentDateFormat; }
        }

        public CultureInfo InitialCultureInfo
        {
            get { return LocalizationManager.InitialCultureInfo; }
        }

        public CultureInfo OriginalCultureInfo
        {
            get { return LocalizationManager.OriginalCultureInfo; }
        }

        public string ServiceName
        {
            get
            {
                return nameof(LocalizationService);
            }
        }

        public LocalizationSource Source
        {
            get { return LocalizationManager.Source; }
        }

        /// <summary>
        /// Looked up through LocalizationManager.Resources on each read, with no caching in the
        /// service.
        /// </summary>
        public string UnableToConnectSonicWallVPN
        {
            get
            {
                return LocalizationManager.Resources.UnableToConnectSonicWallVPN;
            }
        }

        public string UnableToDisconnectSonicWallVPN
        {
            get
            {
                return LocalizationManager.Resources.UnableToDisconnectSonicWallVPN;
            }
        }

        public string UnableToOpenCommunicationSessionContinue
        {
            get
            {
                return LocalizationManager.Resources.UnableToOpenCommunicationSessionContinue;
            }
        }

        public string UnableToOpenVPNContinue
        {
            get
            {
                return LocalizationManager.Resources.UnableToOpenVPNContinue;
            }
        }

        public CultureInfo CreateCultureInfo(string language)
        {
            return LocalizationManager.CreateCultureInfo(language);
        }

        /// <summary>
        /// T has no enum constraint here, so any type compiles; what the manager does with a
        /// non-enum value is decided there.
        /// </summary>
        public string GetEnumText<T>(T enumValue)
        {
            return LocalizationManager.GetEnumText<T>(enumValue);
        }
        public string GetYesNo(bool value)
        {
            return LocalizationManager.GetYesNo(value);
        }
    }
}

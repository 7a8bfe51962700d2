/*
 * Declares the localization service: the initial and original cultures, the current date and
 * date-time formats, where translations come from, fixed message texts, and helpers that build a
 * CultureInfo from a language and word enum values and bools.
 */
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>
    /// What the program calls on its registered LocalizationService.
    /// </summary>
    public interface ILocalizationService : IService
    {
        string CreatedByUnknown { get; }
        string CurrentDateTimeFormat { get; }
        string CurrentDateFormat { get; }
        CultureInfo InitialCultureInfo { get; }
        CultureInfo OriginalCultureInfo { get; }
        LocalizationSource Source { get; }
        string UnableToConnectSonicWallVPN { get; }
        string UnableToDisconnectSonicWallVPN { get; }
        string UnableToOpenCommunicationSessionContinue { get; }
        string UnableToOpenVPNContinue { get; }
        CultureInfo CreateCultureInfo(string language);
        /// <summary>
        /// Generic over any T. The signature does not limit it to enums.
        /// </summary>
        string GetEnumText<T>(T enumValue);
        string GetYesNo(bool value);
    }
}


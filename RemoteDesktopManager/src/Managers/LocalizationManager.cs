using System;
using System.Globalization;
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The language of the user interface, and the localized texts of enum values (resource key
    /// "EnumName_Member" in BusinessResources).
    /// </summary>
    public static partial class LocalizationManager
    {
        private static string currentLanguage;

        /// <summary>The culture the program started with, before the options changed it.</summary>
        public static CultureInfo InitialCultureInfo { get; } = CultureInfo.CurrentUICulture;

        /// <summary>The culture of the operating system.</summary>
        public static CultureInfo OriginalCultureInfo => CultureInfo.InstalledUICulture;

        public static LocalizationSource Source { get; set; }

        /// <summary>The language name (such as "en-US"); setting it switches the user interface culture.</summary>
        public static string CurrentLanguage
        {
            get => currentLanguage ?? CultureInfo.CurrentUICulture.Name;
            set
            {
                var culture = CreateCultureInfo(value);
                currentLanguage = culture.Name;
                CultureInfo.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
            }
        }

        public static string CurrentDateFormat => CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

        public static string CurrentDateTimeFormat => CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;

        /// <summary>The culture of a language name; an unknown or empty name gives the initial culture.</summary>
        public static CultureInfo CreateCultureInfo(string language)
        {
            if (string.IsNullOrEmpty(language))
                return InitialCultureInfo;

            try
            {
                return CultureInfo.GetCultureInfo(language);
            }
            catch (CultureNotFoundException)
            {
                return InitialCultureInfo;
            }
        }

        public static string GetEnumText(Enum value)
        {
            return BusinessResources.ResourceManager.GetString(value.GetType().Name + "_" + value, CultureInfo.CurrentUICulture) ?? value.ToString();
        }

        public static string GetEnumText<T>(T value)
        {
            return value is Enum enumValue ? GetEnumText(enumValue) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public static string GetYesNo(bool value)
        {
            return BusinessResources.ResourceManager.GetString("Boolean_" + value, CultureInfo.CurrentUICulture) ?? (value ? "Yes" : "No");
        }
    }
}

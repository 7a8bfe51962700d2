using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>Where the interface texts are taken from: the culture they are for and, for a custom translation, its file.</summary>
    public class LocalizationSource
    {
        public LocalizationSource()
            : this(CultureInfo.CurrentUICulture)
        {
        }

        public LocalizationSource(CultureInfo culture, string fileName = null)
        {
            Culture = culture;
            FileName = fileName;
        }

        public CultureInfo Culture { get; set; }

        /// <summary>A translation file given by the user; null for the texts built into the application.</summary>
        public string FileName { get; set; }

        public bool IsCustom => !string.IsNullOrEmpty(FileName);

        public override string ToString()
        {
            return IsCustom ? FileName : Culture?.Name;
        }
    }
}

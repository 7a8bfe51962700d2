/*
 * Groups the option lists for settings as nested enums in which most values hold the setting
 * amount itself, in seconds, minutes or days, so a stored value can be cast and used without a
 * lookup table.
 */
namespace PsrApi.Data
{
    public static class PsrOptionListDefaults
    {
        /// <summary>
        /// Values are seconds, so After2Minutes is 120 and Never is 0.
        /// </summary>
        public enum ClipboardClearing
        {
            Never = 0,
            After15Seconds = 15,
            After30Seconds = 30,
            After60Seconds = 60,
            After2Minutes = 120,
            After5Minutes = 300,
            After10Minutes = 600
        }

        public enum ReadingAreaOrientation
        {
            UiOrientationDetailRight = 0,
            UiOrientationDetailBottom = 1,
            UiOrientationDetailDisabled = 2
        }

        public enum ReadingAreaProfileImage
        {
            ReadingAreaProfileImageSizeSmall = 0,
            ReadingAreaProfileImageSizeMedium = 1,
            ReadingAreaProfileImageSizeLarge = 2
        }

        /// <summary>
        /// Values are days; ChangeNever uses int.MaxValue, far above any listed interval, so an
        /// elapsed-days count held in an int never exceeds it.
        /// </summary>
        public enum PasswordChangeRequirements
        {
            ChangeNever = int.MaxValue,
            ChangeEvery014Days = 14,
            ChangeEvery030Days = 30,
            ChangeEvery090Days = 90,
            ChangeEvery180Days = 180,
            ChangeEvery365Days = 365,
            ChangeEvery730Days = 730
        }

        /// <summary>
        /// Uses the same day-based scheme, with int.MaxValue as the never value.
        /// </summary>
        public enum UserDeactivationTimespans
        {
            DeactivateNever = int.MaxValue,
            DeactivateAfter030DaysOfInactivity = 30,
            DeactivateAfter090DaysOfInactivity = 90,
            DeactivateAfter180DaysOfInactivity = 180,
            DeactivateAfter365DaysOfInactivity = 365,
            DeactivateAfter730DaysOfInactivity = 730
        }

        /// <summary>
        /// Values are seconds, with 0 for never, so LogoutAfter60Minutes is 3600.
        /// </summary>
        public enum DatabaseLogoutTimes
        {
            LogoutNever = 0,
            LogoutAfter5Minutes = 300,
            LogoutAfter10Minutes = 600,
            LogoutAfter15Minutes = 900,
            LogoutAfter30Minutes = 1800,
            LogoutAfter60Minutes = 3600,
            LogoutAfter120Minutes = 7200
        }

        /// <summary>
        /// Values are days without sync; the never value is 5 * 365 = 1825 days, an ordinary day
        /// count rather than a sentinel.
        /// </summary>
        public enum OfflineModeLockTimeouts
        {
            DeactivateOfflineDbNever = 5 * 365,
            DeactivateOfflineDbAfter007DaysWithoutSync = 7,
            DeactivateOfflineDbAfter014DaysWithoutSync = 14,
            DeactivateOfflineDbAfter030DaysWithoutSync = 30,
            DeactivateOfflineDbAfter090DaysWithoutSync = 90
        }

        public enum TabHeaderWidthItem
        {
            TabHeaderWidthItemAutomatic,
            TabHeaderWidthItemSmall,
            TabHeaderWidthItemMedium,
            TabHeaderWidthItemLarge
        }

        public enum BrowserDefaultItem
        {
            BrowserDefaultItemSystemDefault,
            BrowserDefaultItemInternetExplorer,
            BrowserDefaultItemChrome,
            BrowserDefaultItemFirefox
        }

        /// <summary>
        /// Values are minutes, from 1 up to 2880, which is two days.
        /// </summary>
        public enum InactiveSessionClearMode
        {
            RemoveSessionAfter1Minutes = 1,
            RemoveSessionAfter10Minutes = 10,
            RemoveSessionAfter30Minutes = 30,
            RemoveSessionAfter60Minutes = 60,
            RemoveSessionAfter120Minutes = 120,
            RemoveSessionAfter360Minutes = 360,
            RemoveSessionAfter720Minutes = 720,
            RemoveSessionAfter1440Minutes = 1440,
            RemoveSessionAfter2880Minutes = 2880
        }

        /// <summary>
        /// Starts at 1 to match PsrOptionGroup, where OptionGroupSecurity1 through
        /// OptionGroupSecurity5 also hold 1 through 5 after OptionGroupSystem at 0.
        /// </summary>
        public enum UserRightOptionGroupSecurity
        {
            UserRightOptionGroupSecurity1 = 1,
            UserRightOptionGroupSecurity2 = 2,
            UserRightOptionGroupSecurity3 = 3,
            UserRightOptionGroupSecurity4 = 4,
            UserRightOptionGroupSecurity5 = 5,
        }

        public enum OrganisationUnitInheritanceMode
        {
            OrganisationUnitInheritanceModeNone = 0,
            OrganisationUnitInheritanceModeAll = 1,
            OrganisationUnitInheritanceModeGroup = 2,
        }

        /// <summary>
        /// Shares Filter 0 and Structure 1 with FilterDisplayMode, but value 2 means LastUsed here
        /// and Both there, so a cast between the two changes meaning.
        /// </summary>
        public enum FilterStartMode
        {
            Filter = 0,
            Structure = 1,
            LastUsed = 2
        }

        public enum FilterDisplayMode
        {
            Filter = 0,
            Structure = 1,
            Both = 2
        }
    }
}

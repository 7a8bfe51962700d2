/*
 * Gives date and time patterns from the current culture and writes TimeSpan values as days plus
 * hh:mm:ss. No state is kept, so results follow the thread's culture at the time of the call.
 */
using System;
using System.Globalization;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>How dates, times and durations are written for the user (the current culture's patterns).</summary>
    public static class FormatManager
    {
        public static string GetDateFormat(bool longDate)
        {
            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            // Under en-US, the short pattern is "M/d/yyyy" and the long one is "dddd, MMMM d,
            // yyyy".
            return longDate ? format.LongDatePattern : format.ShortDatePattern;
        }

        public static string GetDateTimeFormat()
        {
            var format = CultureInfo.CurrentCulture.DateTimeFormat;
            // Short date plus long time, such as "M/d/yyyy h:mm:ss tt" under en-US.
            return format.ShortDatePattern + " " + format.LongTimePattern;
        }

        /// <summary>"2d 03:04:05", or "03:04:05" under a day.</summary>
        public static string FormatTimeSpan(TimeSpan value)
        {
            // The sign is dropped, so minus 90 seconds is written "00:01:30".
            if (value < TimeSpan.Zero)
                value = value.Negate();

            // Hours stay in 0–23 because whole days are written apart, and milliseconds are
            // dropped: 1 day, 2 h, 3 min, 4 s gives "1d 02:03:04".
            var time = string.Format(CultureInfo.CurrentCulture, "{0:00}:{1:00}:{2:00}", value.Hours, value.Minutes, value.Seconds);
            return value.Days > 0 ? string.Format(CultureInfo.CurrentCulture, "{0}d {1}", value.Days, time) : time;
        }
    }
}

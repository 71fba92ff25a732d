using System;
using System.Globalization;
using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    /// <summary>
    /// Localizes date/time objects to specific formats which are used in conference GUIs.
    /// </summary>
    public static class LocalizationUtil
    {
        /// <summary>
        /// Error message when the selected language is not supported.
        /// </summary>
        private const string NotSupportedMessage = "Language set in AppThemeProperties not supported in LocalizationUtil.";

        /// <summary>
        /// The culture info object which matches the conferences' language settings.
        /// </summary>
        private static CultureInfo _cultureInfo;

        /// <summary>
        /// The conference language the cached culture info was created for.
        /// </summary>
        private static EventLanguage? _cultureLanguage;

        /// <summary>
        /// Current culture info from the conferences' language settings.
        /// </summary>
        public static CultureInfo ConferenceCultureInfo
        {
            // The culture is cached and chosen again when a later conference has another language.
            get
            {
                if (_cultureInfo == null || _cultureLanguage != AppThemeProperties.CurrentConference.Language)
                {
                    // Only German and English are handled; any other language throws on first
                    // access.
                    switch (AppThemeProperties.CurrentConference.Language)
                    {
                        case EventLanguage.German:
                            // German dates use the de-DE culture for day and month names.
                            _cultureInfo = new CultureInfo("de-DE");
                            break;

                        case EventLanguage.English:
                            // English uses en-GB names, while the format strings below choose the
                            // month/day order themselves.
                            _cultureInfo = new CultureInfo("en-GB");
                            break;

                        default:
                            throw new NotImplementedException(NotSupportedMessage);
                    }

                    _cultureLanguage = AppThemeProperties.CurrentConference.Language;
                }

                return _cultureInfo;
            }
        }

        /// <summary>
        /// Converted date for chat to logout (date of day, 08.03.17).
        /// </summary>
        /// <param name="dateTime">The current date.</param>
        /// <returns>Current date string.</returns>
        public static string ToShortDateString(DateTime dateTime)
        {
            // The language is re-read on each call, and the cached culture follows it.
            switch (AppThemeProperties.CurrentConference.Language)
            {
                case EventLanguage.German:
                    // Example: 8 March 2017 gives "08.03.17".
                    return dateTime.ToString("dd.MM.yy", ConferenceCultureInfo);

                case EventLanguage.English:
                    // US-style month first: 8 March 2017 gives "03/08/17"; "/" is replaced by the
                    // culture's date separator.
                    return dateTime.ToString("MM/dd/yy", ConferenceCultureInfo);

                default:
                    throw new NotImplementedException(NotSupportedMessage);
            }
        }

        /// <summary>
        /// Converted date for chat overview (Montag, 08.03.17).
        /// </summary>
        /// <param name="dateTime">The current date.</param>
        /// <returns>Current date string.</returns>
        public static string ToLongDateString(DateTime dateTime)
        {
            switch (AppThemeProperties.CurrentConference.Language)
            {
                case EventLanguage.German:
                    // Example: "Mittwoch, 08.03.17".
                    return dateTime.ToString("dddd, dd.MM.yy", ConferenceCultureInfo);

                case EventLanguage.English:
                    // Example: "Wednesday, 03/08/17".
                    return dateTime.ToString("dddd, MM/dd/yy", ConferenceCultureInfo);

                default:
                    throw new NotImplementedException(NotSupportedMessage);
            }
        }

        /// <summary>
        /// Converted date for chat overview (vor 1 Minute).
        /// </summary>
        /// <param name="dateTime">The current date.</param>
        /// <returns>Current date string.</returns>
        public static string ToTimeSpan(DateTime dateTime)
        {
            // Measured against local time, so dateTime must be local; a future date gives a
            // negative span and falls into the first case.
            TimeSpan timeSpan = DateTime.Now - dateTime;

            switch (AppThemeProperties.CurrentConference.Language)
            {
                case EventLanguage.German:
                    // Anything under two minutes, including negative spans, reads as one minute.
                    if (timeSpan.TotalMinutes < 2)
                    {
                        return "vor 1 Minute";
                    }
                    else if (timeSpan.TotalHours < 1)
                    {
                        // Minutes is the minute component; with TotalHours under 1 it equals whole
                        // minutes, e.g. 2 to 59.
                        return "vor " + timeSpan.Minutes + " Minuten";
                    }
                    else if (timeSpan.TotalHours < 2)
                    {
                        // Between 60 and 119 minutes.
                        return "vor 1 Stunde";
                    }
                    else if (timeSpan.TotalDays < 1)
                    {
                        // Hours component, 2 to 23 here.
                        return "vor " + timeSpan.Hours + " Stunden";
                    }
                    else if (timeSpan.TotalDays < 2)
                    {
                        // Between 24 and 47 hours, counted from elapsed time rather than calendar
                        // days.
                        return "Gestern";
                    }
                    else
                    {
                        // Whole days, 2 or more.
                        return "vor " + timeSpan.Days + " Tagen";
                    }

                case EventLanguage.English:
                    // Same thresholds as the German branch.
                    if (timeSpan.TotalMinutes < 2)
                    {
                        return "1 minute ago";
                    }
                    else if (timeSpan.TotalHours < 1)
                    {
                        return timeSpan.Minutes + " minutes ago";
                    }
                    else if (timeSpan.TotalHours < 2)
                    {
                        return "1 hour ago";
                    }
                    else if (timeSpan.TotalDays < 1)
                    {
                        return timeSpan.Hours + " hours ago";
                    }
                    else if (timeSpan.TotalDays < 2)
                    {
                        return "yesterday";
                    }
                    else
                    {
                        return timeSpan.Days + " days ago";
                    }

                default:
                    throw new NotImplementedException(NotSupportedMessage);
            }
        }

        /// <summary>
        /// Formats a dateTime object as salutation date.
        /// </summary>
        /// <param name="dateTime">The dateTime object with the date.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatAsSalutationDate(DateTime dateTime)
        {
            return ToShortDateString(dateTime);
        }

        /// <summary>
        /// Formats a dateTime object as agenda date.
        /// </summary>
        /// <param name="dateTime">The dateTime object with the date.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatAsAgendaDate(DateTime dateTime)
        {
            return ToShortDateString(dateTime);
        }

        /// <summary>
        /// Formats a dateTime object as event list date.
        /// </summary>
        /// <param name="dateTime">The dateTime object with the date.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatAsEventListDate(DateTime dateTime)
        {
            switch (AppThemeProperties.CurrentConference.Language)
            {
                case EventLanguage.German:
                    // "yyy" prints at least three digits, so a four-digit year prints as is, e.g.
                    // "08. März 2017".
                    return dateTime.ToString("dd. MMMM yyy", ConferenceCultureInfo);

                case EventLanguage.English:
                    // Lower-cased in the English culture, so 8 March 2017 gives "08 march 2017".
                    return dateTime.ToString("dd MMMM yyy", ConferenceCultureInfo).ToLower(ConferenceCultureInfo);

                default:
                    throw new NotImplementedException(NotSupportedMessage);
            }
        }

        /// <summary>
        /// Formats two dateTime objects as range event list date.
        /// </summary>
        /// <param name="startdate">The startdate object with the date.</param>
        /// <param name="enddate">The enddate object with the date.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatAsRangeEventListDate(DateTime startdate, DateTime enddate)
        {
            var startDateString = "";
            // Shows a day range only for different dates in the same month; equal times or a month
            // change show only the start day.
            if (startdate != enddate && startdate.Month == enddate.Month)
            {
                // Example: 8 and 10 March gives "08 - 10".
                startDateString = string.Format("{0:dd}", startdate);
                startDateString += " - ";
                startDateString += string.Format("{0:dd}", enddate);
            }
            else
            {
                startDateString = string.Format("{0:dd}", startdate);
            }

            // Without the German branch the month and day use the current thread culture, not
            // ConferenceCultureInfo.
            var month = string.Format("{0:MMM}", startdate);
            if (AppThemeProperties.CurrentConference.Language == EventLanguage.German)
            {
                // German appends a dot after the day, e.g. "08 - 10. Mär 2017".
                startDateString += ".";
                month = string.Format(ConferenceCultureInfo, "{0:MMM}", startdate);
            }

            startDateString = startDateString + " " + month;
            // The year is always taken from the start date.
            startDateString = startDateString + " " + string.Format("{0:yyyy}", startdate);
            return startDateString;
        }

        /// <summary>
        /// Formats a dateTime object as chat overview date.
        /// </summary>
        /// <param name="dateTime">The dateTime object with the date.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatAsChatOverviewDate(DateTime dateTime)
        {
            return ToTimeSpan(dateTime);
        }

        /// <summary>
        /// Formats a dateTime object as news date.
        /// </summary>
        /// <param name="dateTime">The dateTime object with the date.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatAsNewsDate(DateTime dateTime)
        {
            switch (AppThemeProperties.CurrentConference.Language)
            {
                case EventLanguage.German:
                    return dateTime.ToString("dd.MM.yy, HH:mm", ConferenceCultureInfo);

                case EventLanguage.English:
                    // 12-hour clock with AM/PM, lower-cased: "03/08/17, 02:05 pm".
                    return dateTime.ToString("MM/dd/yy, hh:mm tt", ConferenceCultureInfo).ToLower(ConferenceCultureInfo);

                default:
                    throw new NotImplementedException(NotSupportedMessage);
            }
        }
    }
}

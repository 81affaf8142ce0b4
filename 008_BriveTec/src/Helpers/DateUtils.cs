using System;
using System.Linq;
using NodaTime;
using System.Globalization;
using NodaTime.TimeZones;

namespace BriveTec.Helpers
{
    static class DateUtils
    {
        /// <summary>
        /// Calculate the monday of the week for any date
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime WeekOf(DateTime dt)
        {
            // Turns DayOfWeek (Sunday = 0) into days since Monday: Monday goes back 0 days and
            // Sunday goes back 6. The time of day is dropped.
            return dt.Date.AddDays(-(((int)dt.DayOfWeek + 6) % 7));
        }

        /// <summary>
        /// Returns first day of the month for any date
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime MonthOf(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, 1);
        }

        /// <summary>
        /// Returns first day of the quarter for any date
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime QuarterOf(DateTime dt)
        {
            // Unary minus applies before %, and C#'s remainder keeps the sign, so month 5 gives
            // -(4)%3 = -1 and the result is the 1st of April.
            return new DateTime(dt.Year, dt.Month, 1).AddMonths(-(dt.Month - 1) % 3);
        }

        /// <summary>
        /// Returns first day of the year for any date
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime YearOf(DateTime dt)
        {
            return new DateTime(dt.Year, 1, 1);
        }

        /// <summary>
        /// Gets the cultureInfo date format from the LOCAL SYSTEM. THIS IS GOLD!
        /// </summary>
        /// <returns></returns>
        public static string GetLocalYearMonthFormat()
        {
            //Get the app CultureInfo format - note doesnt handle multiple page cultures
            var yearMonthFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

            //The month day must cause the month to be displayed - if it is removed xlabels
            //are all dispalyed with 01
            yearMonthFormat = yearMonthFormat.Trim(new Char[] { 'd', '/' });

            // Trim strips only leading and trailing 'd' and '/', e.g. "dd/MM/yyyy" becomes
            // "MM/yyyy".
            return yearMonthFormat;
        }

        /// <summary>
        /// Returns FULL Months between Dates
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public static int MonthSpan(DateTime fromDate, DateTime toDate)
        {
            // A reversed range gives 0 rather than a negative count.
            if (fromDate > toDate)
                return 0;
            DateTime startOfStateMonth = new DateTime(fromDate.Year, fromDate.Month, 1);
            int monthSpan = 0;

            // Counts from the 1st of the start month until that point reaches or passes toDate, so
            // part months count as well. For example, 15 Jan to 10 Mar counts Feb 1, Mar 1 and Apr
            // 1, giving 3.
            while (startOfStateMonth < toDate)
            {
                //add a month and increment month count
                startOfStateMonth = startOfStateMonth.AddMonths(1);
                monthSpan++;
            }
            return monthSpan;
        }

        /// <summary>
        /// returns a humanized delta in time
        /// e.g. 3:47
        ///      45"
        ///      a few seconds ago
        ///      about 5 seconds ago
        ///      1d 03:05
        /// </summary>
        /// <param name="time"></param>
        /// <param name="now"></param>
        /// <returns></returns>
        public static string ApprTime(DateTime time, DateTime now)
        {
            // All parts are taken as absolute values, so a time in the future formats the same as
            // one in the past.
            TimeSpan ts = now.Subtract(time);

            int subSeconds = Math.Abs(ts.Seconds);
            int totSeconds = Math.Abs((int)ts.TotalSeconds);

            int subMinutes = Math.Abs(ts.Minutes);
            int totMinutes = ((int)Math.Floor(Math.Abs(ts.TotalMinutes)));

            int subHours = Math.Abs(ts.Hours);
            int totHours = ((int)Math.Floor(Math.Abs(ts.TotalHours)));
            
            int subDays = Math.Abs(ts.Days);
            int totDays = ((int)Math.Floor(Math.Abs(ts.TotalDays)));

            string result;
            // The totals choose the unit and the components fill it in. For example, 27h 5m gives
            // "1d 03:05", 90s gives "1:30\"", and 9s gives "a few seconds ago".
            if (totDays > 0)
                result = String.Format("{0}d {1:00}:{2:00}", subDays, subHours, subMinutes);
            else if (totHours > 0)
                result = String.Format("{0}:{1:00}", subHours, subMinutes);
            else if (totMinutes > 0)
                result = String.Format("{0}:{1:00}\"", subMinutes, subSeconds);
            else if (totSeconds < 10)
                result = "a few seconds ago";
            else
                result = String.Format("about {0} seconds ago", subSeconds);

            return result;
        }

        /// <summary>
        /// Converts utc dateTime to provided code for a TZ 
        /// </summary>
        /// <param name="utcTime"></param>
        /// <param name="tzCode"></param>
        /// <returns></returns>
        public static DateTime UtcToTz(DateTime utcTime, string tzCode)
        {
            // Expects a tzdb id. Instant.FromDateTimeUtc requires utcTime.Kind to be Utc.
            DateTimeZone tzLocal = DateTimeZoneProviders.Tzdb[tzCode];
            if (tzLocal == null)
                throw new InvalidTimeZoneException(string.Format("Timezone code '{0}' not found in tzdb", tzCode));

            // Then have it work out the time in local time.
            Instant instant = Instant.FromDateTimeUtc(utcTime);
            ZonedDateTime tzTime = instant.InZone(tzLocal);

            // The result has Kind Unspecified and holds the wall-clock time in that zone.
            DateTime tzDateTime = tzTime.ToDateTimeUnspecified();
            return tzDateTime;
        }

        /// <summary>
        /// Converts utc dateTime to provided code for a TZ in BCL
        /// usage prefered over pure ICU tz as .net4.0 does the right thing
        /// when local tzCode not necessarily equal to tzdb short code
        /// </summary>
        /// <param name="utcTime"></param>
        /// <param name="tzCodeBcl"></param>
        /// <returns></returns>
        public static DateTime UtcToTzBcl(DateTime utcTime, string tzCodeBcl)
        {
            // Expects a Windows time zone id, such as the one GetLocalTzCodeBcl returns, not a
            // tzdb id.
            DateTimeZone tzLocal = DateTimeZoneProviders.Bcl[tzCodeBcl];
            if (tzLocal == null)
                throw new InvalidTimeZoneException(string.Format("Timezone code '{0}' not found in bcl", tzCodeBcl));

            // Then have it work out the time in local time.
            Instant instant = Instant.FromDateTimeUtc(utcTime);
            ZonedDateTime tzTime = instant.InZone(tzLocal);

            DateTime tzDateTime = tzTime.ToDateTimeUnspecified();
            return tzDateTime;
        }

        /// <summary>
        /// Converts local TZ dateTime to UTC
        /// </summary>
        /// <param name="localTime"></param>
        /// <param name="tzCode"></param>
        /// <returns></returns>
        public static DateTime TzToUtc(DateTime localTime, string tzCode)
        {
            // Specify that the input DateTime is unspecified, so it can't be assumed to be UTC.
            DateTime unspecified = DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified);

            // Fetch the appropriate IDateTimeZone from TimeZoneNames
            DateTimeZone tzLocal = DateTimeZoneProviders.Tzdb[tzCode];
            if (tzLocal == null)
                throw new InvalidTimeZoneException(string.Format("Timezone code '{0}' not found in tzdb", tzCode));

            // Then have it work out the time in local time.
            LocalDateTime local = LocalDateTime.FromDateTime(unspecified);
            // Lenient mapping: a wall time skipped by a clock change moves forward, and an
            // ambiguous one takes the earlier offset. Neither case throws.
            ZonedDateTime lenient = tzLocal.AtLeniently(local);
            DateTime utcTime = lenient.ToDateTimeUtc();
            return utcTime;
        }

        /// <summary>
        /// Gets the Tz Code from .NET BCL
        /// </summary>
        /// <returns></returns>
        public static string GetLocalTzCodeBcl()
        {
            // Returns the Windows zone id, which suits UtcToTzBcl and not the tzdb-based methods.
            var tzSys = BclDateTimeZone.ForSystemDefault();
            string sysTzCode = tzSys.Id;
            return sysTzCode;
        }

        /// <summary>
        /// Returns localised abbreviated name of DayOfWeek
        /// in most cases Mon->Sun
        /// </summary>
        /// <param name="dow"></param>
        /// <returns></returns>
        internal static string GetNameOfDayAbbr(DayOfWeek dow)
        {
            return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(dow);
        }

        /// <summary>
        /// Returns localised full name of DayOfWeek
        /// in most cases Monday->Sunday
        /// </summary>
        /// <param name="dow"></param>
        /// <returns></returns>
        internal static string GetNameOfDay(DayOfWeek dow)
        {
            return DateTimeFormatInfo.CurrentInfo.GetDayName(dow);
        }
    }
}

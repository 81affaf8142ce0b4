/*
 * Splits the interval between two DateTimes into whole calendar years, months and days plus
 * leftover hours, minutes, seconds and milliseconds. CompareDates orders the inputs, then steps
 * through a small phase machine: years, then months, then days. Each phase counts how many whole
 * units fit before overshooting the later date.
 */
using System;

namespace BririLor
{
    public struct DateTimeSpan
    {
        private readonly int years;
        private readonly int months;
        private readonly int days;
        private readonly int hours;
        private readonly int minutes;
        private readonly int seconds;
        private readonly int milliseconds;

        public DateTimeSpan(int years, int months, int days, int hours, int minutes, int seconds, int milliseconds)
        {
            this.years = years;
            this.months = months;
            this.days = days;
            this.hours = hours;
            this.minutes = minutes;
            this.seconds = seconds;
            this.milliseconds = milliseconds;
        }

        public int Years { get { return years; } }
        public int Months { get { return months; } }
        public int Days { get { return days; } }
        public int Hours { get { return hours; } }
        public int Minutes { get { return minutes; } }
        public int Seconds { get { return seconds; } }
        public int Milliseconds { get { return milliseconds; } }

        enum Phase { Years, Months, Days, Done }

        public static DateTimeSpan CompareDates(DateTime date1, DateTime date2)
        {
            // Swapping keeps the result non-negative whatever order the arguments come in. Equal
            // dates give all zeros.
            if (date2 < date1)
            {
                var sub = date1;
                date1 = date2;
                date2 = sub;
            }

            DateTime current = date1;
            int years = 0;
            int months = 0;
            int days = 0;

            Phase phase = Phase.Years;
            DateTimeSpan span = new DateTimeSpan();

            while (phase != Phase.Done)
            {
                switch (phase)
                {
                    case Phase.Years:
                        // Each probe adds from the fixed base current instead of stepping one unit
                        // at a time, so month-end clamping doesn't build up. Near
                        // DateTime.MaxValue, the probe can pass the maximum and throw
                        // ArgumentOutOfRangeException.
                        if (current.AddYears(years + 1) > date2)
                        {
                            phase = Phase.Months;
                            current = current.AddYears(years);
                        }
                        else
                        {
                            years++;
                        }
                        break;
                    case Phase.Months:
                        // Example: start on day 31 of a 31-day month, end on day 30 of the next
                        // 30-day month at the same time. AddMonths(1) clamps to day 30, which is
                        // not past the end, so months becomes 1. AddMonths(2) overshoots, leaving
                        // 1 month and 0 days.
                        if (current.AddMonths(months + 1) > date2)
                        {
                            phase = Phase.Days;
                            current = current.AddMonths(months);
                        }
                        else
                        {
                            months++;
                        }
                        break;
                    case Phase.Days:
                        if (current.AddDays(days + 1) > date2)
                        {
                            current = current.AddDays(days);
                            // The remainder is under one day, so only its hour, minute, second and
                            // millisecond parts are kept. Ticks below a millisecond are dropped.
                            var timespan = date2 - current;
                            span = new DateTimeSpan(years, months, days, timespan.Hours, timespan.Minutes, timespan.Seconds, timespan.Milliseconds);
                            // The Days phase always ends the loop, so the default span set before
                            // it is never returned.
                            phase = Phase.Done;
                        }
                        else
                        {
                            days++;
                        }
                        break;
                }
            }

            return span;
        }
    }
}

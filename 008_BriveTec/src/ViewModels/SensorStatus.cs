/*
 * Holds the reporting state of one collector or sensor for display and derives its status from
 * timing and error fields. A caller fills the plain fields (LastUpdatedUtc, secsbetweenupdates,
 * Errors, LowBatt) along with TzCode and SensType, then calls Init once to compute the local last
 * and next update times and the interval text. Update is then called repeatedly to refresh the
 * elapsed and remaining countdown strings and re-evaluate Status. Collectors are judged by how
 * late their last report is relative to the interval; CCSensor entries by the error count for the
 * current hour in their own time zone, then by low battery.
 */
using BriveTec.Helpers;
using System;
using System.Linq;
using System.Windows;

namespace BriveTec.ViewModels
{
    class SensorStatus : DependencyObject
    {
        /// <summary>
        /// Chooses which rule UpdateStatus applies.
        /// </summary>
        public enum SensorType { Collector, CCSensor }

        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty STypeProperty = DependencyProperty.Register("SType", typeof(SensorStatus.SensorType), typeof(SensorStatus));
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty StoreProperty = DependencyProperty.Register("Store", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty TzCodeProperty = DependencyProperty.Register("TzCode", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(SensorStatusT), typeof(SensorStatus));
        public static readonly DependencyProperty StatusTextProperty = DependencyProperty.Register("StatusText", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty UpdateFreqProperty = DependencyProperty.Register("UpdateFreq", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty LastUpdateProperty = DependencyProperty.Register("LastUpdated", typeof(DateTime), typeof(SensorStatus));
        public static readonly DependencyProperty NextUpdateProperty = DependencyProperty.Register("NextUpdate", typeof(DateTime), typeof(SensorStatus));
        public static readonly DependencyProperty TimeSinceProperty = DependencyProperty.Register("TimeSince", typeof(string), typeof(SensorStatus));
        public static readonly DependencyProperty TimeUntilProperty = DependencyProperty.Register("TimeUntil", typeof(string), typeof(SensorStatus));

        public string Type
        {
            get => (string)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }
        /// <summary>
        /// Read by UpdateSensStatus as 120 characters holding 24 five-digit counts, one per hour of
        /// the day starting at hour 0; any other length counts as no errors.
        /// </summary>
        public string Errors;
        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }
        public SensorType SensType
        {
            get => (SensorType)GetValue(STypeProperty);
            set => SetValue(STypeProperty, value);
        }
        public string Id
        {
            get => (string)GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }
        public string Store
        {
            get => (string)GetValue(StoreProperty);
            set => SetValue(StoreProperty, value);
        }
        public string TzCode
        {
            get => (string)GetValue(TzCodeProperty);
            set => SetValue(TzCodeProperty, value);
        }
        public SensorStatusT Status
        {
            get => (SensorStatusT)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }
        public string StatusText
        {
            get => (string)GetValue(StatusTextProperty);
            set => SetValue(StatusTextProperty, value);
        }
        public string UpdateFreq
        {
            get => (string)GetValue(UpdateFreqProperty);
            set => SetValue(UpdateFreqProperty, value);
        }
        public DateTime LastUpdate
        {
            get => (DateTime)GetValue(LastUpdateProperty);
            set => SetValue(LastUpdateProperty, value);
        }
        public DateTime NextUpdate
        {
            get => (DateTime)GetValue(NextUpdateProperty);
            set => SetValue(NextUpdateProperty, value);
        }
        public string TimeSince
        {
            get => (string)GetValue(TimeSinceProperty);
            set => SetValue(TimeSinceProperty, value);
        }
        public string TimeUntil
        {
            get => (string)GetValue(TimeUntilProperty);
            set => SetValue(TimeUntilProperty, value);
        }
        /// <summary>
        /// Last report time in UTC; every time value here is derived from it.
        /// </summary>
        public DateTime LastUpdatedUtc;
        public bool LowBatt;

        /// <summary>
        /// Reporting interval in seconds; zero or less makes UpdateStatus leave Status untouched.
        /// </summary>
        public int secsbetweenupdates;

        /// <summary>
        /// Converts the last report and last report plus interval to the local zone's wall clock,
        /// marked Unspecified. Interval text uses total minutes, e.g. 90 s gives "1:30" and 3600 s
        /// gives "60:00".
        /// </summary>
        public void Init()
        {
            TimeZone tz = TimeZone.CurrentTimeZone;

            this.SetCurrentValue(LastUpdateProperty, DateTime.SpecifyKind(DateUtils.UtcToTzBcl(LastUpdatedUtc,DateUtils.GetLocalTzCodeBcl()),DateTimeKind.Unspecified));
            this.SetCurrentValue(NextUpdateProperty, DateTime.SpecifyKind(DateUtils.UtcToTzBcl(LastUpdatedUtc.AddSeconds(secsbetweenupdates), DateUtils.GetLocalTzCodeBcl()), DateTimeKind.Unspecified));
            TimeSpan tspan = TimeSpan.FromSeconds(secsbetweenupdates);
            this.SetCurrentValue(UpdateFreqProperty, string.Format("{0:0}:{1:00}", (int)tspan.TotalMinutes, tspan.Seconds));
        }
        /// <summary>
        /// Must run after Init, because TimeUntil is measured against NextUpdate, which Init sets.
        /// </summary>
        internal void Update()
        {
            DateTime ldate = this.LastUpdatedUtc;
            TimeSpan tspan = DateTime.UtcNow.Subtract(ldate);

            // Total hours are not wrapped at a day, e.g. 1 day 2 h 3 min 4 s gives "26:03:04".
            this.SetCurrentValue(TimeSinceProperty, string.Format("{0:#00}:{1:00}:{2:00}", (int)tspan.TotalHours, tspan.Minutes, tspan.Seconds));

            // NextUpdate holds local wall-clock time, so it is compared with DateTime.Now rather
            // than UtcNow. When overdue, the minutes part goes negative and Math.Abs keeps seconds
            // unsigned, e.g. 90 s overdue gives "-01:30".
            tspan = NextUpdate.Subtract(DateTime.Now);
            this.SetCurrentValue(TimeUntilProperty, string.Format("{0:#00}:{1:00}", (int)tspan.TotalMinutes, Math.Abs(tspan.Seconds)));

            UpdateStatus();
        }
        private void UpdateStatus()
        {
            // A non-positive interval skips evaluation for both sensor types, keeping the previous
            // Status and StatusText.
            if (secsbetweenupdates <= 0) return;

            switch (this.SensType)
            {
                case SensorType.Collector:
                    UpdateCollStatus();
                    break;
                case SensorType.CCSensor:
                    UpdateSensStatus();
                    break;
            }

            return;

        }
        private void UpdateCollStatus()
        {
            var tspan = GetTimeSinceUpdate();

            TimeSpan pulsetspan = TimeSpan.FromSeconds(this.secsbetweenupdates);
            // Warning beyond 1.2 times the interval, error beyond twice it. With a 300 s interval:
            // up to 360 s is OK, above that up to 600 s is delayed, above 600 s is not reporting;
            // comparisons are strict, so exactly 360 s stays OK.
            var warninglevel = TimeSpan.FromSeconds(pulsetspan.TotalSeconds * 1.2);
            var errorlevel = TimeSpan.FromSeconds(pulsetspan.TotalSeconds * 2);

            if (tspan > errorlevel)
            {
                this.SetCurrentValue(StatusProperty, SensorStatusT.Error);
                this.SetCurrentValue(StatusTextProperty, "Not reporting");
            }
            else if (tspan > warninglevel)
            {
                this.SetCurrentValue(StatusProperty, SensorStatusT.Warning);
                this.SetCurrentValue(StatusTextProperty, "Delayed reporting");
            }
            else
            {
                this.SetCurrentValue(StatusProperty, SensorStatusT.Normal);
                this.SetCurrentValue(StatusTextProperty, "OK");
            }
        }
        private void UpdateSensStatus()
        {
            int errors = 0;

            // Only a string of exactly 120 characters is parsed; null, empty or other lengths
            // leave errors at 0. int.Parse throws if a slice is not a number.
            if (!string.IsNullOrEmpty(this.Errors) && this.Errors.Length == 120)
            {
                // Slice i covers characters i*5 through i*5+4, e.g. hour 3 reads characters 15 to
                // 19.
                var errorsPerHour = Enumerable.Range(0, 24).Select(i => int.Parse(this.Errors.Substring(i * 5, 5))).ToArray();

                // The hour index comes from the sensor's own zone TzCode, not the machine's local
                // zone.
                DateTime tzn = DateUtils.UtcToTz(DateTime.UtcNow, this.TzCode);
                errors = errorsPerHour[tzn.Hour];
            }
            // A nonzero error count for the hour outranks low battery.
            if (errors > 0)
            {
                this.SetCurrentValue(StatusProperty, SensorStatusT.Error);
                // Pluralises the count, e.g. 1 gives "Blocked (1 time)" and 3 gives "Blocked (3
                // times)".
                this.SetCurrentValue(StatusTextProperty, $"Blocked ({errors} time{(errors > 1 ? "s" : "")})");
            }
            else if (LowBatt)
            {
                this.SetCurrentValue(StatusProperty, SensorStatusT.Warning);
                this.SetCurrentValue(StatusTextProperty, "Low Battery");
            }
            else
            {
                this.SetCurrentValue(StatusProperty, SensorStatusT.Normal);
                this.SetCurrentValue(StatusTextProperty, "OK");
            }
        }

        /// <summary>
        /// Negative when LastUpdatedUtc lies ahead of now, which UpdateCollStatus then reports as
        /// OK.
        /// </summary>
        private TimeSpan GetTimeSinceUpdate()
        {
            DateTime ldate = this.LastUpdatedUtc;
            TimeSpan tspan = DateTime.UtcNow.Subtract(ldate);
            return tspan;
        }
    }
}

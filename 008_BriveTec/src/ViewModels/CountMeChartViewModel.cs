/*
 * Holds one chart's period and per-device series as WPF dependency properties, so the view binds
 * to them directly. Changing Type recomputes StartDate and EndDate. Reload recomputes them again,
 * hands a fresh result set to Parent.GetResults and keeps that set in _loading. ResultSetLoaded
 * then moves _loading into _resultSet and groups each device's counts into time buckets sized by
 * the length of the period. Parent must be set before Reload, or the call throws
 * NullReferenceException.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using BriveTec.Helpers;

namespace BriveTec.ViewModels
{
    /// <summary>
    /// One chart tab of CountMeControl: the people counted by each selected device over one period.
    /// Reload asks the parent CountMeCtrlVM for the counts; the result set calls ResultSetLoaded when all
    /// devices are in, and Results then holds one series per device.
    /// </summary>
    public class CountMeChartViewModel : DependencyObject
    {
        /// <summary>
        /// Today is the default, and the callback fires only when the value changes, so it never
        /// runs for a new instance left on Today. For that reason the constructor calls InitDates
        /// itself.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(CountMeChartType), typeof(CountMeChartViewModel), new PropertyMetadata(CountMeChartType.Today, new PropertyChangedCallback(Type_Changed)));
        public CountMeChartType Type
        {
            get { return (CountMeChartType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }
        private static void Type_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CountMeChartViewModel).InitDates();
        }

        public static readonly DependencyProperty ParentProperty =
            DependencyProperty.Register("Parent", typeof(CountMeCtrlVM), typeof(CountMeChartViewModel));
        public CountMeCtrlVM Parent
        {
            get { return (CountMeCtrlVM)GetValue(ParentProperty); }
            set { SetValue(ParentProperty, value); }
        }

        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime), typeof(CountMeChartViewModel));
        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime), typeof(CountMeChartViewModel));
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        public static readonly DependencyProperty ResultsProperty =
            DependencyProperty.Register("Results", typeof(ObservableCollection<CountMeSeries>), typeof(CountMeChartViewModel));
        public ObservableCollection<CountMeSeries> Results
        {
            get { return (ObservableCollection<CountMeSeries>)GetValue(ResultsProperty); }
            set { SetValue(ResultsProperty, value); }
        }

        private CountMeResultSet _loading;
        private CountMeResultSet _resultSet;

        public CountMeChartViewModel()
        {
            // SetCurrentValue gives each instance its own collection, where a default in the
            // metadata would be shared by every instance, and it leaves any binding on Results in
            // place.
            SetCurrentValue(ResultsProperty, new ObservableCollection<CountMeSeries>());
            InitDates();
        }

        /// <summary>
        /// The fixed periods run from the start of today's day, week, month, quarter or year to its end;
        /// Custom keeps the dates the user picked.
        /// </summary>
        private void InitDates()
        {
            DateTime now = DateTime.Now.Date;
            switch (Type)
            {
                case CountMeChartType.Today:
                    StartDate = EndDate = now;
                    break;
                case CountMeChartType.Week:
                    StartDate = DateUtils.WeekOf(now);
                    EndDate = StartDate.AddDays(6);
                    break;
                case CountMeChartType.Month:
                    StartDate = DateUtils.MonthOf(now);
                    // A month starting on the 1st ends the day before the next 1st, so a 30-day
                    // month ends on the 30th. Quarter and year use the same one-day-back step.
                    EndDate = StartDate.AddMonths(1).AddDays(-1);
                    break;
                case CountMeChartType.Quarter:
                    StartDate = DateUtils.QuarterOf(now);
                    EndDate = StartDate.AddMonths(3).AddDays(-1);
                    break;
                case CountMeChartType.Year:
                    StartDate = DateUtils.YearOf(now);
                    EndDate = StartDate.AddYears(1).AddDays(-1);
                    break;
                case CountMeChartType.Custom:
                    // default(DateTime) means StartDate was never set. Dates already present,
                    // whether picked or left by the previous Type, stay as they are.
                    if (StartDate == default(DateTime))
                        StartDate = EndDate = now;
                    break;
            }
        }

        public void Reload()
        {
            // Recomputing here moves a fixed period forward when the day has changed since Type
            // was set.
            InitDates();
            // Until ResultSetLoaded runs, _resultSet keeps the previous finished data.
            _loading = new CountMeResultSet(this);
            Parent.GetResults(_loading, StartDate, EndDate);
        }

        /// <summary>
        /// The last complete result set, or null before the first load.
        /// </summary>
        public CountMeResultSet GetResultSet()
        {
            return _resultSet;
        }

        /// <summary>
        /// Counts go per hour for one day, per day up to a month and per month beyond.
        /// </summary>
        public void ResultSetLoaded()
        {
            _resultSet = _loading;
            // The range counts whole days inclusively. Today gives 0 + 1 = 1, so buckets are
            // hourly. A week gives 7 and a 31-day month gives 31, so buckets are daily. A quarter
            // of about 90 days gets monthly buckets.
            int days = (int)(EndDate - StartDate).TotalDays + 1;
            // The hourly unit keeps only the date and hour, so readings at 14:05 and 14:55 share
            // the 14:00 bucket.
            Func<DateTime, DateTime> unit = days <= 1 ? (Func<DateTime, DateTime>)(t => t.Date.AddHours(t.Hour))
                : days <= 31 ? (Func<DateTime, DateTime>)(t => t.Date)
                : (t => new DateTime(t.Year, t.Month, 1));

            var results = new ObservableCollection<CountMeSeries>();
            foreach (var r in _resultSet.Data.OrderBy(x => x._Device._Name))
            {
                var series = new CountMeSeries() { Name = r._Device._Name };
                // Readings without a timestamp are dropped and a null count adds 0. Only buckets
                // holding readings appear, so gaps leave no zero points.
                series.Series = new ObservableCollection<CountMeDataPointTime>(
                    r._Results.Where(x => x._Timestamp.HasValue)
                        .GroupBy(x => unit(x._Timestamp.Value))
                        .OrderBy(g => g.Key)
                        .Select(g => new CountMeDataPointTime() { GraphDate = g.Key, RealDate = g.Key, Count = g.Sum(x => x._Count ?? 0) }));
                results.Add(series);
            }
            // Assigning a new instance, rather than refilling the old one, gives binding targets a
            // single change of Results.
            Results = results;
        }
    }
}

/*
 * Pairs a display text with an ESmileyCompPeriod value as dependency properties so that both can
 * be bound. It offers the Day, Week and Month choices as a collection and formats a date label for
 * the selected period.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace BriveTec.ViewModels
{
    class SmileyCompPeriod : DependencyObject
    {
        public SmileyCompPeriod()
        {
        }


        /// <summary>
        /// Each call builds a new collection of new objects, so a caller can change it without
        /// affecting other callers.
        /// </summary>
        public static ObservableCollection<SmileyCompPeriod> GetDefault()
        {
            var result = new ObservableCollection<SmileyCompPeriod>();
            result.Add(new SmileyCompPeriod() { Description = "Day", Period = ESmileyCompPeriod.Day });
            result.Add(new SmileyCompPeriod() { Description = "Week", Period = ESmileyCompPeriod.Week });
            result.Add(new SmileyCompPeriod() { Description = "Month", Period = ESmileyCompPeriod.Month });

            return result;
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(SmileyCompPeriod));

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// No metadata is registered, so an unset Period reads as the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty PeriodProperty =
            DependencyProperty.Register("Period", typeof(ESmileyCompPeriod), typeof(SmileyCompPeriod));

        public ESmileyCompPeriod Period
        {
            get { return (ESmileyCompPeriod)GetValue(PeriodProperty); }
            set { SetValue(PeriodProperty, value); }
        }

        /// <summary>
        /// Uses current-culture patterns: "y" gives month and year, and "D" gives the long date.
        /// For Week the label prints dt itself, not a computed week start. Any other period returns
        /// an empty string.
        /// </summary>
        internal string FormatDate(DateTime dt)
        {
            switch (this.Period)
            {
                case ESmileyCompPeriod.Month:
                    return dt.ToString("y");
                case ESmileyCompPeriod.Week:
                    return string.Format("Week of {0:D}", dt);
                case ESmileyCompPeriod.Day:
                    return string.Format("{0:D}", dt);
                default:
                    return "";
            }
        }
    }
}

/*
 * Pairs a display text with an ESmileyCompType value as dependency properties so that both can be
 * bound. GetDefault supplies the five comparison choices as a collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace BriveTec.ViewModels
{
    class SmileyCompType : DependencyObject
    {
        public SmileyCompType()
        {
        }


        /// <summary>
        /// Builds a new collection on each call, in the order the choices are listed to the user:
        /// store, weekday, day of month, hour, last 10 periods.
        /// </summary>
        public static ObservableCollection<SmileyCompType> GetDefault()
        {
            var result = new ObservableCollection<SmileyCompType>();
            result.Add(new SmileyCompType() { Description = "By Store", Type = ESmileyCompType.ByStore });
            result.Add(new SmileyCompType() { Description = "By Weekday", Type = ESmileyCompType.ByWeekDay });
            result.Add(new SmileyCompType() { Description = "By Day-of-month", Type = ESmileyCompType.ByDay });
            result.Add(new SmileyCompType() { Description = "By Hour", Type = ESmileyCompType.ByHour });
            result.Add(new SmileyCompType() { Description = "Last 10 Periods", Type = ESmileyCompType.Last10 });

            return result;
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(SmileyCompType));

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// No default is registered, so an unset Type reads as the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(ESmileyCompType), typeof(SmileyCompType));

        public ESmileyCompType Type
        {
            get { return (ESmileyCompType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }
    }
}

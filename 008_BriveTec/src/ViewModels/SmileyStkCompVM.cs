/*
 * Holds comparison results as a bindable tree. The view model owns a collection of SmileySet
 * items, and each set has a Label and its own collection of SmileyResult key/value pairs. Every
 * level is a dependency property, so bindings update when a whole collection is replaced. Adds and
 * removes inside a collection are reported by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace BriveTec.ViewModels
{
    class SmileyStkCompVM : DependencyObject
    {
        public SmileyStkCompVM()
        {
        }

        /// <summary>
        /// Registered without a default, so Results is null until it is assigned.
        /// </summary>
        public static readonly DependencyProperty ResultsProperty =
            DependencyProperty.Register("Results", typeof(ObservableCollection<SmileySet>), typeof(SmileyStkCompVM));

        public ObservableCollection<SmileySet> Results
        {
            get { return (ObservableCollection<SmileySet>)GetValue(ResultsProperty); }
            set { SetValue(ResultsProperty, value); }
        }
    }

    class SmileySet : DependencyObject
    {
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(SmileySet));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Each set's Results is separate and starts as null, so every SmileySet needs its own
        /// collection assigned.
        /// </summary>
        public static readonly DependencyProperty ResultsProperty =
            DependencyProperty.Register("Results", typeof(ObservableCollection<SmileyResult>), typeof(SmileySet));

        public ObservableCollection<SmileyResult> Results
        {
            get { return (ObservableCollection<SmileyResult>)GetValue(ResultsProperty); }
            set { SetValue(ResultsProperty, value); }
        }
    }

    class SmileyResult : DependencyObject
    {
        /// <summary>
        /// Key and Value are value types registered without defaults, so an unset Key reads 0 and
        /// an unset Value reads 0.0.
        /// </summary>
        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(int), typeof(SmileyResult));

        public int Key
        {
            get { return (int)GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(SmileyResult));

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}

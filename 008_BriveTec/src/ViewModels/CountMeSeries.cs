/*
 * A WPF dependency object holding a named, visibility-flagged list of time data points and keeping
 * Total equal to the sum of their Count values. Assigning Series runs Series_Changed, which moves
 * the CollectionChanged subscription from the old list to the new one and recomputes Total. After
 * that, each change to the list's membership runs Series_CollectionChanged, which sums the whole
 * list again.
 */
namespace BriveTec.ViewModels
{
    using System.Windows;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    public class CountMeSeries : DependencyObject
    {
        /// <summary>
        /// Assigning the list here fires Series_Changed, so the new object is subscribed to its own
        /// list and starts with Total 0.
        /// </summary>
        public CountMeSeries()
        {
            // default in case this is not set
            Series = new ObservableCollection<CountMeDataPointTime>();
        }

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(CountMeSeries), new PropertyMetadata(""));

        public string Name 
        { 
            get { return (string)GetValue(NameProperty); } 
            set { SetValue(NameProperty, value); } 
        }

        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(bool), typeof(CountMeSeries), new PropertyMetadata(true));

        public bool Visible 
        { 
            get { return (bool)GetValue(VisibleProperty); } 
            set { SetValue(VisibleProperty, value); } 
        }

        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register("Series", typeof(ObservableCollection<CountMeDataPointTime>),
                                        typeof(CountMeSeries), new PropertyMetadata(Series_Changed));

        public ObservableCollection<CountMeDataPointTime> Series 
        { 
            get { return (ObservableCollection<CountMeDataPointTime>)GetValue(SeriesProperty); } 
            // SetCurrentValue, not SetValue, keeps any binding set on Series in place.
            set { SetCurrentValue(SeriesProperty, value); } 
        }

        private static void Series_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;

            CountMeSeries cms = d as CountMeSeries;
            ObservableCollection<CountMeDataPointTime> old = e.OldValue as ObservableCollection<CountMeDataPointTime>;
            // Unsubscribing stops a replaced list from still rewriting this object's Total when it
            // later changes.
            if (old != null && old != e.NewValue)
            {
                old.CollectionChanged -= 
                    new NotifyCollectionChangedEventHandler(cms.Series_CollectionChanged);
            }

            // A null new list leaves Total at its last value.
            if (e.NewValue != null)
            {
                (e.NewValue as ObservableCollection<CountMeDataPointTime>).CollectionChanged += 
                    new NotifyCollectionChangedEventHandler(cms.Series_CollectionChanged);

                ObservableCollection<CountMeDataPointTime> oc = e.NewValue as ObservableCollection<CountMeDataPointTime>;
                // Total is recomputed from the new list. An empty list sums to zero.
                cms.SetCurrentValue(CountMeSeries.TotalProperty, oc.Sum(x => x.Count)); 
            }

        }

        private void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // This runs only when items are added, removed, replaced or cleared, not when an
            // item's Count changes. Adding a point with Count 5 to points with Counts 2 and 3
            // gives Total 10.
            SetCurrentValue(TotalProperty, Series.Sum(x => x.Count)); 
        }

        /// <summary>
        /// No default is given, so Total starts at 0.
        /// </summary>
        public static readonly DependencyProperty TotalProperty =
            DependencyProperty.Register("Total", typeof(int), typeof(CountMeSeries));

        public int Total 
        { 
            get { return (int)GetValue(TotalProperty); } 
            private set { SetValue(TotalProperty, value); } 
        }

    }
}

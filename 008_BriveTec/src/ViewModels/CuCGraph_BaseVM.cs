/*
 * Defines a record with only fields, pairing a sensor selection, an integer dir and a sequence of
 * sensors. Also defines a base chart view model whose data flag, title and collection of count
 * series are dependency properties for binding.
 */
using BririLor;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace BriveTec.ViewModels
{
    class SeriesDef
    {
        public SensorSelection selection;
        public int dir;
        public IEnumerable<Sensor_Ex> sensors;
    }


    /// <summary>
    /// The derived date view model checks HasData before touching Results. Results has no default
    /// value, so it is null until something assigns a collection.
    /// </summary>
    class CuCGraph_BaseVM : DependencyObject
    {
        public static readonly DependencyProperty HasDataProperty = DependencyProperty.Register("HasData", typeof(bool), typeof(CuCGraph_BaseVM));
        public bool HasData { get { return (bool)GetValue(HasDataProperty); } set { SetValue(HasDataProperty, value); } }


        public static readonly DependencyProperty ChartTitleProperty = DependencyProperty.Register("ChartTitle", typeof(string), typeof(CuCGraph_BaseVM));
        public string ChartTitle
        {
            get { return (string)GetValue(ChartTitleProperty); }
            set { SetValue(ChartTitleProperty, value); }
        }


        /// <summary>
        /// Assigning a new collection notifies through the dependency property, while adding or
        /// removing series notifies through the ObservableCollection itself.
        /// </summary>
        public static readonly DependencyProperty ResultsProperty = DependencyProperty.Register("Results", typeof(ObservableCollection<CustCountSeries>), typeof(CuCGraph_BaseVM));
        public ObservableCollection<CustCountSeries> Results { get { return (ObservableCollection<CustCountSeries>)GetValue(ResultsProperty); } set { SetValue(ResultsProperty, value); } }
    }
}

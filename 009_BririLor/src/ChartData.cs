/*
 * Data holders for charts. ChartData is one answer with its raw Value and its Perc share, and
 * ChartDataSeries groups a named ObservableCollection of them as WPF dependency properties so
 * bindings see changes. SimpleSeries and SimpleSeriesSet carry plain answer-number counts under a
 * Group label.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace BririLor
{
    public class ChartData
    {
        public String Answer { get; set; }
        public Int32 Value { get; set; }
        public Single Perc { get; set; }
    }


    /// <summary>
    /// Both properties are registered without metadata, so Name and Series read null until set.
    /// Replacing Series raises a property change, while adding items is reported by the collection
    /// itself.
    /// </summary>
    public class ChartDataSeries : DependencyObject{


        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(ChartDataSeries));

        public String Name
        {
            get
            {
                return (String)GetValue(NameProperty);
            }
            set
            {
                SetValue(NameProperty, value);
            }
        }

        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register("Series", typeof(ObservableCollection<ChartData>), typeof(ChartDataSeries));

        public ObservableCollection<ChartData> Series
        {
            get
            {
                return (ObservableCollection<ChartData>)GetValue(SeriesProperty);
            }
            set
            {
                SetValue(SeriesProperty, value);
            }
        }
    }


    public class SimpleSeries
    {
        public Int32 AnswerNo;

        public Int32 Count;
    }

    public class SimpleSeriesSet
    {
        public String Group;

        public IEnumerable<SimpleSeries> Values;
    }

}

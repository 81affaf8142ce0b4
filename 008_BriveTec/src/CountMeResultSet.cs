/*
 * Holds the data behind a count chart: CountMeDataPointTime is a bindable point pairing a graph
 * date and a real date with a count, while CountMeResultSet gathers results, devices and branches
 * for a CountMeChartViewModel. A loader fills the public lists, then calls Finished so the owning
 * view model can react.
 */
using System;
using System.Collections.Generic;
using BririLor;
using System.Windows;
using BriveTec.ViewModels;

namespace BriveTec
{
    /// <summary>
    /// Dependency properties let chart bindings pick up changes to a point; GraphDate and RealDate
    /// are separate so the plotted position can differ from the actual timestamp.
    /// </summary>
    public class CountMeDataPointTime : DependencyObject
    {
        public static readonly DependencyProperty GraphDateProperty =
                DependencyProperty.Register("GraphDate", typeof(DateTime), typeof(CountMeDataPointTime));

        public DateTime GraphDate
        {
            get { return (DateTime)GetValue(GraphDateProperty); }
            set { SetValue(GraphDateProperty, value); }
        }

        public static readonly DependencyProperty RealDateProperty =
                DependencyProperty.Register("RealDate", typeof(DateTime), typeof(CountMeDataPointTime));

        public DateTime RealDate
        {
            get { return (DateTime)GetValue(RealDateProperty); }
            set { SetValue(RealDateProperty, value); }
        }

        public static readonly DependencyProperty CountProperty =
                DependencyProperty.Register("Count", typeof(int), typeof(CountMeDataPointTime));

        public int Count
        {
            get { return (int)GetValue(CountProperty); }
            set { SetValue(CountProperty, value); }
        }
    }

    public class CountMeResultSet
    {
        private CountMeChartViewModel _owner;

        /// <summary>
        /// Filled by the loader; Finished passes no data, so the owner reads these lists from the
        /// set itself.
        /// </summary>
        public List<CountMeResult> Data = new List<CountMeResult>();
        public List<Device_Ex> Devices = new List<Device_Ex>();
        public List<Branch_Ex> Branches = new List<Branch_Ex>();

        public CountMeResultSet(CountMeChartViewModel owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Call only after all lists are filled, since this hands control back to the owner's
        /// ResultSetLoaded.
        /// </summary>
        public void Finished()
        {
            _owner.ResultSetLoaded();
        }
    }
}

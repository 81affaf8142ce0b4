/*
 * Extends the base chart view model with a bindable date range, the axis interval settings and two
 * methods that switch series visibility by count type. Both methods do nothing while HasData is
 * false. They change Visible only on series already in Results and never add or remove series.
 */
using System;
using System.Linq;
using System.Windows;
 
using System.Windows.Controls.DataVisualization.Charting;

namespace BriveTec.ViewModels
{
    class CuCGraph_DateVM : CuCGraph_BaseVM
    {

        /// <summary>
        /// The PropertyMetadata default is built once, when the static field is initialized. Every
        /// later instance starts with the date of that moment, even after the day has changed.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty = DependencyProperty.Register("StartDate", typeof(DateTime), typeof(CuCGraph_DateVM), new PropertyMetadata(DateTime.Today));
        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public static readonly DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate", typeof(DateTime), typeof(CuCGraph_DateVM), new PropertyMetadata(DateTime.Today));
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        public static readonly DependencyProperty DtIntervalTypeProperty = DependencyProperty.Register("DtIntervalType", typeof(DateTimeIntervalType), typeof(CuCGraph_DateVM), new PropertyMetadata(DateTimeIntervalType.Hours));
        public DateTimeIntervalType DtIntervalType
        {
            get { return (DateTimeIntervalType)GetValue(DtIntervalTypeProperty); }
            set { SetValue(DtIntervalTypeProperty, value); }
        }

        /// <summary>
        /// It is registered without metadata, so Interval is null until it is set.
        /// </summary>
        public static readonly DependencyProperty IntervalProperty = DependencyProperty.Register("Interval", typeof(double?), typeof(CuCGraph_DateVM));
        public Double? Interval
        {
            get { return (Double?)GetValue(IntervalProperty); }
            set { SetValue(IntervalProperty, value); }
        }
        public CuCGraph_DateVM() : base()
        {
        }

        /// <summary>
        /// Sets Visible on each series whose CountType equals Type, and series of other types keep
        /// their state. ToList is needed because ForEach is a List method.
        /// </summary>
        public void SetVisibleByType(int Type, bool Visible)
        {
            if (HasData)
                Results.Where(x => x.CountType == Type).ToList().ForEach(x => x.Visible = Visible);
        }

        public void SetVisibleInOut(bool vIn, bool vOut)
        {
            if (HasData)
            {
                Results.ToList().ForEach(x =>
                {
                    // Only CountType 1 and 2 are mapped, and any other type keeps its current
                    // visibility. For example, (true, false) shows type 1, hides type 2 and leaves
                    // type 3 as it was.
                    switch (x.CountType)
                    {
                        case 1: x.Visible = vIn; break;
                        case 2: x.Visible = vOut; break;
                    }
                });
            }
        }

    }
}

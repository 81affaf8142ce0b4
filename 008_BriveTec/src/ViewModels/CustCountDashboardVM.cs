/*
 * Supplies view-model types for the customer count dashboard. RepType lists the six report period
 * choices. CustCountSeries is one chart line: its Total is kept equal to the sum of its data point
 * counts, and its display name is built from its label, period text and that total.
 * SensorSelection wraps either a sensor or a group and moves itself between the available and
 * selected lists by calling back into an ICustCountDashboard. GraphTimeSpan holds a date range and
 * report type, asks its IGTSManager to add or remove it, and expands itself into the hourly or
 * daily points that a chart plots against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BririLor;
using System.Windows;
using BriveTec.Helpers;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;
using Microsoft.Win32;

namespace BriveTec.ViewModels
{
    internal class RepType
    {
        public string TypeDescr;
        public CustCountRepType Type;
        /// <summary>
        /// A new list is built on every call, in the fixed order Day, Week, Month, Quarter, Year,
        /// Custom, so callers may change it freely.
        /// </summary>
        public static IEnumerable<RepType> GetTypes()
        {
            List<RepType> lst = new List<RepType>(6);
            lst.Add(new RepType() { Type = CustCountRepType.Day, TypeDescr = "Day" });
            lst.Add(new RepType() { Type = CustCountRepType.Week, TypeDescr = "Week" });
            lst.Add(new RepType() { Type = CustCountRepType.Month, TypeDescr = "Month" });
            lst.Add(new RepType() { Type = CustCountRepType.Quarter, TypeDescr = "Quarter" });
            lst.Add(new RepType() { Type = CustCountRepType.Year, TypeDescr = "Year" });
            lst.Add(new RepType() { Type = CustCountRepType.Custom, TypeDescr = "Custom" });
            return lst;
        }
        /// <summary>
        /// Returning the description lets list controls that display items through ToString show
        /// the period name.
        /// </summary>
        public override string ToString()
        {
            return TypeDescr;
        }
    }


    #region graph models

    /// <summary>
    /// Dependency properties let chart bindings follow changes. Total is derived from Series, and
    /// Name is derived from Label, PeriodDescr and Total.
    /// </summary>
    internal class CustCountSeries : DependencyObject
    {
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(CustCountSeries),
            new PropertyMetadata(""));

        /// <summary>
        /// SelectionType, SelectionName, Period, PeriodDescr and Label have no registered default,
        /// so they start null until they are set.
        /// </summary>
        public static readonly DependencyProperty SelectionTypeProperty =
            DependencyProperty.Register("SelectionType", typeof(string), typeof(CustCountSeries));

        public static readonly DependencyProperty SelectionNameProperty =
            DependencyProperty.Register("SelectionName", typeof(string), typeof(CustCountSeries));

        public static readonly DependencyProperty PeriodProperty =
            DependencyProperty.Register("Period", typeof(GraphTimeSpan), typeof(CustCountSeries));

        public static readonly DependencyProperty PeriodDescrProperty =
            DependencyProperty.Register("PeriodDescr", typeof(string), typeof(CustCountSeries));

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(CustCountSeries));

        /// <summary>
        /// The registered defaults are: DiffDT zero, CountType 0 and Visible true. Series has no
        /// default, so it is null until the constructor sets it.
        /// </summary>
        public static readonly DependencyProperty DiffDTProperty =
            DependencyProperty.Register("DiffDT", typeof(TimeSpan), typeof(CustCountSeries),
            new PropertyMetadata(new TimeSpan(0)));

        public static readonly DependencyProperty CountTypeProperty =
            DependencyProperty.Register("CountType", typeof(int), typeof(CustCountSeries),
            new PropertyMetadata(0));

        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(bool), typeof(CustCountSeries),
            new PropertyMetadata(true));

        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register("Series", typeof(ObservableCollection<CountMeDataPointTime>), typeof(CustCountSeries),
            new PropertyMetadata(new PropertyChangedCallback(Series_Changed)));

        /// <summary>
        /// Assigning a fresh collection fires Series_Changed, which subscribes to it and sets Total
        /// to 0. Each instance therefore tracks its own collection from the start.
        /// </summary>
        public CustCountSeries()
        {
            SetCurrentValue(SeriesProperty, new System.Collections.ObjectModel.ObservableCollection<CountMeDataPointTime>());
        }

        /// <summary>
        /// This is a plain auto-property, not a dependency property, so setting it sends no change
        /// notice to bindings.
        /// </summary>
        public bool Bidirectional
        {
            get;
            set;
        }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public string SelectionType
        {
            get { return (string)GetValue(SelectionTypeProperty); }
            set { SetValue(SelectionTypeProperty, value); }
        }

        public string SelectionName
        {
            get { return (string)GetValue(SelectionNameProperty); }
            set { SetValue(SelectionNameProperty, value); }
        }

        public GraphTimeSpan Period
        {
            get { return (GraphTimeSpan)GetValue(PeriodProperty); }
            set { SetValue(PeriodProperty, value); }
        }

        public string PeriodDescr
        {
            get { return (string)GetValue(PeriodDescrProperty); }
            set { SetValue(PeriodDescrProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public TimeSpan DiffDT
        {
            get { return (TimeSpan)GetValue(DiffDTProperty); }
            set { SetValue(DiffDTProperty, value); }
        }

        public int CountType
        {
            get { return (int)GetValue(CountTypeProperty); }
            set { SetValue(CountTypeProperty, value); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public ObservableCollection<CountMeDataPointTime> Series
        {
            get { return (ObservableCollection<CountMeDataPointTime>)GetValue(SeriesProperty); }
            // The setter uses SetCurrentValue, as the constructor does, and every assignment of a
            // new collection runs Series_Changed.
            set { SetCurrentValue(SeriesProperty, value); }
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one and
        /// recalculates Total, so a replaced collection stops updating this series. Setting Series
        /// to null leaves Total at its last value.
        /// </summary>
        private static void Series_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;
            CustCountSeries ccs = d as CustCountSeries;
            var oldCollection = e.OldValue as ObservableCollection<CountMeDataPointTime>;
            if (oldCollection != null && oldCollection != e.NewValue)
                oldCollection.CollectionChanged -= ccs.Series_CollectionChanged;
            if (e.NewValue != null)
            {
                ((ObservableCollection<CountMeDataPointTime>)e.NewValue).CollectionChanged += ccs.Series_CollectionChanged;
                var collection = e.NewValue as ObservableCollection<CountMeDataPointTime>;
                // An empty collection sums to zero.
                ccs.SetCurrentValue(TotalProperty, collection.Sum(x => x.Count));
            }
        }

        /// <summary>
        /// Any add, remove, replace or reset recomputes the whole sum rather than adjusting it.
        /// Name is not refreshed here, so UpdateName must be called to show the new total.
        /// </summary>
        void Series_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SetCurrentValue(TotalProperty, Series.Sum(x => x.Count));
        }

        /// <summary>
        /// Maps the direction code to text: 0 gives In/Out, 1 gives In, 2 gives Out, and any other
        /// value gives &lt;unknown dir&gt;. For example, description "Door A" with dir 1 returns
        /// "Door A - In".
        /// </summary>
        internal static string GetLabel(string description, int dir)
        {
            string temp;
            switch (dir)
            {
                case 0:
                    temp = "In/Out";
                    break;
                case 1:
                    temp = "In";
                    break;
                case 2:
                    temp = "Out";
                    break;
                default:
                    temp = "<unknown dir>";
                    break;
            }

            return string.Format("{0} - {1}", description, temp);
        }

        /// <summary>
        /// When employees are hidden, their entries are subtracted before formatting. With Total
        /// 120, EmployeeEntries 15 and showEmployees false, the name shows 105.
        /// </summary>
        internal void UpdateName(bool showEmployees)
        {
            int total = Total;
            if (!showEmployees) total -= EmployeeEntries;
            SetCurrentValue(NameProperty, FormatName(total));
        }

        /// <summary>
        /// With a blank or whitespace period description the result is "Label (total)". Otherwise
        /// it is "PeriodDescr - Label (total)", for example "Week 3 - Door A - In (105)".
        /// </summary>
        private string FormatName(int total)
        {
            if (string.IsNullOrWhiteSpace(PeriodDescr))
                return string.Format("{0} ({1})", Label, total);
            else
                return string.Format("{0} - {1} ({2})", PeriodDescr, Label, total);
        }

        /// <summary>
        /// Total has no explicit default, so it starts at 0. It is kept current by the Series
        /// callbacks rather than by callers.
        /// </summary>
        public static readonly DependencyProperty TotalProperty =
            DependencyProperty.Register("Total", typeof(int), typeof(CustCountSeries));
        public int Total
        {
            get { return (int)GetValue(TotalProperty); }
            set { SetValue(TotalProperty, value); }
        }

        public static readonly DependencyProperty EmployeeEntriesProperty =
            DependencyProperty.Register("EmployeeEntries", typeof(int), typeof(CustCountSeries));
        public int EmployeeEntries
        {
            get { return (int)GetValue(EmployeeEntriesProperty); }
            set { SetValue(EmployeeEntriesProperty, value); }
        }
    }

    #region graph selection from available sensors list

    /// <summary>
    /// One entry in the sensor picker: either a single sensor or a group. When a group is passed,
    /// the group takes precedence.
    /// </summary>
    internal class SensorSelection : DependencyObject
    {
        private Sensor_Ex _sensor;
        private SensorGroup_Ex _group;
        ICustCountDashboard _vm;

        /// <summary>
        /// A non-null group makes this a group entry; otherwise the sensor must not be null,
        /// because its name is read. Label and Description get the same text, for example "Group
        /// 'Floor 1'".
        /// </summary>
        public SensorSelection(ICustCountDashboard vm, Sensor_Ex sensor, SensorGroup_Ex group)
        {
            _vm = vm;
            _sensor = sensor;
            _group = group;
            IsGroup = _group != null;
            string t;
            if (IsGroup)
            {
                Label = t = string.Format("Group '{0}'", _group._Name);
                Description = t;
            }
            else
            {
                Label = t = string.Format("Sensor '{0}'", _sensor._Name);
                Description = t;
            }
        }

        public Sensor_Ex Sensor
        {
            get { return _sensor; }
        }

        public SensorGroup_Ex Group
        {
            get { return _group; }
        }

        /// <summary>
        /// These are read-only dependency properties: only this class can set them, through the
        /// private keys, while bindings can still read them.
        /// </summary>
        static readonly DependencyPropertyKey DescriptionPropertyKey =
        DependencyProperty.RegisterReadOnly("Description", typeof(string), typeof(SensorSelection),
        new PropertyMetadata());

        public static readonly DependencyProperty DescriptionProperty =
            DescriptionPropertyKey.DependencyProperty;

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            private set { SetValue(DescriptionPropertyKey, value); }
        }

        static readonly DependencyPropertyKey IsGroupPropertyKey =
        DependencyProperty.RegisterReadOnly("IsGroup", typeof(bool), typeof(SensorSelection),
        new PropertyMetadata());

        public static readonly DependencyProperty IsGroupProperty =
            IsGroupPropertyKey.DependencyProperty;

        public bool IsGroup
        {
            get { return (bool)GetValue(IsGroupProperty); }
            private set { SetValue(IsGroupPropertyKey, value); }
        }

        static readonly DependencyPropertyKey LabelPropertyKey =
        DependencyProperty.RegisterReadOnly("Label", typeof(string), typeof(SensorSelection),
        new PropertyMetadata());

        public static readonly DependencyProperty LabelProperty =
            LabelPropertyKey.DependencyProperty;

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            private set { SetValue(LabelPropertyKey, value); }
        }

        ICommand _Select;
        public ICommand SelectCommand
        {
            // Each command is created on first read and then cached, so the same instance is
            // returned every time.
            get { return _Select ?? (_Select = new CommandHandler(() => Select(), true)); }
        }
        /// <summary>
        /// The dashboard holds both lists. This entry only asks it to move the entry to the
        /// selections, and UnSelect asks for the reverse move.
        /// </summary>
        internal void Select()
        {
            _vm.MoveToSelections(this);
        }

        ICommand _UnSelect;
        public ICommand UnSelectCommand
        {
            get { return _UnSelect ?? (_UnSelect = new CommandHandler(() => UnSelect(), true)); }
        }
        internal void UnSelect()
        {
            _vm.MoveToAvailables(this);
        }
    }

    /// <summary>
    /// One period shown on the chart. The manager passed in may be null, in which case the add and
    /// remove commands do nothing.
    /// </summary>
    internal class GraphTimeSpan : DependencyObject
    {
        IGTSManager _gtsm;

        /// <summary>
        /// SetCurrentValue assigns the initial values without marking them as local values.
        /// </summary>
        public GraphTimeSpan(DateTime from, DateTime to, string desc, CustCountRepType type, IGTSManager parent)
        {
            _gtsm = parent;
            SetCurrentValue(FromDateProperty, from);
            SetCurrentValue(ToDateProperty, to);
            SetCurrentValue(TypeProperty, type);
            SetCurrentValue(DescriptionProperty, desc);
        }

        public static readonly DependencyProperty DescriptionProperty =
        DependencyProperty.Register("Description", typeof(string), typeof(GraphTimeSpan));

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public static readonly DependencyProperty FromDateProperty =
        DependencyProperty.Register("FromDate", typeof(DateTime), typeof(GraphTimeSpan));

        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        public static readonly DependencyProperty ToDateProperty =
            DependencyProperty.Register("ToDate", typeof(DateTime), typeof(GraphTimeSpan));
        public DateTime ToDate
        {
            get { return (DateTime)GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }

        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register("Type", typeof(CustCountRepType), typeof(GraphTimeSpan));

        public CustCountRepType Type
        {
            get { return (CustCountRepType)GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }

        ICommand _RemoveCmd;
        public ICommand RemoveCommand
        {
            get { return _RemoveCmd ?? (_RemoveCmd = new CommandHandler(() => Remove(), true)); }
        }
        void Remove()
        {
            if (_gtsm != null)
                _gtsm.RemoveATimeSpan(this);
        }

        ICommand _AddCmd;
        public ICommand AddCommand
        {
            get { return _AddCmd ?? (_AddCmd = new CommandHandler(() => Add(), true)); }
        }
        /// <summary>
        /// Adding happens only when a manager exists and reports IsCompare as true; otherwise the
        /// command is ignored.
        /// </summary>
        void Add()
        {
            if (_gtsm != null && _gtsm.IsCompare)
                _gtsm.AddATimeSpan(this);
        }

        /// <summary>
        /// Expands the range into the chart's time points. Day gives hourly points from FromDate
        /// through the last hour of ToDate's day. Week, Month, Quarter and Year give one point per
        /// day, with both ends included.
        /// </summary>
        public List<DateTime> GetSpan()
        {
            int hours;
            switch (Type)
            {
                case CustCountRepType.Day:
                    // Example: From and To are both Jan 1 00:00. To plus 1 day minus 1 hour is Jan
                    // 1 23:00, which is 23 hours after From; adding 1 gives 24 points, from 00:00
                    // to 23:00.
                    hours = (int)Math.Ceiling((ToDate.AddDays(1).AddHours(-1) - FromDate).TotalHours) + 1;
                    return Enumerable.Range(0, hours).Select(x => FromDate.AddHours(x)).ToList();
                case CustCountRepType.Month:
                case CustCountRepType.Quarter:
                case CustCountRepType.Week:
                case CustCountRepType.Year:
                    // Example: Jan 1 to Jan 7, both at midnight, is 6 days; adding 1 gives 7 daily
                    // points. A fractional gap is rounded up by Ceiling before the extra point is
                    // added.
                    int days = (int)Math.Ceiling((ToDate - FromDate).TotalDays) + 1;
                    return Enumerable.Range(0, days).Select(x => FromDate.AddDays(x)).ToList();
                default:
                    // Custom ranges choose by exact equality of the two DateTime values, time of
                    // day included. Identical values give hourly points across the day, and any
                    // difference gives daily points.
                    if (ToDate == FromDate)
                    {
                        hours = (int)Math.Ceiling((ToDate.AddDays(1).AddHours(-1) - FromDate).TotalHours) + 1;
                        return Enumerable.Range(0, hours).Select(x => FromDate.AddHours(x)).ToList();
                    }
                    else
                    {
                        days = (int)Math.Ceiling((ToDate - FromDate).TotalDays) + 1;
                        return Enumerable.Range(0, days).Select(x => FromDate.AddDays(x)).ToList();
                    }
            }
        }
    }

    #endregion

    #endregion
}

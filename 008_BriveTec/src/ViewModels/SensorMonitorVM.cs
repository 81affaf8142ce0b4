/*
 * Shows a live status list of sensors and their collectors for either one store, one store group
 * or, when neither is chosen, the whole company. Choosing a store or a group fills _sensors from
 * the database. Refresh runs from the command, or every 30 seconds while AutoUpdate is on. It
 * reads status for those device ids on a background task and hands the result to UpdateData, which
 * rebuilds Data as collector rows followed by sensor rows. A second timer asks every row to update
 * itself every 10 seconds, and the status checkboxes filter the "SensorsVS" view, which needs host
 * to be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using BririLor;
using System.Windows.Input;
using System.Threading.Tasks;
using BriveTec;
using BriveTec.Helpers;
using System.Windows.Controls;
using System.Windows.Data;
using PersistentLib;
using NodaTime;

namespace BriveTec.ViewModels
{
    class SensorMonitorVM : DependencyObject
    {
        /// <summary>
        /// Runs only while AutoUpdate is true; it is created stopped.
        /// </summary>
        DispatcherTimer _dataUpdater;
        /// <summary>
        /// Always running from construction; Refresh restarts it after each load.
        /// </summary>
        DispatcherTimer _viewUpdater;
        /// <summary>
        /// Raw status rows from the last successful read, kept so UpdateData can rebuild Data from
        /// them.
        /// </summary>
        SensorStatusInfo[] _sourceData;
        /// <summary>
        /// Sensors in scope for the next Refresh; null means Refresh falls back to every sensor of
        /// the company.
        /// </summary>
        List<Sensor_Ex> _sensors;
        /// <summary>
        /// Set from outside; without it UpdFilter cannot find the "SensorsVS" resource and no
        /// filtering happens.
        /// </summary>
        public Control host;
        
        public SensorMonitorVM()
        {
            SetCurrentValue(DataProperty, new ObservableCollection<SensorStatus>());

            _dataUpdater = new DispatcherTimer();
            _dataUpdater.Interval = TimeSpan.FromSeconds(30);
            _dataUpdater.Tick += OnRefreshData;

            _viewUpdater = new DispatcherTimer();
            _viewUpdater.Interval = TimeSpan.FromSeconds(10);
            _viewUpdater.Tick += OnUpdateView;
            _viewUpdater.Start();
        }

        public ObservableCollection<SensorStatus> Data
        {
            get { return (ObservableCollection<SensorStatus>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(ObservableCollection<SensorStatus>), typeof(SensorMonitorVM));

        public bool LoadingData
        {
            get { return (bool)GetValue(LoadingDataProperty); }
            set { SetValue(LoadingDataProperty, value); }
        }
        public static readonly DependencyProperty LoadingDataProperty =
            DependencyProperty.Register("LoadingData", typeof(bool), typeof(SensorMonitorVM), new PropertyMetadata(false));

        public bool AutoUpdate
        {
            get { return (bool)GetValue(AutoUpdateProperty); }
            set { SetValue(AutoUpdateProperty, value); }
        }
        public static readonly DependencyProperty AutoUpdateProperty =
            DependencyProperty.Register("AutoUpdate", typeof(bool), typeof(SensorMonitorVM), new PropertyMetadata(false, AutoUpdate_Changed));
        /// <summary>
        /// A DispatcherTimer's first tick comes one interval after Start, so turning this on
        /// refreshes after 30 seconds, not at once.
        /// </summary>
        static void AutoUpdate_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            var VM = d as SensorMonitorVM;
            bool newVal = (bool)e.NewValue;
            if (newVal == true)
                VM._dataUpdater.Start();
            else
                VM._dataUpdater.Stop();
        }

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }
        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("Space", typeof(Workspace), typeof(SensorMonitorVM));

        public Branch_Ex SelectedStore
        {
            get { return (Branch_Ex)GetValue(SelectedStoreProperty); }
            set { SetValue(SelectedStoreProperty, value); }
        }
        public static readonly DependencyProperty SelectedStoreProperty =
            DependencyProperty.Register("SelectedStore", typeof(Branch_Ex), typeof(SensorMonitorVM), new PropertyMetadata(SelectedStore_Changed));
        /// <summary>
        /// Store and group are exclusive: picking a store clears the group. The group callback then
        /// sees null and does nothing, so the store's sensors are not overwritten. Setting the
        /// store to null leaves _sensors alone, and Refresh then widens to the company because both
        /// selections are null.
        /// </summary>
        static void SelectedStore_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            var VM = d as SensorMonitorVM;
            Branch_Ex newBr = (Branch_Ex)e.NewValue;
            if (newBr != null)
            {
                VM.SetCurrentValue(SelectedStoreGroupProperty, null);
                VM.RefreshSensors(newBr);
            }
        }
        void RefreshSensors(Branch_Ex br)
        {
            _sensors = Sensor_Ex.FindByBranch(Space._SqlFactory, br._ID.Value);
        }

        public PmGroup_Ex SelectedStoreGroup
        {
            get { return (PmGroup_Ex)GetValue(SelectedStoreGroupProperty); }
            set { SetValue(SelectedStoreGroupProperty, value); }
        }
        public static readonly DependencyProperty SelectedStoreGroupProperty =
            DependencyProperty.Register("SelectedStoreGroup", typeof(PmGroup_Ex), typeof(SensorMonitorVM), new PropertyMetadata(SelectedStoreGroup_Changed));
        /// <summary>
        /// Mirror of SelectedStore_Changed, so only one of the two selections is ever non-null
        /// after a user choice.
        /// </summary>
        static void SelectedStoreGroup_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            var VM = d as SensorMonitorVM;
            PmGroup_Ex newBg = (PmGroup_Ex)e.NewValue;
            if (newBg != null)
            {
                VM.SetCurrentValue(SelectedStoreProperty, null);
                VM.RefreshSensors(newBg);
            }
        }
        /// <summary>
        /// Unites the sensors of every member item, looked up by its _ItemID. A group with no item
        /// list sets _sensors to null, so the next Refresh loads the whole company.
        /// </summary>
        void RefreshSensors(PmGroup_Ex bg)
        {
            List<Sensor_Ex> sensors = new List<Sensor_Ex>();
            if (bg._MyItems != null)
            {
                foreach (var item in bg._MyItems)
                    sensors.AddRange(Sensor_Ex.FindByBranch(Space._SqlFactory, item._ItemID.Value));
                _sensors = sensors;
            }
            else
                _sensors = null;
        }       

        public bool StatusOk
        {
            get { return (bool)GetValue(StatusOkProperty); }
            set { SetValue(StatusOkProperty, value); }
        }
        public static readonly DependencyProperty StatusOkProperty =
            DependencyProperty.Register("StatusOk", typeof(bool), typeof(SensorMonitorVM), new PropertyMetadata(StatusOk_Changed));
        static void StatusOk_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            var VM = d as SensorMonitorVM;
            VM.UpdFilter();
        }

        public bool StatusWarn
        {
            get { return (bool)GetValue(StatusWarnProperty); }
            set { SetValue(StatusWarnProperty, value); }
        }
        public static readonly DependencyProperty StatusWarnProperty =
            DependencyProperty.Register("StatusWarn", typeof(bool), typeof(SensorMonitorVM), new PropertyMetadata(StatusWarn_Changed));
        static void StatusWarn_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            var VM = d as SensorMonitorVM;
            VM.UpdFilter();
        }

        public bool StatusErr
        {
            get { return (bool)GetValue(StatusErrProperty); }
            set { SetValue(StatusErrProperty, value); }
        }
        public static readonly DependencyProperty StatusErrProperty =
            DependencyProperty.Register("StatusErr", typeof(bool), typeof(SensorMonitorVM), new PropertyMetadata(StatusErr_Changed));
        static void StatusErr_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            var VM = d as SensorMonitorVM;
            VM.UpdFilter();
        }

        /// <summary>
        /// The filter is attached lazily to the "SensorsVS" view on host. It does nothing until
        /// host is set and the resource exists, and it re-applies on every checkbox change and after
        /// every load, because Data is replaced on each load.
        /// </summary>
        void UpdFilter()
        {
            if (host == null)
                return;
            CollectionViewSource dataVS = host.FindResource("SensorsVS") as CollectionViewSource;
            if(dataVS != null)
            {
                var cv = dataVS.View;
                if (cv != null)
                {
                    // Delegate equality compares target and method, so the method group built here
                    // equals the one already attached and the filter is not reassigned; Refresh
                    // alone re-runs it.
                    if(cv.Filter != SensorFilter)
                        cv.Filter = SensorFilter;
                    cv.Refresh();
                }
            }
        }

        /// <summary>
        /// With no box checked every row passes. Otherwise a row passes when its status matches any
        /// checked box. With Warn and Err checked, a Normal row is hidden and Warning and Error
        /// rows are shown.
        /// </summary>
        bool SensorFilter(object item)
        {
            if (!StatusOk && !StatusWarn && !StatusErr)
                return true;
            // The cast result is not checked for null; only SensorStatus items are expected in
            // this view.
            SensorStatus sensorData = item as SensorStatus;
            if (StatusOk && sensorData.Status == SensorStatusT.Normal)
                return true;
            if (StatusWarn && sensorData.Status == SensorStatusT.Warning)
                return true;
            if (StatusErr && sensorData.Status == SensorStatusT.Error)
                return true;
            return false;
        }

        ICommand _RefreshCmd;
        public ICommand RefreshCommand
        {
            get
            {
                // Built once on first read, so bindings always get the same command instance.
                return _RefreshCmd ??
                (_RefreshCmd = new CommandHandler(() => Refresh(), true));
            }
        }

        ICommand _ClearFiltersCmd;
        public ICommand ClearFiltersCommand
        {
            get
            {
                return _ClearFiltersCmd ??
                (_ClearFiltersCmd = new CommandHandler(() => ClearFilters(), true));
            }
        }

        void OnUpdateView(object sender, EventArgs e)
        {
            UpdateView();
        }
        /// <summary>
        /// Copies to a list first so rows changing during Update cannot disturb the enumeration of
        /// Data.
        /// </summary>
        void UpdateView()
        {
            if (Data != null)
                Data.ToList().ForEach(x => x.Update());
        }
        void InitData()
        {
            if (Data != null)
                Data.ToList().ForEach(x => x.Init());
        }
        /// <summary>
        /// An empty or missing read clears Data to null rather than leaving stale rows.
        /// </summary>
        void UpdateData()
        {
            if (_sourceData == null || _sourceData.Length == 0)
                SetCurrentValue(DataProperty, null);
            else
            {
                // Every status must match a sensor in _sensors and that sensor's branch in
                // Space._Branches. Otherwise First throws, the empty catch swallows it and the
                // previous Data stays shown.
                try
                {
                    List<SensorStatus> lst = new List<SensorStatus>();

                    //update collectors
                    var colStatues = from g in _sourceData.GroupBy(i => i.CollectorId)
                                     let lu = g.OrderByDescending(x => x.Updated).First()
                                     let sensr = (from x in _sensors
                                                  where x._DeviceId == lu.SensorId
                                                  select x).First()
                                     let store = (from x in Space._Branches
                                                  where x._ID == sensr._BranchID.Value
                                                  select x).First()
                                     let updated = DateUtils.TzToUtc(lu.Updated, lu.TzCode)
                                     orderby lu.CollectorName
                                     select new SensorStatus
                            {
                                Type = "Collector",
                                SensType = SensorStatus.SensorType.Collector,
                                Name = lu.CollectorName,
                                Id = g.Key,
                                LastUpdatedUtc = updated,
                                Store = store._Name,
                                TzCode = lu.TzCode,
                                secsbetweenupdates = lu.UpdateIntSecs
                            };
                    lst.AddRange(colStatues);

                    //update sensors
                    var senStatues = from i in _sourceData
                                     let sensr = (from x in _sensors
                                                  where x._DeviceId == i.SensorId
                                                  select x).First()
                                     let store = (from x in Space._Branches
                                                  where x._ID == sensr._BranchID.Value
                                                  select x).First()
                                     let updated = DateUtils.TzToUtc(i.Updated, i.TzCode)
                                     orderby sensr._Name
                                     select new SensorStatus
                                         {
                                             Type = "Sensor",
                                             SensType = SensorStatus.SensorType.CCSensor,
                                             Name = sensr._Name,
                                             Id = i.SensorId,
                                             LastUpdatedUtc = updated,
                                             Store = store._Name,
                                             TzCode = i.TzCode,

                                             Errors = i.Errors,
                                             LowBatt = i.BatteryLow,
                                             secsbetweenupdates = i.UpdateIntSecs
                                         };
                    lst.AddRange(senStatues);


                    // Replacing the collection gives the CollectionViewSource a new view. That is
                    // why the filter is re-attached below, after each row is initialised and given
                    // its first update.
                    SetCurrentValue(DataProperty, new ObservableCollection<SensorStatus>(lst));
                    InitData();
                    UpdateView();
                    UpdFilter();
                }
                catch
                {

                }
            }
        }
        void OnRefreshData(object sender, EventArgs e)
        {
            Refresh();
        }
        async void Refresh()
        {
            // Skips a tick or click that arrives while a previous read is still awaited.
            if (LoadingData)
                return;
            try
            {
                // No store or group selected. Get them all. COS/Admin
                if (_sensors == null || (SelectedStore == null && SelectedStoreGroup == null))
                    _sensors = Sensor_Ex.FindByCompany(Space._SqlFactory, Space._Company._ID.Value);

                // Device ids and Space are copied to locals so the background task never touches
                // this DependencyObject, whose GetValue must run on the dispatcher thread.
                List<string> sensors = (from x in _sensors
                                        select x._DeviceId).ToList();
                var sp = Space;
                Task<SensorStatusInfo[]> t = Task<SensorStatusInfo[]>.Factory.StartNew(() =>
                    {
                        var res = sp.GetSensorStatus(sensors);
                        return res;
                    });
                // Set after the task starts but before the await yields, so no second Refresh can
                // slip in between on the UI thread.
                SetCurrentValue(LoadingDataProperty, true);
                // The continuation resumes on the dispatcher, so UpdateData and the property sets
                // run on the UI thread.
                SensorStatusInfo[] results = await t;
                _sourceData = results;
                UpdateData();
            }
            catch
            {
                // The store's sensors or their status could not be read (no database or
                // services): the last data stays shown and the next tick tries again.
            }
            finally
            {
                SetCurrentValue(LoadingDataProperty, false);
            }
            // Restarting pushes the next row update a full 10 seconds after a load, since
            // UpdateData has just updated every row.
            if (_viewUpdater.IsEnabled)
            {
                _viewUpdater.Stop();
                _viewUpdater.Start();
            }
        }

        /// <summary>
        /// Each status set triggers UpdFilter through its callback only when the value actually
        /// changes. Data is not reloaded here; the next Refresh uses company scope because both
        /// selections are now null.
        /// </summary>
        void ClearFilters()
        {
            SetCurrentValue(SelectedStoreGroupProperty, null);
            SetCurrentValue(SelectedStoreProperty, null);
            SetCurrentValue(StatusOkProperty, false);
            SetCurrentValue(StatusWarnProperty, false);
            SetCurrentValue(StatusErrProperty, false);
        }
    }

}

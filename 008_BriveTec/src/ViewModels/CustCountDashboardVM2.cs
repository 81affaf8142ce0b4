/*
 * Backs a WPF customer-count dashboard. It holds seven chart view-models, one per period type, and
 * the sensor and sensor-group selections that define what is counted. Choosing a branch fills
 * AvailableSelections, and MoveToSelections and MoveToAvailables shift items between that list and
 * Selections. Choosing a preset replaces Selections with items read from the database, and the
 * preset commands save, update or delete those rows for the workspace's company. Internal helpers
 * turn the current Selections into a distinct sensor list, per-direction series definitions and
 * raw counts, and GetBaseData folds those counts into timestamped series. Presets can only load
 * once the workspace has a company, so until then the view-model listens to the workspace's
 * PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using BririLor;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace BriveTec.ViewModels
{
    /// <summary>
    /// Dashboard view-model built on DependencyObject, so every bindable value is a dependency
    /// property. The change callbacks for Space, SelectedBranch and SelectedPreset drive all
    /// reloading. Internal writes use SetCurrentValue, which changes the value without removing any
    /// binding the view has placed on the property.
    /// </summary>
    internal class CustCountDashboardVM2 : DependencyObject, ICustCountDashboard
    {
        #region Dependency properties

        /// <summary>
        /// Changing Space detaches the company watcher from the old workspace, rebuilds all chart
        /// view-models and starts loading presets.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty
            = DependencyProperty.Register("Space", typeof(Workspace), typeof(CustCountDashboardVM2), new PropertyMetadata(Space_Changed));

        /// <summary>
        /// The seven chart view-model properties below are replaced together by InitVMs each time
        /// the workspace changes.
        /// </summary>
        public static readonly DependencyProperty Today_VMProperty
            = DependencyProperty.Register("Today_VM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty ThisWeek_VMProperty
            = DependencyProperty.Register("ThisWeek_VM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty ThisMonth_VMProperty
            = DependencyProperty.Register("ThisMonth_VM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));
        
        public static readonly DependencyProperty ThisQuarter_VMProperty
            = DependencyProperty.Register("ThisQuarter_VM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty ThisYear_VMProperty
            = DependencyProperty.Register("ThisYear_VM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty Custom_VMProperty
            = DependencyProperty.Register("Custom_VM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty Compare_VMProperty
            = DependencyProperty.Register("Compare_VM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));

        /// <summary>
        /// ActiveVM is not set anywhere in this class; it is only stored here for binding.
        /// </summary>
        public static readonly DependencyProperty ActiveVMProperty
            = DependencyProperty.Register("ActiveVM", typeof(CustCountChartVM), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty SelectionsProperty
            = DependencyProperty.Register("Selections", typeof(ObservableCollection<SensorSelection>), typeof(CustCountDashboardVM2));

        /// <summary>
        /// Registered under the name "SelectedBranch", which matches the SelectedBranch wrapper
        /// below. Its callback rebuilds AvailableSelections for the chosen branch.
        /// </summary>
        public static readonly DependencyProperty SelectedGroupProperty
            = DependencyProperty.Register("SelectedBranch", typeof(Branch_Ex), typeof(CustCountDashboardVM2), new PropertyMetadata(SelectedBranch_Changed));

        public static readonly DependencyProperty AvailableSelectionsProperty
            = DependencyProperty.Register("AvailableSelections", typeof(ObservableCollection<SensorSelection>), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty PresetsProperty
            = DependencyProperty.Register("Presets", typeof(ObservableCollection<SensorSel_Ex>), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty PresetNameProperty
            = DependencyProperty.Register("PresetName", typeof(String), typeof(CustCountDashboardVM2));

        /// <summary>
        /// Selecting a preset replaces Selections and PresetName with the stored preset's contents.
        /// </summary>
        public static readonly DependencyProperty SelectedPresetProperty
            = DependencyProperty.Register("SelectedPreset", typeof(SensorSel_Ex), typeof(CustCountDashboardVM2), new PropertyMetadata(SelectedPreset_Changed));

        public static readonly DependencyProperty ExportingDataProperty
            = DependencyProperty.Register("ExportingData", typeof(bool), typeof(CustCountDashboardVM2));

        public static readonly DependencyProperty ExportOptionsProperty
            = DependencyProperty.Register("ExportOptions", typeof(CCountExportOptions), typeof(CustCountDashboardVM2));

        #endregion

        #region Constructor

        /// <summary>
        /// True while CompanyChanged is subscribed to a workspace's PropertyChanged. It keeps that
        /// handler subscribed at most once, and it tells Space_Changed and FillCollections whether
        /// there is a handler to remove.
        /// </summary>
        bool _CompanyWatcherAttached = false;
        
        /// <summary>
        /// The two selection collections are created before anything else. The branch and preset
        /// callbacks add to, clear or query them and would fail on a null collection. InitVMs(null)
        /// gives the charts placeholder view-models with no workspace until Space is set.
        /// </summary>
        public CustCountDashboardVM2()
        {
            SetCurrentValue(SelectionsProperty, new ObservableCollection<SensorSelection>());
            SetCurrentValue(AvailableSelectionsProperty, new ObservableCollection<SensorSelection>());
            InitVMs(null);
        } // ctor

        #endregion

        #region Dependency property accessors

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }
        static void Space_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Space_Changed is static, as dependency property callbacks are, so it reaches
            // instance state through the cast of d.
            if (d == null)
                return;
            CustCountDashboardVM2 vm = d as CustCountDashboardVM2;

            Workspace newVal = e.NewValue as Workspace;
            Workspace oldVal = e.OldValue as Workspace;

            // The handler is removed only if it was attached, and only when the workspace really
            // changed. Setting Space to the same workspace again leaves the watcher in place.
            if (oldVal != null && oldVal != newVal && vm._CompanyWatcherAttached)
            {
                oldVal.PropertyChanged -= vm.CompanyChanged;
                vm._CompanyWatcherAttached = false;
            }

            // Setting Space to null stops at the detach above. The existing chart view-models and
            // presets stay as they were.
            if (newVal != null)
            {
                vm.InitVMs(newVal);
                vm.FillCollections(newVal);
            }
        }

        /// <summary>
        /// FillCollections subscribes this handler while the workspace has no company yet. The work
        /// is queued with BeginInvoke, so the handler returns at once. The queued action checks
        /// Space._Company again when it runs, because the company may have been cleared by then.
        /// </summary>
        void CompanyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The string must match the property name the workspace raises. Login raises it on its
            // worker thread, so the presets are filled on the thread this view-model belongs to.
            if (e.PropertyName == "_Company")
                Dispatcher.BeginInvoke(new Action(() => { if (Space._Company != null) FillCollections(Space); }));
        }

        /// <summary>
        /// Two-phase load. Trace: Space is set before login, so _Company is null and the watcher is
        /// attached. Later CompanyChanged calls this again with a company present, which takes the
        /// else branch, detaches the watcher and loads the presets.
        /// </summary>
        private void FillCollections(Workspace ws)
        {
            if (ws._Company == null && !_CompanyWatcherAttached)
            {
                ws.PropertyChanged += CompanyChanged;
                _CompanyWatcherAttached = true;
            }
            else
            {
                // Detaches through ws, the workspace passed in, which is the one the handler was
                // attached to in the first pass.
                if (_CompanyWatcherAttached)
                {
                    ws.PropertyChanged -= CompanyChanged;
                    _CompanyWatcherAttached = false;
                }
                RefreshPresets();
            }
        }
        
        public CustCountChartVM Today_VM
        {
            get { return (CustCountChartVM)GetValue(Today_VMProperty); }
            set { SetValue(Today_VMProperty, value); }
        }

        public CustCountChartVM ThisWeek_VM
        {
            get { return (CustCountChartVM)GetValue(ThisWeek_VMProperty); }
            set { SetValue(ThisWeek_VMProperty, value); }
        }

        public CustCountChartVM ThisMonth_VM
        {
            get { return (CustCountChartVM)GetValue(ThisMonth_VMProperty); }
            set { SetValue(ThisMonth_VMProperty, value); }
        }

        public CustCountChartVM ThisQuarter_VM
        {
            get { return (CustCountChartVM)GetValue(ThisQuarter_VMProperty); }
            set { SetValue(ThisQuarter_VMProperty, value); }
        }

        public CustCountChartVM ThisYear_VM
        {
            get { return (CustCountChartVM)GetValue(ThisYear_VMProperty); }
            set { SetValue(ThisYear_VMProperty, value); }
        }

        public CustCountChartVM Custom_VM
        {
            get { return (CustCountChartVM)GetValue(Custom_VMProperty); }
            set { SetValue(Custom_VMProperty, value); }
        }

        public CustCountChartVM Compare_VM
        {
            get { return (CustCountChartVM)GetValue(Compare_VMProperty); }
            set { SetValue(Compare_VMProperty, value); }
        }

        public CustCountChartVM ActiveVM
        {
            get { return (CustCountChartVM)GetValue(ActiveVMProperty); }
            set { SetValue(ActiveVMProperty, value); }
        }

        public ObservableCollection<SensorSelection> Selections
        {
            get { return (ObservableCollection<SensorSelection>)GetValue(SelectionsProperty); }
            set { SetValue(SelectionsProperty, value); }
        }

        public Branch_Ex SelectedBranch
        {
            get
            {
                return (Branch_Ex)GetValue(SelectedGroupProperty);
            }
            set
            {
                SetValue(SelectedGroupProperty, value);
            }
        }
        /// <summary>
        /// Rebuilds AvailableSelections as a new collection rather than editing it in place. Groups
        /// of the branch come first, then its individual sensors. An item is skipped if Selections
        /// already has a matching entry of the same kind and ID, so nothing shows up in both lists.
        /// </summary>
        static void SelectedBranch_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            CustCountDashboardVM2 vm = d as CustCountDashboardVM2;

            Branch_Ex newVal = e.NewValue as Branch_Ex;
            // With no workspace or no branch, the list is emptied. The existing collection
            // instance is kept in that case.
            if (vm.Space != null && newVal != null)
            {
                var collection = new ObservableCollection<SensorSelection>();
                foreach (var sg in SensorGroup_Ex.FindByBranch(newVal.SqlFactory, (Guid)newVal._ID))
                {
                    // The IsGroup test comes before the ID comparison so that x.Group is only read
                    // on group selections. A sensor whose ID happens to equal a group's ID is not
                    // filtered out by mistake.
                    if (!vm.Selections.Any(x => x.IsGroup && (Guid?)x.Group._ID == (Guid?)sg._ID))
                        collection.Add(new SensorSelection(vm, null, sg));
                }
                foreach (var s in Sensor_Ex.FindByBranch(newVal.SqlFactory, (Guid)newVal._ID))
                {
                    if (!vm.Selections.Any(x => !x.IsGroup && (Guid?)x.Sensor._ID == (Guid?)s._ID))
                        collection.Add(new SensorSelection(vm, s, null));
                }
                vm.SetCurrentValue(AvailableSelectionsProperty, collection);
            }
            else
                vm.AvailableSelections.Clear();
        }

        public ObservableCollection<SensorSelection> AvailableSelections
        {
            get { return (ObservableCollection<SensorSelection>)GetValue(AvailableSelectionsProperty); }
            set { SetValue(AvailableSelectionsProperty, value); }
        }

        public ObservableCollection<SensorSel_Ex> Presets
        {
            get { return (ObservableCollection<SensorSel_Ex>)GetValue(PresetsProperty); }
            set { SetValue(PresetsProperty, value); }
        }

        public String PresetName
        {
            get { return (String)GetValue(PresetNameProperty); }
            set { SetValue(PresetNameProperty, value); }
        }

        public SensorSel_Ex SelectedPreset
        {
            get
            {
                return (SensorSel_Ex)GetValue(SelectedPresetProperty);
            }
            set
            {
                SetValue(SelectedPresetProperty, value);
            }
        }
        /// <summary>
        /// When a preset is chosen, its stored items are loaded, converted and set as a brand-new
        /// Selections collection. PresetName is copied too, so a later Save with the same name
        /// takes the update path. Deselecting clears Selections. Without a workspace nothing
        /// happens.
        /// </summary>
        static void SelectedPreset_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;
            CustCountDashboardVM2 vm = d as CustCountDashboardVM2;

            SensorSel_Ex newVal = e.NewValue as SensorSel_Ex;
            if (vm.Space != null)
            {
                if (newVal != null)
                {
                    var items = SensorSelItem_Ex.FindBySel(vm.Space._SqlFactory, (int)newVal._ID);
                    vm.SetCurrentValue(SelectionsProperty, new ObservableCollection<SensorSelection>(vm.SelectionsFromDB(items).ToList()));
                    vm.SetCurrentValue(PresetNameProperty, newVal._Name);
                }
                else
                    vm.Selections.Clear();
            }
        }

        public bool ExportingData
        {
            get { return (bool)GetValue(ExportingDataProperty); }
            set { SetValue(ExportingDataProperty, value); }
        }

        public CCountExportOptions ExportOptions
        {
            get { return (CCountExportOptions)GetValue(ExportOptionsProperty); }
            set { SetValue(ExportOptionsProperty, value); }
        }

        #endregion

        #region Commands 

        ICommand _RefreshPresetsCmd;
        /// <summary>
        /// Each command is created on first read and the same instance is returned afterwards.
        /// </summary>
        public ICommand RefreshPresetsCommand { get { return _RefreshPresetsCmd ?? (_RefreshPresetsCmd = new CommandHandler((() => RefreshPresets()), true)); } }

        ICommand _SavePresetCommand;
        public ICommand SavePresetCommand { get { return _SavePresetCommand ?? (_SavePresetCommand = new CommandHandler((() => SavePreset()), true)); } }

        ICommand _DeletePresetCommand;
        public ICommand DeletePresetCommand { get { return _DeletePresetCommand ?? (_DeletePresetCommand = new CommandHandler((() => DeletePreset()), true)); } }

        #endregion

        #region Auxiliar methods
        
        /// <summary>
        /// Replaces every chart view-model, the export options included, with new instances tied to
        /// ws. Each change of Space therefore hands the view fresh objects through the dependency
        /// properties. ActiveVM is not touched here.
        /// </summary>
        private void InitVMs(Workspace ws)
        {
            SetCurrentValue(ExportOptionsProperty, new CCountExportOptions());
            SetCurrentValue(Today_VMProperty, new CustCountChartVM(CCountChVMType.Today, this, ws));
            SetCurrentValue(ThisWeek_VMProperty, new CustCountChartVM(CCountChVMType.ThisWeek, this, ws));
            SetCurrentValue(ThisMonth_VMProperty, new CustCountChartVM(CCountChVMType.ThisMonth, this, ws));
            SetCurrentValue(ThisQuarter_VMProperty, new CustCountChartVM(CCountChVMType.ThisQuarter, this, ws));
            SetCurrentValue(ThisYear_VMProperty, new CustCountChartVM(CCountChVMType.ThisYear, this, ws));
            SetCurrentValue(Custom_VMProperty, new CustCountChartVM(CCountChVMType.Custom, this, ws));
            SetCurrentValue(Compare_VMProperty, new CustCountChartVM(CCountChVMType.Compare, this, ws));
        }

        /// <summary>
        /// Queries raw count rows for each sensor between fromdate and the end of todate's day.
        /// Bidirectional sensors are read once for Enter and once for Exit; unidirectional sensors
        /// are read with the Unknown direction.
        /// </summary>
        List<SensorData_Ex> GetSensorEntries(List<Sensor_Ex> sensors, DateTime fromdate, DateTime todate)
        {
            List<SensorData_Ex> data = new List<SensorData_Ex>();
            foreach (Sensor_Ex s in sensors)
            {
                // Stretches the upper bound to one second before the next day. A todate at
                // midnight of day D becomes 23:59:59 of D. When called through
                // GetSensorEntriesAsync, which first subtracts a second, the bound becomes
                // 23:59:58 of D.
                var todate2 = todate.AddDays(1).AddSeconds(-1);
                // Rebuilding the DateTime from its parts drops any sub-second fraction and leaves
                // DateTimeKind as Unspecified before the values reach the queries.
                var fromdate2 = new DateTime(fromdate.Year, fromdate.Month, fromdate.Day, fromdate.Hour, fromdate.Minute, fromdate.Second);
                var todate3 = new DateTime(todate2.Year, todate2.Month, todate2.Day, todate2.Hour, todate2.Minute, todate2.Second);
                if (s._Bidirectional.Value)
                {
                    data.AddRange(SensorData_Ex.FindBySensorIntervalDir(s.SqlFactory, (Guid)s._ID, fromdate2, todate3, (short)Sensor.EntriesDirection.Enter));
                    data.AddRange(SensorData_Ex.FindBySensorIntervalDir(s.SqlFactory, (Guid)s._ID, fromdate2, todate3, (short)Sensor.EntriesDirection.Exit));
                }
                else
                {
                    var list = SensorData_Ex.FindBySensorIntervalDir(s.SqlFactory, (Guid)s._ID, fromdate2, todate3, (short)Sensor.EntriesDirection.Unknown);
                    // Divide the count by two because it's doble in unidirectional counting for the YV.
                    foreach (var sd in list)
                    {
                        // The decimal cast avoids integer division, and Ceiling rounds halves up.
                        // A stored count of 7 becomes 4 and a count of 6 becomes 3. The rows are
                        // changed in place before being added to the result.
                        sd._Count = (int)Math.Ceiling((decimal)sd._Count.Value / 2);
                    }
                    data.AddRange(list);
                }
            }

            return data;
        }

        /// <summary>
        /// Expands Selections into sensor objects. A group contributes its member IDs and a single
        /// sensor contributes its own ID. Distinct makes a sensor that sits in two groups, or is
        /// also chosen on its own, load and count only once. One Find runs per distinct ID.
        /// </summary>
        internal List<Sensor_Ex> AllSensors()
        {
            List<Sensor_Ex> sensors = new List<Sensor_Ex>();
            List<Guid> sIDs = new List<Guid>();
            foreach (var sel in Selections)
            {
                if (sel.IsGroup)
                {
                    sIDs.AddRange(SensorGroupMembership_Ex.FindByGroup(Space._SqlFactory, (Guid)sel.Group._ID).Select(x => (Guid)x._SensorID));
                }
                else
                    sIDs.Add((Guid)sel.Sensor._ID);
            }
            sIDs.Distinct().ToList().ForEach(x => sensors.Add(Sensor_Ex.Find(Space._SqlFactory, x)));
            return sensors;
        }

        /// <summary>
        /// Runs the synchronous queries on a thread-pool task so the caller's thread stays free.
        /// The end date is moved back one second before the day extension in GetSensorEntries is
        /// applied.
        /// </summary>
        internal async Task<List<SensorData_Ex>> GetSensorEntriesAsync(List<Sensor_Ex> sensors, DateTime fromdate, DateTime todate)
        {
            var task = Task<List<SensorData_Ex>>.Factory.StartNew(() => { return GetSensorEntries(sensors, fromdate, todate.AddSeconds(-1)); });
            return await task;
        }

        /// <summary>
        /// Builds one SeriesDef per selection and direction. All of it is deferred LINQ, so the
        /// group-membership queries run when, and each time, the result is enumerated.
        /// </summary>
        internal IEnumerable<SeriesDef> GetSeriesDefs(List<Sensor_Ex> sensors)
        {
            // Get all the sensors and directions participating among the user's selection. directions may be 1 ("Enters") and/or 2 ("Exits").
            var sensorsDirs =
                from s in sensors.Where(s => s._Bidirectional == false).Select(s => new { s, dir = 1 })
                .Concat(sensors.Where(s => s._Bidirectional == false).Select(s => new { s, dir = 2 }))
                .Concat(sensors.Where(s => s._Bidirectional == true).Select(s => new { s, dir = 1 }))
                .Concat(sensors.Where(s => s._Bidirectional == true).Select(s => new { s, dir = 2 }))
                  select s;
            // select group info
            var selectionGroups = Selections.Select(sel => new { sel, gr = sel.IsGroup ? (Guid)sel.Group._ID : (Guid)sel.Sensor._ID, members = sel.IsGroup ? SensorGroupMembership_Ex.FindByGroup(Space._SqlFactory, (Guid)sel.Group._ID).Select(x => x._SensorID.Value) : new[] { sel.Sensor._ID.Value } }).Select(a => new { a.sel, a.gr, a.members });

            // Pairs each selection with the distinct directions found among its members. A
            // selection with any member in the sensor list yields two entries, dir 1 and dir 2. A
            // group with no member in the list yields none.
            var allGroups =
                from selectionGroup in selectionGroups
                from dir in sensorsDirs.Where(y => selectionGroup.members.Contains((Guid)y.s._ID)).Select(y => y.dir).Distinct()
                select new { sel = selectionGroup, dirs = dir }
                into a
                select new { a.sel.sel, a.sel.gr, dir = a.dirs, a.sel.members };
            // A group's member IDs are looked up again by its key in selectionGroups, while a
            // single sensor uses just its own ID. The sensors list then repeats each matching
            // sensor once per direction it has in sensorsDirs.
            var series = from sel in allGroups
                         let ss = sel.sel.IsGroup ? selectionGroups.First(x => x.gr == sel.gr).members : new Collection<Guid>() { (Guid)sel.sel.Sensor._ID }
                         select new SeriesDef() { selection = sel.sel, dir = sel.dir, sensors = sensorsDirs.Where(x => ss.Contains((Guid)x.s._ID)).Select(y => y.s) };

            return series;
        }

        /// <summary>
        /// Removing and then adding moves the item between lists. If the item was not in
        /// AvailableSelections, it is still appended to Selections.
        /// </summary>
        void ICustCountDashboard.MoveToSelections(SensorSelection sel)
        {
            AvailableSelections.Remove(sel);
            Selections.Add(sel);
        }

        /// <summary>
        /// The item goes back to AvailableSelections only if it belongs to the branch now shown and
        /// is not listed there already. Otherwise it just leaves Selections. The branch is taken
        /// from the sensor or the group, depending on IsGroup.
        /// </summary>
        void ICustCountDashboard.MoveToAvailables(SensorSelection sel)
        {
            var id = !sel.IsGroup ? (Guid)sel.Sensor._BranchID : (Guid)sel.Group._BranchID;
            if (SelectedBranch != null && SelectedBranch._ID == id && !AvailableSelections.Contains(sel))
                AvailableSelections.Add(sel);
            Selections.Remove(sel);
        }
        
        /// <summary>
        /// Turns each SeriesDef into a chart series. It keeps the data rows whose sensor is in the
        /// definition and whose direction equals its dir, groups them by timestamp and sums the
        /// counts. Rows of 3 and 5 at the same timestamp give one point of 8. The series name shows
        /// the grand total, so with only that point it reads "label (8)".
        /// </summary>
        static IEnumerable<CustCountSeries> GetBaseData(IEnumerable<SeriesDef> series, List<SensorData_Ex> data)
        {
            var seriesData = series
                            .Select(g => new { g, dat = data.Where(x => g.sensors.Any(y => y._ID == x._SensorID) && x._Direction == g.dir) })
                            .Select(a => new { selection = a.g.selection, sensors = a.g.sensors, dir = a.g.dir, dat = a.dat });

            var res = from x in seriesData
                      let lbl = CustCountSeries.GetLabel(x.selection.Description, x.dir)
                      let ser = from tg in x.dat.GroupBy(y => y._Timestamp)
                                select new CountMeDataPointTime() { GraphDate = tg.Key.Value, RealDate = tg.Key.Value, Count = tg.Sum(y => y._Count.Value) }
                      let cs = ser.Sum(y => y.Count)
                      select new CustCountSeries()
                      {
                          // Groups are always flagged as bidirectional. A single sensor takes its
                          // own _Bidirectional flag.
                          Name = String.Format("{0} ({1})", lbl, cs),
                          Bidirectional = x.selection.IsGroup || (bool)x.selection.Sensor._Bidirectional,
                          SelectionName = x.selection.IsGroup ? x.selection.Group._Name : x.selection.Sensor._Name,
                          SelectionType = x.selection.IsGroup ? "Group" : "Sensor",
                          PeriodDescr = "",
                          CountType = x.dir,
                          Visible = true,
                          Series = new ObservableCollection<CountMeDataPointTime>(ser)
                      };

            return res;
        }

        #endregion

        /// <summary>
        /// Reads Space._Company._ID directly, so it needs both a workspace and a loaded company.
        /// FillCollections only calls it after the company check. The result replaces Presets with
        /// a new collection.
        /// </summary>
        internal void RefreshPresets()
        {
            var presets = SensorSel_Ex.FindByCompany(Space._SqlFactory, (Guid)Space._Company._ID);
            SetCurrentValue(PresetsProperty, new ObservableCollection<SensorSel_Ex>(presets));
        }
        /// <summary>
        /// Checks run in order: there must be selections, then a non-blank name, then a per-company
        /// lookup by name. An existing name leads to a Yes/No prompt that updates the stored items.
        /// Either answer returns without inserting a second preset of that name. Only the insert
        /// path reloads Presets afterwards.
        /// </summary>
        internal void SavePreset()
        {
            if (Selections.Count == 0)
            {
                MessageBox.Show("You must first have some selections to save them", "Saving Preset", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (String.IsNullOrWhiteSpace(PresetName))
            {
                MessageBox.Show("You must type a name for the preset", "Saving Preset", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            if (SensorSel_Ex.FindByName(Space._SqlFactory, (Guid)Space._Company._ID, PresetName) != null)
            {
                if (MessageBoxResult.Yes == MessageBox.Show("There is already a preset with that name\nDo you want to update it?", "Saving Preset", MessageBoxButton.YesNo, MessageBoxImage.Exclamation))
                {
                    UpdatePreset(PresetName, Selections);
                    MessageBox.Show("The preset has been successfuly updated", "Updating Preset", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                return;
            }

            SavePreset(PresetName, Selections);
            MessageBox.Show("The preset has been successfuly saved", "Saving Preset", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            RefreshPresets();
        }
        /// <summary>
        /// Asks for confirmation, then deletes the preset's item rows before the preset row itself,
        /// so no items are left referring to a removed preset. Presets are then reloaded. With no
        /// preset selected it does nothing.
        /// </summary>
        internal void DeletePreset()
        {
            if (SelectedPreset != null)
            {
                if (MessageBoxResult.No == MessageBox.Show(String.Format("Are you sure you want to delete the preset named '{0}'?", SelectedPreset._Name), "Deleting Preset", MessageBoxButton.YesNo, MessageBoxImage.Question))
                    return;
                var items = SensorSelItem_Ex.FindBySel(Space._SqlFactory, (int)SelectedPreset._ID);
                foreach (var item in items)
                    item.Delete();
                SelectedPreset.Delete();
                MessageBox.Show("The preset has been successfuly deleted", "Deleting Preset", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                RefreshPresets();
            }
        }

        /// <summary>
        /// Converts stored items into selections, keeping their order. The item type decides
        /// whether the ID is looked up as a sensor or as a group, and any other type value stops
        /// the conversion with an exception.
        /// </summary>
        private List<SensorSelection> SelectionsFromDB(List<SensorSelItem_Ex> items)
        {
            var selections = new List<SensorSelection>(items.Count);
            foreach (var item in items)
            {
                switch (item._Type)
                {
                    case (short)SensorSelItem_Ex.ItemType.sensor:
                        selections.Add(new SensorSelection(this, Sensor_Ex.Find(Space._SqlFactory, (Guid)item._ItemID), null));
                        break;
                    case (short)SensorSelItem_Ex.ItemType.group:
                        selections.Add(new SensorSelection(this, null, SensorGroup_Ex.Find(Space._SqlFactory, (Guid)item._ItemID)));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(String.Format("Unknown SensorSelItem type {0}", item._Type));
                }
            }
            return selections;
        }
        /// <summary>
        /// Inserts the preset row, then reads it back by company and name to get its _ID. The item
        /// rows need that ID as _SensorSelID. This relies on the name check in the public
        /// SavePreset having ruled out an existing preset with that name.
        /// </summary>
        private void SavePreset(string presetName, ObservableCollection<SensorSelection> selections)
        {
            SensorSel_Ex newpreset = new SensorSel_Ex();
            newpreset.SqlFactory = Space._SqlFactory;
            newpreset._CompanyID = Space._Company._ID;
            newpreset._Name = presetName;
            newpreset.Insert();
            newpreset = SensorSel_Ex.FindByName(Space._SqlFactory, (Guid)Space._Company._ID, presetName);
            SavePresetItems((int)newpreset._ID, selections);
        }
        /// <summary>
        /// Inserts one item row per selection, in collection order. NewSelItem sets only the type
        /// and item ID, so the connection and preset ID are set here.
        /// </summary>
        private void SavePresetItems(int presetid, ObservableCollection<SensorSelection> selections)
        {
            foreach (var sel in selections)
            {
                var newitem = NewSelItem(sel);
                newitem.SqlFactory = Space._SqlFactory;
                newitem._SensorSelID = presetid;
                newitem.Insert();
            }
        }

        /// <summary>
        /// An update replaces all of the preset's items: every stored item is deleted, then the
        /// current selections are written anew. The preset row and its name stay untouched.
        /// </summary>
        private void UpdatePreset(string presetName, ObservableCollection<SensorSelection> selections)
        {
            SensorSel_Ex currentpreset = SensorSel_Ex.FindByName(Space._SqlFactory, (Guid)Space._Company._ID, presetName);
            var items = SensorSelItem_Ex.FindBySel(Space._SqlFactory, (int)currentpreset._ID);
            foreach (var item in items)
                item.Delete();
            SavePresetItems((int)currentpreset._ID, selections);
        }
        /// <summary>
        /// Stores the group's or the sensor's ID depending on IsGroup, and tags the row so that
        /// SelectionsFromDB can restore the same kind of selection.
        /// </summary>
        private SensorSelItem_Ex NewSelItem(SensorSelection sel)
        {
            SensorSelItem_Ex item = new SensorSelItem_Ex();
            if (sel.IsGroup)
            {
                item._Type = (short)SensorSelItem_Ex.ItemType.group;
                item._ItemID = sel.Group._ID;
            }
            else
            {
                item._Type = (short)SensorSelItem_Ex.ItemType.sensor;
                item._ItemID = sel.Sensor._ID;
            }
            return item;
        }

    }   // class
} // namespace

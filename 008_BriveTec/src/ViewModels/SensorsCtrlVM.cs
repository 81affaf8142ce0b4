/*
 * Lists the sensors of a chosen branch and edits one sensor at a time for a WPF view. Choosing a
 * branch reads its sensors through the workspace's SQL factory. Choosing a sensor wraps it in a
 * SensorCtrlVM, and that wrapper's Editing property is watched so CanCreate stays current. The
 * save and delete commands write to the database, update the sync service and then reload the
 * branch's sensors. Space must be set before a branch is chosen, or no sensors are loaded.
 */
using BriveTec.Controls;
using BririLor;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriveTec.ViewModels
{
    public class SensorsCtrlVM : DependencyObject
    {
        /// <summary>
        /// Seeds an empty Sensors list and a placeholder editor so bindings and EvalCanCreate start
        /// with non-null values; the placeholder replaces a null old value, so
        /// SelectedSensorVM_Changed unsubscribes nothing here.
        /// </summary>
        public SensorsCtrlVM()
        {
            SetCurrentValue(SensorsProperty, new ObservableCollection<Sensor_Ex>());
            SetCurrentValue(SelectedSensorVMProperty, SensorCtrlVM.NoSensor());
        }

        #region Bindables

        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("Space", typeof(Workspace), typeof(SensorsCtrlVM));
        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// The default collection is created once at registration, so every instance that never
        /// assigns Branches shares that one collection.
        /// </summary>
        public static readonly DependencyProperty BranchesProperty =
            DependencyProperty.Register("Branches", typeof(ObservableCollection<Branch_Ex>), typeof(SensorsCtrlVM),
            new PropertyMetadata(new ObservableCollection<Branch_Ex>()));
        public ObservableCollection<Branch_Ex> Branches
        {
            get { return (ObservableCollection<Branch_Ex>)GetValue(BranchesProperty); }
            set { SetValue(BranchesProperty, value); }
        }


        public static readonly DependencyProperty SelectedBranchProperty =
            DependencyProperty.Register("SelectedBranch", typeof(Branch_Ex), typeof(SensorsCtrlVM), new PropertyMetadata(SelectedBranch_Changed));
        public Branch_Ex SelectedBranch
        {
            get { return (Branch_Ex)GetValue(SelectedBranchProperty); }
            set { SetValue(SelectedBranchProperty, value); }
        }
        /// <summary>
        /// Loads sensors only when the new branch is non-null and Space is set; otherwise the list
        /// is replaced with an empty one. Setting Space later does not reload the list for a branch
        /// that is already selected.
        /// </summary>
        static void SelectedBranch_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;
            SensorsCtrlVM vm = d as SensorsCtrlVM;
            Branch_Ex li = e.NewValue as Branch_Ex;
            if (li != null && vm.Space != null) vm.LoadSensors(li._ID.Value);
            else vm.SetCurrentValue(SensorsProperty, new ObservableCollection<Sensor_Ex>());
            vm.EvalCanCreate();
        }

        /// <summary>
        /// Assigns a new collection instead of clearing the old one, so bindings on Sensors get a
        /// property change and rebind to the fresh list.
        /// </summary>
        void LoadSensors(Guid branchID)
        {
            List<Sensor_Ex> items = Sensor_Ex.FindByBranch(Space._SqlFactory, branchID);
            SetCurrentValue(SensorsProperty, new ObservableCollection<Sensor_Ex>(items));
        }

        /// <summary>
        /// Attached to each created SensorCtrlVM's Editing property, so entering or leaving edit
        /// mode recomputes CanCreate.
        /// </summary>
        void SensorEditing_Changed(object sender, EventArgs args)
        {
            EvalCanCreate();
        }

        public static readonly DependencyProperty CanCreateProperty =
            DependencyProperty.Register("CanCreate", typeof(bool), typeof(SensorsCtrlVM), new PropertyMetadata(false));
        public bool CanCreate
        {
            get { return (bool)GetValue(CanCreateProperty); }
            set { SetValue(CanCreateProperty, value); }
        }

        /// <summary>
        /// True only when a branch is chosen, a sensor view-model is present and that view-model is
        /// not editing. For example, with a branch chosen, starting an edit raises Editing, this
        /// runs, and CanCreate becomes false.
        /// </summary>
        private void EvalCanCreate()
        {
            var b = SelectedBranch != null && SelectedSensorVM != null && !SelectedSensorVM.Editing;
            SetCurrentValue(CanCreateProperty, b);
        }


        public static readonly DependencyProperty SensorsProperty =
            DependencyProperty.Register("Sensors", typeof(ObservableCollection<Sensor_Ex>), typeof(SensorsCtrlVM));
        public ObservableCollection<Sensor_Ex> Sensors
        {
            get { return (ObservableCollection<Sensor_Ex>)GetValue(SensorsProperty); }
            set { SetValue(SensorsProperty, value); }
        }


        public static readonly DependencyProperty SelectedSensorProperty =
            DependencyProperty.Register("SelectedSensor", typeof(Sensor_Ex), typeof(SensorsCtrlVM),
            new PropertyMetadata(SelectedSensor_Changed));
        public Sensor_Ex SelectedSensor
        {
            get { return (Sensor_Ex)GetValue(SelectedSensorProperty); }
            set { SetValue(SelectedSensorProperty, value); }
        }
        /// <summary>
        /// Builds a new editor view-model for each selected sensor and hooks its Editing changes
        /// before storing it. Storing it fires SelectedSensorVM_Changed, which unhooks the previous
        /// editor. A null selection puts back the placeholder.
        /// </summary>
        static void SelectedSensor_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;
            SensorsCtrlVM vm = d as SensorsCtrlVM;
            if (e.NewValue != null)
            {
                SensorCtrlVM svm = new SensorCtrlVM(e.NewValue as Sensor_Ex);
                // The descriptor keeps the handler registered on svm until RemoveValueChanged is
                // called for it, which happens when this editor is replaced.
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(SensorCtrlVM.EditingProperty, typeof(SensorCtrlVM));
                dpd.AddValueChanged(svm, vm.SensorEditing_Changed);
                vm.SetCurrentValue(SelectedSensorVMProperty, svm);
            }
            else
            {
                vm.SetCurrentValue(SelectedSensorVMProperty, SensorCtrlVM.NoSensor());
            }
            vm.EvalCanCreate();
        }

        public static readonly DependencyProperty SelectedSensorVMProperty =
            DependencyProperty.Register("SelectedSensorVM", typeof(SensorCtrlVM), typeof(SensorsCtrlVM),
            new PropertyMetadata(SelectedSensorVM_Changed));
        public SensorCtrlVM SelectedSensorVM
        {
            get { return (SensorCtrlVM)GetValue(SelectedSensorVMProperty); }
            set { SetValue(SelectedSensorVMProperty, value); }
        }
        /// <summary>
        /// Unhooks the outgoing editor so a replaced view-model can no longer change CanCreate.
        /// </summary>
        static void SelectedSensorVM_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;
            SensorsCtrlVM vm = d as SensorsCtrlVM;
            if (e.OldValue != null)
            {
                DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(SensorCtrlVM.EditingProperty, typeof(SensorCtrlVM));
                dpd.RemoveValueChanged(e.OldValue, vm.SensorEditing_Changed);
            }
        }
        #endregion Bindables

        #region Methods
        /// <summary>
        /// Returns null for a null branch. Otherwise returns an unsaved sensor tied to the branch
        /// and to Space's factory, so Space must be set. _ID is not assigned here, and SaveSensor
        /// inserts whenever _ID is null.
        /// </summary>
        public Sensor_Ex NewSensor(Branch_Ex br)
        {
            if (br == null) return null;
            return new Sensor_Ex
            {
                SqlFactory = Space._SqlFactory,
                _BranchID = br._ID
            };
        }

        /// <summary>
        /// Created on first access and cached, so every binding gets the same command instance.
        /// </summary>
        ICommand _SaveSensorCmd;
        public ICommand SaveSensorCommand
        {
            get
            {
                return _SaveSensorCmd ?? (_SaveSensorCmd =
                    new CommandHandler(() => SaveSensor(), true));
            }
        }

        /// <summary>
        /// Validates first, then inserts or updates depending on whether the sensor already has an
        /// _ID. It refuses a device ID that another sensor already holds. After writing, it updates
        /// the sync service, closes the editor and reloads the list.
        /// </summary>
        public void SaveSensor()
        {
            Sensor_Ex si = SelectedSensorVM.Sensor;
            if (si.HasErrors())
            {
                MessageBox.Show("Sensor information not valid", "Validation error",
                    MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            try
            {
                // this is meant to prevent devices with same id in the Sensors table
                var si_br = Sensor_Ex.FindByDeviceId(Space._SqlFactory, si._NewDeviceID);
                // New sensor: any existing row with the device ID blocks the insert.
                if (si._ID == null)
                {
                    if (si_br != null)
                    {
                        MessageBox.Show("Sensor with same id already exists.", "New sensor",
                            MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    // The ID, branch and factory are filled in only now, after the duplicate check
                    // has passed.
                    si._DeviceId = si._NewDeviceID;
                    si._ID = Guid.NewGuid();
                    si._BranchID = SelectedBranch._ID;
                    si.SqlFactory = this.Space._SqlFactory;
                    // If Insert throws, _ID is reset to null so a retry still takes the insert
                    // path. The rethrow reaches the outer catch, which shows the failure message.
                    try
                    {
                        si.Insert();
                    }
                    catch
                    {
                        si._ID = null;
                        throw;
                    }
                    MyServices services = new MyServices();
                    // Passes null as the previous device ID because a new sensor has none.
                    services.InsertUpdateCcSensorSyncInfo(Space._Environment, si._DeviceId, si._Name, null);
                }
                else
                {
                    // A match is a conflict only if it is a different record. If sensor A keeps
                    // device "X", the lookup finds A itself, the IDs are equal, and the update
                    // goes ahead.
                    if (si_br != null && si_br._ID != si._ID)
                    {
                        MessageBox.Show("Sensor with same id already exists.", "Update sensor",
                            MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                    if (si.SqlFactory == null) si.SqlFactory = Space._SqlFactory;
                    // The old device ID is captured before it is overwritten so the sync service
                    // can match the record that was stored before.
                    string origDevid = si._DeviceId;
                    si._DeviceId = si._NewDeviceID;
                    si.Update();
                    MyServices services = new MyServices();
                    services.InsertUpdateCcSensorSyncInfo(Space._Environment, si._DeviceId, si._Name, origDevid);
                }
            }
            catch
            {
                MessageBox.Show("Save sensor failed. Please try again.", "Save sensor",
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // close editor
            SelectedSensorVM.EndEdit();
            // Reloading replaces Sensors, so the list shows the saved values. With no branch
            // selected the reload is skipped.
            if (SelectedBranch != null)
            {
                LoadSensors(SelectedBranch._ID.Value);
            }
        }

        ICommand _CancelEditCmd;
        public ICommand CancelEditCommand
        {
            get
            {
                return _CancelEditCmd ?? (_CancelEditCmd =
                    new CommandHandler(() => CancelEdit(), true));
            }
        }

        /// <summary>
        /// Answering No keeps the edit open. Otherwise the editor is closed and the selection
        /// cleared, which through SelectedSensor_Changed installs the placeholder and recomputes
        /// CanCreate.
        /// </summary>
        public void CancelEdit()
        {
            if (MessageBox.Show("Are you sure you want to cancel your edits?", "Confirmation",
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) return;

            // close editor
            Sensor_Ex si = SelectedSensorVM.Sensor;
            if (si._ID == null)
            {
                SelectedSensorVM.EndEdit();
                SetCurrentValue(SelectedSensorProperty, null);
            }
            else
            {
                SelectedSensorVM.EndEdit();
                SetCurrentValue(SelectedSensorProperty, null);
            }
        }

        ICommand _ImportCmd;
        public ICommand ImportCommand
        {
            get
            {
                return _ImportCmd ?? (_ImportCmd =
                    new CommandHandler(() => Import(), true));
            }
        }

        /// <summary>
        /// Only shows a message; nothing is imported.
        /// </summary>
        public void Import()
        {
            MessageBox.Show("Import not supported at this time", "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        ICommand _DeleteCmd;
        public ICommand DeleteCommand
        {
            get
            {
                return _DeleteCmd ?? (_DeleteCmd =
                    new CommandHandler(() => Delete(), true));
            }
        }

        /// <summary>
        /// Does nothing without a selection. CanDelete decides between asking for confirmation and
        /// explaining why the sensor cannot be deleted.
        /// </summary>
        public void Delete()
        {
            if (SelectedSensor == null) return;
            if (SelectedSensor.CanDelete())
            {
                if (MessageBox.Show("Are you sure you want to delete the selected Sensor?", "Confirmation",
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The database delete happens first. The sync entry is then removed by the
                    // sensor's device ID, and the list is reloaded, which requires SelectedBranch
                    // to be set.
                    SelectedSensor.Delete();
                    MyServices services = new MyServices();
                    services.DeleteCcSensorSyncInfo(Space._Environment, SelectedSensor._DeviceId);
                    LoadSensors(SelectedBranch._ID.Value);
                }
            }
            else
            {
                // Puts each reason on its own line prefixed with "- ". For example, reasons "a"
                // and "b" give "- a", a newline, then "- b".
                string reasons = string.Join(Environment.NewLine, SelectedSensor.CantDeleteReasons().Select(x => "- " + x).ToArray());
                string msg = "You cannot delete the Sensor. Reason(s):" + Environment.NewLine + reasons;
                MessageBox.Show(msg, "Alert", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion Methods

        /// <summary>
        /// Fills sample branches and sensors. Selecting the first branch runs
        /// SelectedBranch_Changed; without a Space this swaps in a fresh empty Sensors list, and
        /// the sample sensors are added to that list. Selecting s then creates its editor
        /// view-model.
        /// </summary>
        private void FillDbgData()
        {
            Branches.Add(new Branch_Ex { _Name = "Branch 01" });
            Branches.Add(new Branch_Ex { _Name = "Branch 02" });
            Branches.Add(new Branch_Ex { _Name = "Branch 03" });
            SetCurrentValue(SelectedBranchProperty, Branches[0]);

            var s = new Sensor_Ex
            {
                _Name = "Selected Sensor",
                _DeviceId = "SN 123456",
                _Bidirectional = true,
                _Notes = "When the selected sensor is bound to an appropriate view-model, this data should appear",
                _IntervalLength = 60 * 60,
                _ReverseInOut = false
            };
            Sensors.Add(s);
            Sensors.Add(new Sensor_Ex { _Name = "Some other sensor" });
            Sensors.Add(new Sensor_Ex { _Name = "Yet another sensor" });
            SetCurrentValue(SelectedSensorProperty, s);
        }
    }
}

/*
 * Backs a sensor group editor. Choosing SelectedBranch loads that branch's groups into Groups,
 * choosing SelectedGroup loads its sensor memberships into Sensors, and SaveNewGroup adds a named
 * group to the chosen branch. Selection changes arrive through property-changed callbacks
 * registered with the dependency properties. Each load replaces the whole collection rather than
 * editing it, and a missing selection or Space yields an empty collection instead. Group items
 * call DoorGroupChanged when their door flag toggles; that method clears the flag on the other
 * groups in Groups and saves every change.
 */
using BririLor;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BriveTec.ViewModels
{
    public class SensorGrpCtrlVM : DependencyObject
    {
        #region Dependency Properties
        // Space Property
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register(
          "Space", typeof(Workspace), typeof(SensorGrpCtrlVM));

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        // Branches Property
        public static readonly DependencyProperty BranchesProperty = DependencyProperty.Register(
          "Branches", typeof(ObservableCollection<Branch_Ex>), typeof(SensorGrpCtrlVM));

        public ObservableCollection<Branch_Ex> Branches
        {
            get { return (ObservableCollection<Branch_Ex>)GetValue(BranchesProperty); }
            set { SetValue(BranchesProperty, value); }
        }

        // NewGroupName Property
        public static readonly DependencyProperty NewGroupNameProperty = DependencyProperty.Register(
          "NewGroupName", typeof(string), typeof(SensorGrpCtrlVM));

        public string NewGroupName
        {
            get { return (string)GetValue(NewGroupNameProperty); }
            set { SetValue(NewGroupNameProperty, value); }
        }

        // SelectedBranch Property
        public static readonly DependencyProperty SelectedBranchProperty = DependencyProperty.Register(
          "SelectedBranch", typeof(Branch_Ex), typeof(SensorGrpCtrlVM), new PropertyMetadata(SelectedBranch_Changed));
        public Branch_Ex SelectedBranch
        {
            get { return (Branch_Ex)GetValue(SelectedBranchProperty); }
            set { SetValue(SelectedBranchProperty, value); }
        }

        /// <summary>
        /// WPF calls this static callback on each change of SelectedBranch, with d being the
        /// instance whose value changed. A non-null branch loads its groups only when Space is set;
        /// clearing the branch or lacking Space empties Groups.
        /// </summary>
        private static void SelectedBranch_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;
            var p = d as SensorGrpCtrlVM;
            var branch_ex = e.NewValue as Branch_Ex;
            if (branch_ex != null && p.Space != null) // valid branch selected => load groups
                p.LoadGroups(branch_ex._ID.Value);
            else
                p.SetCurrentValue(GroupsProperty, new ObservableCollection<SensorGroupVM>());
        }
        /// <summary>
        /// Requires Space to be set. Assigning a new collection, rather than filling the old one,
        /// lets the Groups binding see a new value.
        /// </summary>
        private void LoadGroups(Guid branchID)
        {
            var lm = SensorGroupVM.LoadGroups(Space._SqlFactory, branchID, this);
            SetCurrentValue(GroupsProperty, new ObservableCollection<SensorGroupVM>(lm));
        }
        /// <summary>
        /// Reloads groups for the current branch; SaveNewGroup and SensorGroupVM.Delete call it to
        /// refresh after inserting or deleting a group.
        /// </summary>
        public void LoadGroups()
        {
            if (SelectedBranch != null)
                LoadGroups(SelectedBranch._ID.Value);
            else
                SetCurrentValue(GroupsProperty, new ObservableCollection<SensorGroupVM>());
        }

        // Groups Property
        public static readonly DependencyProperty GroupsProperty = DependencyProperty.Register(
          "Groups", typeof(ObservableCollection<SensorGroupVM>), typeof(SensorGrpCtrlVM));

        public ObservableCollection<SensorGroupVM> Groups
        {
            get { return (ObservableCollection<SensorGroupVM>)GetValue(GroupsProperty); }
            set { SetValue(GroupsProperty, value); }
        }

        // SelectedGroup Property
        public static readonly DependencyProperty SelectedGroupProperty = DependencyProperty.Register(
          "SelectedGroup", typeof(SensorGroupVM), typeof(SensorGrpCtrlVM), new PropertyMetadata(SelectedGroup_Changed));
        public SensorGroupVM SelectedGroup
        {
            get { return (SensorGroupVM)GetValue(SelectedGroupProperty); }
            set { SetValue(SelectedGroupProperty, value); }
        }

        /// <summary>
        /// Selecting a group loads the sensor relations for the selected branch and that group; a
        /// null group or missing Space empties Sensors.
        /// </summary>
        private static void SelectedGroup_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;
            var p = d as SensorGrpCtrlVM;
            var Group_vml = e.NewValue as SensorGroupVM;
            if (Group_vml != null && p.Space != null) // valid group/branch selected => load sensor/group rels
                p.LoadSensors(p.SelectedBranch._ID.Value, Group_vml.SensorGroup._ID.Value);
            else
                p.SetCurrentValue(SensorsProperty, new ObservableCollection<SensorGroupMspVM>());
        }
        /// <summary>
        /// The items come from SensorGroupMspVM.LoadSensors for the given branch and group ids,
        /// wrapped in a new collection for the same reason as LoadGroups.
        /// </summary>
        private void LoadSensors(Guid branchID, Guid groupID)
        {
            var lm = SensorGroupMspVM.LoadSensors(Space._SqlFactory, branchID, groupID);
            SetCurrentValue(SensorsProperty, new ObservableCollection<SensorGroupMspVM>(lm));
        }
        /// <summary>
        /// Reloads sensors only when both a branch and a group are selected; otherwise Sensors
        /// becomes empty.
        /// </summary>
        public void LoadSensors()
        {
            if (SelectedBranch != null && SelectedGroup != null)
                LoadSensors(SelectedBranch._ID.Value, SelectedGroup.SensorGroup._ID.Value);
            else
                SetCurrentValue(SensorsProperty, new ObservableCollection<SensorGroupMspVM>());
        }

        // Sensors Property
        public static readonly DependencyProperty SensorsProperty = DependencyProperty.Register(
          "Sensors", typeof(ObservableCollection<SensorGroupMspVM>), typeof(SensorGrpCtrlVM));

        public ObservableCollection<SensorGroupMspVM> Sensors
        {
            get { return (ObservableCollection<SensorGroupMspVM>)GetValue(SensorsProperty); }
            set { SetValue(SensorsProperty, value); }
        }

        // NewGroupBoxOpen Property
        public static readonly DependencyProperty NewGroupBoxOpenProperty = DependencyProperty.Register(
          "NewGroupBoxOpen", typeof(bool), typeof(SensorGrpCtrlVM));

        /// <summary>
        /// SaveNewGroup resets this to false after a successful save.
        /// </summary>
        public bool NewGroupBoxOpen
        {
            get { return (bool)GetValue(NewGroupBoxOpenProperty); }
            set { SetValue(NewGroupBoxOpenProperty, value); }
        }
        #endregion Dependency Properties

        #region Commands - Methods
        // SaveNewGroup Command
        private ICommand _SaveNewGroupCmd;
        public ICommand SaveNewGroupCommand {
            get {
                return _SaveNewGroupCmd ?? (_SaveNewGroupCmd = new CommandHandler(() => SaveNewGroup(), true));
            }
        }
        /// <summary>
        /// The checks run in order: a branch must be selected, then a non-empty name, then a name
        /// unused in this branch. The first failing check shows its message and nothing is saved.
        /// </summary>
        public void SaveNewGroup()
        {
            if (SelectedBranch == null)
                MessageBox.Show("Please select a Store for the new Sensor Group first", "Validation", MessageBoxButton.OK, MessageBoxImage.Hand);
            else if (String.IsNullOrEmpty(NewGroupName))
                MessageBox.Show("Please give a name to the new Sensor Group", "Validation", MessageBoxButton.OK, MessageBoxImage.Hand);
            else
            {
                // look for a group with the same name at this branch
                if (Groups != null && Groups.Any(x => String.Equals(x.SensorGroup._Name, NewGroupName, StringComparison.OrdinalIgnoreCase)))
                {
                    MessageBox.Show("A Sensor Group with that name exists already in this store.\nYou must enter a distinct name for the new group", "Validation", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else { // OK, no group => create it
                    // The new record gets a fresh Guid, the selected branch id and the company id
                    // from Space, and starts with the door flag off.
                    var sg = new SensorGroup_Ex
                    {
                        SqlFactory = Space._SqlFactory,
                        _ID = Guid.NewGuid(),
                        _Name = NewGroupName,
                        _BranchID = SelectedBranch._ID,
                        _CompanyID = Space._Company._ID,
                        _DoorGroup = false
                    };
                    // After the insert the entry field is cleared, the new-group box closed and
                    // the list reloaded so the new group appears.
                    sg.Insert();
                    // Clear entry data and update the display
                    SetCurrentValue(NewGroupNameProperty, "");
                    SetCurrentValue(NewGroupBoxOpenProperty, false);
                    LoadGroups();
                }
            }
        }
        #endregion Commands - Methods

        #region Callbacks
        public void DoorGroupChanged(SensorGroupVM gvm)
        {
            // _DoorGroup is read through .Value, so it holds a nullable bool that this code
            // expects to be set.
            if (gvm.SensorGroup._DoorGroup.Value) // toggled ON
            {
                // entry door belongs to one group at most 
                // => first clear all previously set doors groups
                Groups.Where(x => x != gvm && x.SensorGroup._DoorGroup.Value).ToList()
                    .ForEach(x => { x.SensorGroup._DoorGroup = false; x.SensorGroup.Update(); });
                // then save the current selection
                gvm.SensorGroup.Update();
            }
            else
                gvm.SensorGroup.Update();
        }
        #endregion Callbacks
    }
}

/*
 * Code-behind for a WPF user control that manages the groups of a Workspace held in its
 * DataContext. Saving and deleting run the Workspace's save or delete call on a background task.
 * Back on the UI thread, the result updates the group collection and raises change notifications
 * for the derived group lists. When a dashboard questionnaire is selected, its device and store
 * group lists are rebuilt with a fresh "None" entry first. Visibility handlers switch between the
 * groups list and either the devices or the stores list, depending on the selected group's type.
 * The devices and stores lists each remember the items under a mouse press and start a copy
 * drag-drop with them once the pointer moves past the system drag threshold.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Window = System.Windows.Window;

namespace BriveTec {
    /// <summary>Interaction logic for GroupsControl.xaml</summary>
    public partial class GroupsControl : UserControl {
        private Workspace Space {
            // Gives null when the DataContext is not a Workspace; the handlers below dereference
            // it without checking, so a Workspace DataContext must be in place before any of them
            // run.
            get { return DataContext as Workspace; }
        }

        public GroupsControl() {
            InitializeComponent();
        }

        #region Save Group

        private void SaveGroupBtn_Click(object sender, RoutedEventArgs e) {
            // A name that is null, empty or only whitespace is rejected with a message and nothing
            // is saved; for example "  " trims to "" and shows the prompt.
            if (Space._NewGroupName != null && Space._NewGroupName.Trim() != "") {
                SaveGroupAsync(Space);
            } else {
                MessageBox.Show("You must fill the Name field.", "Save Group", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
        }
        /// <summary>
        /// Being async void, the caller gets no task back, so it cannot await the save or observe
        /// its exceptions. The click handler passes Space, so the background call and the later
        /// updates through Space use the same workspace.
        /// </summary>
        public async void SaveGroupAsync(Workspace space) {
            // SaveGroup runs on a thread-pool thread so the UI stays responsive; the code after
            // the await resumes on the calling UI thread, which keeps the collection and control
            // changes on the dispatcher thread.
            Task<PmGroup_Ex> t = Task<PmGroup_Ex>.Factory.StartNew(() => {
                return space.SaveGroup();
            });
            // Set after the task has already started, and cleared in finally whether the save
            // succeeds, fails or throws.
            Space._SavingGroup = true;
            try {
                PmGroup_Ex newGroup = await t;
                // Three outcomes: null means the save failed, a group without an ID is reported as
                // a duplicate name, and a group with an ID is added.
                if (newGroup != null) {
                    if (newGroup._ID.HasValue) {
                        Space._Groups.Add(newGroup);
                        // Resets the new-group inputs to an empty name and _NewGroupStore true,
                        // ready for the next entry.
                        Space._NewGroupName = "";
                        Space._NewGroupStore = true;
                        // Only _Groups was changed directly, so these seven names are raised to
                        // make bindings on them read their values again.
                        Space.SendPropertyChanged("_SearchedGroups");
                        Space.SendPropertyChanged("_StoreGroups");
                        Space.SendPropertyChanged("_DeviceGroups");
                        Space.SendPropertyChanged("_DslStoreGroups");
                        Space.SendPropertyChanged("_DslDeviceGroups");
                        Space.SendPropertyChanged("_StatusStoreGroups");
                        Space.SendPropertyChanged("_StatusDeviceGroups");

                        // The questionnaire gets new collections rather than edited ones, so
                        // assigning the properties is what replaces what its bindings see.
                        if (Space._DashboardSelectedQuestionnarie != null) {
                            Space._DashboardSelectedQuestionnarie._DeviceGroups = new ObservableCollection<PmGroup_Ex>(Space._DeviceGroups);
                            Space._DashboardSelectedQuestionnarie._StoreGroups = new ObservableCollection<PmGroup_Ex>(Space._StoreGroups);

                            Space._DashboardSelectedQuestionnarie._DeviceGroups = new ObservableCollection<PmGroup_Ex>(Space._DeviceGroups);
                            // The copy's first entry is dropped and a new placeholder named "None"
                            // takes its place; RemoveAt(0) needs _DeviceGroups to hold at least
                            // one item. Example: a copy [G1, G2, G3] becomes [None, G2, G3].
                            Space._DashboardSelectedQuestionnarie._DeviceGroups.RemoveAt(0);
                            // The placeholder gets a new Guid on every rebuild, so it never
                            // matches an earlier placeholder by ID; it takes the selected
                            // country's ID, so a country must be selected, and starts with no
                            // items.
                            PmGroup_Ex groupDvc = new PmGroup_Ex();
                            groupDvc._ID = Guid.NewGuid();
                            groupDvc._CountryID = Space._SelectedCountry._ID;
                            groupDvc._MyItems = new ObservableCollection<GroupItem_Ex>();
                            groupDvc._Type = "Device";
                            groupDvc._Name = "None";
                            Space._DashboardSelectedQuestionnarie._DeviceGroups.Insert(0, groupDvc);

                            // Same replacement for the store groups, with _Type "Store".
                            Space._DashboardSelectedQuestionnarie._StoreGroups = new ObservableCollection<PmGroup_Ex>(Space._StoreGroups);
                            Space._DashboardSelectedQuestionnarie._StoreGroups.RemoveAt(0);
                            PmGroup_Ex groupStr = new PmGroup_Ex();
                            groupStr._ID = Guid.NewGuid();
                            groupStr._CountryID = Space._SelectedCountry._ID;
                            groupStr._MyItems = new ObservableCollection<GroupItem_Ex>();
                            groupStr._Type = "Store";
                            groupStr._Name = "None";
                            Space._DashboardSelectedQuestionnarie._StoreGroups.Insert(0, groupStr);
                        }

                        // Selecting the new group and closing NewGroupBtn happen only on success,
                        // so after a duplicate name or a failure the typed name stays for another
                        // try.
                        Space._SelectedGroup = newGroup;
                        NewGroupBtn.IsOpen = false;
                    } else {
                        MessageBox.Show("A Group with same name already exist.", "Save Group", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                } else {
                    MessageBox.Show("Saving Group has failed. Please try again.", "Save Group", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            } finally {
                Space._SavingGroup = false;
            }
        }
        #endregion

        private void DeleteCnt_Click(object sender, RoutedEventArgs e) {
            // The menu item's DataContext must be a PmGroup_Ex; anything else gives null and the
            // click is ignored.
            PmGroup_Ex group = (e.Source as MenuItem).DataContext as PmGroup_Ex;
            if (group != null) {
                // Deletion starts only after the user answers Yes.
                if (MessageBox.Show("Are you sure you want to delete Group " + group._Name + "?", "Delete Group", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                    DeleteGroupAsync(Space, group);
                }
            }
        }
        /// <summary>
        /// Same shape as SaveGroupAsync: DeleteGroup runs off the UI thread and its result is
        /// applied after the await on the calling thread.
        /// </summary>
        public async void DeleteGroupAsync(Workspace space, PmGroup_Ex group) {
            Task<bool> t = Task<bool>.Factory.StartNew(() => {
                return space.DeleteGroup(group);
            });

            // _Deleting marks this group as busy while the call runs and is cleared in finally,
            // even on failure or an exception.
            group._Deleting = true;
            try {
                bool ok = await t;
                if (ok) {
                    // On success the group leaves _Groups, and the same refresh as after a save
                    // follows, including the rebuilt questionnaire lists headed by new "None"
                    // placeholders.
                    Space._Groups.Remove(group);
                    Space.SendPropertyChanged("_SearchedGroups");
                    Space.SendPropertyChanged("_StoreGroups");
                    Space.SendPropertyChanged("_DeviceGroups");
                    Space.SendPropertyChanged("_DslStoreGroups");
                    Space.SendPropertyChanged("_DslDeviceGroups");
                    Space.SendPropertyChanged("_StatusStoreGroups");
                    Space.SendPropertyChanged("_StatusDeviceGroups");

                    if (Space._DashboardSelectedQuestionnarie != null) {
                        Space._DashboardSelectedQuestionnarie._DeviceGroups = new ObservableCollection<PmGroup_Ex>(Space._DeviceGroups);
                        Space._DashboardSelectedQuestionnarie._StoreGroups = new ObservableCollection<PmGroup_Ex>(Space._StoreGroups);

                        Space._DashboardSelectedQuestionnarie._DeviceGroups = new ObservableCollection<PmGroup_Ex>(Space._DeviceGroups);
                        Space._DashboardSelectedQuestionnarie._DeviceGroups.RemoveAt(0);
                        PmGroup_Ex groupDvc = new PmGroup_Ex();
                        groupDvc._ID = Guid.NewGuid();
                        groupDvc._CountryID = Space._SelectedCountry._ID;
                        groupDvc._MyItems = new ObservableCollection<GroupItem_Ex>();
                        groupDvc._Type = "Device";
                        groupDvc._Name = "None";
                        Space._DashboardSelectedQuestionnarie._DeviceGroups.Insert(0, groupDvc);

                        Space._DashboardSelectedQuestionnarie._StoreGroups = new ObservableCollection<PmGroup_Ex>(Space._StoreGroups);
                        Space._DashboardSelectedQuestionnarie._StoreGroups.RemoveAt(0);
                        PmGroup_Ex groupStr = new PmGroup_Ex();
                        groupStr._ID = Guid.NewGuid();
                        groupStr._CountryID = Space._SelectedCountry._ID;
                        groupStr._MyItems = new ObservableCollection<GroupItem_Ex>();
                        groupStr._Type = "Store";
                        groupStr._Name = "None";
                        Space._DashboardSelectedQuestionnarie._StoreGroups.Insert(0, groupStr);

                    }
                } else {
                    MessageBox.Show("Delete Group has failed. Please try again.", "Delete Group", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            } finally {
                group._Deleting = false;
            }
        }

        /// <summary>
        /// Each opening of NewGroupBtn returns the view to the groups list.
        /// </summary>
        private void NewGroupBtn_Opened(object sender, RoutedEventArgs e) {
            InitStateOfControl();
        }

        #region Devices and Stores List Show or Not
        /// <summary>
        /// Restores the default layout: groups list shown, devices and stores lists collapsed,
        /// expand button visible. It acts only when one of the collapse buttons is visible, that
        /// is, when a devices or stores list is open; otherwise nothing changes.
        /// </summary>
        public void InitStateOfControl() {
            //collapse the lists
            if (CollapseStoresBtn.Visibility == Visibility.Visible) {
                CollapseStoresBtn.Visibility = Visibility.Collapsed;
                ExpandDevicesStoresBtn.Visibility = Visibility.Visible;

                GroupsList.Visibility = Visibility.Visible;
                DevicesList.Visibility = Visibility.Collapsed;
                StoresList.Visibility = Visibility.Collapsed;
            } 
            if (CollapseDevicesBtn.Visibility == Visibility.Visible) {
                CollapseDevicesBtn.Visibility = Visibility.Collapsed;
                ExpandDevicesStoresBtn.Visibility = Visibility.Visible;

                GroupsList.Visibility = Visibility.Visible;
                StoresList.Visibility = Visibility.Collapsed;
                DevicesList.Visibility = Visibility.Collapsed;
            } 
        }
        /// <summary>
        /// Needs a selected group: a _Type of "Device" opens the devices list, and every other
        /// value, not only "Store", opens the stores list.
        /// </summary>
        private void ExpandDevicesStoresBtn_Click(object sender, RoutedEventArgs e) {
            //expand the lists
            if (Space._SelectedGroup._Type == "Device") {
                // Hidden, unlike Collapsed, keeps the button's layout space while a list is open.
                ExpandDevicesStoresBtn.Visibility = Visibility.Hidden;
                CollapseDevicesBtn.Visibility = Visibility.Visible;

                GroupsList.Visibility = Visibility.Collapsed;
                StoresList.Visibility = Visibility.Collapsed;
                DevicesList.Visibility = Visibility.Visible;
            } else {
                ExpandDevicesStoresBtn.Visibility = Visibility.Hidden;
                CollapseStoresBtn.Visibility = Visibility.Visible;

                GroupsList.Visibility = Visibility.Collapsed;
                DevicesList.Visibility = Visibility.Collapsed;
                StoresList.Visibility = Visibility.Visible;
            }
            
        }
        /// <summary>
        /// Closes the stores list and returns to the groups list, bringing back the expand button.
        /// </summary>
        private void CollapseStoresBtn_Click(object sender, RoutedEventArgs e) {
            CollapseStoresBtn.Visibility = Visibility.Collapsed;
            ExpandDevicesStoresBtn.Visibility = Visibility.Visible;

            GroupsList.Visibility = Visibility.Visible;
            DevicesList.Visibility = Visibility.Collapsed;
            StoresList.Visibility = Visibility.Collapsed;
        }
        private void CollapseDevicesBtn_Click(object sender, RoutedEventArgs e) {
            CollapseDevicesBtn.Visibility = Visibility.Collapsed;
            ExpandDevicesStoresBtn.Visibility = Visibility.Visible;

            GroupsList.Visibility = Visibility.Visible;
            StoresList.Visibility = Visibility.Collapsed;
            DevicesList.Visibility = Visibility.Collapsed;
        } 
        #endregion

        /// <summary>
        /// Press position for the devices list, relative to the window, compared on mouse move to
        /// decide when a drag starts.
        /// </summary>
        private Point startPoint;
        /// <summary>
        /// Devices to carry in the next drag, rebuilt on each left-button press in the devices
        /// list.
        /// </summary>
        private List<Device_Ex> _selItemsDevices = new List<Device_Ex>();

        /// <summary>Handles the device's mouse left button down
        /// event to keep a list of the currently selected items.</summary>
        private void DevicesList_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // get the FrameworkElement corresponding to
            // the item that was clicked on.
            var element = (FrameworkElement)e.OriginalSource;
            Device_Ex myItem = null;
            try {
                // The cast throws when the pressed element's DataContext is some other type,
                // leaving myItem null so no drag is prepared; a null DataContext also gives null.
                myItem = (Device_Ex)element.DataContext;
            } catch {
                // swallow it. doesn't appear to be dragging an item.
                // just continue on as normal.
            }
            // Cleared on every press, so a press that hits no device leaves nothing to drag.
            _selItemsDevices.Clear();
            if (myItem != null) {
                startPoint = e.GetPosition(null);
                // Pressing an already selected device keeps the whole selection for the drag;
                // pressing an unselected one drags only that device, added once by _ID. Example:
                // with A and B selected, pressing B gives [A, B], and pressing C gives [C].
                if (DevicesList.SelectedItems.Cast<Device_Ex>().Contains(myItem)) {
                    _selItemsDevices.AddRange(DevicesList.SelectedItems.Cast<Device_Ex>());
                }
                // add the item that was clicked on if it's not already
                // in the list.
                if (myItem != null &&
                    _selItemsDevices.FirstOrDefault(i => i._ID == myItem._ID) == null)
                    _selItemsDevices.Add(myItem);
            }
        }

        /// <summary>
        /// True only while the handler is inside DoDragDrop, and reset to false on every exit path
        /// of the handler.
        /// </summary>
        private bool isDragingDevice = false;
        /// <summary>Handles device's mouse move event to initiate the
        /// drag-drop click operation.</summary>
        private void DevicesList_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e) {
            Point mousePos = e.GetPosition(null);
            // Both axes must exceed the system minimum drag distances. Example: with minimums of
            // 4, a press at (100,100) and a move to (110,102) gives X 10 and Y 2, so no drag
            // starts.
            Vector diff = startPoint - mousePos;
            if (e.LeftButton == MouseButtonState.Pressed && _selItemsDevices.Count > 0 &&
                Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance) {
                // drag the selected items if any
                // make sure we're only dragging once at a time.
                try {
                    if (!isDragingDevice) {
                        isDragingDevice = true;
                        //Tell DragDrop to use all selected Items:
                        DevicesList.SelectedItems.Clear();
                        // The list's selection is reset to exactly the remembered devices, so what
                        // is shown selected matches what is dragged.
                        foreach (var item in _selItemsDevices) {
                            if (!DevicesList.SelectedItems.Contains(item))
                                DevicesList.SelectedItems.Add(item);
                        }
                        // nothing selected, nothing to drag.
                        if (DevicesList.SelectedItems.Count == 0) return;
                        // pass the selected items as the drag data.
                        var format = DataFormats.FileDrop;
                        // The payload is the device list itself under the FileDrop format name,
                        // not file paths; a drop target has to read a List<Device_Ex> under that
                        // format.
                        var data = new DataObject(format, _selItemsDevices);
                        // DoDragDrop blocks until the drop completes or is cancelled, and offers
                        // only the Copy effect.
                        DragDrop.DoDragDrop(DevicesList, data, DragDropEffects.Copy);
                    }
                    isDragingDevice = false;
                } catch {
                    isDragingDevice = false;
                }
            }
            isDragingDevice = false;
        }

        /// <summary>
        /// Press position for the stores list, kept apart from the devices list's so each list
        /// measures its own drag distance.
        /// </summary>
        private Point startPointStore;
        /// <summary>
        /// Stores to carry in the next drag, rebuilt on each left-button press in the stores list.
        /// </summary>
        private List<Branch_Ex> _selItemsStores = new List<Branch_Ex>();

        /// <summary>Handles the store's mouse left button down
        /// event to keep a list of the currently selected items.</summary>
        private void StoresList_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // get the FrameworkElement corresponding to
            // the item that was clicked on.
            var element = (FrameworkElement)e.OriginalSource;
            Branch_Ex myItem = null;
            try {
                // Same rule as for devices: a DataContext of another type throws, is swallowed,
                // and leaves nothing to drag.
                myItem = (Branch_Ex)element.DataContext;
            } catch {
                // swallow it. doesn't appear to be dragging an item.
                // just continue on as normal.
            }
            _selItemsStores.Clear();
            if (myItem != null) {
                startPointStore = e.GetPosition(null);
                // An already selected store keeps the whole selection; an unselected one is
                // dragged alone, added once by _ID.
                if (StoresList.SelectedItems.Cast<Branch_Ex>().Contains(myItem)) {
                    _selItemsStores.AddRange(StoresList.SelectedItems.Cast<Branch_Ex>());
                }
                // add the item that was clicked on if it's not already
                // in the list.
                if (myItem != null &&
                    _selItemsStores.FirstOrDefault(i => i._ID == myItem._ID) == null)
                    _selItemsStores.Add(myItem);
            }
        }
        private bool isDragingStore = false;
        /// <summary>Handles store's mouse move event to initiate the
        /// drag-drop click operation.</summary>
        private void StoresList_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e) {
            Point mousePos = e.GetPosition(null);
            Vector diff = startPointStore - mousePos;
            // Same threshold test as the devices list, against the store press position.
            if (e.LeftButton == MouseButtonState.Pressed && _selItemsStores.Count > 0 &&
                Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance) {
                // drag the selected items if any
                // make sure we're only dragging once at a time.
                try {
                    if (!isDragingStore) {
                        isDragingStore = true;
                        //Tell DragDrop to use all selected Items:
                        StoresList.SelectedItems.Clear();
                        // The stores list's selection is made to match the remembered stores
                        // before the drag starts.
                        foreach (var item in _selItemsStores) {
                            if (!StoresList.SelectedItems.Contains(item))
                                StoresList.SelectedItems.Add(item);
                        }
                        // nothing selected, nothing to drag.
                        if (StoresList.SelectedItems.Count == 0) return;
                        // pass the selected items as the drag data.
                        var format = DataFormats.FileDrop;
                        // The payload is a List<Branch_Ex> under the FileDrop format name, again
                        // with only the Copy effect.
                        var data = new DataObject(format, _selItemsStores);
                        DragDrop.DoDragDrop(StoresList, data, DragDropEffects.Copy);
                    }
                    isDragingStore = false;
                } catch {
                    isDragingStore = false;
                }
            }
            isDragingStore = false;
        }

        private void GroupsList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Each selection change in the groups list calls setPropertyChangeListener on
            // groudDataControl; the event arguments are not used.
            groudDataControl.setPropertyChangeListener();
        }
    }
}

/*
 * Edits the member items (stores or devices) of the PmGroup_Ex bound as DataContext against the
 * Workspace given through the Space property. Dropped device or branch lists are added to the
 * group's collection at once and marked as saving, then a pool-thread task asks the workspace to
 * persist the group. Removal and reload also run their workspace or database call on a worker task
 * and change the collection after the await, back on the UI thread. Excel import runs the group's
 * ImportData on a worker task. Its progress reaches the bar and texts only after
 * setPropertyChangeListener has subscribed to the current group.
 */
namespace BriveTec
{
    using PersistentLib;
    using BririLor;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    public partial class GroupDataControl : UserControl
    {
        /// <summary>
        /// Registered without default metadata, so Space stays null until a binding or caller sets
        /// it, and every worker task here dereferences it.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(GroupDataControl));

        public GroupDataControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Removing before adding keeps one subscription when this is called again for the same
        /// group. A handler attached to an earlier DataContext group is not detached here. This
        /// does nothing when DataContext is not a PmGroup_Ex.
        /// </summary>
        public void setPropertyChangeListener()
        {
            if(Group != null)
            {
                Group.PropertyChanged -= Group_PropertyChanged;
                Group.PropertyChanged += Group_PropertyChanged;
            }
        }


        /// <summary>
        /// These notifications can be raised from the import worker thread, so each update goes
        /// through Dispatcher.Invoke, which blocks the raiser until the control is updated. Names
        /// are matched exactly, and any other property name is ignored.
        /// </summary>
        void Group_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "_ImportProgress")
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.ImportProgressBar.Value = this.Group._ImportProgress;
                }
                ));
            }

            if (e.PropertyName == "_ImportProgressPerc")
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.ImportProgressPerc.Text = this.Group._ImportProgressPerc;
                }
                ));
            }

            if (e.PropertyName == "_ImportProgressTxt")
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.ImportProgressTxt.Text = this.Group._ImportProgressTxt;
                }
                ));
            }
        }

        /// <summary>
        /// Null whenever DataContext is absent or of another type; only setPropertyChangeListener
        /// checks for that.
        /// </summary>
        PmGroup_Ex Group
        {
            get { return (DataContext as PmGroup_Ex); }
        }

        public Workspace Space 
        {
            get { return (Workspace)this.GetValue(SpaceProperty); }
            set { this.SetValue(SpaceProperty, value); }
        }



        /// <summary>
        /// Each selected store gets its own fire-and-forget RemoveItemAsync call, so removals run
        /// concurrently and can complete in any order.
        /// </summary>
        private void RemoveStoreCnt_Click(object sender, RoutedEventArgs e)
        {
            if (Stores.SelectedItems != null && Stores.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to remove selected Store(s) ?", "Remove Store(s)",
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    foreach (GroupItem_Ex g in Stores.SelectedItems)
                    {
                        // The collection change in RemoveItemAsync happens in a continuation that
                        // needs the UI thread, so it cannot run until this loop over SelectedItems
                        // has finished.
                        RemoveItemAsync(Space, Group, g);
                    }
                }
            }

        }

        /// <summary>
        /// Same flow as RemoveStoreCnt_Click, applied to the Devices list.
        /// </summary>
        private void RemoveDeviceCnt_Click(object sender, RoutedEventArgs e)
        {
            if (Devices.SelectedItems != null && Devices.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to remove selected Device(s) ?", "Remove Device(s)",
                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    foreach(GroupItem_Ex g in Devices.SelectedItems)
                    {
                        RemoveItemAsync(Space, Group, g);
                    }
                }
            }
        }

        /// <summary>
        /// The item is flagged as saving while GroupRemoveItem runs on a pool thread. Only a true
        /// result removes the matching item from the group, found by _ID rather than by reference,
        /// and refreshes the searched view and count. On false the item stays listed. The finally
        /// clears the flag even if the call throws, though the exception then escapes this async
        /// void method.
        /// </summary>
        public async void RemoveItemAsync(Workspace space, PmGroup_Ex group, GroupItem_Ex item)
        {
            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                return space.GroupRemoveItem(item);
            });

            // Set after StartNew, so the worker may already be running when the flag appears.
            item._Saving = true;
            try
            {

                var result = await t;
                if (result == true)
                {
                    // If no item has this _ID, myItem is null and Remove just returns false.
                    GroupItem_Ex myItem = group._MyItems.FirstOrDefault(i => i._ID == item._ID);
                    group._MyItems.Remove(myItem);
                    group.SendPropertyChanged("_MySearchedItems");
                    group.SendPropertyChanged("_ItemsCount");
                }
            }
            finally
            {
                item._Saving = false;
            }
        }

        /// <summary>
        /// Acts only when the FileDrop format is present and its payload casts to
        /// List&lt;Device_Ex&gt;; otherwise nothing happens. A device whose _ID already appears as
        /// an item's _ItemID is skipped. This also holds within one drop, so a device listed twice
        /// is added once.
        /// </summary>
        private void Devices_Drop(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<Device_Ex> group_devices_ex = e.Data.GetData(DataFormats.FileDrop) as List<Device_Ex>;
                if (group_devices_ex != null && group_devices_ex.Count > 0)
                {
                    foreach (Device_Ex d in group_devices_ex)
                    {
                        if (Group._MyItems.FirstOrDefault(i => i._ItemID == d._ID) == null)
                        {
                            GroupItem_Ex item = new GroupItem_Ex();
                            item._ID = Guid.NewGuid();
                            // _IsNew is what AddDevicesAsync later uses to find the items whose
                            // _Saving flag it clears.
                            item._IsNew = true;
                            item._GroupID = Group._ID;
                            item._ItemID = d._ID;
                            item._Name = d._Name;
                            item._Type = "Device";
                            item._Saving = true;
                            Group._MyItems.Add(item);
                        }
                    }

                    // AddDevicesAsync starts even when every dropped device was already present
                    // and nothing was added.
                    Group.SendPropertyChanged("_MySearchedItems");
                    AddDevicesAsync(Space, Group);
                }
            }
        }

        /// <summary>
        /// Persists the whole group through GroupAddItems on a pool thread. On a false result only
        /// a message is shown, and the items added by the drop stay in the collection.
        /// </summary>
        public async void AddDevicesAsync(Workspace space, PmGroup_Ex group)
        {

            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                return space.GroupAddItems(group);
            });
            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Add Device(s) to Group has failed. Please try again.", "Add Device(s)",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                // Reads through the Group property, the current DataContext, and clears _Saving on
                // every item still flagged _IsNew, including items from earlier drops. ToList
                // takes a copy that FindAll filters.
                List<GroupItem_Ex> items = Group._MyItems.ToList().FindAll(i => i._IsNew == true);
                foreach (GroupItem_Ex item in items)
                {
                    item._Saving = false;
                }

                group.SendPropertyChanged("_ItemsCount");
            }
        }

        /// <summary>
        /// Same flow as Devices_Drop for Branch_Ex payloads, creating items typed "Store".
        /// </summary>
        private void Stores_Drop(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<Branch_Ex> group_branches_ex = e.Data.GetData(DataFormats.FileDrop) as List<Branch_Ex>;
                if (group_branches_ex != null && group_branches_ex.Count > 0)
                {
                    foreach(Branch_Ex b in group_branches_ex)
                    {
                        if (Group._MyItems.FirstOrDefault(i => i._ItemID == b._ID) == null)
                        {
                            GroupItem_Ex item = new GroupItem_Ex();
                            item._ID = Guid.NewGuid();
                            item._IsNew = true;
                            item._GroupID = Group._ID;
                            item._ItemID = b._ID;
                            item._Name = b._Name;
                            item._Type = "Store";
                            item._Saving = true;
                            Group._MyItems.Add(item);
                        }
                    }

                    Group.SendPropertyChanged("_MySearchedItems");
                    AddStoresAsync(Space, Group);
                }
            }
        }


        /// <summary>
        /// Same as AddDevicesAsync, with store wording in the failure message.
        /// </summary>
        public async void AddStoresAsync(Workspace space, PmGroup_Ex group)
        {

            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                return space.GroupAddItems(group);
            });
            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Add Store(s) to Group has failed. Please try again.", "Add Store(s)",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                List<GroupItem_Ex> items = Group._MyItems.ToList().FindAll(i => i._IsNew == true);
                foreach (GroupItem_Ex item in items)
                {
                    item._Saving = false;
                }

                group.SendPropertyChanged("_ItemsCount");
            }
        }

        private void ReloadGroupItemsBtn_Click(object sender, RoutedEventArgs e)
        {
            ReloadGroupItemsAsync(Space, Group);
        }

        /// <summary>
        /// Reloads the items from the database with group._ID.Value, sorted by name. Names are then
        /// replaced from the workspace's loaded devices or branches according to group._Type, and
        /// the stored name is kept when nothing matches. For example, in a "Store" group an item
        /// whose _ItemID equals a branch named North is shown as North. Any exception, including a
        /// null _ID, becomes a null result that is reported as failure; an empty list counts as
        /// success and empties the group.
        /// </summary>
        public async void ReloadGroupItemsAsync(Workspace space, PmGroup_Ex group)
        {

            var t = System.Threading.Tasks.Task<List<GroupItem_Ex>>.Factory.StartNew(() =>
            {
                List<GroupItem_Ex> result = null;
                try
                {
                    result = GroupItem_Ex.FindByGroup(space._SqlFactory, group._ID.Value).OrderBy(i=> i._Name).ToList();
                    
                    if (group._Type == "Device")
                    {
                        if (result != null)
                        {
                            foreach (GroupItem_Ex item in result)
                            {
                                Device_Ex d = space._Devices.FirstOrDefault(i => i._ID == item._ItemID);
                                if (d != null) item._Name = d._Name;                                
                                d = null;
                            }
                        }
                    }

                    if (group._Type == "Store")
                    {
                        if (result != null)
                        {
                            foreach (GroupItem_Ex item in result)
                            {
                                Branch_Ex b = space._Branches.FirstOrDefault(i => i._ID == item._ItemID);
                                if (b != null) item._Name = b._Name;
                                b = null;
                            }
                        }
                    }                                       
                }
                catch
                {
                    result = null;
                }

                return result;
            });
            try
            {
                // Hiding the button while the progress ring is active stops a second reload from
                // starting through it. This runs after StartNew, so the query may already be under
                // way.
                this.ReloadGroupItemsBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ReloadGroupItemsProg.IsActive = true;

                var result = await t;
                if (result == null)
                {
                    MessageBox.Show("Reload group items has failed. Please try again.", "Reload items",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }             
                else
                {
                    // Sorted again because names may have changed after the first sort. A new
                    // collection instance replaces the old one, so the explicit "_MyItems"
                    // notification is what lets bindings pick up the new object.
                    group._MyItems = new System.Collections.ObjectModel.ObservableCollection<GroupItem_Ex>(result.OrderBy(i => i._Name));
                    group.SendPropertyChanged("_MyItems");
                    group.SendPropertyChanged("_MySearchedItems");
                }
            }
            finally
            {
                this.ReloadGroupItemsBtn.Visibility = System.Windows.Visibility.Visible;
                this.ReloadGroupItemsProg.IsActive = false;
            }
        }


        /// <summary>
        /// Offers only .xls files. The Yes/No answer is stored on the group as _ReplaceExistingRows
        /// before the import starts.
        /// </summary>
        private void ImportGroupDataBtn_Click(object sender, RoutedEventArgs e)
        {

            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "Excel file (*.xls)|*.xls";
            openFileDialog1.Title = "File Browser";
            System.Windows.Forms.DialogResult result = openFileDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                if (MessageBox.Show("Do you want to replace existing?", "Import", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    this.Group._ReplaceExistingRows = true;
                else
                    this.Group._ReplaceExistingRows = false;

                
                ImportDataAsync(Group, Space, openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// The import runs on a pool thread and receives lists built from the workspace's branches
        /// and devices. A null result is reported as failure. The searched-items and count
        /// notifications are raised whether or not the import succeeded.
        /// </summary>
        public async void ImportDataAsync(PmGroup_Ex group, Workspace _space, string filepath)
        {

            var t = System.Threading.Tasks.Task<List<GroupItem_Ex>>.Factory.StartNew(() =>
            {
                return group.ImportData(filepath, _space._Branches.ToList(), _space._Devices.ToList());                
            });

            // The 0.6 opacity on the buttons only changes their look; it does not disable them
            // during the import.
            this.Group._ImportingGroupData = true;

            this.ImportProgGrid.Visibility = System.Windows.Visibility.Visible;
            this.ImportGroupDataBtn.Opacity = 0.6;
            this.ImportGroupDataHelp.Opacity = 0.6;
            this.ReloadGroupItemsBtn.Opacity = 0.6;
            try
            {
                var result = await t;
                this.Group.SendPropertyChanged("_MySearchedItems");
                this.Group.SendPropertyChanged("_ItemsCount");
                if (result == null)
                {
                    MessageBox.Show("Import data has failed. Please try again.", "Import",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                // In finally, so the progress grid is hidden and full opacity restored even if
                // ImportData throws. Hidden keeps the grid's layout space, unlike Collapsed.
                this.Group._ImportingGroupData = false;

                this.ImportProgGrid.Visibility = System.Windows.Visibility.Hidden;
                this.ImportGroupDataBtn.Opacity = 1;
                this.ImportGroupDataHelp.Opacity = 1;
                this.ReloadGroupItemsBtn.Opacity = 1;
            }
        }

        /// <summary>
        /// Show is non-modal and returns at once, so each click opens another help window with the
        /// workspace as its DataContext.
        /// </summary>
        private void ImportGroupDataHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpWindow helpWindow = new HelpWindow();
            helpWindow.Title = "Import Group Items Help";
            helpWindow.HelpFileToOpen = "ImportGroupItemsHelp.txt";
            helpWindow.SampleFileName = null;
            helpWindow.DataContext = Space;
            helpWindow.Show();
        }


    }
}

/*
 * Lets the user build a TV group: the group is the DataContext, and devices are dragged from a
 * device list into the group's child list. Text boxes filter both lists through collection views
 * found by resource key, re-running a filter delegate on every keystroke. A drop makes a new child
 * record for the device and hands it to AddChildrenAsync, which reads the device's size and
 * resolution data, stores it as JSON and inserts the record on a worker task. Removing children
 * deletes them on a worker task, and the UI list is changed only after that task ends. The Space
 * property supplies the SQL factory, company, app and environment that both paths use.
 */
using PersistentLib;
using BririLor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace TvAdvisor
{
    /// <summary>
    /// Interaction logic for TvGroupDataControl.xaml
    /// </summary>
    public partial class TvGroupDataControl : UserControl
    {
        /// <summary>
        /// Null whenever the DataContext is not a TvAdvisorGroup_Ex; the drop and add/remove paths
        /// dereference it without checking.
        /// </summary>
        private TvAdvisorLib.TvAdvisorGroup_Ex TvGroup { get { return this.DataContext as TvAdvisorLib.TvAdvisorGroup_Ex; } }

        /// <summary>
        /// Source of the SQL factory, company ID, app ID and environment used when children are
        /// added or removed, so it must be set before any drop or delete.
        /// </summary>
        public TvAdvisorLib.TvAdvisorSpace Space
        {
            get { return (TvAdvisorLib.TvAdvisorSpace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so its default value is null until it is bound or assigned.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(TvAdvisorLib.TvAdvisorSpace), typeof(TvGroupDataControl));


        public TvGroupDataControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Apply character, name filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchDataDeviceByCodeText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // FindResource throws if the key is missing; the null check only covers a resource of
            // another type.
            var storesView = this.FindResource("DevicesVS") as CollectionViewSource;
            if (storesView != null)
            {
                var view = storesView.View;
                if (view != null)
                {
                    // Delegate equality compares target and method, so the filter is attached only
                    // once and later keystrokes just call Refresh, which runs DevicesFilter again
                    // on every item.
                    if (view.Filter != DevicesFilter)
                    {
                        view.Filter = DevicesFilter;
                    }
                    view.Refresh();
                }
            }
        }

        private void SearchDataDeviceByNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            var storesView = this.FindResource("DevicesVS") as CollectionViewSource;
            if (storesView != null)
            {
                var view = storesView.View;
                if (view != null)
                {
                    if (view.Filter != DevicesFilter)
                    {
                        view.Filter = DevicesFilter;
                    }
                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// Returns true if an item should stay visible in the devices view, going by the two search
        /// boxes.
        /// </summary>
        private bool DevicesFilter(object item)
        {
            // Both boxes empty means no filtering, and every item is shown.
            if (String.IsNullOrEmpty(this.SearchDataDeviceByCodeText.Text) && String.IsNullOrEmpty(this.SearchDataDeviceByNameText.Text))
            {
                return true;
            }

            // Each item in this view is expected to be a Device_Ex.
            var i = item as Device_Ex;
            var name = this.SearchDataDeviceByNameText.Text;
            var code = this.SearchDataDeviceByCodeText.Text;


            //filter by name
            if (!String.IsNullOrEmpty(name) && String.IsNullOrEmpty(code))
            {
                // Name-only search is a case-insensitive substring match, so "sam" matches a
                // device named "Samsung"; a device with no name never matches.
                if (!String.IsNullOrEmpty(i._Name) && i._Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //filter by code
            else if (!String.IsNullOrEmpty(code) && String.IsNullOrEmpty(name))
            {
                // Code-only search works the same way on the device code.
                if (!String.IsNullOrEmpty(i._Code) && i._Code.IndexOf(code, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //full filter
            else
            {
                // With both boxes filled, either match is enough: name "sam" and code "55" keep a
                // device named "Samsung" with code "X1", because its name matches.
                if ((!String.IsNullOrEmpty(i._Name) && i._Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (!String.IsNullOrEmpty(i._Code) && i._Code.IndexOf(code, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }



        }

        /// <summary>
        /// Apply character, name filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchChildrenByCodeText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same pattern as the devices search, but on the children view with ChildrensFilter.
            var storesView = this.FindResource("ChildrensVS") as CollectionViewSource;
            if (storesView != null)
            {
                var view = storesView.View;
                if (view != null)
                {
                    if (view.Filter != ChildrensFilter)
                    {
                        view.Filter = ChildrensFilter;
                    }
                    view.Refresh();
                }
            }
        }

        private void SearchChildrenByNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            var storesView = this.FindResource("ChildrensVS") as CollectionViewSource;
            if (storesView != null)
            {
                var view = storesView.View;
                if (view != null)
                {
                    if (view.Filter != ChildrensFilter)
                    {
                        view.Filter = ChildrensFilter;
                    }
                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// Children are TvAdvisorGroup_Ex rows, so they are matched on the device name and code
        /// copied into them when they were added.
        /// </summary>
        private bool ChildrensFilter(object item)
        {
            if (String.IsNullOrEmpty(this.SearchChildrenByCodeText.Text) && String.IsNullOrEmpty(this.SearchChildrenByNameText.Text))
            {
                return true;
            }

            var i = item as TvAdvisorLib.TvAdvisorGroup_Ex;
            var name = this.SearchChildrenByNameText.Text;
            var code = this.SearchChildrenByCodeText.Text;


            //filter by name
            if (!String.IsNullOrEmpty(name) && String.IsNullOrEmpty(code))
            {
                if (!String.IsNullOrEmpty(i._DeviceName) && i._DeviceName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //filter by code
            else if (!String.IsNullOrEmpty(code) && String.IsNullOrEmpty(name))
            {
                if (!String.IsNullOrEmpty(i._DeviceCode) && i._DeviceCode.IndexOf(code, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //full filter
            else
            {
                // As in DevicesFilter, with both boxes filled a child is kept if either its name
                // or its code matches.
                if ((!String.IsNullOrEmpty(i._DeviceName) && i._DeviceName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (!String.IsNullOrEmpty(i._DeviceCode) && i._DeviceCode.IndexOf(code, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Allow drag action from DevicesToAddList onto ChildrensList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private Point startPointStore;
        /// <summary>
        /// Set while DoDragDrop runs, so mouse moves during that call cannot start a second drag.
        /// </summary>
        private bool isDragingStore;
        private void DevicesToAddList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records which device, if any, the mouse was pressed on, and where, so
            // PreviewMouseMove can decide whether a drag has begun.
            FrameworkElement originalSource = (FrameworkElement)e.OriginalSource;

            Device_Ex dc = null;
            // The clicked element's DataContext may be some other object, such as the group, so
            // the failed cast is caught and dc stays null.
            try
            {
                dc = (Device_Ex)originalSource.DataContext;
            }
            catch { }

            // Cleared first so that a press on anything other than a device leaves no stale
            // payload from an earlier press.
            _selItemToDrop = null;
            if (dc != null)
            {
                // Position relative to the root element, matching the GetPosition(null) call in
                // the move handler.
                startPointStore = e.GetPosition(null);
                _selItemToDrop = dc;
            }
        }
        /// <summary>
        /// DevicesToAddList drag action onto ChildrensList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private Device_Ex _selItemToDrop = new Device_Ex();
        /// <summary>
        /// Starts a drag of the pressed device once the mouse has moved far enough with the left
        /// button down.
        /// </summary>
        private void DevicesToAddList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos = e.GetPosition(null);
            Vector diff = startPointStore - mousePos;
            // Both axes must pass their system minimum, not just one: moving 10 px sideways with
            // no vertical movement starts no drag.
            if (e.LeftButton == MouseButtonState.Pressed &&
           Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
           Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                try
                {
                    if (!isDragingStore)
                    {
                        isDragingStore = true;

                        // A drag also needs a selected list item, although the payload is the
                        // device recorded on mouse down.
                        if (this.DevicesToAddList.SelectedItem == null)
                        {
                            return;
                        }

                        DataObject dragData = new DataObject(DataFormats.FileDrop, _selItemToDrop);
                        // DoDragDrop blocks until the drop ends, so the flag below is reset only
                        // after ChildrensList_Drop has run.
                        DragDrop.DoDragDrop(DevicesToAddList, dragData, DragDropEffects.Copy);
                    }

                    isDragingStore = false;
                }
                catch { isDragingStore = false; }
            }
            isDragingStore = false;
        }

        /// <summary>
        /// Turns a dropped device into a new child of the current group, unless that device is
        /// already in the group.
        /// </summary>
        private void ChildrensList_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The payload is a Device_Ex object stored under the FileDrop format. This only
                // works inside this process, and a real file list dropped here is ignored.
                Device_Ex device = e.Data.GetData(DataFormats.FileDrop) as Device_Ex;
                // Drops whose data is not a Device_Ex, such as real file lists, fall through with
                // nothing done.
                if (device != null)
                {
                    //make sure the filter is empty
                    this.SearchChildrenByCodeText.Text = null;
                    // Clearing both boxes fires their TextChanged handlers, which refresh the
                    // children view so that the new child is not hidden by an old search.
                    this.SearchChildrenByNameText.Text = null;

                    //make sure that there is no device with said ID
                    if (TvGroup._Childrens.FirstOrDefault(i => i._DeviceID == device._ID) == null &&
                        TvGroup._DeviceID != device._ID)
                    {

                        // The child row links this group (ParentID) to the dropped device
                        // (DeviceID) under the space's company, with a fresh ID.
                        var c = new TvAdvisorLib.TvAdvisorGroup_Ex();
                        c._ID = Guid.NewGuid();
                        c._CompanyID = this.Space.PmSpace._Company._ID;
                        c._ParentID = this.TvGroup._ID;//parent
                        c._DeviceID = device._ID; //device id

                        // The factory is set here because the child's Insert runs later on a
                        // worker task.
                        c.SqlFactory = this.Space.PmSpace._SqlFactory;

                        // Name and code are copied so that ChildrensFilter and the list can show
                        // them without a lookup.
                        c._DeviceName = device._Name;
                        c._DeviceCode = device._Code;

                        // Runs without waiting; AddChildrenAsync reports its own outcome through
                        // message boxes.
                        AddChildrenAsync(this.Space, this.TvGroup, c);
                    }
                    //else display errors
                    else
                    {
                        MessageBox.Show("TV already exist in this group as parent or as child", "Add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the child on a worker task and shows it in the list at once, then takes it out
        /// again if the task reports "FAILED" or "NO_DATA".
        /// </summary>
        public async void AddChildrenAsync(TvAdvisorLib.TvAdvisorSpace space, TvAdvisorLib.TvAdvisorGroup_Ex group, TvAdvisorLib.TvAdvisorGroup_Ex children)
        {
            //try to get the data required
            /**
             * TV data has fields : data_type and data_value
             * so we need to get TV_SIZE, TV_RES_WIDTH, TV_RES_HEIGHT from data_type
             * data_value will be the TV's diagonal size and screen resolution
             * Serialize those as json into the children's data and insert it
             **/
            var result = Task<string>.Factory.StartNew(() =>
            {
                // The worker returns one of three strings: "OK", "NO_DATA" or "FAILED"; any
                // exception, including one from Insert or the sync call, yields "FAILED".
                try
                {
                    // Loads the app data rows stored for this app and the child's device.
                    var dataList = PmAppData_Ex.FindByAppPacketObjects(space.PmSpace._SqlFactory, space.MyPmApp._ID.Value, children._DeviceID.Value, false);
                    if (dataList != null)
                    {
                        if (dataList.Count > 0)
                        {
                            // All three types must be present; a device with a size and a width
                            // but no height ends as "NO_DATA", and nothing is inserted.
                            if (dataList.Find(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.TV_SIZE) != null)
                            {
                                if (dataList.Find(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH) != null)
                                {
                                    if (dataList.Find(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT) != null)
                                    {
                                        // If a type occurs more than once, Find takes the first
                                        // row of that type.
                                        var size = dataList.Find(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.TV_SIZE);
                                        var width = dataList.Find(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH);
                                        var height = dataList.Find(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT);

                                        // The stored values are copied into the JSON as they are,
                                        // with no parsing or checking.
                                        var json = BriveTec.Helpers.JsonHelper.Serialize(new TvAdvisorLib.TvAdvisorDeviceDataJson()
                                        {
                                            size = size._Value,
                                            width = width._Value,
                                            height = height._Value
                                        });

                                        children._DataJson = json;

                                        // The JSON is assigned first, so the inserted record
                                        // already carries the size and resolution.
                                        children.Insert();

                                        //submit last sync timestamp for group
                                        new BririLor.MyServices.MyServices().UpdatePositionsLastSyncTimestampFromTvAdvisorAsync(group._DeviceID.ToString(), false, space.PmSpace._Environment);

                                        return "OK";
                                    }
                                }
                            }
                        }
                    }

                    return "NO_DATA";
                }
                catch
                {
                    return "FAILED";
                }
            }
            );

            //insert to children
            this.TvGroup._Childrens.AddSorted(children);

            // The child is already in the list at this point, and it carries this flag while the
            // worker runs; the flag is cleared again on every outcome.
            children._Deleting = true;
            try
            {
                // The await resumes on the UI thread, so the list changes and message boxes below
                // run there.
                var res = await result;
                if (res == "FAILED")
                {

                    children._Deleting = false;
                    // The child is taken out of the list again because its record was not
                    // inserted, or because the add did not finish.
                    this.TvGroup._Childrens.Remove(children);

                    MessageBox.Show("Add children to group failed. Please try again", "Add children", MessageBoxButton.OK, MessageBoxImage.Hand);

                }
                else if (res == "NO_DATA")
                {

                    children._Deleting = false;
                    this.TvGroup._Childrens.Remove(children);

                    // The device lacks at least one of the three size or resolution values.
                    MessageBox.Show("Device has no data. Please go to TV Data and fill size and resolution of device", "Add children", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                }
            }
            finally
            {
                // Also covers the "OK" path, where the child stays in the list.
                children._Deleting = false;
            }
        }

        /// <summary>
        /// Remove children ContextMenu Click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChildrensCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens without a selection apart from the hint message.
            if (this.ChildrensList.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Remove selected TVs from group?", "Remove", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    var items = new List<TvAdvisorLib.TvAdvisorGroup_Ex>();

                    // The selected items are copied into a list, because RemoveChildrenAsync later
                    // removes them from the collection the selection reflects.
                    foreach (TvAdvisorLib.TvAdvisorGroup_Ex item in this.ChildrensList.SelectedItems)
                    {
                        items.Add(item);
                    }

                    if (items.Count > 0)
                    {
                        RemoveChildrenAsync(this.Space, this.TvGroup, items);
                    }

                }
            }
            else
            {
                MessageBox.Show("Please first select TVs to remove from group.", "Remove", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// Remove children 
        /// </summary>
        /// <param name="space"></param>
        /// <param name="group"></param>
        /// <param name="items"></param>
        public async void RemoveChildrenAsync(TvAdvisorLib.TvAdvisorSpace space, TvAdvisorLib.TvAdvisorGroup_Ex group, List<TvAdvisorLib.TvAdvisorGroup_Ex> items)
        {
            //try to delete
            var result = Task<bool>.Factory.StartNew(() =>
            {
                // Any exception from a Delete or from the sync call makes the task return false.
                try
                {
                    foreach (var item in items)
                    {
                        // Each child deletes its own record, in selection order.
                        item.Delete();
                    }

                    //submit last sync timestamp for group
                    new BririLor.MyServices.MyServices().UpdatePositionsLastSyncTimestampFromTvAdvisorAsync(group._DeviceID.ToString(), false, space.PmSpace._Environment);

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            );

            // The group carries this flag while the deletions run, and the finally block clears it
            // whatever the outcome.
            group._LoadingChildrens = true;
            try
            {
                var res = await result;
                // On failure the list is left as it was, even if some records were deleted before
                // the exception.
                if (!res)
                {
                    MessageBox.Show("Remove TVs from group failed. Please try again", "Remove", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // Children leave the list only after every Delete has returned.
                    foreach (var item in items)
                    {
                        this.TvGroup._Childrens.Remove(item);
                    }
                }
            }
            finally
            {
                group._LoadingChildrens = false;
            }
        }
    }
}

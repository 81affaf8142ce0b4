/*
 * Lets the user edit per-store, per-device detail values. The user picks either one store and
 * several devices, or one device and several stores, then loads the matching rows into a grid
 * whose text-box columns are built at run time. All shared state lives on the Workspace taken from
 * DataContext: the branch and device lists with their selection flags, the current rows
 * (_BdDetailsList) and a baseline copy (_BdDetailsListOld) used to detect edits. Loading and
 * saving run Workspace methods on background tasks and update the UI when they finish. Edits are
 * compared against the baseline while typing, and pressing Enter saves that single cell.
 */
namespace BriveTec
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using MahApps.Metro.Controls;
    using BririLor;
    #endregion

    /// <summary>
    /// Lets users manage BranchDeviceDetails objects for a given branch or device.
    /// </summary>
    public partial class BranchDeviceDetailsControl : UserControl
    {
        #region Fields

        // Reference to the workspace in this application's resources.
        private Workspace Space { get { return DataContext as Workspace; } }

        //--------------------------------------
        // First Load flags
        //--------------------------------------
        private bool firstComboStoreGroupSelection = true;
        /// <summary>
        /// Both combo flags are true until the first time the placeholder entry (index 0) is
        /// selected. On that first reset the watermark visibility is left alone and the flag is
        /// cleared; on later resets the watermark is shown.
        /// </summary>
        private bool firstComboDeviceGroupSelection = true;
        /// <summary>
        /// Set the first time tab index 2 is shown, so the butler "all stores" checkbox state is
        /// computed only once per control instance.
        /// </summary>
        private bool ButlerTabAllCheckBoxResolved = false;
        /// <summary>
        /// Set the first time tab index 1 is shown, so the import control's init() runs only once.
        /// </summary>
        private bool ImportTabResolved = false;
        #endregion
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public BranchDeviceDetailsControl()
        {
            // InitializeComponent has to run before any named element or XAML resource
            // (BranchesVS, DevicesVS, BdDetailsListVs) is used.
            this.InitializeComponent();

            //----------------------------------
            // Init events
            //----------------------------------
            this.Loaded -= BranchDeviceDetailsControl_Loaded;
            // Removing the handler before adding it keeps exactly one Loaded subscription.
            this.Loaded += BranchDeviceDetailsControl_Loaded;

        }
        /// <summary>
        /// DataContext may not be a Workspace yet when the constructor runs, so the workspace
        /// subscription waits for Loaded. Loaded can fire again when the control re-enters the
        /// visual tree, and the -=/+= pair keeps one handler on the workspace. If Space is null
        /// here, no subscription is made.
        /// </summary>
        private void BranchDeviceDetailsControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Space != null)
            {
                Space.PropertyChanged -= Space_PropertyChanged;
                Space.PropertyChanged += Space_PropertyChanged; ;
            }
        }
        /// <summary>
        /// Only the "_ImportBdDetailsFinished" notification matters here. When the flag has turned
        /// true, the grid reloads with showMsg false, so an incomplete selection is skipped without
        /// a message box.
        /// </summary>
        private void Space_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Notification for BranchDeviceDetails Table have finish update from Import process
            if (e.PropertyName == "_ImportBdDetailsFinished")
            {
                if (Space._ImportBdDetailsFinished)
                    LoadData(false);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Init function.
        /// </summary>
        public void init()
        {
            // Requires DataContext to be a Workspace; Space is dereferenced without a null check.
            // Setting RadioByStore below raises RadioByStore_Checked when it was not already
            // checked, and that handler resets every selection flag and the layout to by-store
            // mode. So after init the control always starts in by-store mode with editing off.
            Space.SendPropertyChanged("_ShowDeleteButlerPrices");
            // By default the Edit checkbox is unchecked
            EditCheckBox.IsChecked = false;
            // By default option 'Gy Stores' is checked
            RadioByStore.IsChecked = true;

            //-------------------------
            // Dynammic Columns Creation
            //-------------------------
            if (Space._BdDetailsColumns != null && Space._BdDetailsColumns.Count > 0)
            {
                // One GridViewColumn is appended per entry in _BdDetailsColumns, after the columns
                // declared in XAML. Nothing is removed first, so each call adds the entries'
                // columns again.
                foreach (CompanyBranchDeviceColumn_Ex c in Space._BdDetailsColumns)
                {
                    // The header shows _DetailName. The column is 120 wide and the text box 100,
                    // which leaves a margin inside each cell.
                    GridViewColumn gvc = new GridViewColumn();
                    gvc.Header = c._DetailName;
                    gvc.Width = 120;

                    // The cell template is built in code with a FrameworkElementFactory. Each
                    // realized row gets its own TextBox from it, with its DataContext set to that
                    // row's BranchDeviceDetail_Ex.
                    DataTemplate dt = new DataTemplate();
                    FrameworkElementFactory textBoxFactory = new FrameworkElementFactory(typeof(TextBox));
                    // FindResource throws if the style key is not found in the control's resource
                    // scope.
                    textBoxFactory.SetValue(TextBox.StyleProperty, this.FindResource("TextBoxStyleForEditWithRedBorder"));

                    // _Detail is used as the property path on the row object. The same name is
                    // stored in Tag below, and the change and save handlers read Tag to find that
                    // property again by reflection.
                    Binding _txtBinding = new Binding(c._Detail);
                    // Pushes each keystroke into the row object instead of waiting for the box to
                    // lose focus, so the row already holds the typed text when it is compared and
                    // saved.
                    _txtBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                    textBoxFactory.SetBinding(TextBox.TextProperty, _txtBinding);
                    textBoxFactory.SetValue(TextBox.WidthProperty, 100.0);
                    textBoxFactory.SetValue(TextBox.TagProperty, c._Detail);

                    textBoxFactory.RemoveHandler(TextBox.KeyUpEvent, new KeyEventHandler(TxtBox_KeyUp));
                    // KeyUp commits a cell when Enter is pressed. TextChanged drives the red
                    // border and the status text. The RemoveHandler calls run on a freshly created
                    // factory.
                    textBoxFactory.AddHandler(TextBox.KeyUpEvent, new KeyEventHandler(TxtBox_KeyUp));
                    textBoxFactory.RemoveHandler(TextBox.LostFocusEvent, new RoutedEventHandler(TxtBox_LostFocus));
                    textBoxFactory.AddHandler(TextBox.LostFocusEvent, new RoutedEventHandler(TxtBox_LostFocus));
                    textBoxFactory.RemoveHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(TextBox_TextChanged));
                    textBoxFactory.AddHandler(TextBox.TextChangedEvent, new TextChangedEventHandler(TextBox_TextChanged));

                    // Assigning the factory as the VisualTree makes every generated cell an
                    // instance of this styled, bound, handler-wired TextBox.
                    dt.VisualTree = textBoxFactory;
                    gvc.CellTemplate = dt;

                    // Columns are added in the order of _BdDetailsColumns.
                    DataListGridView.Columns.Add(gvc);
                }
            }
        }
        /// <summary>
        /// Selection change on branch group filter
        /// Default OptionsKey cannot be used.
        /// Add filter of Stores.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //------------------------
            // Display small water mark if default Option selected
            //------------------------
            if (StoresFilterCombo.SelectedItem != null)
            {
                // Index 0 is a placeholder entry and cannot stay selected. Setting the index to -1
                // raises SelectionChanged again with SelectedItem null. That nested call takes the
                // else branch below, which clears the selection flag on every branch.
                if (StoresFilterCombo.SelectedIndex == 0) 
                {
                    StoresFilterCombo.SelectedIndex = -1;
                    // On the first placeholder reset, the watermark keeps whatever visibility the
                    // layout code gives it.
                    if (firstComboStoreGroupSelection == false)
                        StoreGroupFilterWaterMarkText.Visibility = Visibility.Visible;
                    else
                        firstComboStoreGroupSelection = false;
                    // Show first option water mark -> non seleted value
                }
                else
                    StoreGroupFilterWaterMarkText.Visibility = Visibility.Hidden;
                // Hide first option water mark -> value not selected
            }
            //----------------------------
            // Selection Stores
            //----------------------------
            if (StoresFilterCombo.SelectedItem != null)
            {
                // Marks, without clearing anything first, every branch in the current view whose
                // _ID appears among the group's _MyItems._ItemID values. So choosing several
                // groups in turn adds them together. Example: group items {3, 7} and visible
                // branches 3, 5, 7 give 3 and 7 marked, while 5 keeps its previous flag.
                PmGroup_Ex pmGroupSelected = StoresFilterCombo.SelectedItem as PmGroup_Ex;
                if (pmGroupSelected != null && pmGroupSelected._MyItems != null)
                {
                    CollectionViewSource branchesVS = this.FindResource("BranchesVS") as CollectionViewSource;
                    if (branchesVS != null)
                    {
                        ICollectionView view = branchesVS.View;
                        // Walks the collection view rather than the source list, so branches
                        // hidden by the name search are never marked by a group.
                        foreach (Branch_Ex item in view)
                        {
                            if (pmGroupSelected._MyItems.FirstOrDefault(i => i._ItemID == item._ID) != null)
                            {
                                item._BdDetailsSelected = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null selection comes from the placeholder reset or from clearing the combo. It
                // deselects every branch in the workspace, including those hidden by the search
                // filter.
                Space._Branches.ToList().ForEach(x => x._BdDetailsSelected = false);
            }
        }
        /// <summary>
        /// Launch search of branch in listview
        /// Searchin Name
        /// </summary>
        private void tbBranchSearchTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // BranchesVS is the view the store list shows. The filter delegate is installed on
            // first use and re-evaluated on each keystroke.
            CollectionViewSource branchesVS = this.FindResource("BranchesVS") as CollectionViewSource;
            if (branchesVS != null)
            {
                ICollectionView view = branchesVS.View;
                if (view != null)
                {
                    if (view.Filter != BranchFilter)
                        view.Filter = BranchFilter;
                    // Refresh re-runs BranchFilter over every branch using the current search
                    // text.
                    view.Refresh();
                }
            }
            // Opens the store drop-down so the filtered list is visible while typing.
            StoresDropDown.IsOpen = true;
        }
        /// <summary>
        /// Filter
        /// Filter branch name
        /// </summary>
        private bool BranchFilter(object item)
        {
            // Empty search text lets every branch through.
            if (string.IsNullOrEmpty(tbBranchSearchTxt.Text))
                return true;

            // Matching is a case-insensitive substring search on _Name, so "ma" matches "Main
            // Street". A branch with an empty name is hidden whenever any search text is present.
            Branch_Ex i = (item as Branch_Ex);
            string text = tbBranchSearchTxt.Text;
            if (!string.IsNullOrEmpty(i._Name))
                if (i._Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;

            return false;
        }
        /// <summary>
        /// Checking all stores if option selected
        /// </summary>
        private void SelectAllBranchesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Only branches that pass the current view filter are checked, so "select all" after
            // typing a search term selects just the matches.
            CollectionViewSource branchesVS = this.FindResource("BranchesVS") as CollectionViewSource;
            if (branchesVS != null)
            {
                ICollectionView view = branchesVS.View;
                foreach (Branch_Ex item in view)
                    item._BdDetailsSelected = true;
            }
        }
        /// <summary>
        /// unChecking all stores if options unselected
        /// </summary>
        private void SelectAllBranchesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Like the check handler, this only clears branches visible in the filtered view;
            // hidden branches keep their flags.
            CollectionViewSource branchesVS = this.FindResource("BranchesVS") as CollectionViewSource;
            if (branchesVS != null)
            {
                ICollectionView view = branchesVS.View;
                foreach (Branch_Ex item in view)
                    item._BdDetailsSelected = false;
            }
        }
        /// <summary>
        /// Launch Search of devices
        /// Code and Name
        /// </summary>
        private void tbDeviceSearchTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same pattern as the branch search, applied to the DevicesVS view and the devices
            // drop-down.
            CollectionViewSource devicesVS = this.FindResource("DevicesVS") as CollectionViewSource;
            if (devicesVS != null)
            {
                ICollectionView view = devicesVS.View;
                if (view != null)
                {
                    if (view.Filter != DeviceFilter)
                        view.Filter = DeviceFilter;
                    view.Refresh();
                }
            }
            // Opens the device drop-down so the filtered devices are visible while typing.
            DevicesDropDown.IsOpen = true;
        }
        /// <summary>
        /// Filter Search Code/Name
        /// In ActiveDevice only
        /// </summary>
        private bool DeviceFilter(object item)
        {
            // Reads _Active.Value for the item. Inactive devices never pass, even when the search
            // text is empty.
            if (string.IsNullOrEmpty(tbDeviceSearchTxt.Text) && (item as Device_Ex)._Active.Value)
                return true;
            // filtering
            Device_Ex i = (item as Device_Ex);
            string text = tbDeviceSearchTxt.Text;
            // An active device passes when the text is a case-insensitive substring of either
            // _Name or _Code. Example: text "ab" matches name "Lab" even if the code is "X1".
            if (i._Active.Value)
            {
                if (!string.IsNullOrEmpty(i._Name))
                    if (i._Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
                if (!string.IsNullOrEmpty(i._Code))
                    if (i._Code.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        return true;
            }
            return false;
        }
        /// <summary>
        /// Selection change on device group filter
        /// Default OptionsKey cannot be used.
        /// Add filter of Devices
        /// </summary>
        private void DevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //------------------------
            // Display small water mark if default Option selected
            //------------------------
            if (DevicesFilterCombo.SelectedItem != null)
            {
                // Same placeholder handling as the stores combo: index 0 is reset to -1, and the
                // nested SelectionChanged clears every device's selection flag.
                if (DevicesFilterCombo.SelectedIndex == 0) 
                {
                    DevicesFilterCombo.SelectedIndex = -1;
                    // On the first placeholder reset, the device watermark keeps whatever
                    // visibility the layout code gives it.
                    if (firstComboDeviceGroupSelection == false)
                        DeviceGroupFilterWaterMarkText.Visibility = Visibility.Visible;
                    else
                        firstComboDeviceGroupSelection = false;
                    // Show first option water mark -> non seleted value
                }
                else
                    DeviceGroupFilterWaterMarkText.Visibility = Visibility.Hidden;
                // Hide first option water mark -> value not selected

            }
            //----------------------------
            // Selection Devices
            //----------------------------
            if (DevicesFilterCombo.SelectedItem != null)
            {
                // Adds, without clearing first, every device in the filtered view whose _ID
                // matches an item of the chosen group.
                PmGroup_Ex pmGroupSelected = DevicesFilterCombo.SelectedItem as PmGroup_Ex;
                if (pmGroupSelected != null && pmGroupSelected._MyItems != null)
                {
                    CollectionViewSource devicesVS = this.FindResource("DevicesVS") as CollectionViewSource;
                    if (devicesVS != null)
                    {
                        ICollectionView view = devicesVS.View;
                        // Walks the collection view, so devices hidden by the device search or by
                        // the inactive-device rule are never marked by a group.
                        foreach (Device_Ex item in view)
                        {
                            if (pmGroupSelected._MyItems.FirstOrDefault(i => i._ItemID == item._ID) != null)
                            {
                                item._BdDetailsSelected = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null selection deselects every device in the workspace, including filtered-out
                // ones.
                Space._Devices.ToList().ForEach(x => x._BdDetailsSelected = false);
            }
        }
        /// <summary>
        /// Checking all devices if option selected
        /// </summary>
        private void SelectAllDevicesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Only devices passing DeviceFilter are checked, which excludes inactive devices once
            // the filter is installed.
            CollectionViewSource devicesVS = this.FindResource("DevicesVS") as CollectionViewSource;
            if (devicesVS != null)
            {
                ICollectionView view = devicesVS.View;
                foreach (Device_Ex item in view)
                    item._BdDetailsSelected = true;
            }
        }
        /// <summary>
        /// unChecking all devices if options unselected
        /// </summary>
        private void SelectAllDevicesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clears only the devices visible in the filtered view; hidden devices keep their
            // flags.
            CollectionViewSource devicesVS = this.FindResource("DevicesVS") as CollectionViewSource;
            if (devicesVS != null)
            {
                ICollectionView view = devicesVS.View;
                foreach (Device_Ex item in view)
                    item._BdDetailsSelected = false;
            }
        }
        /// <summary>
        /// Triggered 'By Store' radio button on 'checked'
        /// </summary>
        private void RadioByStore_Checked(object sender, RoutedEventArgs e)
        {
            //------------------------
            // multi selection is enabled for device, false for stores
            //------------------------
            foreach (Branch_Ex item in Space._Branches)
            {
                // In by-store mode the branch list is single-choice and devices are multi-choice.
                // Every selection flag on both sides is cleared so nothing carries over from the
                // other mode.
                item._BdDetailsCanSelectMultiple = false;
                item._BdDetailsSelected = false;
            }
            foreach (Device_Ex item in Space._Devices)
            {
                // Devices become multi-choice in by-store mode and start deselected.
                item._BdDetailsCanSelectMultiple = true;
                item._BdDetailsSelected = false;
            }
            //------------------------
            // reset filters
            //------------------------
            StoresFilterCombo.SelectedIndex = 0;
            // Resetting both combos to the placeholder goes through their SelectionChanged
            // handlers, which set the index to -1 and deselect everything again.
            DevicesFilterCombo.SelectedIndex = 0;
            //------------------------
            // reset visibility
            //------------------------
            SelectAllDevicesCheckBox.Visibility = System.Windows.Visibility.Visible;
            // The select-all checkbox is offered only for the multi-choice side.
            SelectAllBranchesCheckBox.Visibility = System.Windows.Visibility.Collapsed;
            //------------------------
            // boxes columns ordering
            //------------------------
            DropDownBtnTextDevices.Text = "Select Devices";
            // Button captions reflect the mode, with the plural on the multi-choice side.
            DropDownBtnTextStores.Text = "Select Store";
            // The single-choice picker sits in grid column 0 and the multi-choice picker in column
            // 2.
            Grid.SetColumn(StoresDropDown, 0);
            Grid.SetColumn(DevicesDropDown, 2);
            // Only the multi-choice side shows a group filter and its watermark. These
            // visibilities are set after the combo resets above, so they override what those
            // resets did to the watermarks.
            DevicesFilterCombo.Visibility = Visibility.Visible;
            DeviceGroupFilterWaterMarkText.Visibility = Visibility.Visible;
            StoresFilterCombo.Visibility = Visibility.Collapsed;
            // The stores watermark is collapsed last so it stays hidden while the store group
            // filter is not shown.
            StoreGroupFilterWaterMarkText.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Triggered 'By Device' radio button on 'checked'
        /// </summary>
        private void RadioByDevice_Checked(object sender, RoutedEventArgs e)
        {
            //------------------------
            // multi selection is enabled for stores, false for device
            //------------------------
            foreach (Branch_Ex item in Space._Branches)
            {
                // Mirror of by-store mode: branches become multi-choice and devices single-choice,
                // with all flags cleared.
                item._BdDetailsCanSelectMultiple = true;
                item._BdDetailsSelected = false;
            }
            foreach (Device_Ex item in Space._Devices)
            {
                // Devices become single-choice in by-device mode and start deselected.
                item._BdDetailsCanSelectMultiple = false;
                item._BdDetailsSelected = false;
            }
            //------------------------
            // reset filters
            //------------------------
            StoresFilterCombo.SelectedIndex = 0;
            // Both combos go back to the placeholder, which deselects every branch and device
            // again.
            DevicesFilterCombo.SelectedIndex = 0;
            //------------------------
            // reset visibility
            //------------------------
            SelectAllDevicesCheckBox.Visibility = System.Windows.Visibility.Collapsed;
            // The select-all checkbox is offered only on the branch side in this mode.
            SelectAllBranchesCheckBox.Visibility = System.Windows.Visibility.Visible;
            //------------------------
            // boxes columns ordering
            //------------------------
            DropDownBtnTextDevices.Text = "Select Device";
            // Captions switch so the plural is on the store side.
            DropDownBtnTextStores.Text = "Select Stores";
            // The pickers swap columns so the single-choice device picker is in column 0.
            Grid.SetColumn(StoresDropDown, 2);
            // The device picker takes column 0 in by-device mode.
            Grid.SetColumn(DevicesDropDown,0 );
            // Only the store group filter and its watermark are shown in by-device mode.
            DevicesFilterCombo.Visibility = Visibility.Collapsed;
            DeviceGroupFilterWaterMarkText.Visibility = Visibility.Collapsed;
            StoresFilterCombo.Visibility = Visibility.Visible;
            // The stores watermark is set last so it is visible while the store group filter is
            // shown.
            StoreGroupFilterWaterMarkText.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Clear all filters.
        /// </summary>
        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking a select-all box that was checked runs its Unchecked handler, which
            // deselects the visible items. The combo resets then deselect all items on both sides.
            SelectAllBranchesCheckBox.IsChecked = false;
            // Unchecking the device select-all box clears the visible devices only if it was
            // checked.
            SelectAllDevicesCheckBox.IsChecked = false;
            // Each combo reset to index 0 runs the placeholder path, which ends up deselecting
            // every branch and device.
            StoresFilterCombo.SelectedIndex = 0;
            // Resetting the device combo deselects every device the same way.
            DevicesFilterCombo.SelectedIndex = 0;
        }
        /// <summary>
        /// Load data acoording to user choice.
        /// </summary>
        private void LoadDataBtn_Click(object sender, RoutedEventArgs e)
        {
           // showMsg is true here, so an incomplete selection produces a warning instead of doing
           // nothing.
           LoadData(true);
        }
        /// <summary>
        /// Load detail list by branch or device.
        /// </summary>
        public void LoadData(bool showMsg)
        {
            //------------------------
            // Load data by store
            //------------------------
            if (RadioByStore.IsChecked.Value)
            {
                // By store needs one branch selected in lvBranches and at least one device with
                // _BdDetailsSelected set.
                if (lvBranches.SelectedItem != null
                    && Space._Devices.FirstOrDefault(i => i._BdDetailsSelected == true) != null)
                {
                    // Collects the flagged devices in workspace order, regardless of any search
                    // filter currently applied.
                    List<Device_Ex> l = new List<Device_Ex>();
                    
                    foreach (Device_Ex item in Space._Devices)
                    {
                        if (item._BdDetailsSelected)
                            l.Add(item);
                    }
                    // Calls the async overload with the device-side arguments set to null. That
                    // overload returns immediately, and loading continues in the background.
                    LoadData(Space, true, lvBranches.SelectedItem as Branch_Ex, l, null, null);
                }
                else
                {
                    // With showMsg false, as in the import-finished reload, an incomplete
                    // selection is skipped without a message.
                    if (showMsg)
                        MessageBox.Show("Please select store and devices to continue.", "Selection", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            //------------------------
            // Load data by device
            //------------------------
            else
            {
                // By device needs one device selected in lvDevices and at least one flagged
                // branch.
                if (lvDevices.SelectedItem != null
                    && Space._Branches.FirstOrDefault(i => i._BdDetailsSelected == true) != null)
                {
                    // Collects the flagged branches in workspace order, regardless of any search
                    // filter.
                    List<Branch_Ex> l = new List<Branch_Ex>();
                    
                    foreach (Branch_Ex item in Space._Branches)
                    {
                        if (item._BdDetailsSelected)
                            l.Add(item);
                    }
                    // The store-side arguments are null in this mode.
                    LoadData(Space, false, null, null, lvDevices.SelectedItem as Device_Ex, l);
                }
                else
                {
                    // Same silent skip as the by-store case when showMsg is false.
                    if (showMsg)
                    {
                        MessageBox.Show("Please select device and stores to continue.", "Selection", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
        /// <summary>
        /// Load data procedure asynchronous method.
        /// Launch data loading in task.
        /// </summary>
        public async void LoadData(Workspace _space, bool selectionByStore, Branch_Ex store, List<Device_Ex> devices, Device_Ex device, List<Branch_Ex> stores)
        {
            //--------------------
            // Create task for loading data async
            //--------------------
            Task<List<BranchDeviceDetail_Ex>> TaskLoadData = Task<List<BranchDeviceDetail_Ex>>.Factory.StartNew(() =>
            {
                // LoadBdDetailsData runs on a thread-pool thread. The task starts before the lines
                // below show the progress indicator, and _space is captured for use on that
                // thread.
                return (_space.LoadBdDetailsData(selectionByStore, store, devices, device, stores));
            }
            );
            //--------------------
            // Display loading message
            //--------------------
            EditCheckBox.IsChecked = false;
            // _LoadingBdDetailsData is raised for the duration of the load and cleared in finally.
            // The Edit checkbox is unchecked just before, which runs EditCheckBox_Unchecked over
            // the rows still in the list.
            _space._LoadingBdDetailsData = true;
            // The progress indicator is shown only after the task has already been started.
            LoadProg.Visibility = Visibility.Visible;
            try
            {
                // The await resumes on the UI thread, so the controls can be updated afterward. If
                // the task throws, the exception comes out here, and the finally block still hides
                // the progress indicator.
                List<BranchDeviceDetail_Ex> result = await TaskLoadData;
                // A null result is treated as a failed load; the existing rows stay and a message
                // is shown.
                if (result != null)
                {
                    // The query chains two separate orderby clauses. The second one (_DeviceName)
                    // becomes the main key, and because LINQ ordering is stable, store name only
                    // breaks ties. Example: (StoreB,Dev1), (StoreA,Dev2), (StoreA,Dev1) sorts to
                    // (StoreA,Dev1), (StoreB,Dev1), (StoreA,Dev2). The whole collection is
                    // replaced rather than modified.
                    Space._BdDetailsList = new ObservableCollection<BranchDeviceDetail_Ex>((from i in result orderby i._StoreName orderby i._DeviceName select i).ToList<BranchDeviceDetail_Ex>());
                }
                else
                    MessageBox.Show("Load data has failed. Please try again.", "Load data", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                //--------------------
                // Stop display of loading message
                //--------------------
                statusTxt.Text = "No changes";
                // The status text is reset to "No changes" whether the load succeeded or not.
                LoadProg.Visibility = Visibility.Collapsed;
                // The loading flag is cleared last so it is false on every exit path.
                _space._LoadingBdDetailsData = false;
            }
        }
        /// <summary>
        /// Text Changed
        /// De activate Save on unsave changes if value not changed
        /// Activate Save On Unsaved changes
        /// Activate Red Border on value modified
        ///Ks: the textbox is binded on the Old object and also on the new one ( to let the user see its changes) 
        ///     -> To ensure that the change is not permanent, a check will be done beween the old and the new to detect if changes exists
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The cell's DataContext is its row. The handler does nothing when no row is attached.
            BranchDeviceDetail_Ex bddFromUi = (sender as TextBox).DataContext as BranchDeviceDetail_Ex;

            if (bddFromUi != null)
            {
                // Tag carries the bound property name that was set when the column was built.
                string colName = (sender as TextBox).Tag.ToString();
                // Rows are matched by the (_BranchID, _DeviceID) pair. The Old list is the
                // baseline holding the values as loaded or last saved.
                BranchDeviceDetail_Ex oldBdd = Space._BdDetailsListOld.FirstOrDefault(i => i._BranchID == bddFromUi._BranchID && i._DeviceID == bddFromUi._DeviceID);
                // The current row is looked up again by the same key in _BdDetailsList.
                BranchDeviceDetail_Ex bdd = Space._BdDetailsList.FirstOrDefault(i => i._BranchID == bddFromUi._BranchID && i._DeviceID == bddFromUi._DeviceID);

                // Reflection
                PropertyInfo bddpropertyInfo = bdd.GetType().GetProperty(colName);
                // Reflection lets this single handler serve every dynamically created column.
                PropertyInfo oldpropertyInfo = oldBdd.GetType().GetProperty(colName);
                // If either row lacks the property, nothing is changed.
                if (bddpropertyInfo != null && oldpropertyInfo != null)
                {
                    object newValue = bddpropertyInfo.GetValue(bdd);
                    // An empty string counts as null on both sides. Example: baseline null and box
                    // cleared to "" compare as equal, so the border goes back to neutral.
                    if (newValue != null && newValue.ToString() == "")
                        newValue = null;

                    object oldValue = oldpropertyInfo.GetValue(oldBdd);
                    // The baseline value gets the same empty-to-null treatment.
                    if (oldValue != null && oldValue.ToString() == "")
                        oldValue = null;

                    // Values are compared by their ToString text, so baseline "12" against typed
                    // "12.0" counts as changed.
                    if ((newValue == null && oldValue != null) || (newValue != null && oldValue == null) || (newValue != null && oldValue != null && newValue.ToString() != oldValue.ToString()))
                    {
                        (sender as TextBox).BorderBrush = Brushes.Red;
                        // _HasChanges is stored per row, so the cell edited last decides the flag
                        // for the whole row.
                        bdd._HasChanges = true;
                        // The status reflects whether any row in the whole list still has changes,
                        // not just this one.
                        if (Space._BdDetailsList.FirstOrDefault(i => i._HasChanges == true) != null)
                            statusTxt.Text = "Unsaved changes";
                        else
                            statusTxt.Text = "No changes";
                    }
                    else
                    {
                        (sender as TextBox).BorderBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FFB9B9B9"));
                        // Matching the baseline again clears the row's flag and restores the
                        // neutral border brush also used after a successful save.
                        bdd._HasChanges = false;
                        // The status text is recomputed over the whole list after the row's flag
                        // changes.
                        if (Space._BdDetailsList.FirstOrDefault(i => i._HasChanges == true) != null)
                            statusTxt.Text = "Unsaved changes";
                        else
                            statusTxt.Text = "No changes";
                    }
                } 
            }
        }
        private void TxtBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter commits a cell; other keys just edit it.
            if (e.Key == Key.Return)
            {
                // The row comes from the text box's DataContext and is required before anything is
                // saved.
                BranchDeviceDetail_Ex bdd = (sender as TextBox).DataContext as BranchDeviceDetail_Ex;
                // Tag was set to the column's property name when the cell template was built.
                string parameterName = (sender as TextBox).Tag.ToString();
                if (bdd != null && parameterName != null)
                {
                    // Validates and starts the save. focus is then put back on the same box so the
                    // user can keep editing.
                    checkChangeToSave(parameterName, bdd, (sender as TextBox));
                    (sender as TextBox).Focusable = true;
                    // Keyboard focus returns to the same text box after the save is started.
                    Keyboard.Focus(sender as TextBox);
                }
            }
        }
        /// <summary>
        /// Textbox lost focus handler.
        /// </summary>
        private void TxtBox_LostFocus(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Checking changes on value before updating values on Database.
        /// </summary>
        private void checkChangeToSave(string detailName, BranchDeviceDetail_Ex bddFromUi, TextBox txtBox)
        {
            //---------------------
            // Do not save if there no change between Unsave data and Original Data
            // BDD come from the UI so it is the Unsave Changes (from textbox)
            //---------------------
            BranchDeviceDetail_Ex oldBdd = Space._BdDetailsListOld.FirstOrDefault(i => i._BranchID == bddFromUi._BranchID && i._DeviceID == bddFromUi._DeviceID);
            // bddFromUi is the row the text box shows. Both the baseline and the current row are
            // then found again by the branch/device key.
            BranchDeviceDetail_Ex bdd = Space._BdDetailsList.FirstOrDefault(i => i._BranchID == bddFromUi._BranchID && i._DeviceID == bddFromUi._DeviceID);
            // Reflection
            PropertyInfo bddpropertyInfo = bdd.GetType().GetProperty(detailName);
            PropertyInfo oldpropertyInfo = oldBdd.GetType().GetProperty(detailName);
            // If either row lacks the property, nothing is saved.
            if (bddpropertyInfo != null && oldpropertyInfo != null)
            {
                // Unlike TextBox_TextChanged, the raw values are compared here without the
                // empty-to-null step. Example: baseline null and box "" differ here;
                // detailNewValue then becomes null and a null is saved.
                object newValue = bddpropertyInfo.GetValue(bdd);
                // The baseline value is read raw from the Old row.
                object oldValue = oldpropertyInfo.GetValue(oldBdd);

                // The same ToString comparison as in TextBox_TextChanged. Equal values are not
                // saved at all.
                if ((newValue == null && oldValue != null) || (newValue != null && oldValue == null) || (newValue != null && oldValue != null && newValue.ToString() != oldValue.ToString()))
                {
                    // detailNewValue stays null when the new value is null.
                    string detailNewValue = null;
                    if (newValue != null)
                        detailNewValue = newValue.ToString();

                    // Clearing a cell saves null rather than an empty string.
                    if (detailNewValue == "")
                        detailNewValue = null;

                    //---------------------
                    // If nothing changed in the value - > Nothing to save
                    // This stuff will not update the ui if there is no change. It is logical.
                    //---------------------
                    if (detailNewValue == null)
                        saveChange(Space, bdd, detailName, detailNewValue, txtBox);
                    else
                    {
                        // Only _Price and _ButlerPrice are checked with IsNumeric. A rejected
                        // value is not saved and the red border stays.
                        if (detailName == "_Price" || detailName == "_ButlerPrice")
                        {
                            // Only a value that passes IsNumeric is saved for price columns.
                            if (detailNewValue.IsNumeric())
                                saveChange(Space, bdd, detailName, detailNewValue, txtBox);
                            else
                                MessageBox.Show("Only numeric values are allowed for prices.", "Save", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                        else
                        {
                            // Every other column is saved as plain text.
                            saveChange(Space, bdd, detailName, detailNewValue, txtBox);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Save changes on values
        /// </summary>
        public async void saveChange(Workspace _space, BranchDeviceDetail_Ex bdd, string detailName, string value, TextBox txtBox)
        {
            // The save runs on a thread-pool thread. TimeHelper.TimeInMillis is read inside the
            // lambda, when the task runs.
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                return (_space.saveBdDetail(bdd, detailName, value, TimeHelper.TimeInMillis));
            }
            );

            // Both the saving and loading flags are raised while the save is in progress.
            statusTxt.Text = "Saving ";
            // The save progress indicator is shown while the task runs.
            saveProg.Visibility = Visibility.Visible;
            // _SavingBdDetailsChanges is raised for the duration of the save.
            _space._SavingBdDetailsChanges = true;
            // _LoadingBdDetailsData is raised too, and both are cleared in finally.
            _space._LoadingBdDetailsData = true;
            try
            {
                // The result string selects one of three paths: "OK", "OTHER_CHANGES", or anything
                // else, including null, which is treated as a failure.
                string result = await t;
                // "OK" is the only result that updates the baseline.
                if (result == "OK")
                {
                    //--------------------------
                    // This part is for matching changes done trhough Async EF processing in Data Base and changes done in Ui
                    // Matching BDD in Old BDD objects and and BDD to ensure that data are the same in UI (textBox) and in Data BAse
                    // Doing that enables the system to diplay retro-compliant data in textBoxes when doing a 'Save Success'
                    //---------------------
                    BranchDeviceDetail_Ex oldBdd = Space._BdDetailsListOld.FirstOrDefault(i => i._BranchID == bdd._BranchID && i._DeviceID == bdd._DeviceID);
                    // The saved value becomes the new baseline so later comparisons treat it as
                    // unchanged. It is passed as a string or null, so the property has to accept
                    // that type.
                    PropertyInfo oldpropertyInfo = oldBdd.GetType().GetProperty(detailName);
                    // The baseline property is set through reflection with the saved value.
                    oldpropertyInfo.SetValue(oldBdd,value , null);

                    // Raises a change notification for _MyTimestamp so bindings read the row's
                    // timestamp again.
                    bdd.SendPropertyChanged("_MyTimestamp");
                    // The cell border goes back to the neutral brush.
                    txtBox.BorderBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#FFB9B9B9"));
                    // The row's change flag is cleared.
                    bdd._HasChanges = false;
                    // The status becomes "Unsaved changes" while any other row still has changes.
                    if (Space._BdDetailsList.FirstOrDefault(i => i._HasChanges == true) != null)
                        statusTxt.Text = "Unsaved changes";
                    else
                        statusTxt.Text = "No changes";
                }
                else if (result == "OTHER_CHANGES")
                {
                    // Another user changed the row. The row on screen is replaced instead of being
                    // saved over.
                    MessageBox.Show("Another user have made changes. Data will automatically reloaded.", "Save", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                    //------------------
                    // REplace on BDD
                    //------------------
                    // Workaround for modification of TimeStamp:  Remove Object from ObservableCollection and re-attach and fetch from Data Base up-to-date timestamp
                    // Displaying changes done the user who modifed data
                    //
                    // 1) Remove object from observable collection of BD Details
                    BranchDeviceDetail_Ex bdd2Replace = Space._BdDetailsList.FirstOrDefault(i => i._BranchID == bdd._BranchID.Value && i._DeviceID == bdd._DeviceID.Value);
                    // The current row is found by the non-null branch and device IDs and removed
                    // from the collection.
                    Space._BdDetailsList.Remove(bdd2Replace);

                    // If the workspace supplies a replacement row, it is appended; otherwise the
                    // row simply leaves the list.
                    if (Space._BdDetailToUpdateInUiWithChanges != null)
                        Space._BdDetailsList.Add(Space._BdDetailToUpdateInUiWithChanges);

                    // The list is copied so it can be sorted again.
                    List<BranchDeviceDetail_Ex> _l = Space._BdDetailsList.ToList();

                    // Uses the same device-then-store ordering as the load, and replaces the
                    // collection so the new row appears in its sorted place.
                    Space._BdDetailsList = new ObservableCollection<BranchDeviceDetail_Ex>((from i in _l orderby i._StoreName orderby i._DeviceName select i).ToList<BranchDeviceDetail_Ex>());

                    // The status is recomputed over the rebuilt list.
                    if (Space._BdDetailsList.FirstOrDefault(i => i._HasChanges == true) != null)
                        statusTxt.Text = "Unsaved changes";
                    else
                        statusTxt.Text = "No changes";
                }
                else
                {
                    // Any other result leaves the row, the baseline and the red border as they
                    // were.
                    MessageBox.Show("Save has failed. Please try again.", "Save", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            finally
            {
                // Hidden rather than Collapsed, so the indicator's layout space is kept. Both
                // workspace flags are cleared on every exit path.
                saveProg.Visibility = Visibility.Hidden;
                // The saving flag is cleared in finally.
                _space._SavingBdDetailsChanges = false;
                // The loading flag raised by this save is cleared in finally.
                _space._LoadingBdDetailsData = false;
            }
        }
        /// <summary>
        /// Selection on Tabs changed - per tab flags
        /// Configuration relative to tabs to optimize time.
        /// </summary>
        private void TabsControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //-------------------
            // Show Import tab control
            //-------------------
            if (TabsControl.SelectedIndex == 1 && ImportTabResolved == false)
            {
                // SelectionChanged bubbles up from nested lists and combos, so this handler runs
                // often. Setting the flag before the work limits the import control's init to the
                // first visit of tab 1.
                ImportTabResolved = true;
                // The import control's init runs here only on that first visit.
                branchDeviceDetailsImportControl.init();
            }
            //-------------------
            // Set check box 'For ALL' for user Right butler pricing
            //-------------------
            if (TabsControl.SelectedIndex == 2 && ButlerTabAllCheckBoxResolved == false)
            {
                // The flag is set before the work so the checkbox state is computed on the first
                // visit of tab 2 only.
                ButlerTabAllCheckBoxResolved = true;
                // The "all" checkbox is checked only when every branch's _ButlerPriceRight is
                // true. Example: with three branches and one false, it is left unchecked.
                if (Space._Branches.FirstOrDefault(i => !i._ButlerPriceRight.Value) != null)
                    butlerPricingRigthsControl.SelectAllStoresCheckBox.IsChecked = false;
                else
                    butlerPricingRigthsControl.SelectAllStoresCheckBox.IsChecked = true;
            }
        }
        /// <summary>
        /// On Checked/UnChecked 'Edit'CheckBox:
        /// Enable/Disable textBoxes
        /// </summary>
        private void EditCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Sets _CanEdit on every row currently loaded. Rows loaded later are not affected
            // until the box is toggled again.
            foreach (BranchDeviceDetail_Ex item in Space._BdDetailsList)
            {
                // Each loaded row becomes editable.
                item._CanEdit = true;
            }
        }
        /// <summary>
        /// On Checked/UnChecked 'Edit'CheckBox:
        /// Enable/Disable textBoxes
        /// </summary>
        private void EditCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clears _CanEdit on every row currently loaded. LoadData also unchecks the box before
            // a load, which runs this handler.
            foreach (BranchDeviceDetail_Ex item in Space._BdDetailsList)
            {
                // Each loaded row becomes read-only.
                item._CanEdit = false;
            }
        }
        /// <summary>
        /// Selection change in branch list wiww launch close of Branch drop down button
        /// Actual choice is done.
        /// </summary>
        private void lvBranches_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // In by-store mode the branch choice is single, so picking one closes the drop-down.
            // In by-device mode it stays open.
            if (RadioByStore.IsChecked.Value)
                StoresDropDown.IsOpen = false;
        }
        /// <summary>
        /// Selection change in device list wiww launch close of Branch drop down button
        /// Actual choice is done.
        /// </summary>
        private void lvDevices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // In by-device mode the device choice is single, so picking one closes the drop-down.
            if (RadioByDevice.IsChecked.Value)
                DevicesDropDown.IsOpen = false;
        }
        /// <summary>
        /// Text Changed Store search
        /// </summary>
        private void storeSearchTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Both grid search boxes share one view, and the view holds a single Filter delegate.
            // The box edited last installs its own predicate, so only that box's text filters the
            // rows.
            CollectionViewSource BdDetailsListVs = this.FindResource("BdDetailsListVs") as CollectionViewSource;
            if (BdDetailsListVs != null)
            {
                ICollectionView view = BdDetailsListVs.View;
                if (view != null)
                {
                    // The store predicate is installed if the other predicate was active.
                    if (view.Filter != BdDetailsStoreFilter)
                        view.Filter = BdDetailsStoreFilter;
                    // Refresh re-runs the store predicate over all rows.
                    view.Refresh();
                }
            }
        }
        /// <summary>
        /// Store Filter
        /// </summary>
        private bool BdDetailsStoreFilter(object item)
        {
            // When both boxes are empty, every row passes.
            if (string.IsNullOrEmpty(storeSearchTxt.Text) && string.IsNullOrEmpty(deviceSearchTxt.Text))
                return true;

            // Each row is cast to BranchDeviceDetail_Ex.
            BranchDeviceDetail_Ex i = (item as BranchDeviceDetail_Ex);
            string text = storeSearchTxt.Text;
            // Matches a case-insensitive substring of _StoreName. An empty store text with a
            // non-empty device text matches every row that has a store name, because an empty
            // string is found at index 0.
            if (!string.IsNullOrEmpty(i._StoreName))
                if (i._StoreName.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;

            // Rows with an empty store name are hidden once either box has text.
            return false;
        }
        /// <summary>
        /// Text Changed Device search
        /// </summary>
        private void deviceSearchTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Installs the device predicate, replacing the store predicate if it was active.
            CollectionViewSource BdDetailsListVs = this.FindResource("BdDetailsListVs") as CollectionViewSource;
            if (BdDetailsListVs != null)
            {
                ICollectionView view = BdDetailsListVs.View;
                if (view != null)
                {
                    // The device predicate replaces the other one only when it is not already
                    // active.
                    if (view.Filter != BdDetailsDeviceFilter)
                        view.Filter = BdDetailsDeviceFilter;
                    // Refresh re-runs the device predicate over all rows.
                    view.Refresh();
                }
            }
        }
        /// <summary>
        /// Device Filter
        /// </summary>
        private bool BdDetailsDeviceFilter(object item)
        {
            // Empty text in both boxes lets every row through.
            if (string.IsNullOrEmpty(storeSearchTxt.Text) && string.IsNullOrEmpty(deviceSearchTxt.Text))
                return true;

            // Each row is cast to BranchDeviceDetail_Ex.
            BranchDeviceDetail_Ex i = (item as BranchDeviceDetail_Ex);
            string text = deviceSearchTxt.Text;
            // Matches against _DeviceNameCode, case-insensitively. An empty device text with a
            // non-empty store text passes every row that has a value there.
            if (!string.IsNullOrEmpty(i._DeviceNameCode))
                if (i._DeviceNameCode.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;

            // Rows with an empty _DeviceNameCode are hidden once either box has text.
            return false;
        }
        /// <summary>
        /// Clearing existing prices in List
        /// </summary>
        private void DeleteButlerPricesBtn_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is cleared unless the user answers Yes.
            if (MessageBox.Show("Are you sure you want to clear butler prices of items in list?", "Clear Butler Prices", MessageBoxButton.YesNo, MessageBoxImage.Question) == (MessageBoxResult.Yes))
            {
                //to get values in butler textbox
                var descendentsTextBox = FindVisualChildren<TextBox>(this).Where(x => x.Tag != null && x.Tag.ToString() == "_ButlerPrice");

                // Only _ButlerPrice text boxes present in the visual tree at click time are
                // reached, found by their Tag.
                foreach (var txt in descendentsTextBox)
                {
                    // Text boxes without a row DataContext are skipped.
                    BranchDeviceDetail_Ex bdd = txt.DataContext as BranchDeviceDetail_Ex;
                    // The property name comes from Tag, which always equals "_ButlerPrice" here.
                    string parameterName = txt.Tag.ToString();
                    if (bdd != null && parameterName != null)
                    {
                        // Clearing the text pushes null into the row through the binding, so the
                        // following check sees the cleared value.
                        txt.Text = null;
                        // Each cleared cell that differs from its baseline starts its own save.
                        // The saves are not awaited and may finish in any order; unchanged cells
                        // start none.
                        checkChangeToSave(parameterName, bdd, txt);
                        // Each cleared box is made focusable so it can take keyboard focus.
                        txt.Focusable = true;
                        // Keyboard focus moves from box to box as they are cleared, ending on the
                        // last one.
                        Keyboard.Focus(txt);
                    }
                }
            }
        }
        /// <summary>
        /// To get values in butler textbox
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            // A null root yields an empty sequence.
            if (depObj != null)
            {
                // Depth-first and pre-order: a matching element is yielded before its own
                // descendants, and the search continues inside matched elements too. Example: Grid
                // > [TextBox A, Border > TextBox B] yields A, then any T inside A, then B.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    // Each visual child is checked and then searched recursively.
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        // A child of type T is yielded before its own descendants are searched.
                        yield return (T)child;
                    }

                    // Every child is searched recursively, whether it matched or not.
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        // Matches from deeper levels are passed up through each enclosing call.
                        yield return childOfChild;
                    }
                }
            }
        }

        #endregion
    }
}

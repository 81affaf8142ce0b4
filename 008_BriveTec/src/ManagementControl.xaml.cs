/*
 * Drives a WPF management panel bound to a BririLor.Workspace through its DataContext, where users
 * create, rename and delete categories, spots, stores and devices, delete several kinds of users,
 * import devices from Excel files and activate or deactivate devices. Data for each tab is loaded
 * lazily from Workspace when the tab is selected or the user logs in, gated by per-list resolved
 * and loading flags. Most actions share one shape: a click handler validates Workspace input
 * fields, then an async void method runs the blocking Workspace call on a thread-pool task and
 * sets a busy flag. After the await it is back on the UI thread, where it updates Workspace
 * collections and raises SendPropertyChanged for every list that shows the changed data.
 * Workspace's PropertyChanged is also watched to mirror import progress into the progress controls
 * through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Resources;

using PersistentLib;
using BririLor;
using System.Threading.Tasks;
using System.Windows.Markup;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for ManagementControl.xaml
    /// </summary>
    public partial class ManagementControl : UserControl
    {
        /// <summary>
        /// Reads DataContext on every access and yields null when the DataContext is not a
        /// BririLor.Workspace; most handlers below dereference it without a null check, so they
        /// rely on the control being bound to a Workspace before any user interaction.
        /// </summary>
        public BririLor.Workspace Space { get { return DataContext as BririLor.Workspace; } }

        public ManagementControl()
		{
            InitializeComponent();
            // Subscribing to the workspace waits for Loaded because DataContext is commonly
            // inherited from the parent element and may not be available yet while the constructor
            // runs.
            this.Loaded += ManagementControl_Loaded;
        }

        private void ManagementControl_Loaded(object sender, RoutedEventArgs e)
        {
            // If no Workspace is bound when Loaded fires, nothing is subscribed and neither
            // progress nor login changes are mirrored until a later Loaded finds one.
            if (Space != null)
            {
                // Removing before adding keeps exactly one subscription: WPF raises Loaded again
                // each time the control re-enters the visual tree, and a plain += would then
                // attach the handler a second time and run every update twice.
                Space.PropertyChanged -= Space_PropertyChanged;
                Space.PropertyChanged += Space_PropertyChanged;
            }
        }

        /// <summary>
        /// Routes Workspace notifications by comparing the property name string; the names must
        /// match exactly what Workspace raises, and any other name is ignored. Each UI update goes
        /// through Dispatcher.Invoke because the notifications may arrive from a worker thread,
        /// such as the tasks started below, and WPF controls may only be touched on their own
        /// thread. Invoke is synchronous, so the raising thread waits until the control has been
        /// updated.
        /// </summary>
        private void Space_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "_ImportProgress")
            {
                // This does not block forever during an import: the UI thread is not stuck but
                // suspended at an await in ImportDevicesAsync, so it is free to run the queued
                // delegate.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The bar's Value is set directly rather than bound, so the bar's Minimum and
                    // Maximum decide how _ImportProgress is scaled on screen.
                    ImportProgressBar.Value = Space._ImportProgress;
                }));
            }
            if (e.PropertyName == "_ImportProgressPerc")
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The percentage arrives from Workspace already as text and is shown
                    // unchanged.
                    ImportProgressPerc.Text = Space._ImportProgressPerc;
                }));
            }
            if(e.PropertyName == "_ImportProgressTxt")
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ImportProgressTxt.Text = Space._ImportProgressTxt;
                }));
            }
            // The tabs left selected at logout load for the next login as they do when selected.
            if (e.PropertyName == "_LogedIn")
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // A change to logged-out does nothing here. Passing null for sender and e is
                    // valid because neither tab handler reads them; they only look at which tab is
                    // selected and at the Workspace flags, so a list already resolved is not
                    // loaded again.
                    if (Space._LogedIn)
                    {
                        TabsControl_SelectionChanged(null, null);
                        UsersTabsControl_SelectionChanged(null, null);
                    }
                }));
            }
        }

        /// <summary>
        /// Loads each main tab's data lazily, at most once: a tab starts its Workspace load only
        /// while its _...Resolved flag is false and, for the asynchronous loaders, while its
        /// _Loading... flag is false, so reselecting a tab during a load does not start a parallel
        /// one. The else-if chain fits a TabControl having a single selected tab. SelectionChanged
        /// is a bubbling routed event, so selection changes from lists or combo boxes inside these
        /// tabs also reach this handler; since it ignores sender and e, such events only repeat the
        /// flag checks.
        /// </summary>
        private void TabsControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (DefaultContentTab.IsSelected && !Space._DefaultContentTemplateResolved)
            {
                // This tab's load is handed to the embedded defaultContentControl instead of to
                // Workspace, and only the resolved flag gates it.
                defaultContentControl.LoadDefaultContent();
            }
            else if (DeviceSettingsTab.IsSelected && !Space._SettingsResolved && !Space._LoadingSettings)
            {
                Space.LoadAsyncSettings(false);
            }
            else if (StoreHoursTab.IsSelected && !Space._StoreHoursResolved && !Space._LoadingStoreHours)
            {
                Space.LoadAsyncStoreHours();
            }
            else if (VideoWallTab.IsSelected && !Space._VideoWallsResolved && !Space._LoadingVideoWalls)
            {
                Space.LoadAsyncVideoWalls();
            }
            else if (EmployeeTab.IsSelected && !Space._EmployeesResolved && !Space._LoadingEmployees)
            {
                Space.LoadAsyncEmployees();
            }
        }

        /// <summary>
        /// Same lazy, flag-gated loading as the main tabs, for the user lists. A programmatic
        /// selection, such as the one made in SupervisorUsersTab_IsVisibleChanged, raises
        /// SelectionChanged too and can start a load here.
        /// </summary>
        private void UsersTabsControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (StoreUsersTab.IsSelected && !Space._BranchUsersResolved && !Space._LoadingBranchUsers)
            {
                Space.LoadStoreUsersAsync();
            }
            else if (ButlerUsersTab.IsSelected && !Space._ButlerUsersResolved && !Space._LoadingButlerUsers)
            {
                Space.LoadButlerUsersAsync();
            }
            else if (SupervisorUsersTab.IsSelected && !Space._CountryUsersResolved && !Space._LoadingCountryUsers)
            {
                Space.LoadCountryUsersAsync();
            }
            else if (DevicesReportUsersTab.IsSelected && !Space._LoadingWeldevikReportPersons && !Space._WeldevikReportPersonsResolved)
            {
                Space.LoadWeldevikReportPersonsAsync();
            }
        }

        #region Categories
        private void SaveCategoryBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveCategory();
        }

        /// <summary>
        /// Validates on the UI thread before any background work. Only a null or empty
        /// _CategoryName is rejected, so a whitespace-only name reaches SaveCategory, unlike the
        /// edit paths, which trim before checking.
        /// </summary>
        private void SaveCategory()
        {
            if (Space._CategoryName != null && Space._CategoryName != "")
            {
                SaveCategoryAsync(Space);
            }
            else
            {
                MessageBox.Show("Please fill Category name.", "Save Category", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Runs Workspace.SaveCategory on a thread-pool task; the code after the await resumes on
        /// the UI thread because the call starts from a click handler, which is what allows
        /// touching _Categories and showing message boxes there. The parameter shadows the Space
        /// property, so everything here acts on the passed workspace. As async void it cannot be
        /// awaited by callers, and an exception from SaveCategory is rethrown at the await and goes
        /// to the dispatcher's unhandled-exception handling after finally runs.
        /// </summary>
        public async void SaveCategoryAsync(Workspace Space)
        {
            Task<Category_Ex> t = Task<Category_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveCategory();
            });
            // The busy flag is raised after the task has been started, so the save may already be
            // running when the processing indicator appears; finally lowers it on every outcome,
            // exceptions included.
            Space._SavingCategory = true;//wantToShowProcessing
            try
            {
                Category result = await t;

                // The result encodes three outcomes: null means the save failed, a category
                // without _ID means the name already exists, and a category with an _ID is the
                // newly stored row.
                if (result != null)
                {
                    if (result._ID.HasValue)
                    {
                        // The new category is added to the existing collection and _Categories is
                        // re-announced; clearing _CategoryName afterwards empties the input for
                        // the next entry.
                        Space._Categories.Add(result as Category_Ex);
                        Space._Categories.OrderBy(i => i._Name);
                        Space.SendPropertyChanged("_Categories");
                        Space._CategoryName = "";
                    }
                    else
                    {
                        // On the duplicate path _CategoryName is left as typed, so the message
                        // shows it and the user can correct it.
                        MessageBox.Show("Category with name " + Space._CategoryName + " already exists.", "Save Category", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    MessageBox.Show("Saving Category has failed. Please try again.", "Save Category", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._SavingCategory = false;
            }
        }

        private void DeleteCategoryBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Really delete?", "Confirm delete", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // The clicked button sits inside a list row, so its DataContext is that row's
                // item. The deletion then runs synchronously on the UI thread, unlike the saves.
                object itemToDelete = (sender as Button).DataContext;
                if (itemToDelete != null)
                {
                    Space.DeleteCategory(itemToDelete as Category_Ex);
                }
            }
        }

        //=========================
        //=== EDIT CATEGORY =======
        //=========================
        private void CancelCategoryEdit_Click(object sender, RoutedEventArgs e)
        {
            // Discards the pending rename by nulling _NewName; _SelectedCategory is dereferenced
            // without a check, so it must be set while the edit grid is open.
            EditCategoryGrid.Visibility = Visibility.Collapsed;
            Space._SelectedCategory._NewName = null;
        }

        private void SaveCategoryEdit_Click(object sender, RoutedEventArgs e)
        {
            // A null _NewName short-circuits before Trim is called, and a whitespace-only name is
            // rejected because of the Trim.
            if (Space._SelectedCategory._NewName != null && Space._SelectedCategory._NewName.Trim() != "")
            {
                SaveCategoryEditAsync(Space);
            }
            else
            {
                MessageBox.Show("You can't save null name value. Try again.", "Warning", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Persists the selected category's rename through its own Save on a worker task; false
        /// shows a warning and leaves the edit grid open, so the user can retry.
        /// </summary>
        public async void SaveCategoryEditAsync(Workspace Space)
		{
			Task<bool> t = Task<bool>.Factory.StartNew(() =>
			{
                return Space._SelectedCategory.Save();
			});
			Space._SelectedCategory._SavingEdit = true;//wantToShowProcessing
			try
			{
                bool result = await t;

                if (!result)
                {
                    Space._SelectedCategory._SavingEdit = false;
                    MessageBox.Show("Save failed. Try again.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    // After a successful rename, the selected category's _Name is copied into the
                    // _MyCategory of every spot and every branch whose category _ID matches, so
                    // those entries carry the new name without a reload. Example: renaming
                    // category 4 updates each spot and branch with _MyCategory._ID == 4 and leaves
                    // those with other IDs untouched.
                    foreach (Spot_Ex spot in Space._Spots)
                        if (spot._MyCategory._ID == Space._SelectedCategory._ID)
                            spot._MyCategory._Name = Space._SelectedCategory._Name;
                    foreach (Branch_Ex store in Space._Branches)
                        if (store._MyCategory._ID == Space._SelectedCategory._ID)
                            store._MyCategory._Name = Space._SelectedCategory._Name;
                    EditCategoryGrid.Visibility = Visibility.Collapsed;
                }
            }
			finally
			{
                // Cleared in finally as well, so the processing indicator also ends when Save
                // throws.
                Space._SelectedCategory._SavingEdit = false;
            }
        }
        #endregion

        #region Spots
        private void SaveSpotBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveSpot();
        }

        private void SaveSpot()
        {
            // A spot needs a non-empty name and a chosen category; like categories, the name is
            // not trimmed before the check.
            if (Space._SpotName != null && Space._SpotName != "" && Space._SpotCategory != null)
            {
                SaveSpotAsync(Space);
            }
            else
            {
                MessageBox.Show("Please fill all the fields", "Save Spot", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same worker-task pattern and result encoding as SaveCategoryAsync: null is failure, no
        /// _ID is a duplicate name within the category, and an _ID is the stored spot.
        /// </summary>
        public async void SaveSpotAsync(Workspace Space)
        {
            Task<Spot_Ex> t = Task<Spot_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveSpot();
            });
            Space._SavingSpot = true;//wantToShowProcessing
            try
            {
                Spot result = await t;

                if (result != null)
                {
                    if (result._ID.HasValue)
                    {
                        // On success the input fields are reset, the spot joins _Spots, and
                        // _Spots, _StorePlanReplaceSpots and _WhereAddSpots are announced so
                        // anything bound to those lists re-reads them.
                        Space._SpotCategory = null;
                        Space._SpotName = "";
                        Space._Spots.Add(result as Spot_Ex);
                        Space._Spots.OrderBy(i => i._Name);
                        Space.SendPropertyChanged("_Spots");
                        Space.SendPropertyChanged("_StorePlanReplaceSpots");
                        Space.SendPropertyChanged("_WhereAddSpots");
                        // If the selected branch belongs to the new spot's category, the spot is
                        // also added to that branch's _MySpots so its spot list shows it without
                        // reloading. Example: a new spot in category 2 is added when
                        // _SelectedBranch._MyCategory._ID is 2 and skipped when it is 3.
                        if (Space._SelectedBranch != null && Space._SelectedBranch._MyCategory != null)
                        {
                            Spot_Ex spot = result as Spot_Ex;
                            if (spot != null && Space._SelectedBranch._MySpots != null && Space._SelectedBranch._MyCategory._ID == spot._MyCategory._ID)
                            {
                                Space._SelectedBranch._MySpots.Add(spot);
                                Space._SelectedBranch._MySpots.OrderBy(i => i._Name);
                                Space.SendPropertyChanged("_SpotCategory");
                            }
                        }
                    }
                    else
                    {
                        // The message is built before _SpotName and _SpotCategory are cleared;
                        // reversing these steps would make it read a null category and throw.
                        MessageBox.Show("Spot with name " + Space._SpotName + " already exists for Category " + Space._SpotCategory._Name + ".", "Save Spot", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        Space._SpotCategory = null;
                        Space._SpotName = "";
                    }
                }
                else
                {
                    MessageBox.Show("Saving Spot has failed. Please try again.", "Save Spot", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._SavingSpot = false;
            }
        }

        //=========================
        //=== EDIT Spots ===========
        //=========================
        private void CancelSpotEdit_Click(object sender, RoutedEventArgs e)
        {
            // Hides the edit grid and drops the pending name; _SelectedSpot must be set.
            EditSpotGrid.Visibility = Visibility.Collapsed;
            Space._SelectedSpot._NewName = null;
        }

        private void SaveSpotEdit_Click(object sender, RoutedEventArgs e)
        {
            // Same null-then-trim check as the category edit.
            if (Space._SelectedSpot._NewName != null && Space._SelectedSpot._NewName.Trim() != "")
            {
                SaveSpotEditAsync(Space);
            }
            else
            {
                MessageBox.Show("You can't save null name value. Try again.", "Warning", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Same rename flow as categories, but without a propagation step afterwards; only the
        /// selected spot's own Save result decides whether the grid closes.
        /// </summary>
        public async void SaveSpotEditAsync(Workspace Space)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space._SelectedSpot.Save();
            });
            Space._SelectedSpot._SavingEdit = true;//wantToShowProcessing
            try
            {
                bool result = await t;

                if (!result)
                {
                    Space._SelectedSpot._SavingEdit = false;
                    MessageBox.Show("Save failed. Try again.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    EditSpotGrid.Visibility = Visibility.Collapsed;
                }
            }
            finally
            {
                Space._SelectedSpot._SavingEdit = false;
            }
        }

        private void DeleteSpotBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Really delete?", "Confirm delete", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                object itemToDelete = (sender as Button).DataContext;
                if (itemToDelete != null)
                {
                    // Spots are deleted through Workspace.DeleteCorner, after the same
                    // confirmation and row lookup as categories.
                    Space.DeleteCorner(itemToDelete as Spot_Ex);
                }
            }
        }
        #endregion

        #region Branches
        private void SaveBranchBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveBranch();
        }

        private void SaveBranch()
        {
            // BranchExists is checked before the fields are validated, so a duplicate name is
            // reported even while other fields are still empty. Every text field except _LoginName
            // is required, plus a category and a subscription; _BranchCountry is not checked.
            if (!Space.BranchExists())
            {
				if (!String.IsNullOrEmpty(Space._BranchName) && !String.IsNullOrEmpty(Space._BranchCode) && !String.IsNullOrEmpty(Space._ManagerName) && !String.IsNullOrEmpty(Space._BranchEmail) && !String.IsNullOrEmpty(Space._BranchPhone) && !String.IsNullOrEmpty(Space._BranchMobile) && !String.IsNullOrEmpty(Space._BranchAddress) && !String.IsNullOrEmpty(Space._BranchCity) && !String.IsNullOrEmpty(Space._BranchPostalCode) && Space._BranchCategory != null && Space._SelectedSubscription != null)
                {
                    // The policy indexes are read from the combos here, on the UI thread, and
                    // passed by value, because the background task must not touch WPF controls.
                    // Index 0 is the value the success path restores.
                    int syncPolicy = CreateStoreSyncPolicyCombo.SelectedIndex;
                    int updatePolicy = CreateStoreUpdatePolicyCombo.SelectedIndex;
                    SaveBranchAsync(Space, syncPolicy, updatePolicy);
                }
                else
                {
                    MessageBox.Show("Please fill all the fields.", "Save Store", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Store with Name " + Space._BranchName + " already exists.", "Save Store", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Result encoding: null is a failed save, an _ID marks the created branch, a branch
        /// without _ID whose _Name is "notActive" signals an expired subscription, and any other
        /// branch without _ID means the name is already taken.
        /// </summary>
        public async void SaveBranchAsync(Workspace Space, int syncPolicy, int updatePolicy)
        {
            Task<Branch_Ex> t = Task<Branch_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveBranch(syncPolicy, updatePolicy);
            });
            Space._SavingStore = true;//wantToShowProcessing
            try
            {
                Branch result = await t;

                if (result != null)
                {
                    if (result._ID.HasValue)
                    {
                        // Resets the whole creation form, matching CancelSaveBranchBtn_Click; a
                        // field added to the form needs clearing in both places.
                        CreateStoreSyncPolicyCombo.SelectedIndex = 0;
                        CreateStoreUpdatePolicyCombo.SelectedIndex = 0;
                        Space._BranchName = "";
                        Space._BranchCode = "";
                        Space._LoginName = "";
                        Space._ManagerName = "";
                        Space._BranchEmail = "";
                        Space._BranchPhone = "";
                        Space._BranchMobile = "";
                        Space._BranchAddress = "";
                        Space._BranchCity = "";
                        Space._BranchPostalCode = "";
                        Space._BranchCategory = null;
                        Space._BranchCountry = null;
                        Space._SelectedSubscription = null;
                        // The branches are copied, ordered by _Name and wrapped in a new
                        // ObservableCollection that replaces the old one; because the instance
                        // changes, the _Branches notification that follows is what makes bindings
                        // switch to it. Example: adding "Beta" to [Alpha, Gamma] yields [Alpha,
                        // Beta, Gamma].
                        Space._Branches.Add(result as Branch_Ex);
                        List<Branch_Ex> myList = new List<Branch_Ex>(Space._Branches.ToList().OrderBy(i => i._Name));
                        Space._Branches = new ObservableCollection<Branch_Ex>(myList.OrderBy(i => i._Name));
                        Space.SendPropertyChanged("_Branches");
                        // Each of these names is announced so every list bound to stores re-reads
                        // after the new branch is added.
                        Space.SendPropertyChanged("_ManagementSearchedBranches");
                        Space.SendPropertyChanged("_StorePlanRemoveStores");
                        Space.SendPropertyChanged("_WhereAddStores");
                        Space.SendPropertyChanged("_GroupStores");
                        Space.SendPropertyChanged("_StoreHoursMapStores");
                        // The selected store-hours entry gets a fresh List copied from the new
                        // collection, so it includes the added branch.
                        if (Space._SelectedStoreHours != null) Space._SelectedStoreHours._Branches = new List<Branch_Ex>(Space._Branches.ToList());
                        // The drop-down closes only on success; on any failure it stays open with
                        // the user's input.
                        CreateBranchDropDownBtn.IsOpen = false;
                    }
                    else if (result._Name != null && result._Name == "notActive")
                    {
                        MessageBox.Show("Your subsription has expired.", "Save Store", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                    else
                    {
                        MessageBox.Show("Store with name " + Space._BranchName + " already exists.", "Save Store", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    MessageBox.Show("Saving Store has failed. Please try again.", "Save Store", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._SavingStore = false;
            }
        }

        private void CancelSaveBranchBtn_Click(object sender, RoutedEventArgs e)
        {
            // Clears the same fields the success path resets and closes the drop-down; the two
            // policy combos keep their current selection here.
            Space._BranchName = "";
            Space._BranchCode = "";
            Space._LoginName = "";
            Space._ManagerName = "";
            Space._BranchEmail = "";
            Space._BranchPhone = "";
            Space._BranchMobile = "";
            Space._BranchAddress = "";
            Space._BranchCity = "";
            Space._BranchPostalCode = "";
            Space._BranchCategory = null;
            Space._BranchCountry = null;
            Space._SelectedSubscription = null;
            CreateBranchDropDownBtn.IsOpen = false;
        }

        private void DeleteBranchBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Really delete?", "Confirm delete", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Row item comes from the clicked button's DataContext; the deletion runs
                // synchronously.
                object itemToDelete = (sender as Button).DataContext;
                if (itemToDelete != null)
                {
                    Space.DeleteBranch(itemToDelete as Branch_Ex);
                }
            }
        }


        //=========================
        //=== EDIT BRANCHES =======
        //=========================
        private void CancelBranchEdit_Click(object sender, RoutedEventArgs e)
        {
            // Hides the grid and nulls every pending _New... field of _SelectedEditBranch, which
            // must be set while the grid is open.
            EditBranchGrid.Visibility = Visibility.Collapsed;
            Space._SelectedEditBranch._NewName = null;
            Space._SelectedEditBranch._NewManagerName = null;
            Space._SelectedEditBranch._NewEmail = null;
            Space._SelectedEditBranch._NewPhone = null;
            Space._SelectedEditBranch._NewMobile = null;
            Space._SelectedEditBranch._NewAddress = null;
            Space._SelectedEditBranch._NewCity = null;
            Space._SelectedEditBranch._NewPostalCode = null;
        }

        private void SaveBranchEdit_Click(object sender, RoutedEventArgs e)
        {
            // Only the new name is validated; the other _New... fields may still be null when
            // saving.
            if (Space._SelectedEditBranch._NewName != null && Space._SelectedEditBranch._NewName.Trim() != "")
            {
                SaveBranchEditAsync(Space);
            }
            else
            {
                MessageBox.Show("You can't save null name value. Try again.", "Warning", MessageBoxButton.OK);
            }
        }

        public async void SaveBranchEditAsync(Workspace Space)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                // Save needs the current user's ID; _User._ID.Value throws
                // InvalidOperationException inside the task when no ID is set, and that exception
                // resurfaces at the await.
                return Space._SelectedEditBranch.Save(Space._User._ID.Value);
            });
            Space._SelectedEditBranch._SavingEdit = true;//wantToShowProcessing
            try
            {
                bool result = await t;

                if (!result)
                {
                    Space._SelectedEditBranch._SavingEdit = false;
                    MessageBox.Show("Save failed. Try again.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    EditBranchGrid.Visibility = Visibility.Collapsed;
                }
            }
            finally
            {
                Space._SelectedEditBranch._SavingEdit = false;
            }
        }
        #endregion
        
        private void SubscriptionsCombo_DropDownOpened(object sender, EventArgs e)
        {
            // Only warns when there are no subscriptions; the drop-down still opens, and
            // SaveBranch separately rejects a missing subscription.
            if (Space._Subscriptions.Count < 1) MessageBox.Show("You have no active subscriptions to use.", "Create store", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #region Devices
        private void SaveDeviceBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveDevice();
        }

        private void SaveDevice()
        {
            // Device name and operating system are required; the model number is optional and is
            // sent as whatever _DeviceModelNo holds.
            if (Space._DeviceName != null && Space._DeviceName != "" && Space._DeviceOs != null)
            {
                SaveDeviceAsync(Space);
            }
            else
            {
                MessageBox.Show("Please fill in the required fields, Device name and operating system.", "Warning - Management", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Workspace.SaveDevice reports its outcome as a string: "failed", "saved" or "sameCode",
        /// and any other value is treated as a duplicate name. On "saved" the new device is read
        /// from Space._CreatedDevice, which SaveDevice is expected to fill; finally clears it on
        /// every outcome so a later save starts without it.
        /// </summary>
        public async void SaveDeviceAsync(Workspace Space)
        {
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                return Space.SaveDevice();
            });
            Space._SavingDevice = true;//wantToShowProcessing
            try
            {
                string result = await t;

                if (result == "failed")
                {
                    MessageBox.Show("Saving device has failed. Please try again.", "Create device", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (result == "saved")
                {
                    // The new device goes into the master list and into one of the active or
                    // inactive lists, chosen by _Active.Value, which throws if _Active is null.
                    Space._Devices.AddSorted<Device_Ex>(Space._CreatedDevice);
                    if (Space._CreatedDevice._Active.Value)
                    {
                        Space._ActiveDevices.AddSorted<Device_Ex>(Space._CreatedDevice);
                    }
                    else
                    {
                        Space._InactiveDevices.AddSorted<Device_Ex>(Space._CreatedDevice);
                    }

                    // The selected content, campaign, video wall and play-me item each hold their
                    // own device list, so the device is added to each one that is present and that
                    // object is told to refresh its bound list.
                    if (Space._SelectedContent != null)
                    {
                        Space._SelectedContent._AllDevices.AddSorted<Device_Ex>(Space._CreatedDevice);
                        Space._SelectedContent.SendPropertyChanged("_Devices");
                    }

                    if (Space._SelectedCampaign != null)
                    {
                        Space._SelectedCampaign._AllDevices.AddSorted<Device_Ex>(Space._CreatedDevice);
                        Space._SelectedCampaign.SendPropertyChanged("_Devices");
                    }

                    if (Space._SelectedVideoWall != null)
                    {
                        // Only a device whose OS _Code equals 7 joins the selected video wall's
                        // devices; any other is left out of it.
                        if (Space._DeviceOs._Code == 7)
                        {
                            Space._SelectedVideoWall._Devices.AddSorted<Device_Ex>(Space._CreatedDevice);
                            Space._SelectedVideoWall.SendPropertyChanged("_WallVideoSearchedDevices");
                        }
                    }

                    if (Space._SelectedPlayMe != null && Space._SelectedPlayMe._AllDevices != null)
                    {
                        Space._SelectedPlayMe._AllDevices.AddSorted<Device_Ex>(Space._CreatedDevice);
                        Space._SelectedPlayMe.SendPropertyChanged("_SearchedDevices");
                        Space.SendPropertyChanged("_SearchedPlayMeDevices");
                    }

                    Space.SendPropertyChanged("_CreatedDevice");
                    // The editor is pointed at the instance found in _Devices by ID rather than at
                    // _CreatedDevice, which is nulled a few steps later.
                    Space._SelectedEditDevice = Space._Devices.FirstOrDefault(i => i._ID == Space._CreatedDevice._ID);
                    Space.SendPropertyChanged("_ManagementSearchedDevices");
                    Space.SendPropertyChanged("_StorePlanInsertDevices");
                    Space.SendPropertyChanged("_StorePlanRemoveDevices");
                    Space.SendPropertyChanged("_StorePlanReplaceDevices");
                    Space.SendPropertyChanged("_WhereAddDevices");
                    Space.SendPropertyChanged("_GroupDevices");
                    Space.SendPropertyChanged("_StorePlanSearchedDevices");

                    // The input fields are cleared only after a successful save; on the other
                    // outcomes the user's entries remain for correction.
                    Space._DeviceName = "";
                    Space._DeviceModelNo = "";
                    Space._DeviceOs = null;
                    Space._CreatedDevice = null;
                }
                else if (result == "sameCode")
                {
                    MessageBox.Show("Device with Code " + Space._DeviceModelNo + "already exists", "Create device", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show("Device with name " + Space._DeviceName + " already exists", "Create device", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            finally
            {
                Space._CreatedDevice = null;
                Space._SavingDevice = false;
            }
        }

        private void DeleteDeviceBtn_Click(object sender, RoutedEventArgs e)
        {
            // Confirmation uses the Xceed toolkit MessageBox while the error report uses the WPF
            // one. The deletion runs synchronously, and any exception it throws is caught and
            // turned into the error message.
            if (Xceed.Wpf.Toolkit.MessageBox.Show("Really delete?", "Confirm delete", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                object itemToDelete = (sender as Button).DataContext;
                if (itemToDelete != null)
                {
                    try
                    {
                        Space.DeleteDevice(itemToDelete as Device_Ex);
                    }
                    catch
                    {
                        MessageBox.Show("Delete Device Failed. Try again.", "Error - Management", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        private void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Chooses the edit grid by the exact runtime type of the double-clicked item:
            // GetType() == typeof means derived types do not match, and any other type does
            // nothing. The handler does not set _SelectedCategory, _SelectedSpot or
            // _SelectedEditBranch; the edit grids act on whatever those already hold.
            var src = (sender as ListViewItem).Content;
            if (src.GetType() == typeof(Category_Ex))
            { 
                EditCategoryGrid.Visibility = Visibility.Visible;
            }
            else if (src.GetType() == typeof(Spot_Ex)) 
            { 
                EditSpotGrid.Visibility = Visibility.Visible;
            }
            else if (src.GetType() == typeof(Branch_Ex)) 
            {
                EditBranchGrid.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region Users

        //=========================
        //=== SUPERVISOR USER ======
        //=========================
        private void DeleteCountryUserBtn_Click(object sender, RoutedEventArgs e)
        {
            // The as cast filters rows: a button whose DataContext is not a PmUser_Ex does
            // nothing; the user name goes into the confirmation text.
            PmUser_Ex itemToDelete = (sender as Button).DataContext as PmUser_Ex;
            if (itemToDelete != null)
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete Supervisor user " + itemToDelete._UserName + " ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    DeleteCountryUserAsync(Space, itemToDelete);
                }
            }
        }

        /// <summary>
        /// The busy flag lives on the user object, so each row can show its own deletion in
        /// progress. On success the user is removed from _CountryUsers and the collection is
        /// re-announced; on failure the row stays.
        /// </summary>
        public async void DeleteCountryUserAsync(Workspace Space, PmUser_Ex user)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.DeleteCountryUser(user);
            });
            user._DeletingUser = true;//wantToShowProcessing
            try
            {
                bool result = await t;

                if (!result)
                {
                    user._DeletingUser = false;
                    MessageBox.Show("Delete supervisor user failed. Please try again.", "Delete supervisor user", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    Space._CountryUsers.Remove(user);
                    Space.SendPropertyChanged("_CountryUsers");
                }
            }
            finally
            {
                user._DeletingUser = false;
            }
        }

        /// <summary>
        /// When the supervisor tab's visibility changes, selection moves to the first visible tab
        /// so it never rests on a hidden one, and that selection raises SelectionChanged, which can
        /// start the lazy user load. The null guard covers the event arriving before the named
        /// field is assigned. Every item must be a UIElement, since foreach casts each one.
        /// </summary>
        private void SupervisorUsersTab_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (UsersTabsControl == null)
                return;
            var items = UsersTabsControl.Items;
            foreach (UIElement ui in items)
            {
                if (ui.IsVisible)
                {
                    UsersTabsControl.SelectedItem = ui;
                    break;
                }
            }
        }


        //=========================
        //=== STORE USERS ==========
        //=========================
        private void DeleteBranchUserBtn_Click(object sender, RoutedEventArgs e)
        {
            PmUser_Ex itemToDelete = (sender as Button).DataContext as PmUser_Ex;
            if (itemToDelete != null)
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete store user " + itemToDelete._UserName + " ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    CheckLasrBranchUserAsync(Space, itemToDelete);
                }
            }
        }

        /// <summary>
        /// First asks Workspace.CheckLastStoreUser on a worker task whether this is the store's
        /// last store user: true adds a second confirmation before deleting, false deletes straight
        /// away. DeleteBranchUserAsync is async void and not awaited; it carries its own busy flag
        /// and error handling.
        /// </summary>
        public async void CheckLasrBranchUserAsync(Workspace Space, PmUser_Ex user)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.CheckLastStoreUser(user);
            });
            user._DeletingUser = true;//wantToShowProcessing
            try
            {
                bool result = await t;

                if (result)
                {
                    if (MessageBox.Show("The store will be left without a store user. New devices cannot be installed. Are you sure you want to delete?", "Delete store user", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    {
                        DeleteBranchUserAsync(Space, user);
                    }
                }
                else {
                    DeleteBranchUserAsync(Space, user);
                }
            }
            finally
            {
                user._DeletingUser = false;
            }
        }

        /// <summary>
        /// Same delete pattern as supervisor users, removing the user from _BranchUsers on success.
        /// </summary>
        public async void DeleteBranchUserAsync(Workspace Space, PmUser_Ex user)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.DeleteStoreUser(user);
            });
            user._DeletingUser = true;//wantToShowProcessing
            try
            {
                bool result = await t;

                if (!result)
                {
                    user._DeletingUser = false;
                    MessageBox.Show("Delete store user failed. Please try again.", "Delete store user", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    Space._BranchUsers.Remove(user);
                    Space.SendPropertyChanged("_BranchUsers");
                }
            }
            finally
            {
                user._DeletingUser = false;
            }
        }

        //=========================
        //=== BUTLER USERS =========
        //=========================
        private void DeleteButlerUserBtn_Click(object sender, RoutedEventArgs e)
        {
            ButlerUser_Ex itemToDelete = (sender as Button).DataContext as ButlerUser_Ex;
            if (itemToDelete != null)
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete butler administrator user " + itemToDelete._Email + " ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    CheckLastButlerUserAsync(Space, itemToDelete);
                }
            }
        }

        /// <summary>
        /// Same two-step flow as store users, using CheckLastButlerUser and identifying the user by
        /// _Email in the prompt.
        /// </summary>
        public async void CheckLastButlerUserAsync(Workspace Space, ButlerUser_Ex user)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.CheckLastButlerUser(user);
            });
            user._DeletingUser = true;//wantToShowProcessing
            try
            {
                bool result = await t;

                if (result)
                {
                    if (MessageBox.Show("The store will be left without a butler administrator user. Are you sure you want to delete?", "Delete store user", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    {
                        DeleteButlerUserAsync(Space, user);
                    }
                }
                else
                {
                    DeleteButlerUserAsync(Space, user);
                }
            }
            finally
            {
                user._DeletingUser = false;
            }
        }

        /// <summary>
        /// Removes the user from _ButlerUsers only when DeleteButlerUser reports success.
        /// </summary>
        public async void DeleteButlerUserAsync(Workspace Space, ButlerUser_Ex user)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.DeleteButlerUser(user);
            });
            user._DeletingUser = true;//wantToShowProcessing
            try
            {
                bool result = await t;

                if (!result)
                {
                    user._DeletingUser = false;
                    MessageBox.Show("Delete butler administrator user failed. Please try again.", "Delete butler administrator user user", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    Space._ButlerUsers.Remove(user);
                    Space.SendPropertyChanged("_ButlerUsers");
                }
            }
            finally
            {
                user._DeletingUser = false;
            }
        }

        /// <summary>
        /// Checked and Unchecked persist the same way: the whole company configuration is written
        /// with its current values, whichever way the box moved.
        /// </summary>
        private void ButlerChangeSpCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SaveButlerChangeSpAsync(Space);
        }

        private void ButlerChangeSpCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            SaveButlerChangeSpAsync(Space);
        }

        /// <summary>
        /// Exceptions from _CompanyConfig.Update are caught inside the task and become false, so
        /// the only visible failure is the message box; the checkbox is left as the user set it.
        /// </summary>
        public async void SaveButlerChangeSpAsync(Workspace Space)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    Space._CompanyConfig.Update();
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            try
            {
                bool result = await t;

                if (!result)
                {
                    MessageBox.Show("Saving Buttler change store plan has failed. Please try again.", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally { }
        }
        #endregion

        #region Import Export
        private void ImportFullDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            // Uses the Windows Forms OpenFileDialog restricted to one .xls file; nothing starts
            // unless the user also confirms the update-and-create warning.
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Excel file (*.xls)|*.xls";
            openFileDialog.Title = "File Browser";

            System.Windows.Forms.DialogResult result = openFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
				if (MessageBox.Show("Import will update existing devices and create new devices. Continue?", "Import", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
					ImportDevicesAsync(Space, openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Runs Workspace.ImportDevices on a worker task while the progress grid is visible, with
        /// progress arriving through Space_PropertyChanged. A non-null result is the list of
        /// devices the import saved and is merged into every open device list; null means failure,
        /// with details in _ImportErrorMessage.
        /// </summary>
        public async void ImportDevicesAsync(Workspace Space, string filepath)
        {
            Task<List<Device_Ex>> t = Task<List<Device_Ex>>.Factory.StartNew(() =>
            {
                List<Device_Ex> list = Space.ImportDevices(filepath);
                return list;
            });
            Space._ImportingDevices = true;
            ImportDevicesProgGrid.Visibility = Visibility.Visible;
            try
            {
                var result = await t;

                if (result != null)
                {
                    // For each saved device, an existing _Devices entry with the same _ID only
                    // receives the new _Active value, while an unknown ID adds the imported
                    // instance itself. The active and inactive lists are then adjusted so the
                    // device ends up in exactly one of them.
                    foreach (Device_Ex d in result)//all saved devices
                    {
                        // ---- Devices
						Device_Ex dev = Space._Devices.FirstOrDefault(i => i._ID == d._ID);
						if (dev != null)
						{
							dev._Active = d._Active;
						}
						else
						{
							Space._Devices.AddSorted<Device_Ex>(d);
						}

                        // Example: device 12, active before and inactive in the file, is removed
                        // from _ActiveDevices, added to _InactiveDevices if absent, and dropped
                        // from the selected content's and campaign's device lists; the reverse
                        // case adds it to those lists.
                        if (d._Active.Value)
                        {
                            Device_Ex actived = Space._ActiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (actived == null) Space._ActiveDevices.AddSorted<Device_Ex>(d);
                            Device_Ex inactived = Space._InactiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (inactived != null) Space._InactiveDevices.Remove(inactived);
                        }
                        else
                        {
                            Device_Ex actived = Space._ActiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (actived != null) Space._ActiveDevices.Remove(actived);
                            Device_Ex inactived = Space._InactiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (inactived == null) Space._InactiveDevices.AddSorted<Device_Ex>(d);
                        }

                        if (Space._SelectedContent != null)
                        {
                            Device_Ex contentDevice = Space._SelectedContent._AllDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (contentDevice == null && d._Active.Value)
                            {
                                Space._SelectedContent._AllDevices.AddSorted<Device_Ex>(d);
                            }
                            else if (contentDevice != null && !d._Active.Value)
                            {
                                Space._SelectedContent._AllDevices.Remove(contentDevice);
                            }
                        }

                        if (Space._SelectedCampaign != null)
                        {
                            Device_Ex contentDevice = Space._SelectedCampaign._AllDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (contentDevice == null && d._Active.Value)
                            {
                                Space._SelectedCampaign._AllDevices.AddSorted<Device_Ex>(d);
                            }
                            else if (contentDevice != null && !d._Active.Value)
                            {
                                Space._SelectedCampaign._AllDevices.Remove(contentDevice);
                            }
                        }

                        if (Space._SelectedVideoWall != null)
                        {
                            // The video wall reloads its devices on its own instead of being
                            // patched; this call is made once per imported device.
                            Space._SelectedVideoWall.LoadDevicesAsync();
                        }

                        // The play-me list only gains devices that are active and missing; a
                        // device turned inactive is not removed from it here.
                        if (Space._SelectedPlayMe != null && Space._SelectedPlayMe._AllDevices != null)
						{
							Device_Ex playMeDevice = Space._SelectedPlayMe._AllDevices.FirstOrDefault(i => i._ID == d._ID);
							if (playMeDevice == null && d._Active.Value) Space._SelectedPlayMe._AllDevices.AddSorted<Device_Ex>(d);
							Space._SelectedPlayMe.SendPropertyChanged("_SearchedDevices");
                            Space.SendPropertyChanged("_SearchedPlayMeDevices");
						}
					}

                    // Change notifications for the edited objects and lists are sent once after
                    // the loop instead of per device.
                    if (Space._SelectedContent != null)
                    {
                        Space._SelectedContent.SendPropertyChanged("_Devices");
                    }

                    if (Space._SelectedCampaign != null)
                    {
                        Space._SelectedCampaign.SendPropertyChanged("_Devices");
                    }

                    if (Space._SelectedVideoWall != null)
                    {
                        Space._SelectedVideoWall.SendPropertyChanged("_WallVideoSearchedDevices");
                    }

                    Space.SendPropertyChanged("_ManagementSearchedDevices");
                    Space.SendPropertyChanged("_StorePlanInsertDevices");
                    Space.SendPropertyChanged("_StorePlanRemoveDevices");
                    Space.SendPropertyChanged("_StorePlanReplaceDevices");
                    Space.SendPropertyChanged("_WhereAddDevices");
                    Space.SendPropertyChanged("_GroupDevices");
                    Space.SendPropertyChanged("_StorePlanSearchedDevices");

                    Space.SendPropertyChanged("_Devices");
                    Space.SendPropertyChanged("_ActiveDevices");
                    Space.SendPropertyChanged("_InactiveDevices");
                }
                else
                {
                    // The message is _ImportErrorMessage followed by a hint that the file may be
                    // open elsewhere; a null _ImportErrorMessage concatenates as empty, leaving
                    // only the hint.
                    Space._ImportingDevices = false;
					if (Space._ImportHasErrorMessage)
						MessageBox.Show(Space._ImportErrorMessage + "Please check if the file is opened.", "Import", MessageBoxButton.OK, MessageBoxImage.Error);
					else
						MessageBox.Show(Space._ImportErrorMessage + "Please check if the file is opened.", "Import", MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }
            finally
            {
                // Hides the progress grid and resets the import flags and error text on every
                // outcome, so the next import starts without a stale message.
                ImportDevicesProgGrid.Visibility = Visibility.Hidden;
                Space._ImportingDevices = false;
				Space._ImportHasErrorMessage = false;
				Space._ImportErrorMessage = null;
			}
        }

        private void ImportDeviceDetailsBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Excel file (*.xls)|*.xls";
            openFileDialog.Title = "File Browser";

            System.Windows.Forms.DialogResult result = openFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Same file picker as the full device import, with its own confirmation text.
                if (MessageBox.Show("Import will update prices, existing device details and create new device details. Continue?", "Import", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    ImportDeviceDetailsAsync(Space, openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Same progress and error handling as ImportDevicesAsync, but
        /// Workspace.ImportDeviceDetails only reports success or failure; on success no lists are
        /// merged, and the device editor's selection is cleared and re-announced.
        /// </summary>
        public async void ImportDeviceDetailsAsync(Workspace Space, string filepath)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                bool success = Space.ImportDeviceDetails(filepath);
                return success;
            });
            Space._ImportingDevices = true;
            ImportDevicesProgGrid.Visibility = Visibility.Visible;
            try
            {
                var result = await t;

                if (result)
                {
                    Space._SelectedEditDevice = null;
                    Space.SendPropertyChanged("_SelectedEditDevice");
                }
                else
                {
                    Space._ImportingDevices = false;
					if (Space._ImportHasErrorMessage)
						MessageBox.Show(Space._ImportErrorMessage + "Please check if the file is opened.", "Import", MessageBoxButton.OK, MessageBoxImage.Error);
					else
						MessageBox.Show(Space._ImportErrorMessage + "Please check if the file is opened.", "Import", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                ImportDevicesProgGrid.Visibility = Visibility.Hidden;
                Space._ImportingDevices = false;
				Space._ImportHasErrorMessage = false;
				Space._ImportErrorMessage = null;
			}

        }

        private void ImportDevicesHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help window non-modally with the Workspace as DataContext; the help text
            // and sample file are given as plain file names for HelpWindow to resolve.
            HelpWindow helpWindow = new HelpWindow();
            helpWindow.Title = "Import Devices Help";
            helpWindow.HelpFileToOpen = "ImportDevicesHelp.txt";
            helpWindow.SampleFileName = "ImportDevicesSample.xls";
            helpWindow.DataContext = Space;
            helpWindow.Show();
        }

        private void ImportStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Excel file (*.xls)|*.xls";
            openFileDialog.Title = "Icon Browser";

            System.Windows.Forms.DialogResult result = openFileDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
            }
        }

        private void ImportStoresHelp_Click(object sender, RoutedEventArgs e)
        {
            // Same help window set up for the store import, with an .mht help file.
            HelpWindow helpWindow = new HelpWindow();
            helpWindow.Title = "Import Stores Help";
            helpWindow.HelpFileToOpen = "ImportStoresHelp.mht";
            helpWindow.SampleFileName = "ImportStoresSample.xls";
            helpWindow.DataContext = Space;
            helpWindow.Show();
        }
        #endregion

        private void ActivateDevices_Click(object sender, RoutedEventArgs e)
        {
            // Casting SelectedItems to Device_Ex requires every selected row to be a device, and
            // _Active.Value throws on a null _Active. Only selected devices not yet active are
            // sent; example: with three selected and one inactive, only that one is activated. If
            // none qualify, an empty selection included, the notice is shown instead.
            List<Device_Ex> selectedNotActives = DevicesList.SelectedItems.Cast<Device_Ex>().ToList().FindAll(i => !i._Active.Value);
            if (selectedNotActives != null && selectedNotActives.Count > 0)
            {
                if (MessageBox.Show("Activate selected devices?", "Activate devices", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ActivateDeactivateDevicesAsync(Space, selectedNotActives, true);
                }
            }
            else
            {
                MessageBox.Show("Selected devices are already activated", "Activate devices", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void DeactivateDevices_Click(object sender, RoutedEventArgs e)
        {

			// Mirror of activation: only the selected devices that are currently active are sent
			// for deactivation.
			List<Device_Ex> selectedActives = DevicesList.SelectedItems.Cast<Device_Ex>().ToList().FindAll(i => i._Active.Value);
			if (selectedActives != null && selectedActives.Count > 0)
			{
				if (MessageBox.Show("Deactivate selected devices? Also devices will be removed from the store plan.", "Deactivate devices", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
				{
					ActivateDeactivateDevicesAsync(Space, selectedActives, false);
				}
			}
			else
			{
				MessageBox.Show("Selected devices are already deactivated", "Deactivate devices", MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
		}

        /// <summary>
        /// Disables and dims the device list for the duration of the worker call so the selection
        /// cannot change mid-operation, then on success updates the same lists as the import merge,
        /// with the active state taken from the activate argument rather than from a file.
        /// </summary>
        public async void ActivateDeactivateDevicesAsync(Workspace Space, List<Device_Ex> devices, bool activate)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.ActivateDeactivateDevices(devices, activate);
            });

            DevicesList.IsEnabled = false;
            DevicesList.Opacity = 0.4;
            Space._ActivateDeactivateDevicesRunning = true;
            if (activate)
                ActivateDeactivateProgText.Text = "Activating selected devices...";
            else
                ActivateDeactivateProgText.Text = "Deactivating selected devices...";
            try
            {
                bool result = await t;

                if (!result)
                {
                    if (!activate)
                        MessageBox.Show("Deactivate selected devices has failed. Please try again.", "Deactivate devices", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        MessageBox.Show("Activate selected devices has failed. Please try again.", "Activate devices", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                if (result)
                {
                    foreach (Device_Ex d in devices)//all saved devices
                    {
                        // ---- Global Devices
                        Device_Ex dev = Space._Devices.FirstOrDefault(i => i._ID == d._ID);
						// Only an existing _Devices entry is updated; unlike the import, nothing
						// is added to _Devices here. The content and campaign checks below read
						// d._Active, which reflects the new state when d is the same instance
						// found in _Devices.
						if (dev != null)
						{
							dev._Active = activate;
						}

                        if (activate)
                        {
                            Device_Ex actived = Space._ActiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (actived == null) Space._ActiveDevices.AddSorted<Device_Ex>(d);
                            Device_Ex inactived = Space._InactiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (inactived != null) Space._InactiveDevices.Remove(inactived);
                        }
                        else
                        {
                            Device_Ex actived = Space._ActiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (actived != null) Space._ActiveDevices.Remove(actived);
                            Device_Ex inactived = Space._InactiveDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (inactived == null) Space._InactiveDevices.AddSorted<Device_Ex>(d);
                        }

                        if (Space._SelectedContent != null)
                        {
                            Device_Ex contentDevice = Space._SelectedContent._AllDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (contentDevice == null && d._Active.Value)
                            {
                                Space._SelectedContent._AllDevices.AddSorted<Device_Ex>(d);
                            }
                            else if (contentDevice != null && !d._Active.Value)
                            {
                                Space._SelectedContent._AllDevices.Remove(contentDevice);
                            }
                        }

                        if (Space._SelectedCampaign != null)
                        {
                            Device_Ex contentDevice = Space._SelectedCampaign._AllDevices.FirstOrDefault(i => i._ID == d._ID);
                            if (contentDevice == null && d._Active.Value)
                            {
                                Space._SelectedCampaign._AllDevices.AddSorted<Device_Ex>(d);
                            }
                            else if (contentDevice != null && !d._Active.Value)
                            {
                                Space._SelectedCampaign._AllDevices.Remove(contentDevice);
                            }
                        }

                        if (Space._SelectedVideoWall != null)
                        {
                            // As in the import, the video wall reloads its devices once per
                            // changed device.
                            Space._SelectedVideoWall.LoadDevicesAsync();
                        }
                    }

                    if (Space._SelectedContent != null)
                    {
                        Space._SelectedContent.SendPropertyChanged("_Devices");
                    }
                    if (Space._SelectedCampaign != null)
                    {
                        Space._SelectedCampaign.SendPropertyChanged("_Devices");
                    }
                    if (Space._SelectedVideoWall != null)
                    {
                        Space._SelectedVideoWall.SendPropertyChanged("_WallVideoSearchedDevices");
                    }
                }

                // These list notifications sit outside the success branch, so they are also sent
                // after a failure.
                Space.SendPropertyChanged("_Devices");
                Space.SendPropertyChanged("_ActiveDevices");
                Space.SendPropertyChanged("_InactiveDevices");

                Space.SendPropertyChanged("_ManagementSearchedDevices");
                Space.SendPropertyChanged("_StorePlanInsertDevices");
                Space.SendPropertyChanged("_StorePlanRemoveDevices");
                Space.SendPropertyChanged("_StorePlanReplaceDevices");
                Space.SendPropertyChanged("_WhereAddDevices");
                Space.SendPropertyChanged("_GroupDevices");
                Space.SendPropertyChanged("_StorePlanSearchedDevices");
            }
            finally
            {
                // Always re-enables the list, restores full opacity and clears the running flag,
                // even when the worker call throws.
                DevicesList.IsEnabled = true;
                DevicesList.Opacity = 1;
                Space._ActivateDeactivateDevicesRunning = false;
            }
        }

		private void DevicesTabsControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The details control on the tab at index 1 is initialised the first time that tab is
			// selected and never again; the check is by index, so moving that tab changes which
			// tab triggers it.
			if (DevicesTabsControl.SelectedIndex == 1 && !BdControlInitialized)
			{
				BdControlInitialized = true;
				BdDetailsControl.init();
			}
		}
		/// <summary>
		/// Set before init is called, so if init throws, it is not retried on later selections.
		/// </summary>
		private bool BdControlInitialized = false;

		private void DevicesReportUsersTab_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
		}
    }
}

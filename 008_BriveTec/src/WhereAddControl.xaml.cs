/*
 * Drives a four-step "Where add" wizard whose state lives on the Workspace taken from DataContext;
 * the handlers set flags and selections there and the XAML bindings show the result. Step 1 picks
 * one content or a set of campaigns. Step 2 picks whether to start from devices (VideoSyncs for a
 * video-wall choice), spots or stores. Step 3 picks those items, and step 4 picks the matching
 * stores, or the devices or VideoSyncs when starting from stores. NextBtn checks each step before
 * advancing; from step 3 it starts an async loader, and the loader advances only when it gets a
 * non-empty list. ExecuteBtn saves, and a successful save queues the returned log entry and calls
 * Finish, which resets the wizard to step 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.ComponentModel;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for WhereAddControl.xaml
    /// </summary>
    public partial class WhereAddControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Every handler reaches the Workspace through this property. The `as` cast yields null
        /// when DataContext is not a Workspace, so every handler depends on a Workspace having been
        /// set as DataContext before any event fires.
        /// </summary>
        private Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        #endregion

        #region Globals

        /// <summary>
        /// Each unCheckOne* flag marks that a header "select all" checkbox is being unchecked
        /// because one item was unchecked, so the header's Unchecked handler must leave the other
        /// items selected. The item's Unchecked handler sets the flag, and the header handler
        /// resets it. This flag is also read by ContentsList_SelectionChanged.
        /// </summary>
        private bool unCheckOneCampaignLastStep = false;
        /// <summary>
        /// Flags for the step-3 lists of stores, devices, VideoSyncs and spots, each paired with
        /// its own header checkbox.
        /// </summary>
        private bool unCheckOneStore = false;
        private bool unCheckOneDevice = false;
        private bool unCheckOneVideoWallSync = false;
        private bool unCheckOneSpot = false;
        /// <summary>
        /// The LastStep flags do the same for the step-4 lists, which have their own header
        /// checkboxes and handlers.
        /// </summary>
        private bool unCheckOneDeviceLastStep = false;
        private bool unCheckOneVIdeoSyncLastStep = false;
        private bool unCheckOneStoreLastStep = false;

        #endregion

        #region Constructors

        public WhereAddControl()
        {
            InitializeComponent();
        }

        #endregion

        #region RibbonEvents

        #region Step1

        /// <summary>
        /// ClearSelections(n) undoes the choices made on the step after n. Jumping back to step 1
        /// therefore drops the mode and the step-3 and step-4 selections, but keeps the content or
        /// campaign choice, which only ClearSelections(0) clears.
        /// </summary>
        private void Step1Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();
            ClearSelections(1);
            ClearSelections(2);
            ClearSelections(3);

            Space._ContentWhereActiveStep = 1;
        }

        /// <summary>
        /// Going back to step 2 keeps the mode already chosen and drops only the step-3 and step-4
        /// selections.
        /// </summary>
        private void Step2Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();
            ClearSelections(2);
            ClearSelections(3);

            Space._ContentWhereActiveStep = 2;
        }

        /// <summary>
        /// Going back to step 3 drops only the step-4 selections, then rewrites the step-3 header
        /// for the current mode. In by-device mode, the label depends on whether the step-1 choice
        /// is a video wall.
        /// </summary>
        private void Step3Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();
            ClearSelections(3);

            Space._ContentWhereActiveStep = 3;

            if (Space._ContentWhereByDevice)
            {
                // _ContentWhereStep1 tells which step-1 choice is active: a single content in
                // _ContentWhereSelectedContent, or checked campaigns. In campaign mode, the first
                // checked campaign decides the video-wall handling for all of them. _IsVideoWall
                // is read through .Value, so it must hold a value.
                if (Space._ContentWhereStep1)
                {
                    if (((Campaign)Space._ContentWhereSelectedContent)._IsVideoWall.Value)
                        Space._SelectByOptionStep3Txt = "3. Select VideoSync";
                    else
                        Space._SelectByOptionStep3Txt = "3. Select Devices";
                }
                else
                {
                    if (((Campaign)Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true))._IsVideoWall.Value)
                        Space._SelectByOptionStep3Txt = "3. Select VideoSync";
                    else
                        Space._SelectByOptionStep3Txt = "3. Select Devices";
                }
            }
            else if (Space._ContentWhereBySpot)
            {
                Space._SelectByOptionStep3Txt = "3.Select Spots";
            }
            else if (Space._ContentWhereByStore)
            {
                Space._SelectByOptionStep3Txt = "3.Select Stores";
            }
        }

        /// <summary>
        /// Going to step 4 keeps every selection and only rewrites headers. In by-store mode it
        /// writes the device or VideoSync label into _SelectByOptionStep3Txt, and
        /// _SelectByOptionStep4Txt keeps the text NextBtn set on entering step 4.
        /// </summary>
        private void Step4Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();

            Space._ContentWhereActiveStep = 4;

            if (Space._ContentWhereByDevice)
            {
                Space._SelectByOptionStep4Txt = "3.Select Stores";
            }
            else if (Space._ContentWhereBySpot)
            {
                Space._SelectByOptionStep4Txt = "3.Select Stores";
            }
            else if (Space._ContentWhereByStore)
            {
                if (Space._ContentWhereStep1)
                {
                    if (((Campaign)Space._ContentWhereSelectedContent)._IsVideoWall.Value)
                        Space._SelectByOptionStep3Txt = "3. Select VideoSync";
                    else
                        Space._SelectByOptionStep3Txt = "3. Select Devices";
                }
                else
                {
                    if (((Campaign)Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true))._IsVideoWall.Value)
                        Space._SelectByOptionStep3Txt = "3. Select VideoSync";
                    else
                        Space._SelectByOptionStep3Txt = "3. Select Devices";
                }
            }
        }

        #endregion

        #region Next/Execute

        /// <summary>
        /// Checks the active step and advances; a failed check shows a message and stays put. Steps
        /// 1 and 2 advance here. Step 3 hands the advance to a loader, which increments
        /// _ContentWhereActiveStep only after a non-empty list comes back, so the wizard stays on
        /// step 3 until the load finishes. Step 4 has no Next branch; ExecuteBtn ends it.
        /// </summary>
        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ContentWhereActiveStep == 1)
            {
                // Resets the step-2 mode before checking step 1, so the mode is back to by-store
                // even when the check fails.
                ClearSelections(1);

                if (Space._ContentWhereStep1)
                {
                    if (Space._ContentWhereSelectedContent != null)
                    {
                        ClearSearchTexts();

                        Space._ContentWhereActiveStep++;

                        // A video-wall choice swaps device targets for VideoSync targets. The spot
                        // option is hidden, and the two Add flags are set as an exclusive pair;
                        // ExecuteBtn and the device summary toggles read them later.
                        if (((Campaign)Space._ContentWhereSelectedContent)._IsVideoWall.Value)
                        {
                            SelectBySpotRadioBtn.Visibility = Visibility.Collapsed;
                            Space._ContentWhereAddVideoWallSync = true;
                            Space._ContentWhereAddDevices = false;
                            SelectByDeviceRadioBtn.Content = "Start by VideoSync selection";
                        }
                        else
                        {
                            SelectBySpotRadioBtn.Visibility = Visibility.Visible;
                            Space._ContentWhereAddDevices = true;
                            Space._ContentWhereAddVideoWallSync = false;
                            SelectByDeviceRadioBtn.Content = "Start by Device selection";
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("To continue select a Content.", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    // With no campaign checked the wizard stays on step 1. Otherwise the first
                    // checked campaign stands for all of them in the video-wall check below.
                    if (Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                    {
                        ClearSearchTexts();

                        Space._ContentWhereActiveStep++;

                        if (((Campaign)Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true))._IsVideoWall.Value)
                        {
                            SelectBySpotRadioBtn.Visibility = Visibility.Collapsed;
                            Space._ContentWhereAddVideoWallSync = true;
                            Space._ContentWhereAddDevices = false;
                            SelectByDeviceRadioBtn.Content = "Start by VideoSync selection";
                        }
                        else
                        {
                            SelectBySpotRadioBtn.Visibility = Visibility.Visible;
                            Space._ContentWhereAddDevices = true;
                            Space._ContentWhereAddVideoWallSync = false;
                            SelectByDeviceRadioBtn.Content = "Start by Device selection";
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("To continue select Campaign(s).", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
            else if (Space._ContentWhereActiveStep == 2)
            {
                // Clears the step-3 lists and summaries so the list shown next starts with nothing
                // selected.
                ClearSelections(2);

                // ClearSelections(1) left by-store set when step 2 opened, so this check fails
                // only if the bindings cleared all three mode flags.
                if (Space._ContentWhereByDevice || Space._ContentWhereBySpot || Space._ContentWhereByStore)
                {
                    ClearSearchTexts();

                    Space._ContentWhereActiveStep++;

                    // The summary title is set directly on the TextBlock, which replaces its
                    // binding to _WhereAddStep3Summary from then on.
                    if (Space._ContentWhereByDevice)
                    {
                        if (Space._ContentWhereStep1)
                        {
                            if (((Campaign)Space._ContentWhereSelectedContent)._IsVideoWall.Value)
                            {
                                Space._SelectByOptionStep3Txt = "3. Select VideoSync";
                                SummaryStep3Title.Text = "3. Selected VideoSync(s)";
                            }
                            else
                            {
                                Space._SelectByOptionStep3Txt = "3. Select Devices";
                                SummaryStep3Title.Text = "3. Selected Device(s)";
                            }
                        }
                        else
                        {
                            if (((Campaign)Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true))._IsVideoWall.Value)
                            {
                                Space._SelectByOptionStep3Txt = "3. Select VideoSync";
                                SummaryStep3Title.Text = "3. Selected VideoSync(s)";
                            }
                            else
                            {
                                Space._SelectByOptionStep3Txt = "3. Select Devices";
                                SummaryStep3Title.Text = "3. Selected Device(s)";
                            }
                        }
                    }
                    else if(Space._ContentWhereBySpot)
                    {
                        Space._SelectByOptionStep3Txt = "3. Select Spots";
                    }
                    else if (Space._ContentWhereByStore)
                    {
                        Space._SelectByOptionStep3Txt = "3. Select Stores";
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("To continue select an option.", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else if (Space._ContentWhereActiveStep == 3)
            {
                // Empties the step-4 lists first. The advance to step 4 happens inside the loader
                // started below, not here.
                ClearSelections(3);

                if (Space._ContentWhereByDevice)
                {
                    // By-device mode accepts either a checked device or a checked VideoSync. For a
                    // video-wall choice, the step-3 list is _VideoWalls, and its selection flag is
                    // _TasksWhereAddSelected rather than _ContentWhereSelected.
                    if (Space._Devices.FirstOrDefault(i => i._ContentWhereSelected == true) != null ||
                            Space._VideoWalls.FirstOrDefault(i => i._TasksWhereAddSelected == true) != null)
                    {
                        Space._SelectByOptionStep4Txt = "4. Select Stores";
                        // Not awaited: an async void method returns to its caller at its first
                        // await, so this handler finishes while stores load. The loader itself
                        // moves to step 4, or shows a message when no stores come back.
                        LoadContentWhereStoresAsync(Space);
                    }
                    else
                    {
                        if(Space._ContentWhereStep1)
                        {
                            if (((Campaign)Space._ContentWhereSelectedContent)._IsVideoWall.Value)
                                System.Windows.MessageBox.Show("To continue select VideoSync(s).", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            else
                                System.Windows.MessageBox.Show("To continue select Device(s).", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        else
                        {
                            if (((Campaign)Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true))._IsVideoWall.Value)
                                System.Windows.MessageBox.Show("To continue select VideoSync(s).", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            else
                                System.Windows.MessageBox.Show("To continue select Device(s).", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                }
                else if (Space._ContentWhereBySpot)
                {
                    if (Space._Spots.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                    {
                        Space._SelectByOptionStep4Txt = "4. Select Stores";
                        LoadContentWhereStoresAsync(Space);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("To continue select Spot(s).", "Content where", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else if (Space._ContentWhereByStore)
                {
                    // By-store mode loads the step-4 target list for the checked stores. The same
                    // video-wall test used on step 1 chooses between VideoSyncs and devices.
                    if (Space._Branches.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                    {
                        if (Space._ContentWhereStep1)
                        {
                            if (((Campaign)Space._ContentWhereSelectedContent)._IsVideoWall.Value)
                            {
                                Space._SelectByOptionStep4Txt = "4. Select VideoSync";
                                LoadContentWhereVideoWallSyncAsync(Space);
                                // Set right after the loader returns at its first await, so the
                                // title changes even if the load finds nothing and the wizard
                                // stays on step 3.
                                SummaryStep4Title.Text = "4. Selected VideoSync(s)";
                            }
                            else
                            {
                                Space._SelectByOptionStep4Txt = "4. Select Devices";
                                LoadContentWhereDevicesAsync(Space);
                                SummaryStep4Title.Text = "4. Selected Device(s)";
                            }
                        }
                        else
                        {
                            if (((Campaign)Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true))._IsVideoWall.Value)
                            {
                                Space._SelectByOptionStep4Txt = "4. Select VideoSync";
                                LoadContentWhereVideoWallSyncAsync(Space);
                                SummaryStep4Title.Text = "4. Selected VideoSync(s)";
                            }
                            else
                            {
                                Space._SelectByOptionStep4Txt = "4. Select Devices";
                                LoadContentWhereDevicesAsync(Space);
                                SummaryStep4Title.Text = "4. Selected Device(s)";
                            }
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("To continue select Store(s).", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Saves only when the step-4 list has at least one checked item. By-device and by-spot
        /// need a store; by-store needs a device or a VideoSync, depending on which Add flag
        /// NextBtn set on step 1.
        /// </summary>
        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ContentWhereByDevice || Space._ContentWhereBySpot)
            {
                // Reads _ContentWhereStores, the list LoadContentWhereStoresAsync filled for step
                // 4.
                if (Space._ContentWhereStores.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                {
                    SaveContentWhereAsync(Space);
                }
                else
                {
                    System.Windows.MessageBox.Show("To continue select Store(s).", "Content where", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else if (Space._ContentWhereByStore)
            {
                if (Space._ContentWhereAddDevices)
                {
                    if (Space._ContentWhereDevices.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                    {
                        SaveContentWhereAsync(Space);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("To continue select Device(s).", "Content where", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else if(Space._ContentWhereAddVideoWallSync)
                {
                    // Reads _VideoWalls with its _TasksWhereAddSelected flag, the same pair the
                    // step-3 VideoSync check in NextBtn uses.
                    if (Space._VideoWalls.FirstOrDefault(i => i._TasksWhereAddSelected == true) != null)
                    {
                        SaveContentWhereAsync(Space);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("To continue select Video Sync(s).", "Content where", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Runs Space.LoadContentWhereVideoWallSync on a thread-pool task while the view shows the
        /// loading state. The await resumes on the UI thread captured by the click handler, so the
        /// code after it may touch controls and bound collections. A non-empty result moves from
        /// step 3 to step 4 and installs a new ObservableCollection sorted by _Name. A null or
        /// empty result shows a message and leaves the step unchanged.
        /// </summary>
        public async void LoadContentWhereVideoWallSyncAsync(Workspace Space)
        {
            var t = Task<List<VideoWall_Ex>>.Factory.StartNew(() =>
            {
                return Space.LoadContentWhereVideoWallSync();
            });

            // The old list is dropped before the result arrives, so the view shows no stale items
            // while loading, and the collection stays null when nothing comes back.
            Space._LoadingContentWhereVideoWallSync = true;
            Space._ContentWhereVideoWallSync = null;

            try
            {
                List<VideoWall_Ex> result = await t;
                if (result != null && result.Count > 0)
                {
                    ClearSearchTexts();

                    // Advancing before the collection is set means the step-4 view appears and
                    // then fills in when the property changes.
                    Space._ContentWhereActiveStep++;

                    Space._ContentWhereVideoWallSync = new System.Collections.ObjectModel.ObservableCollection<VideoWall_Ex>(result.OrderBy(i => i._Name));
                }
                else
                {
                    // Clears the loading flag before the modal message so the indicator is gone
                    // while the box is open. The finally block clears it again on every path,
                    // including when the task throws; such an exception is not caught here and
                    // leaves the async void method.
                    Space._LoadingContentWhereVideoWallSync = false;
                    System.Windows.MessageBox.Show("There are no Video Sync for the selected Stores.", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            finally { Space._LoadingContentWhereVideoWallSync = false; }
        }

        /// <summary>
        /// Same pattern as the VideoSync loader, for the device list shown on step 4 in by-store
        /// mode for a non-video-wall choice.
        /// </summary>
        public async void LoadContentWhereDevicesAsync(Workspace Space)
        {
            var t = Task<List<Device_Ex>>.Factory.StartNew(() =>
            {
                return Space.LoadContentWhereDevices();
            });

            Space._LoadingContentWhereDevices = true;
            Space._ContentWhereDevices = null;

            try
            {
                List<Device_Ex> result = await t;
                if (result != null && result.Count > 0)
                {
                    ClearSearchTexts();

                    Space._ContentWhereActiveStep++;

                    Space._ContentWhereDevices = new System.Collections.ObjectModel.ObservableCollection<Device_Ex>(result.OrderBy(i => i._Name));
                }
                else
                {
                    Space._LoadingContentWhereDevices = false;
                    System.Windows.MessageBox.Show("There are no Devices for the selected Stores.", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            finally { Space._LoadingContentWhereDevices = false; }
        }

        /// <summary>
        /// Same pattern again, for the store list shown on step 4. NextBtn starts it only in
        /// by-device and by-spot modes.
        /// </summary>
        public async void LoadContentWhereStoresAsync(Workspace Space)
        {
            var t = Task<List<Branch_Ex>>.Factory.StartNew(() =>
            {
                return Space.LoadContentWhereStores();
            });

            Space._LoadingContentWhereStores = true;
            Space._ContentWhereStores = null;

            try
            {
                List<Branch_Ex> result = await t;
                if (result != null && result.Count > 0)
                {
                    ClearSearchTexts();

                    Space._ContentWhereActiveStep++;

                    Space._ContentWhereStores = new System.Collections.ObjectModel.ObservableCollection<Branch_Ex>(result.OrderBy(i => i._Name));
                }
                else
                {
                    Space._LoadingContentWhereStores = false;
                    // The empty-result message names the step-3 items the stores were looked up
                    // from; the mode flags choose the wording.
                    if (Space._ContentWhereBySpot)
                    {
                        System.Windows.MessageBox.Show("There are no Stores for the selected spots.", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else if (Space._ContentWhereByDevice)
                    {
                        System.Windows.MessageBox.Show("There are no Stores for the selected Devices.", "Where add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
            finally { Space._LoadingContentWhereStores = false; }
        }

        /// <summary>
        /// Runs Space.SaveContentWhere on a background task and locks the Execute button and the
        /// wizard grid until it returns. A null result counts as failure: the lock is undone and
        /// the user may press Execute again. A non-null log entry is queued on _ActiveTasks, and
        /// Finish resets the wizard.
        /// </summary>
        public async void SaveContentWhereAsync(Workspace Space)
        {
            var t = Task<BundleOperationsLog_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveContentWhere();
            });

            Space._SavingContentWhere = true;
            // The opacity only dims the button. IsHitTestVisible = false is what stops clicks, so
            // a second save cannot start from this button while one is running.
            ExecuteBtn.Opacity = 0.7;
            ExecuteBtn.IsHitTestVisible = false;
            Space._SavingWhereAddGridEnable = false;

            try
            {
                BundleOperationsLog_Ex result = await t;
                if (result == null)
                {
                    Space._SavingWhereAddGridEnable = true;
                    Space._SavingContentWhere = false;
                    ExecuteBtn.Opacity = 1;
                    ExecuteBtn.IsHitTestVisible = true;
                    System.Windows.MessageBox.Show("Saving Content Where has failed. Please try again.", "Where add", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // The entry is added and the counter raised, then _ActiveTasks is replaced by
                    // a copy ordered by _Timestamp, which puts the new entry in place. Anything
                    // still holding the old collection instance will not see later changes.
                    Space._ActiveTasks.Add(result);
                    Space._ActiveTasksNo += 1;

                    Space._ActiveTasks = new System.Collections.ObjectModel.ObservableCollection<BundleOperationsLog_Ex>(Space._ActiveTasks.ToList().OrderBy(i => i._Timestamp));

                    // Finish re-enables Execute and the grid, so the finally block only has to
                    // clear the saving flag.
                    Finish();
                }
            }
            finally { Space._SavingContentWhere = false; }
        }

        /// <summary>
        /// Header Checked marks every campaign and clears the flag, so a later header uncheck
        /// clears them all again. Example of the pair: with three campaigns checked, unchecking one
        /// runs CampaignCheck_Unchecked, which sets the flag and unchecks the header.
        /// SelectAllCampaignsCheckBox_Unchecked then sees the flag, resets it, and leaves the other
        /// two checked.
        /// </summary>
        private void SelectAllCampaignsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Campaign_Ex cmp in Space._AllCampaigns)
            {
                cmp._ContentWhereSelected = true;
            }

            unCheckOneCampaignLastStep = false;
            // SendPropertyChanged names the summary property so its binding recomputes. Step-1
            // handlers refresh _WhereAddStep1Summary, step-3 handlers _WhereAddStep3Summary, and
            // step-4 handlers _WhereAddStep4Summary.
            Space.SendPropertyChanged("_WhereAddStep1Summary");
        }

        private void SelectAllCampaignsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // With the flag clear, the header was unchecked by the user or by code, and every
            // campaign is unchecked with it.
            if (!unCheckOneCampaignLastStep)
            {
                foreach (Campaign_Ex cmp in Space._AllCampaigns)
                {
                    cmp._ContentWhereSelected = false;
                }
            }
            else
            {
                unCheckOneCampaignLastStep = false;
            }

            Space.SendPropertyChanged("_WhereAddStep1Summary");
        }

        /// <summary>
        /// ToList copies the collection so List.Find can be used; a null result means no campaign
        /// is left unchecked, and the header is then checked too. Its Checked handler then runs
        /// over a list that is already fully selected. Checking a campaign also drops the single
        /// content choice, so step 1 holds one kind of selection.
        /// </summary>
        private void CampaignCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._AllCampaigns.ToList().Find(i => i._ContentWhereSelected == false) == null)
            {
                SelectAllCampaignsCheckBox.IsChecked = true;
            }

            unCheckOneCampaignLastStep = false;
            Space._ContentWhereSelectedContent = null;

            Space.SendPropertyChanged("_WhereAddStep1Summary");
        }

        /// <summary>
        /// The flag is set before the header is unchecked so the header handler keeps the rest. If
        /// the header was already unchecked, setting IsChecked to false raises no Unchecked event,
        /// and the flag stays set until a Checked handler or ContentsList_SelectionChanged clears
        /// it.
        /// </summary>
        private void CampaignCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneCampaignLastStep = true;

            SelectAllCampaignsCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep1Summary");
        }

        /// <summary>
        /// Same header and item pattern as the campaigns, over Space._Branches, refreshing the
        /// step-3 summary.
        /// </summary>
        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Branch_Ex branch in Space._Branches)
            {
                branch._ContentWhereSelected = true;
            }

            unCheckOneStore = false;
            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneStore)
            {
                foreach (Branch_Ex branch in Space._Branches)
                {
                    branch._ContentWhereSelected = false;
                }
            }
            else
            {
                unCheckOneStore = false;
            }

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// When no store in _Branches is left unchecked, the header is checked to match.
        /// </summary>
        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._Branches.ToList().Find(i => i._ContentWhereSelected == false) == null)
            {
                SelectAllStoresCheckBox.IsChecked = true;
            }

            unCheckOneStore = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// Sets the flag so the header's Unchecked handler keeps the other stores checked.
        /// </summary>
        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneStore = true;

            SelectAllStoresCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// Same pattern for the step-3 device list, Space._Devices.
        /// </summary>
        private void SelectAllDevicesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Device_Ex device in Space._Devices)
            {
                device._ContentWhereSelected = true;
            }

            unCheckOneDevice = false;
            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        private void SelectAllDevicesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneDevice)
            {
                foreach (Device_Ex device in Space._Devices)
                {
                    device._ContentWhereSelected = false;
                }
            }
            else
            {
                unCheckOneDevice = false;
            }

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// When no device in _Devices is left unchecked, the header is checked to match.
        /// </summary>
        private void DeviceCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._Devices.ToList().Find(i => i._ContentWhereSelected == false) == null)
            {
                SelectAllDevicesCheckBox.IsChecked = true;
            }

            unCheckOneDevice = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        private void DeviceCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneDevice = true;

            SelectAllDevicesCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// Same pattern for the step-3 VideoSync list. Its selection flag is
        /// _TasksWhereAddSelected, not _ContentWhereSelected.
        /// </summary>
        private void SelectAllVideoWallSyncCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (VideoWall_Ex videoSync in Space._VideoWalls)
            {
                videoSync._TasksWhereAddSelected = true;
            }

            unCheckOneVideoWallSync = false;
            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        private void SelectAllVideoWallSyncCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneVideoWallSync)
            {
                foreach (VideoWall_Ex videoSync in Space._VideoWalls)
                {
                    videoSync._TasksWhereAddSelected = false;
                }
            }
            else
            {
                unCheckOneVideoWallSync = false;
            }

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// When no VideoSync in _VideoWalls is left unchecked, the header is checked to match.
        /// </summary>
        private void VideoWallSyncCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._VideoWalls.ToList().Find(i => i._TasksWhereAddSelected == false) == null)
            {
                SelectAllVideoWallSyncCheckBox.IsChecked = true;
            }

            unCheckOneVideoWallSync = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        private void VideoWallSyncCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneVideoWallSync = true;

            SelectAllVideoWallSyncCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// Same pattern for the step-3 spot list, Space._Spots.
        /// </summary>
        private void SelectAllSpotsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Spot_Ex spot in Space._Spots)
            {
                spot._ContentWhereSelected = true;
            }

            unCheckOneSpot = false;
            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        private void SelectAllSpotsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneSpot)
            {
                foreach (Spot_Ex spot in Space._Spots)
                {
                    spot._ContentWhereSelected = false;
                }
            }
            else
            {
                unCheckOneSpot = false;
            }

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// When no spot in _Spots is left unchecked, the header is checked to match.
        /// </summary>
        private void SpotCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._Spots.ToList().Find(i => i._ContentWhereSelected == false) == null)
            {
                SelectAllSpotsCheckBox.IsChecked = true;
            }

            unCheckOneSpot = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        private void SpotCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneSpot = true;

            SelectAllSpotsCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// Blanks every search box of the wizard, on steps 1, 3 and 4 alike. Each step change calls
        /// it so text typed for one list is not carried into the next.
        /// </summary>
        public void ClearSearchTexts() 
        {
            Space._WhereAddContentSearch = "";

            Space._WhereAddCampaignSearch = "";

            Space._WhereAddDeviceCodeSearch = "";
            Space._WhereAddDeviceNameSearch = "";
            Space._WhereAddVideoWallSyncNameSearch = "";
            Space._WhereAddStoreSearch = "";
            Space._WhereAddSpotSearch = "";

            Space._WhereAddLastStepDeviceCodeSearch = "";
            Space._WhereAddLastStepDeviceNameSearch = "";
            Space._WhereAddLastStepVideoWallSyncSearch = "";
            Space._WhereAddLastStepStoreSearch = "";
        }

        /// <summary>
        /// Takes a rank from 0 to 3; other values do nothing. 0 drops the step-1 content and every
        /// checked flag on the master lists. 1 resets the step-2 mode to by-store with all spot
        /// positions. 2 clears the step-3 lists and summaries. 3 clears the step-4 lists of the
        /// current mode. Callers run the ranks they need in ascending order; for example Step1Btn
        /// runs 1, 2 and 3, and Finish runs 0 to 3.
        /// </summary>
        public void ClearSelections(int step)
        {
            if (step == 0)
            {
                Space._ContentWhereSelectedContent = null;

                // Each list is walked only when at least one item is checked, which skips the
                // per-item setters when nothing is selected.
                if (Space._AllCampaigns != null && Space._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                {
                    foreach (Campaign_Ex cmp in Space._AllCampaigns)
                    {
                        cmp._ContentWhereSelected = false;
                    }
                }
                if (Space._Spots.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                {
                    foreach (Spot_Ex spot in Space._Spots)
                    {
                        spot._ContentWhereSelected = false;
                    }
                }

                if (Space._Devices.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                {
                    foreach (Device_Ex device in Space._Devices)
                    {
                        device._ContentWhereSelected = false;
                    }
                }

                if (Space._Branches.FirstOrDefault(i => i._ContentWhereSelected == true) != null)
                {
                    foreach (Branch_Ex branch in Space._Branches)
                    {
                        branch._ContentWhereSelected = false;
                    }
                }

                if (Space._VideoWalls.FirstOrDefault(i => i._TasksWhereAddSelected == true) != null)
                {
                    foreach (VideoWall_Ex videoSync in Space._VideoWalls)
                    {
                        videoSync._TasksWhereAddSelected = false;
                    }
                }

                // Setting SelectedIndex raises SelectionChanged only when the index changes. That
                // re-runs the filter handler with the item at index 0, which changes selections
                // only if that item is a PmGroup_Ex with a non-null _MyItems.
                StoresFilterCombo.SelectedIndex = 0;
                LastStepStoresFilterCombo.SelectedIndex = 0;
                DevicesFilterCombo.SelectedIndex = 0;
                LastStepDevicesFilterCombo.SelectedIndex = 0;
            }
            else if (step == 1)
            {
                // The mode falls back to by-store, so step 2 opens with that option chosen.
                Space._ContentWhereByDevice = false;
                Space._ContentWhereBySpot = false;
                Space._ContentWhereByStore = true;

                Space._WhereAddSpotMainPositions = false;
                Space._WhereAddSpotPairedPositions = false;
                Space._WhereAddSpotAllPositions = true;

                StoresFilterCombo.SelectedIndex = 0;
                LastStepStoresFilterCombo.SelectedIndex = 0;
                DevicesFilterCombo.SelectedIndex = 0;
                LastStepDevicesFilterCombo.SelectedIndex = 0;
            }
            else if (step == 2)
            {
                // Step 3 works on the _WhereAdd* lists; each is skipped when null, while the
                // header boxes are unchecked regardless.
                if (Space._WhereAddStores != null)
                {
                    foreach (Branch_Ex branch in Space._WhereAddStores)
                    {
                        branch._ContentWhereSelected = false;
                    }
                }
                // If a header was checked and its flag is clear, setting it to false runs its
                // Unchecked handler, which also unchecks the matching master list on the
                // Workspace.
                SelectAllStoresCheckBox.IsChecked = false;

                if (Space._WhereAddDevices != null)
                {
                    foreach (Device_Ex device in Space._WhereAddDevices)
                    {
                        device._ContentWhereSelected = false;
                    }
                }
                SelectAllDevicesCheckBox.IsChecked = false;

                if (Space._WhereAddVideoWallSyncList != null)
                {
                    foreach (VideoWall_Ex videoSync in Space._WhereAddVideoWallSyncList)
                    {
                        videoSync._TasksWhereAddSelected = false;
                    }
                }
                SelectAllVideoWallSyncCheckBox.IsChecked = false;

                if (Space._WhereAddSpots != null)
                {
                    foreach (Spot_Ex spot in Space._WhereAddSpots)
                    {
                        spot._ContentWhereSelected = false;
                    }
                }
                SelectAllSpotsCheckBox.IsChecked = false;

                // Hides the step-3 summary panels and collapses the selected-item lists, putting
                // their toggle icons back to the expand image.
                Space._ShowWhereContentBySpotSummary = false;
                Space._ShowWhereContentByDeviceSummary = false;
                Space._ShowWhereContentByStoreSummary = false;

                Space._WhereAddSelectedStores = null;
                Space._ShowWhereAddSelectedStoresBtn = false;
                Space._ShowWhereAddSelectedStores = false;

                Space._WhereAddSelectedDevices = null;
                Space._ShowWhereAddSelectedDevicesBtn = false;
                Space._ShowWhereAddSelectedDevices = false;

                Space._WhereAddSelectedVideoSyncs = null;
                Space._ShowWhereAddSelectedVideoSyncs = false;

                Space._WhereAddSelectedSpots = null;
                Space._ShowWhereAddSelectedSpotsBtn = false;
                Space._ShowWhereAddSelectedSpots = false;

                WhereAddSelectedStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                WhereAddSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                WhereAddSelectedSpotsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));

                StoresFilterCombo.SelectedIndex = 0;
                LastStepStoresFilterCombo.SelectedIndex = 0;
                DevicesFilterCombo.SelectedIndex = 0;
                LastStepDevicesFilterCombo.SelectedIndex = 0;
            }
            else if (step == 3)
            {
                // Only the filter combos of the current mode are reset: the store combos in
                // by-device mode, the device combos in by-store mode.
                if (Space._ContentWhereByDevice)
                {
                    StoresFilterCombo.SelectedIndex = 0;
                    LastStepStoresFilterCombo.SelectedIndex = 0;
                }
                if (Space._ContentWhereByStore)
                {
                    DevicesFilterCombo.SelectedIndex = 0;
                    LastStepDevicesFilterCombo.SelectedIndex = 0;
                }

                // By-device and by-spot end with a store list, and by-store ends with a device or
                // VideoSync list, so only the matching step-4 list and header are cleared.
                if (Space._ContentWhereByDevice || Space._ContentWhereBySpot)
                {
                    if (Space._WhereAddLastStepStores != null)
                    {
                        foreach (Branch_Ex branch in Space._WhereAddLastStepStores)
                        {
                            branch._ContentWhereSelected = false;
                        }
                    }
                    SelectAllStoresLastStepCheckBox.IsChecked = false;
                }
                if (Space._ContentWhereByStore)
                {
                    if (Space._WhereAddLastStepDevices != null)
                    {
                        foreach (Device_Ex device in Space._WhereAddLastStepDevices)
                        {
                            device._ContentWhereSelected = false;
                        }
                    }
                    SelectAllDevicesLastStepCheckBox.IsChecked = false;

                    if (Space._WhereAddLastStepVideoWallSync != null)
                    {
                        foreach (VideoWall_Ex videoSync in Space._WhereAddLastStepVideoWallSync)
                        {
                            videoSync._TasksWhereAddSelected = false;
                        }
                    }
                    SelectAllVideoWallSyncLastStepCheckBox.IsChecked = false;
                }

                // Drops the step-4 selected-item lists and hides their panels and toggle buttons,
                // whatever the mode.
                Space._WhereAddSelectedLastStepStores = null;
                Space._ShowWhereAddSelectedLastStepStoresBtn = false;
                Space._ShowWhereAddSelectedLastStepStores = false;

                Space._WhereAddSelectedLastStepDevices = null;
                Space._ShowWhereAddSelectedLastStepDevicesBtn = false;
                Space._ShowWhereAddSelectedLastStepDevices = false;

                Space._WhereAddSelectedLastStepVideoSyncs = null;
                Space._ShowWhereAddSelectedLastStepVideoSyncs = false;

                Space._ShowWhereContentByStoreLastStepSummary = false;
                Space._ShowWhereContentByDeviceLsatStepSummary = false;

                Space._WhereAddStep4Summary = null;

                WhereAddSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                WhereAddSelectedStoresLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Step-4 header and item handlers use the same pattern as step 3, but act on the loaded
        /// _ContentWhere* lists and refresh _WhereAddStep4Summary.
        /// </summary>
        private void SelectAllDevicesLastStepCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // _ContentWhereDevices is null until LoadContentWhereDevicesAsync fills it, so this
            // handler relies on the list having been loaded before its header can be clicked.
            foreach (Device_Ex device in Space._ContentWhereDevices)
            {
                device._ContentWhereSelected = true;
            }

            unCheckOneDeviceLastStep = false;
            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        private void SelectAllDevicesLastStepCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneDeviceLastStep)
            {
                foreach (Device_Ex device in Space._ContentWhereDevices)
                {
                    device._ContentWhereSelected = false;
                }
            }
            else
            {
                unCheckOneDeviceLastStep = false;
            }

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Find runs on a copy of the loaded device list; when no item is left unchecked, the
        /// step-4 header is checked to match.
        /// </summary>
        private void DeviceLastStepCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._ContentWhereDevices.ToList().Find(i => i._ContentWhereSelected == false) == null)
            {
                SelectAllDevicesLastStepCheckBox.IsChecked = true;
            }

            unCheckOneDeviceLastStep = false;

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Sets the flag so the step-4 header's Unchecked handler keeps the other devices checked.
        /// </summary>
        private void DeviceLastStepCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneDeviceLastStep = true;

            SelectAllDevicesLastStepCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        private void SelectAllVideoWallSyncLastStepCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // This header acts on the loaded last-step list, and shares _TasksWhereAddSelected
            // with the step-3 VideoSync list.
            foreach (VideoWall_Ex videoSync in Space._ContentWhereVideoWallSync)
            {
                videoSync._TasksWhereAddSelected = true;
            }

            unCheckOneVIdeoSyncLastStep = false;
            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        private void SelectAllVideoWallSyncLastStepCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneVIdeoSyncLastStep)
            {
                foreach (VideoWall_Ex videoSync in Space._ContentWhereVideoWallSync)
                {
                    videoSync._TasksWhereAddSelected = false;
                }
            }
            else
            {
                unCheckOneVIdeoSyncLastStep = false;
            }

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Checks the step-4 VideoSync header once every loaded VideoSync is selected.
        /// </summary>
        private void VideoWallSyncLastStepCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._ContentWhereVideoWallSync.ToList().Find(i => i._TasksWhereAddSelected == false) == null)
            {
                SelectAllVideoWallSyncLastStepCheckBox.IsChecked = true;
            }

            unCheckOneVIdeoSyncLastStep = false;

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Sets the flag so the step-4 header's Unchecked handler keeps the other VideoSyncs
        /// checked.
        /// </summary>
        private void VideoWallSyncLastStepCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneVIdeoSyncLastStep = true;

            SelectAllVideoWallSyncLastStepCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Same pattern for the step-4 store list loaded by LoadContentWhereStoresAsync.
        /// </summary>
        private void SelectAllStoresLastStepCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Branch_Ex branch in Space._ContentWhereStores)
            {
                branch._ContentWhereSelected = true;
            }

            unCheckOneStoreLastStep = false;
            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        private void SelectAllStoresLastStepCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneStoreLastStep)
            {
                foreach (Branch_Ex branch in Space._ContentWhereStores)
                {
                    branch._ContentWhereSelected = false;
                }
            }
            else
            {
                unCheckOneStoreLastStep = false;
            }

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// When no loaded store is left unchecked, the step-4 store header is checked to match.
        /// </summary>
        private void StoreLastStepCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._ContentWhereStores.ToList().Find(i => i._ContentWhereSelected == false) == null)
            {
                SelectAllStoresLastStepCheckBox.IsChecked = true;
            }

            unCheckOneStoreLastStep = false;

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Sets the flag so the step-4 header's Unchecked handler keeps the other stores checked.
        /// </summary>
        private void StoreLastStepCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneStoreLastStep = true;

            SelectAllStoresLastStepCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Choosing a single content unchecks all campaigns. This is the counterpart of
        /// CampaignCheck_Checked clearing the content, so step 1 holds one kind of choice. A null
        /// content changes nothing. When the campaign flag is set, this call keeps the campaign
        /// checks and only clears the flag.
        /// </summary>
        private void ContentsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Space._ContentWhereSelectedContent != null)
            {
                if (!unCheckOneCampaignLastStep)
                {
                    foreach (Campaign_Ex cmp in Space._AllCampaigns)
                    {
                        cmp._ContentWhereSelected = false;
                    }
                }
                else
                {
                    unCheckOneCampaignLastStep = false;
                }
            }
        }

        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Returns the wizard to a blank step 1. It re-enables Execute and the grid that
        /// SaveContentWhereAsync locked, clears all searches and selection ranks 0 to 3, and hides
        /// OkStackPanel. Both the Finish button and a successful save call it.
        /// </summary>
        public void Finish()
        {
            Space._SavingWhereAddGridEnable = true;
            ExecuteBtn.Opacity = 1;
            ExecuteBtn.IsHitTestVisible = true;

            ClearSearchTexts();
            ClearSelections(0);
            ClearSelections(1);
            ClearSelections(2);
            ClearSelections(3);

            Space._ContentWhereActiveStep = 1;

            OkStackPanel.Visibility = Visibility.Collapsed;

            // ClearSelections has already reset these combos, and setting an index that is already
            // 0 raises no SelectionChanged.
            StoresFilterCombo.SelectedIndex = 0;
            LastStepStoresFilterCombo.SelectedIndex = 0;
            DevicesFilterCombo.SelectedIndex = 0;
            LastStepDevicesFilterCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Each Open* handler flips a visibility flag on the Workspace and swaps the toggle icon:
        /// expand.png when the list is closed, collapse.png when it is open.
        /// </summary>
        private void OpenWhereAddSelectedCampaignsBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ShowWhereAddSelectedCampaigns)
            {
                Space._ShowWhereAddSelectedCampaigns = false;
                WhereAddSelectedCampaignsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                Space._ShowWhereAddSelectedCampaigns = true;
                WhereAddSelectedCampaignsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        private void OpenWhereAddSelectedStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ShowWhereAddSelectedStores)
            {
                Space._ShowWhereAddSelectedStores = false;
                WhereAddSelectedStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                Space._ShowWhereAddSelectedStores = true;
                WhereAddSelectedStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// One button serves both the device and the VideoSync summary. The Add flags set on step 1
        /// pick which list opens, and both share WhereAddSelectedDevicesImg. With neither flag set,
        /// the click does nothing.
        /// </summary>
        private void OpenWhereAddSelectedDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ContentWhereAddDevices)
            {
                if (Space._ShowWhereAddSelectedDevices)
                {
                    Space._ShowWhereAddSelectedDevices = false;
                    WhereAddSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereAddSelectedDevices = true;
                    WhereAddSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
            else if(Space._ContentWhereAddVideoWallSync)
            {
                if (Space._ShowWhereAddSelectedVideoSyncs)
                {
                    Space._ShowWhereAddSelectedVideoSyncs = false;
                    WhereAddSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereAddSelectedVideoSyncs = true;
                    WhereAddSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
        }

        private void OpenWhereAddSelectedSpotsBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ShowWhereAddSelectedSpots)
            {
                Space._ShowWhereAddSelectedSpots = false;
                WhereAddSelectedSpotsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                Space._ShowWhereAddSelectedSpots = true;
                WhereAddSelectedSpotsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        private void OpenWhereAddSelectedStoresLastStepBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ShowWhereAddSelectedLastStepStores)
            {
                Space._ShowWhereAddSelectedLastStepStores = false;
                WhereAddSelectedStoresLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                Space._ShowWhereAddSelectedLastStepStores = true;
                WhereAddSelectedStoresLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Step-4 version of the device and VideoSync toggle, sharing
        /// WhereAddSelectedDevicesLastStepImg between the two lists.
        /// </summary>
        private void OpenWhereAddSelectedDevicesLastStepBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ContentWhereAddDevices)
            {
                if (Space._ShowWhereAddSelectedLastStepDevices)
                {
                    Space._ShowWhereAddSelectedLastStepDevices = false;
                    WhereAddSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereAddSelectedLastStepDevices = true;
                    WhereAddSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
            else if (Space._ContentWhereAddVideoWallSync)
            {
                if (Space._ShowWhereAddSelectedLastStepVideoSyncs)
                {
                    Space._ShowWhereAddSelectedLastStepVideoSyncs = false;
                    WhereAddSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereAddSelectedLastStepVideoSyncs = true;
                    WhereAddSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
        }

        /// <summary>
        /// Picking a group replaces the step-3 store selection with the group's members: each store
        /// in _WhereAddStores is checked only when its _ID matches an _ItemID in _MyItems. Example:
        /// a group holding IDs 4 and 7, over stores 4, 5 and 7, leaves 4 and 7 checked and 5
        /// unchecked. A non-group item or a null _MyItems leaves the selection as it was, and the
        /// summary refreshes either way.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PmGroup_Ex selectedGroup = StoresFilterCombo.SelectedItem as PmGroup_Ex;
            if (selectedGroup != null)
            {
                if (selectedGroup._MyItems != null)
                {
                    foreach (Branch_Ex store in Space._WhereAddStores)
                    {
                        if (selectedGroup._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null) store._ContentWhereSelected = true;
                        else store._ContentWhereSelected = false;
                    }
                }
            }

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// Same group filter applied to the step-4 store list _WhereAddLastStepStores, refreshing
        /// the step-4 summary.
        /// </summary>
        private void LastStepStoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PmGroup_Ex selectedGroup = LastStepStoresFilterCombo.SelectedItem as PmGroup_Ex;
            if (selectedGroup != null)
            {
                if (selectedGroup._MyItems != null)
                {
                    foreach (Branch_Ex store in Space._WhereAddLastStepStores)
                    {
                        if (selectedGroup._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null) store._ContentWhereSelected = true;
                        else store._ContentWhereSelected = false;
                    }
                }
            }

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        /// <summary>
        /// Same group filter for the step-3 device list _WhereAddDevices. Device IDs are matched
        /// against the group's _ItemID values.
        /// </summary>
        private void DevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PmGroup_Ex selectedGroup = DevicesFilterCombo.SelectedItem as PmGroup_Ex;
            if (selectedGroup != null)
            {
                if (selectedGroup._MyItems != null)
                {
                    foreach (Device_Ex device in Space._WhereAddDevices)
                    {
                        if (selectedGroup._MyItems.FirstOrDefault(i => i._ItemID == device._ID) != null) device._ContentWhereSelected = true;
                        else device._ContentWhereSelected = false;
                    }
                }
            }

            Space.SendPropertyChanged("_WhereAddStep3Summary");
        }

        /// <summary>
        /// Same group filter for the step-4 device list _WhereAddLastStepDevices, refreshing the
        /// step-4 summary.
        /// </summary>
        private void LastStepDevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PmGroup_Ex selectedGroup = LastStepDevicesFilterCombo.SelectedItem as PmGroup_Ex;
            if (selectedGroup != null)
            {
                if (selectedGroup._MyItems != null)
                {
                    foreach (Device_Ex device in Space._WhereAddLastStepDevices)
                    {
                        if (selectedGroup._MyItems.FirstOrDefault(i => i._ItemID == device._ID) != null) device._ContentWhereSelected = true;
                        else device._ContentWhereSelected = false;
                    }
                }
            }

            Space.SendPropertyChanged("_WhereAddStep4Summary");
        }

        #endregion
    }
}

/*
 * A four-step wizard for choosing where a content or campaign should be removed. Step 1 picks the
 * content or campaign. Step 2 picks a mode: by device (or VideoSync), by spot, or by store. Step 3
 * selects items from that mode's list, and step 4 selects the opposite side, either stores or
 * devices/VideoSyncs, before Execute saves the job. All wizard state lives on the Workspace taken
 * from DataContext. The Next button validates the current step and starts a background loader, and
 * that loader raises _WhereRemoveActiveStep only after it receives non-empty data. The step
 * buttons go back and clear the selections made in later steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for WhereRemoveControl.xaml
    /// </summary>
    public partial class WhereRemoveControl : UserControl
    {
        /// <summary>
        /// Reads DataContext with an 'as' cast on every access, so it is null whenever DataContext
        /// is not a Workspace. Every handler below dereferences it directly, so the control needs a
        /// Workspace as its DataContext before any of its events fire.
        /// </summary>
        private Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        /// <summary>
        /// These flags tell a select-all checkbox why it was unchecked. An item's Unchecked handler
        /// sets its flag just before clearing the select-all box. The select-all handler then sees
        /// the flag, leaves the other items alone and resets the flag. Example: three stores are
        /// all ticked and the user unticks one. StoreCheck_Unchecked sets unCheckOneStore and
        /// unticks the select-all box. SelectAllStoresCheckBox_Unchecked sees the flag, keeps the
        /// other two selected and resets the flag.
        /// </summary>
        private bool unCheckOneStore = false;
        private bool unCheckOneDevice = false;
        private bool unCheckOneVideoSync = false;
        private bool unCheckOneSpot = false;

        /// <summary>
        /// The same mechanism as above, for the step-4 checkbox pairs. These flags are kept
        /// separate because the step-4 handlers work on the same _WhereRemoveDevices,
        /// _WhereRemoveVideoSyncs and _WhereRemoveStores collections as the step-3 handlers, but
        /// they refresh a different summary.
        /// </summary>
        private bool unCheckOneDeviceLastStep = false;
        private bool unCheckOneVideoSyncLastStep = false;
        private bool unCheckOneStoreLastStep = false;
        
        public WhereRemoveControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Going back to step 1 keeps the chosen content or campaign, because ClearSelections(0) is
        /// not called. It resets the step-2 mode to its by-store default and wipes the step-3 and
        /// step-4 selections.
        /// </summary>
        private void Step1Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();
            ClearSelections(1);
            ClearSelections(2);
            ClearSelections(3);

            Space._WhereRemoveActiveStep = 1;
        }

        /// <summary>
        /// Going back to step 2 keeps the chosen mode and the step-1 pick. It clears the item
        /// selections and summaries of steps 3 and 4.
        /// </summary>
        private void Step2Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();

            ClearSelections(2);
            ClearSelections(3);

            Space._WhereRemoveActiveStep = 2;
        }

        /// <summary>
        /// ClearSelections(3) chooses what to clear from the current mode flags, so those flags
        /// must still hold the mode the step-4 list was loaded for.
        /// </summary>
        private void Step3Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();

            ClearSelections(3);

            Space._WhereRemoveActiveStep = 3;
        }

        /// <summary>
        /// Only the search boxes are reset here. All selections made so far stay as they are.
        /// </summary>
        private void Step4Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();

            Space._WhereRemoveActiveStep = 4;
        }

        /// <summary>
        /// This handler never moves to the next step itself. It validates the current step and
        /// calls a loader, and that loader increments _WhereRemoveActiveStep when its data comes
        /// back non-empty. At step 4 nothing happens here; ExecuteBtn_Click handles that step.
        /// </summary>
        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveActiveStep == 1)
            {
                // The step-2 mode is reset to by-store, with all spot positions, every time Next
                // is pressed on step 1, so step 2 opens on those defaults.
                ClearSelections(1);

                // _WhereRemoveStep1Content tells whether step 1 was answered with a content or a
                // campaign. The two branches differ only in which selection they test and in the
                // prompt they show.
                if (Space._WhereRemoveStep1Content)
                {
                    if (Space._WhereRemoveSelectedContent != null)
                    {
                        // A video-wall content switches the whole wizard to VideoSync mode. The
                        // spot option is hidden, the device option is relabelled, and later steps
                        // use the VideoSync lists and their _TasksWhereRemoveSelected flags
                        // instead of devices.
                        if (Space._WhereRemoveSelectedContent._IsVideoWall.Value)
                        {
                            Space._WhereRemoveForVideoSync = true;

                            SelectBySpotRadioBtn.Visibility = Visibility.Collapsed;
                            SelectByDeviceRadioBtn.Content = "Start by VideoSync selection";
                        }
                        else
                        {
                            Space._WhereRemoveForVideoSync = false;

                            SelectBySpotRadioBtn.Visibility = Visibility.Visible;
                            SelectByDeviceRadioBtn.Content = "Start by Device selection";
                        }

                        // The loader is async void, so this call returns at its first await. The
                        // step change and any message happen later, when the background load
                        // completes.
                        LoadWhereRemoveDataAsync(Space);
                    }
                    else
                        MessageBox.Show("To continue select a Content.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    if (Space._WhereRemoveSelectedCampaign != null)
                    {
                        if (Space._WhereRemoveSelectedCampaign._IsVideoWall.Value)
                        {
                            Space._WhereRemoveForVideoSync = true;

                            SelectBySpotRadioBtn.Visibility = Visibility.Collapsed;
                            SelectByDeviceRadioBtn.Content = "Start by VideoSync selection";
                        }
                        else
                        {
                            Space._WhereRemoveForVideoSync = false;

                            SelectBySpotRadioBtn.Visibility = Visibility.Visible;
                            SelectByDeviceRadioBtn.Content = "Start by Device selection";
                        }

                        LoadWhereRemoveDataAsync(Space);
                    }
                    else
                        MessageBox.Show("To continue select a Campaign.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else if (Space._WhereRemoveActiveStep == 2)
            {
                // Pressing Next on step 2 wipes the earlier step-3 and step-4 selections and
                // summaries, so a second pass through step 2 starts from a clean list.
                ClearSelections(2);

                // The Device branch is tested first, so it wins if several mode flags are true at
                // once. By-store stays true from ClearSelections(1) unless another radio button is
                // chosen.
                if (Space._WhereRemoveByDevice || Space._WhereRemoveByStore || Space._WhereRemoveBySpot)
                {
                    // In device mode the step-3 prompt and the summary title also depend on
                    // VideoSync mode. Spot and store modes set only the prompt text.
                    if (Space._WhereRemoveByDevice)
                    {
                        if (Space._WhereRemoveForVideoSync)
                        {
                            Space._WhereRemoveStep3Txt = "3. Select VideoSync";
                            SummaryStep3Title.Text = "3. Selected VideoSync(s)";
                        }
                        else
                        {
                            Space._WhereRemoveStep3Txt = "3. Select Devices";
                            SummaryStep3Title.Text = "3. Selected Device(s)";
                        }
                    }
                    else if (Space._WhereRemoveBySpot)
                        Space._WhereRemoveStep3Txt = "3. Select Spots";
                    else if (Space._WhereRemoveByStore)
                        Space._WhereRemoveStep3Txt = "3. Select Stores";

                    // The loader reads the mode flags again when its result arrives to decide
                    // which collection to fill. It therefore relies on them matching the prompt
                    // chosen here.
                    LoadWhereDataListAsync(Space);
                }
                else
                {
                    MessageBox.Show("To continue select an option.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else if (Space._WhereRemoveActiveStep == 3)
            {
                // Step-4 selections are cleared before the new step-4 list is loaded, so picks
                // from an earlier pass do not carry over.
                ClearSelections(3);

                // Device and spot modes lead to a store list in step 4. Store mode leads to a
                // device or VideoSync list, depending on VideoSync mode.
                if (Space._WhereRemoveByDevice)
                {
                    if (Space._WhereRemoveForVideoSync)
                    {
                        // FirstOrDefault(...) != null passes when at least one item is flagged.
                        // The collection was filled by LoadWhereDataListAsync during the step-2
                        // transition.
                        if (Space._WhereRemoveVideoSyncs.FirstOrDefault(i => i._TasksWhereRemoveSelected) != null)
                        {
                            Space._WhereRemoveStep4Txt = "4. Select Stores";
                            LoadWhereRemoveStoresAsync(Space);
                        }
                        else
                            MessageBox.Show("To continue select VideoSync(s).", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        if (Space._WhereRemoveDevices.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                        {
                            Space._WhereRemoveStep4Txt = "4. Select Stores";
                            LoadWhereRemoveStoresAsync(Space);
                        }
                        else
                            MessageBox.Show("To continue select Device(s).", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else if (Space._WhereRemoveBySpot)
                {
                    // In spot mode the check covers the spot list from step 3. The step-4 store
                    // list comes from the same loader as in device mode.
                    if (Space._WhereRemoveSpots.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                    {
                        Space._WhereRemoveStep4Txt = "4. Select Stores";
                        LoadWhereRemoveStoresAsync(Space);
                    }
                    else
                        MessageBox.Show("To continue select Spot(s).", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (Space._WhereRemoveByStore)
                {
                    // In store mode the selected stores come from step 3. The step-4 loader then
                    // fetches either VideoSyncs or devices, chosen by VideoSync mode.
                    if (Space._WhereRemoveStores.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                    {
                        if (Space._WhereRemoveForVideoSync)
                        {
                            Space._WhereRemoveStep4Txt = "4. Select VideoSync";
                            SummaryStep4Title.Text = "4. Selected VideoSync(s)";
                            LoadWhereRemoveVideoSyncsAsync(Space);
                        }
                        else
                        {
                            Space._WhereRemoveStep4Txt = "4. Select Devices";
                            SummaryStep4Title.Text = "4. Selected Device(s)";
                            LoadWhereRemoveDevicesAsync(Space);
                        }
                    }
                    else
                        MessageBox.Show("To continue select Stores.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// The required step-4 selection depends on the mode. By-device and by-spot need at least
        /// one store. By-store needs at least one device, or at least one VideoSync in VideoSync
        /// mode. Device and spot are tested before store, the same precedence NextBtn_Click uses
        /// for device.
        /// </summary>
        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveByDevice || Space._WhereRemoveBySpot)
            {
                if (Space._WhereRemoveStores.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                {
                    // The save runs in the background. On success SaveWhereRemoveAsync calls
                    // Finish, which resets the wizard to step 1.
                    SaveWhereRemoveAsync(Space);
                }
                else
                {
                    MessageBox.Show("To continue select Store(s).", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else if (Space._WhereRemoveByStore)
            {
                if (Space._WhereRemoveForVideoSync)
                {
                    if (Space._WhereRemoveVideoSyncs.FirstOrDefault(i => i._TasksWhereRemoveSelected) != null)
                    {
                        SaveWhereRemoveAsync(Space);
                    }
                    else
                    {
                        MessageBox.Show("To continue select VideoSync(s).", "Content where", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    if (Space._WhereRemoveDevices.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                    {
                        SaveWhereRemoveAsync(Space);
                    }
                    else
                    {
                        MessageBox.Show("To continue select Device(s).", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
        }

        /// <summary>
        /// All seven search strings are emptied, so the list a step opens with is not filtered by
        /// text typed on another step. It is called by the step buttons, by each loader after a
        /// non-empty result, and by Finish.
        /// </summary>
        public void ClearSearchTexts()
        {
            Space._WhereRemoveContentSearch = "";
            Space._WhereRemoveCampaignSearch = "";
            Space._WhereRemoveStoreSearch = "";
            Space._WhereRemoveDeviceCodeSearch = "";
            Space._WhereRemoveDeviceNameSearch = "";
            Space._WhereRemoveSpotSearch = "";
            Space._WhereRemoveVideoSyncNameSearch = "";
        }

        /// <summary>
        /// The argument is the wizard step whose state is reset, numbered one below the step shown.
        /// 0 clears the step-1 pick and the selection flags on the full _Spots, _Devices, _Branches
        /// and _VideoWalls collections. 1 resets the step-2 mode options. 2 clears the step-3 lists
        /// and summaries. 3 clears the step-4 state. Any other value does nothing. Callers pass
        /// every number from the step they return to onward.
        /// </summary>
        public void ClearSelections(int step)
        {
            if (step == 0)
            {
                Space._WhereRemoveSelectedContent = null;
                Space._WhereRemoveSelectedCampaign = null;

                // Each full collection is looped over only when at least one of its items is still
                // flagged. An untouched collection is skipped.
                if (Space._Spots.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                {
                    foreach (var item in Space._Spots)
                    {
                        item._WhereRemoveSelected = false;
                    }
                }

                if (Space._Devices.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                {
                    foreach (var item in Space._Devices)
                    {
                        item._WhereRemoveSelected = false;
                    }
                }

                if (Space._Branches.FirstOrDefault(i => i._WhereRemoveSelected) != null)
                {
                    foreach (var item in Space._Branches)
                    {
                        item._WhereRemoveSelected = false;
                    }
                }

                if (Space._VideoWalls.FirstOrDefault(i => i._TasksWhereRemoveSelected) != null)
                {
                    foreach (var item in Space._VideoWalls)
                    {
                        item._TasksWhereRemoveSelected = false;
                    }
                }

                // Setting SelectedIndex raises SelectionChanged when the index actually changes.
                // The filter handlers at the end of this class then run against whatever item sits
                // at index 0, and may set item flags if that item is a PmGroup_Ex with items.
                StoresFilterCombo.SelectedIndex = 0;
                LastStepStoresFilterCombo.SelectedIndex = 0;
                DevicesFilterCombo.SelectedIndex = 0;
                LastStepDevicesFilterCombo.SelectedIndex = 0;
            }
            else if (step == 1)
            {
                // These are the step-2 defaults: by-store is selected, and the spot option uses
                // all positions rather than only main or paired ones.
                Space._WhereRemoveByDevice = false;
                Space._WhereRemoveBySpot = false;
                Space._WhereRemoveByStore = true;

                Space._WhereRemoveSpotMainPositions = false;
                Space._WhereRemoveSpotPairedPositions = false;
                Space._WhereRemoveSpotAllPositions = true;

                StoresFilterCombo.SelectedIndex = 0;
                LastStepStoresFilterCombo.SelectedIndex = 0;
                DevicesFilterCombo.SelectedIndex = 0;
                LastStepDevicesFilterCombo.SelectedIndex = 0;
            }
            else if (step == 2)
            {
                // The list collections exist only after a loader has filled them, so each one is
                // checked for null before its flags are cleared.
                if (Space._WhereRemoveStores != null)
                {
                    foreach (var item in Space._WhereRemoveStores)
                    {
                        item._WhereRemoveSelected = false;
                    }
                }
                // If the box was ticked, clearing it raises its Unchecked handler. That handler
                // clears the items again and refreshes the step-3 summary.
                SelectAllStoresCheckBox.IsChecked = false;

                if (Space._WhereRemoveDevices != null)
                {
                    foreach (var item in Space._WhereRemoveDevices)
                    {
                        item._WhereRemoveSelected = false;
                    }
                }
                SelectAllDevicesCheckBox.IsChecked = false;

                if (Space._WhereRemoveVideoSyncs != null)
                {
                    foreach (var item in Space._WhereRemoveVideoSyncs)
                    {
                        item._TasksWhereRemoveSelected = false;
                    }
                }
                SelectAllVideoWallSyncCheckBox.IsChecked = false;

                if (Space._WhereRemoveSpots != null)
                {
                    foreach (var item in Space._WhereRemoveSpots)
                    {
                        item._WhereRemoveSelected = false;
                    }
                }
                SelectAllSpotsCheckBox.IsChecked = false;

                // The step-3 summary panels are hidden and the lists of selected items are
                // dropped, so the summaries are rebuilt from the next selection.
                Space._ShowWhereRemoveBySpotSummary = false;
                Space._ShowWhereRemoveByDeviceSummary = false;
                Space._ShowWhereRemoveByStoreSummary = false;

                Space._WhereRemoveSelectedStores = null;
                Space._ShowWhereRemoveSelectedStoresBtn = false;
                Space._ShowWhereRemoveSelectedStores = false;
                Space._WhereRemoveSelectedDevices = null;
                Space._ShowWhereRemoveSelectedDevicesBtn = false;
                Space._ShowWhereRemoveSelectedDevices = false;
                Space._WhereRemoveSelectedVideoSyncs = null;
                Space._ShowWhereRemoveSelectedVideoSyncs = false;
                Space._WhereRemoveSelectedSpots = null;
                Space._ShowWhereRemoveSelectedSpotsBtn = false;
                Space._ShowWhereRemoveSelectedSpots = false;

                // The three expander icons return to "expand" because the panels they belong to
                // were just hidden. This keeps each icon in step with the _Show flag that the
                // Open...Btn handlers toggle. The devices icon also serves the VideoSync panel.
                WhereRemoveSelectedStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                WhereRemoveSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                WhereRemoveSelectedSpotsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));

                StoresFilterCombo.SelectedIndex = 0;
                LastStepStoresFilterCombo.SelectedIndex = 0;
                DevicesFilterCombo.SelectedIndex = 0;
                LastStepDevicesFilterCombo.SelectedIndex = 0;
            }
            else if (step == 3)
            {
                // Only the combos for the list shown in step 4 are reset. Store combos are reset
                // in device mode and device combos in store mode. Spot mode resets neither pair.
                if (Space._WhereRemoveByDevice)
                {
                    StoresFilterCombo.SelectedIndex = 0;
                    LastStepStoresFilterCombo.SelectedIndex = 0;
                }

                if (Space._WhereRemoveByStore)
                {
                    DevicesFilterCombo.SelectedIndex = 0;
                    LastStepDevicesFilterCombo.SelectedIndex = 0;
                }

                // In device and spot modes step 4 selects stores, so the store flags and the
                // last-step select-all box are cleared.
                if (Space._WhereRemoveByDevice || Space._WhereRemoveBySpot)
                {
                    if (Space._WhereRemoveStores != null)
                    {
                        foreach (var item in Space._WhereRemoveStores)
                        {
                            item._WhereRemoveSelected = false;
                        }
                    }
                    SelectAllStoresLastStepCheckBox.IsChecked = false;
                }

                // Devices and VideoSyncs are cleared only when store mode is the sole mode. In
                // device mode those lists hold the step-3 selection, and clearing them there would
                // erase step 3.
                if (Space._WhereRemoveByStore && !Space._WhereRemoveByDevice && !Space._WhereRemoveBySpot)
                {
                    if (Space._WhereRemoveDevices != null)
                    {
                        foreach (var item in Space._WhereRemoveDevices)
                        {
                            item._WhereRemoveSelected = false;
                        }
                    }
                    SelectAllDevicesLastStepCheckBox.IsChecked = false;

                    if (Space._WhereRemoveVideoSyncs != null)
                    {
                        foreach (var item in Space._WhereRemoveVideoSyncs)
                        {
                            item._TasksWhereRemoveSelected = false;
                        }
                    }
                    SelectAllVideoSyncsLastStepCheckBox.IsChecked = false;
                }

                // The step-4 summary data and its panels are reset whatever the mode.
                Space._WhereRemoveSelectedLastStepStores = null;
                Space._ShowWhereRemoveSelectedLastStepStoresBtn = false;
                Space._ShowWhereRemoveSelectedLastStepStores = false;
                Space._WhereRemoveSelectedLastStepDevices = null;
                Space._ShowWhereRemoveSelectedLastStepDevicesBtn = false;
                Space._ShowWhereRemoveSelectedLastStepDevices = false;
                Space._WhereRemoveSelectedLastStepVideoSyncs = null;
                Space._ShowWhereRemoveSelectedLastStepVideoSyncs = false;

                Space._ShowWhereRemoveByStoreLastStepSummary = false;
                Space._ShowWhereRemoveByDeviceLastStepSummary = false;
                Space._WhereRemoveStep4Summary = null;

                // The step-4 expander icons go back to "expand" to match the panels hidden just
                // above.
                WhereRemoveSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                WhereRemoveSelectedStoresLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Space.LoadWhereRemoveData runs on a thread-pool thread and reports success as a bool.
        /// The data itself is read from _WhereRemoveData or, in VideoSync mode, from
        /// _WhereRemoveVideoSyncData. After the await the code continues on the calling UI thread,
        /// where it sets the step and shows messages. An exception from the worker is rethrown at
        /// the await, and the finally block still clears the loading flag.
        /// </summary>
        public async void LoadWhereRemoveDataAsync(Workspace Space)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.LoadWhereRemoveData();
            });

            Space._LoadingWhereRemoveData = true;

            Space._WhereRemoveData = null;
            Space._WhereRemoveVideoSyncData = null;

            try
            {
                bool result = await t;

                // Three outcomes are possible. Success with data moves from step 1 to step 2.
                // Success with no data stays on step 1 and explains why. Failure stays on step 1
                // and shows an error.
                if (result == true)
                {
                    if (Space._WhereRemoveForVideoSync)
                    {
                        if (Space._WhereRemoveVideoSyncData != null && Space._WhereRemoveVideoSyncData.Count > 0)
                        {
                            ClearSearchTexts();

                            // Example: the step goes from 1 to 2. The property-change notice makes
                            // bindings re-read the step-2 summary.
                            Space._WhereRemoveActiveStep++;
                            Space.SendPropertyChanged("_WhereRemoveStep2Summary");
                        }
                        else
                        {
                            Space._LoadingWhereRemoveData = false;

                            // The message names content or campaign according to which one step 1
                            // used.
                            if (Space._WhereRemoveStep1Content)
                                MessageBox.Show("The selected content is not attached to any VideoSync.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                            else
                                MessageBox.Show("The selected campaign is not attached to any VideoSync.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                    else
                    {
                        // Outside VideoSync mode the data counted is _WhereRemoveData, and the
                        // empty-case message refers to devices instead of VideoSyncs.
                        if (Space._WhereRemoveData != null && Space._WhereRemoveData.Count > 0)
                        {
                            ClearSearchTexts();

                            Space._WhereRemoveActiveStep++;
                            Space.SendPropertyChanged("_WhereRemoveStep2Summary");
                        }
                        else
                        {
                            Space._LoadingWhereRemoveData = false;

                            if (Space._WhereRemoveStep1Content)
                                MessageBox.Show("The selected content is not attached to any device.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                            else
                                MessageBox.Show("The selected campaign is not attached to any device.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
                else
                {
                    Space._LoadingWhereRemoveData = false;

                    MessageBox.Show("Failed to retrieve data for next step. Please try again.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._LoadingWhereRemoveData = false;
            }
        }

        /// <summary>
        /// LoadWhereDataList returns untyped items. The cast to List&lt;object&gt; throws
        /// InvalidCastException if the returned object is a different type. Each element is then
        /// cast to the type of the active mode: VideoWall_Ex, Device_Ex, Branch_Ex or Spot_Ex. A
        /// mismatch between what the worker returns and the mode flags also ends in
        /// InvalidCastException. A null result is treated as failure and an empty one as no data.
        /// </summary>
        public async void LoadWhereDataListAsync(Workspace Space)
        {
            Task<List<object>> t = Task<List<object>>.Factory.StartNew(() =>
            {
                return (List<object>)Space.LoadWhereDataList();
            });

            Space._LoadingWhereRemoveDataLists = true;

            try
            {
                List<object> result = await t;

                if (result != null)
                {
                    if (result.Count > 0)
                    {
                        ClearSearchTexts();

                        // Example: the step goes from 2 to 3. The collection for the active mode
                        // is filled right after, in the same continuation.
                        Space._WhereRemoveActiveStep++;

                        // Modes are tested in the order device, store, spot, so only one
                        // collection is replaced per load.
                        if (Space._WhereRemoveByDevice)
                        {
                            if (Space._WhereRemoveForVideoSync)
                            {
                                var list = new List<VideoWall_Ex>();
                                foreach (var item in result)
                                    list.Add((VideoWall_Ex)item);

                                // Each list is sorted by _Name and wrapped in a new
                                // ObservableCollection. Bindings see the new instance, and earlier
                                // selection flags are not carried over from the replaced
                                // collection.
                                Space._WhereRemoveVideoSyncs = new ObservableCollection<VideoWall_Ex>(list.OrderBy(i => i._Name));
                            }
                            else
                            {
                                var list = new List<Device_Ex>();
                                foreach (var item in result)
                                    list.Add((Device_Ex)item);

                                Space._WhereRemoveDevices = new ObservableCollection<Device_Ex>(list.OrderBy(i => i._Name));
                            }
                        }
                        else if (Space._WhereRemoveByStore)
                        {
                            var list = new List<Branch_Ex>();
                            foreach (var item in result)
                                list.Add((Branch_Ex)item);

                            Space._WhereRemoveStores = new ObservableCollection<Branch_Ex>(list.OrderBy(i => i._Name));
                        }
                        else if (Space._WhereRemoveBySpot)
                        {
                            var list = new List<Spot_Ex>();
                            foreach (var item in result)
                                list.Add((Spot_Ex)item);

                            Space._WhereRemoveSpots = new ObservableCollection<Spot_Ex>(list.OrderBy(i => i._Name));
                        }
                    }
                    else
                    {
                        Space._LoadingWhereRemoveDataLists = false;

                        MessageBox.Show("No data for the selected Content or Campaign.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    Space._LoadingWhereRemoveDataLists = false;

                    MessageBox.Show("Failed to retrieve data for next step. Please try again.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._LoadingWhereRemoveDataLists = false;
            }
        }

        /// <summary>
        /// Loads the step-4 store list for device and spot modes, the only modes in which
        /// NextBtn_Click calls it. A non-empty result moves the step from 3 to 4. An empty result
        /// shows a message chosen by mode; store mode has no message here.
        /// </summary>
        public async void LoadWhereRemoveStoresAsync(Workspace Space)
        {
            Task<List<Branch_Ex>> t = Task<List<Branch_Ex>>.Factory.StartNew(() =>
            {
                return Space.LoadWhereRemoveStores();
            });

            Space._LoadingWhereRemoveLastStep = true;

            try
            {
                List<Branch_Ex> result = await t;

                if (result != null)
                {
                    if (result.Count > 0)
                    {
                        ClearSearchTexts();

                        Space._WhereRemoveActiveStep++;
                        Space._WhereRemoveStores = new ObservableCollection<Branch_Ex>(result.OrderBy(i => i._Name));
                    }
                    else
                    {
                        Space._LoadingWhereRemoveLastStep = false;

                        if (Space._WhereRemoveByDevice)
                        {
                            if (Space._WhereRemoveForVideoSync)
                                MessageBox.Show("No stores for the selected VideoSyncs.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                            else
                                MessageBox.Show("No stores for the selected Devices.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else if (Space._WhereRemoveBySpot)
                        {
                            MessageBox.Show("No stores for the selected Spots.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
                else
                {
                    Space._LoadingWhereRemoveLastStep = false;

                    MessageBox.Show("Failed to retrieve data for next step. Please try again.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._LoadingWhereRemoveLastStep = false;
            }
        }

        /// <summary>
        /// Loads the step-4 VideoSync list for store mode with VideoSync mode on. A non-empty
        /// result moves the step from 3 to 4, sorted by _Name.
        /// </summary>
        public async void LoadWhereRemoveVideoSyncsAsync(Workspace Space)
        {
            Task<List<VideoWall_Ex>> t = Task<List<VideoWall_Ex>>.Factory.StartNew(() =>
            {
                return Space.LoadWhereRemoveVideoSyncs();
            });

            Space._LoadingWhereRemoveLastStep = true;

            try
            {
                List<VideoWall_Ex> result = await t;

                if (result != null)
                {
                    if (result.Count > 0)
                    {
                        ClearSearchTexts();

                        Space._WhereRemoveActiveStep++;
                        Space._WhereRemoveVideoSyncs = new ObservableCollection<VideoWall_Ex>(result.OrderBy(i => i._Name));
                    }
                    else
                    {
                        MessageBox.Show("No VideoSync(s) found for the selected Stores.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    Space._LoadingWhereRemoveLastStep = false;

                    MessageBox.Show("Failed to retrieve data for next step. Please try again.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._LoadingWhereRemoveLastStep = false;
            }
        }

        /// <summary>
        /// Loads the step-4 device list for store mode outside VideoSync mode. It follows the same
        /// pattern as the store and VideoSync loaders.
        /// </summary>
        public async void LoadWhereRemoveDevicesAsync(Workspace Space)
        {
            Task<List<Device_Ex>> t = Task<List<Device_Ex>>.Factory.StartNew(() =>
            {
                return Space.LoadWhereRemoveDevices();
            });

            Space._LoadingWhereRemoveLastStep = true;

            try
            {
                List<Device_Ex> result = await t;

                if (result != null)
                {
                    if (result.Count > 0)
                    {
                        ClearSearchTexts();

                        Space._WhereRemoveActiveStep++;
                        Space._WhereRemoveDevices = new ObservableCollection<Device_Ex>(result.OrderBy(i => i._Name));
                    }
                    else
                    {
                        MessageBox.Show("No Devices for the selected Stores.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    Space._LoadingWhereRemoveLastStep = false;

                    MessageBox.Show("Failed to retrieve data for next step. Please try again.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Space._LoadingWhereRemoveLastStep = false;
            }
        }

        /// <summary>
        /// Space.SaveWhereRemove runs on a thread-pool thread and returns a log entry, with null
        /// meaning failure. While it runs the Execute button is dimmed and made click-through, and
        /// the grid is disabled. On failure these are re-enabled and an error is shown. On success
        /// Finish re-enables them and resets the wizard. The finally block clears
        /// _SavingWhereRemove in both cases.
        /// </summary>
        public async void SaveWhereRemoveAsync(Workspace Space)
        {
            Task<BundleOperationsLog_Ex> t = Task<BundleOperationsLog_Ex>.Factory.StartNew(() =>
            {
                return Space.SaveWhereRemove();
            });

            Space._SavingWhereRemove = true;
            ExecuteBtn.Opacity = 0.7;
            ExecuteBtn.IsHitTestVisible = false;
            Space._SavingWhereRemoveGridEnable = false;

            try
            {
                BundleOperationsLog_Ex result = await t;

                if (result == null)
                {
                    Space._SavingWhereRemoveGridEnable = true;
                    Space._SavingWhereRemove = false;
                    ExecuteBtn.Opacity = 1;
                    ExecuteBtn.IsHitTestVisible = true;

                    MessageBox.Show("Saving Where Remove has failed. Please try again.", "Where remove", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The new entry is added and counted, then the whole collection is rebuilt in
                    // ascending _Timestamp order. Example: entries stamped 3 and 1 plus a new 5
                    // become 1, 3, 5.
                    Space._ActiveTasks.Add(result);
                    Space._ActiveTasksNo++;
                    Space._ActiveTasks = new ObservableCollection<BundleOperationsLog_Ex>(Space._ActiveTasks.ToList().OrderBy(i => i._Timestamp));

                    Finish();
                }
            }
            finally
            {
                Space._SavingWhereRemove = false;
            }
        }

        /// <summary>
        /// Flags every store in the step-3 list and refreshes the step-3 summary. Resetting
        /// unCheckOneStore clears any stale value left when an item was unticked while this box was
        /// already clear.
        /// </summary>
        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveStores != null)
            {
                foreach (Branch_Ex store in Space._WhereRemoveStores)
                    store._WhereRemoveSelected = true;
            }

            unCheckOneStore = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// When unCheckOneStore is set, the uncheck came from a single store, so the others keep
        /// their flags. Otherwise the user cleared the box itself and every store is deselected.
        /// </summary>
        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneStore)
            {
                if (Space._WhereRemoveStores != null)
                {
                    foreach (Branch_Ex store in Space._WhereRemoveStores)
                        store._WhereRemoveSelected = false;
                }
            }
            else
            {
                unCheckOneStore = false;
            }

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// The select-all box is ticked once no store is left unselected. Its Checked handler then
        /// re-flags every store, all of which are already flagged, and refreshes the summary.
        /// </summary>
        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveStores.ToList().Find(i => i._WhereRemoveSelected == false) == null)
            {
                SelectAllStoresCheckBox.IsChecked = true;
            }

            unCheckOneStore = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// The flag must be set before the assignment. WPF raises the Unchecked handler of the
        /// select-all box during the IsChecked change itself, and that handler reads the flag.
        /// </summary>
        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneStore = true;
            SelectAllStoresCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// The same select-all pattern for the step-3 device list, using unCheckOneDevice.
        /// </summary>
        private void SelectAllDevicesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveDevices != null)
            {
                foreach (Device_Ex device in Space._WhereRemoveDevices)
                    device._WhereRemoveSelected = true;
            }

            unCheckOneDevice = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Clears every device unless one device's own uncheck caused this event.
        /// </summary>
        private void SelectAllDevicesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneDevice)
            {
                if (Space._WhereRemoveDevices != null)
                {
                    foreach (Device_Ex device in Space._WhereRemoveDevices)
                        device._WhereRemoveSelected = false;
                }
            }
            else
            {
                unCheckOneDevice = false;
            }

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Ticks the device select-all box once every device in the list is flagged.
        /// </summary>
        private void DeviceCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveDevices.ToList().Find(i => i._WhereRemoveSelected == false) == null)
            {
                SelectAllDevicesCheckBox.IsChecked = true;
            }

            unCheckOneDevice = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Sets unCheckOneDevice before unticking the select-all box, for the reason given at
        /// StoreCheck_Unchecked.
        /// </summary>
        private void DeviceCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneDevice = true;
            SelectAllDevicesCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// The step-3 VideoSync pair uses _TasksWhereRemoveSelected, the flag that NextBtn_Click
        /// and ExecuteBtn_Click test for VideoSyncs.
        /// </summary>
        private void SelectAllVideoWallSyncCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveVideoSyncs != null)
            {
                foreach (VideoWall_Ex videoSync in Space._WhereRemoveVideoSyncs)
                    videoSync._TasksWhereRemoveSelected = true;
            }

            unCheckOneVideoSync = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Clears every VideoSync unless one VideoSync's own uncheck caused this event.
        /// </summary>
        private void SelectAllVideoWallSyncCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneVideoSync)
            {
                if (Space._WhereRemoveVideoSyncs != null)
                {
                    foreach (VideoWall_Ex videoSync in Space._WhereRemoveVideoSyncs)
                        videoSync._TasksWhereRemoveSelected = false;
                }
            }
            else
            {
                unCheckOneVideoSync = false;
            }

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Ticks the VideoSync select-all box once no VideoSync is left unflagged.
        /// </summary>
        private void VideoWallSyncCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveVideoSyncs.ToList().Find(i => i._TasksWhereRemoveSelected == false) == null)
            {
                SelectAllVideoWallSyncCheckBox.IsChecked = true;
            }

            unCheckOneVideoSync = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Marks the uncheck as coming from a single VideoSync before unticking the select-all box.
        /// </summary>
        private void VideoWallSyncCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneVideoSync = true;
            SelectAllVideoWallSyncCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// The same select-all pattern for the step-3 spot list, using unCheckOneSpot.
        /// </summary>
        private void SelectAllSpotsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveSpots != null)
            {
                foreach (Spot_Ex spot in Space._WhereRemoveSpots)
                    spot._WhereRemoveSelected = true;
            }

            unCheckOneSpot = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Clears every spot unless one spot's own uncheck caused this event.
        /// </summary>
        private void SelectAllSpotsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneSpot)
            {
                if (Space._WhereRemoveSpots != null)
                {
                    foreach (Spot_Ex spot in Space._WhereRemoveSpots)
                        spot._WhereRemoveSelected = false;
                }
            }
            else
            {
                unCheckOneSpot = false;
            }

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Ticks the spot select-all box once every spot is flagged.
        /// </summary>
        private void SpotCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveSpots.ToList().Find(i => i._WhereRemoveSelected == false) == null)
            {
                SelectAllSpotsCheckBox.IsChecked = true;
            }

            unCheckOneSpot = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// Marks the uncheck as coming from a single spot before unticking the select-all box.
        /// </summary>
        private void SpotCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneSpot = true;
            SelectAllSpotsCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereRemoveStep3Summary");
        }

        /// <summary>
        /// The step-4 device pair works on the same _WhereRemoveDevices collection as step 3. It
        /// refreshes _WhereRemoveStep4Summary and uses its own unCheckOneDeviceLastStep flag.
        /// </summary>
        private void SelectAllDevicesLastStepCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveDevices != null)
            {
                foreach (Device_Ex device in Space._WhereRemoveDevices)
                    device._WhereRemoveSelected = true;
            }

            unCheckOneDeviceLastStep = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Clears every device unless one step-4 device checkbox caused the uncheck.
        /// </summary>
        private void SelectAllDevicesLastStepCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneDeviceLastStep)
            {
                if (Space._WhereRemoveDevices != null)
                {
                    foreach (Device_Ex device in Space._WhereRemoveDevices)
                        device._WhereRemoveSelected = false;
                }
            }
            else
            {
                unCheckOneDeviceLastStep = false;
            }

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Ticks the step-4 device select-all box once no device is left unflagged.
        /// </summary>
        private void DeviceLastStepCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveDevices.ToList().Find(i => i._WhereRemoveSelected == false) == null)
            {
                SelectAllDevicesLastStepCheckBox.IsChecked = true;
            }

            unCheckOneDeviceLastStep = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Sets the last-step flag before unticking, so the select-all handler leaves the other
        /// devices flagged.
        /// </summary>
        private void DeviceLastStepCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneDeviceLastStep = true;
            SelectAllDevicesLastStepCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// The step-4 VideoSync pair, used in store mode with VideoSync mode on. It refreshes the
        /// step-4 summary.
        /// </summary>
        private void SelectAllVideoSyncsLastStepCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveVideoSyncs != null)
            {
                foreach (VideoWall_Ex vs in Space._WhereRemoveVideoSyncs)
                    vs._TasksWhereRemoveSelected = true;
            }

            unCheckOneVideoSyncLastStep = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Clears every VideoSync unless one step-4 VideoSync checkbox caused the uncheck.
        /// </summary>
        private void SelectAllVideoSyncsLastStepCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneVideoSyncLastStep)
            {
                if (Space._WhereRemoveVideoSyncs != null)
                {
                    foreach (VideoWall_Ex vs in Space._WhereRemoveVideoSyncs)
                        vs._TasksWhereRemoveSelected = false;
                }
            }
            else
            {
                unCheckOneVideoSyncLastStep = false;
            }

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Ticks the step-4 VideoSync select-all box once all VideoSyncs are flagged.
        /// </summary>
        private void VideoSyncsLastStepCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveVideoSyncs.ToList().Find(i => i._TasksWhereRemoveSelected == false) == null)
            {
                SelectAllVideoSyncsLastStepCheckBox.IsChecked = true;
            }

            unCheckOneVideoSyncLastStep = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Marks the uncheck as coming from a single VideoSync before unticking the step-4
        /// select-all box.
        /// </summary>
        private void VideoSyncsLastStepCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneVideoSyncLastStep = true;
            SelectAllVideoSyncsLastStepCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// The step-4 store pair, used in device and spot modes, where ExecuteBtn_Click requires at
        /// least one flagged store.
        /// </summary>
        private void SelectAllStoresLastStepCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveStores != null)
            {
                foreach (Branch_Ex store in Space._WhereRemoveStores)
                    store._WhereRemoveSelected = true;
            }

            unCheckOneStoreLastStep = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Clears every store unless one step-4 store checkbox caused the uncheck.
        /// </summary>
        private void SelectAllStoresLastStepCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneStoreLastStep)
            {
                if (Space._WhereRemoveStores != null)
                {
                    foreach (Branch_Ex store in Space._WhereRemoveStores)
                        store._WhereRemoveSelected = false;
                }
            }
            else
            {
                unCheckOneStoreLastStep = false;
            }

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Ticks the step-4 store select-all box once every store is flagged.
        /// </summary>
        private void StoreLastStepCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveStores.ToList().Find(i => i._WhereRemoveSelected == false) == null)
            {
                SelectAllStoresLastStepCheckBox.IsChecked = true;
            }

            unCheckOneStoreLastStep = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        /// <summary>
        /// Marks the uncheck as coming from a single store before unticking the step-4 select-all
        /// box.
        /// </summary>
        private void StoreLastStepCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneStoreLastStep = true;
            SelectAllStoresLastStepCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_WhereRemoveStep4Summary");
        }

        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Returns the wizard to an empty step 1. It is called from the Finish button and after a
        /// successful save. The ClearSelections calls run in order 0 to 3. Call 1 sets the mode
        /// back to by-store before call 3 runs, so call 3 takes its store-only branch: it clears
        /// devices, VideoSyncs and the device filter combos, and skips the store list that call 2
        /// already cleared.
        /// </summary>
        public void Finish()
        {
            // Re-enabling the grid and the Execute button undoes the disabled state
            // SaveWhereRemoveAsync set when the save began.
            Space._SavingWhereRemoveGridEnable = true;
            ExecuteBtn.Opacity = 1;
            ExecuteBtn.IsHitTestVisible = true;

            ClearSearchTexts();

            ClearSelections(0);
            ClearSelections(1);
            ClearSelections(2);
            ClearSelections(3);

            Space._WhereRemoveActiveStep = 1;

            OkStackPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles the panel of selected step-3 stores and swaps the icon between collapse when
        /// open and expand when closed.
        /// </summary>
        private void OpenWhereRemoveSelectedStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ShowWhereRemoveSelectedStores)
            {
                Space._ShowWhereRemoveSelectedStores = false;
                WhereRemoveSelectedStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                Space._ShowWhereRemoveSelectedStores = true;
                WhereRemoveSelectedStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// One button and one icon serve either the selected-devices panel or the
        /// selected-VideoSyncs panel, chosen by VideoSync mode at the time of the click.
        /// </summary>
        private void OpenWhereRemoveSelectedDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveForVideoSync)
            {
                if (Space._ShowWhereRemoveSelectedVideoSyncs)
                {
                    Space._ShowWhereRemoveSelectedVideoSyncs = false;
                    WhereRemoveSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereRemoveSelectedVideoSyncs = true;
                    WhereRemoveSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
            else
            {
                if (Space._ShowWhereRemoveSelectedDevices)
                {
                    Space._ShowWhereRemoveSelectedDevices = false;
                    WhereRemoveSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereRemoveSelectedDevices = true;
                    WhereRemoveSelectedDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
        }

        /// <summary>
        /// Toggles the panel of selected spots and swaps its icon to match.
        /// </summary>
        private void OpenWhereRemoveSelectedSpotsBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ShowWhereRemoveSelectedSpots)
            {
                Space._ShowWhereRemoveSelectedSpots = false;
                WhereRemoveSelectedSpotsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                Space._ShowWhereRemoveSelectedSpots = true;
                WhereRemoveSelectedSpotsImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Toggles the panel of selected step-4 stores and swaps its icon to match.
        /// </summary>
        private void OpenWhereRemoveSelectedStoresLastStepBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._ShowWhereRemoveSelectedLastStepStores)
            {
                Space._ShowWhereRemoveSelectedLastStepStores = false;
                WhereRemoveSelectedStoresLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                Space._ShowWhereRemoveSelectedLastStepStores = true;
                WhereRemoveSelectedStoresLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// The step-4 device button likewise toggles the VideoSync or the device panel, chosen by
        /// VideoSync mode.
        /// </summary>
        private void OpenWhereRemoveSelectedDevicesLastStepBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._WhereRemoveForVideoSync)
            {
                if (Space._ShowWhereRemoveSelectedLastStepVideoSyncs)
                {
                    Space._ShowWhereRemoveSelectedLastStepVideoSyncs = false;
                    WhereRemoveSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereRemoveSelectedLastStepVideoSyncs = true;
                    WhereRemoveSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
            else
            {
                if (Space._ShowWhereRemoveSelectedLastStepDevices)
                {
                    Space._ShowWhereRemoveSelectedLastStepDevices = false;
                    WhereRemoveSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                }
                else
                {
                    Space._ShowWhereRemoveSelectedLastStepDevices = true;
                    WhereRemoveSelectedDevicesLastStepImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                }
            }
        }

        /// <summary>
        /// Choosing a group replaces the store selection. Each store in _WhereRemoveSearchedStores
        /// is flagged only if its _ID appears as an _ItemID in the group's _MyItems. Example: group
        /// items 4 and 7 with searched stores 4, 5 and 7 leave 4 and 7 flagged and 5 cleared.
        /// Stores outside that collection keep their flags. A non-group item, or a group with null
        /// _MyItems, changes nothing.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var g = StoresFilterCombo.SelectedItem as PmGroup_Ex;
            if (g != null)
            {
                if (g._MyItems != null)
                {
                    foreach (var store in Space._WhereRemoveSearchedStores)
                    {
                        if (g._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                            store._WhereRemoveSelected = true;
                        else
                            store._WhereRemoveSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// The step-4 store filter applies the same group matching to the same
        /// _WhereRemoveSearchedStores collection.
        /// </summary>
        private void LastStepStoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var g = LastStepStoresFilterCombo.SelectedItem as PmGroup_Ex;
            if (g != null)
            {
                if (g._MyItems != null)
                {
                    foreach (var store in Space._WhereRemoveSearchedStores)
                    {
                        if (g._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                            store._WhereRemoveSelected = true;
                        else
                            store._WhereRemoveSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same group matching to devices, comparing _ItemID with each device's _ID in
        /// _WhereRemoveSearchedDevices.
        /// </summary>
        private void DevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var g = DevicesFilterCombo.SelectedItem as PmGroup_Ex;
            if (g != null)
            {
                if (g._MyItems != null)
                {
                    foreach (var device in Space._WhereRemoveSearchedDevices)
                    {
                        if (g._MyItems.FirstOrDefault(i => i._ItemID == device._ID) != null)
                            device._WhereRemoveSelected = true;
                        else
                            device._WhereRemoveSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// The step-4 device filter applies the same group matching to _WhereRemoveSearchedDevices.
        /// </summary>
        private void LastStepDevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var g = LastStepDevicesFilterCombo.SelectedItem as PmGroup_Ex;
            if (g != null)
            {
                if (g._MyItems != null)
                {
                    foreach (var device in Space._WhereRemoveSearchedDevices)
                    {
                        if (g._MyItems.FirstOrDefault(i => i._ItemID == device._ID) != null)
                            device._WhereRemoveSelected = true;
                        else
                            device._WhereRemoveSelected = false;
                    }
                }
            }
        }
    }
}

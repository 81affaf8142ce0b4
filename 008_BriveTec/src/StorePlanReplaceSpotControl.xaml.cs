/*
 * A three-step wizard lets the user replace a spot in store plans: pick the spot, build a numbered
 * list of positions with optional paired positions and devices, then choose stores and run the
 * replace. All wizard state lives on the Workspace taken from the DataContext. The handlers change
 * its properties and call SendPropertyChanged so the step summaries refresh. The two slow calls
 * run on a thread-pool task and are awaited, so their results are applied back on the UI thread.
 * Three bool fields stop the handlers from reacting to the events that their own changes to a
 * checkbox or combo box raise.
 */
using PmCommonUtilsWpf;
using BririLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StorePlanReplaceSpotControl.xaml
    /// </summary>
    public partial class StorePlanReplaceSpotControl : UserControl
    {
        /// <summary>
        /// Every handler reads the Workspace through this property, so each one assumes the
        /// DataContext has already been set to a Workspace. If it is null or another type, the
        /// as-cast yields null.
        /// </summary>
        private Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        #region Properties
        public Workspace space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("space", typeof(Workspace), typeof(StorePlanReplaceSpotControl), new PropertyMetadata(null));

        #endregion Properties

        /// <summary>
        /// Set only by StoreCheck_Unchecked. It tells the select-all Unchecked handler that one
        /// store was cleared, so the other stores keep their flags.
        /// </summary>
        bool unCheckOneStore = false;
        /// <summary>
        /// Set while a device combo box is being cleared in code. The SelectionChanged event that
        /// this raises then skips the duplicate-device check.
        /// </summary>
        bool DoNull = false;
        /// <summary>
        /// Set while a device combo box is put back to its earlier device in code. It guards the
        /// nested SelectionChanged the same way DoNull does.
        /// </summary>
        bool FromExistDevice = false;

        public StorePlanReplaceSpotControl()
        {
            InitializeComponent();
        }

        #region steps
        /// <summary>
        /// Each step button clears both search texts and resets the data from that step onward. It
        /// then sets the active step. ClearSelections always sets the step to 1, so this last
        /// assignment is the one that takes effect.
        /// </summary>
        private void Step1Btn_Click(object sender, RoutedEventArgs e)
        {
            replaceSpotClear();
            ClearSelections(1);
            this.Space._StorePlanReplaceSpotActiveStep = 1;
        }

        private void Step2Btn_Click(object sender, RoutedEventArgs e)
        {
            replaceSpotClear();
            ClearSelections(2);
            this.Space._StorePlanReplaceSpotActiveStep = 2;
        }

        private void Step3Btn_Click(object sender, RoutedEventArgs e)
        {
            replaceSpotClear();
            ClearSelections(3);
            this.Space._StorePlanReplaceSpotActiveStep = 3;
        }
        #endregion steps

        #region nav buttons
        /// <summary>
        /// Moves from step 1 to 2 here, and from step 2 to 3 through the store load. At step 3 this
        /// button does nothing; ExecuteBtn takes over.
        /// </summary>
        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.Space._StorePlanReplaceSpotActiveStep == 1)
            {
                if (this.Space._SelectedSpot2Replace != null)
                {
                    // Leaving step 1 drops any positions built earlier and zeroes the count, so
                    // step 2 begins with an empty position list.
                    this.Space._ReplaceSpotPositions = null;
                    this.Space._ReplaceSpotAllPositions = null;
                    this.Space._NumOfPositions = 0;
                    replaceSpotClear();
                    this.Space._StorePlanReplaceSpotActiveStep++;
                }
                else
                {
                    MessageBox.Show("To continue select spot to replace.", "Storeplan replace spot", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else if (this.Space._StorePlanReplaceSpotActiveStep == 2)
            {
                // The step counter is not increased here. LoadStorePlanReplaceSpotStoresAsync
                // increases it only after stores come back. The call is async void, so this
                // handler returns before the load ends.
                if (this.Space._ReplaceSpotPositions.Count > 0)
                {
                    ClearSelectedStores();
                    LoadStorePlanReplaceSpotStoresAsync(this.Space);
                }
                else
                {
                    MessageBox.Show("To continue you have to add at least one position.", "Storeplan replace spot", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
        /// <summary>
        /// The replace runs only when the store list exists and at least one store is flagged as
        /// selected.
        /// </summary>
        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.Space._StorePlanReplaceSpotStores != null &&
                this.Space._StorePlanReplaceSpotStores.ToList().Find(i => i._StorePlanReplaceSpotSelected == true) != null)
            {
                StorePlanReplaceSpotAsync(this.Space);
            }
            else
            {
                MessageBox.Show("To continue select in which stores to replace.", "Storeplan replace spot", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Runs LoadStorePlanReplaceSpotStores off the UI thread. On a non-empty result it moves to
        /// the next step and shows the stores sorted by _Name. On a null or empty result it lowers
        /// the step instead. For example, called at step 2 with no matching stores, the wizard
        /// drops back to step 1 and shows a message.
        /// </summary>
        public async void LoadStorePlanReplaceSpotStoresAsync(Workspace Space)
        {
            var t = System.Threading.Tasks.Task<List<Branch_Ex>>.Factory.StartNew(() =>
            {
                return Space.LoadStorePlanReplaceSpotStores();
            });
            // The loading flag is set after the task starts and is cleared in finally, so it also
            // clears if the await throws.
            Space._LoadingStorePlanReplaceSpotStores = true;
            try
            {
                var result = await t;
                if (result != null && result.Count > 0)
                {
                    replaceSpotClear();
                    Space._StorePlanReplaceSpotActiveStep++;

                    // A new ObservableCollection is assigned rather than the old one filled, so
                    // bindings to _StorePlanReplaceSpotStores get a new reference.
                    Space._StorePlanReplaceSpotStores = new ObservableCollection<Branch_Ex>(result.OrderBy(i => i._Name));
                }
                else
                {
                    Space._LoadingStorePlanReplaceSpotStores = false;
                    Space._StorePlanReplaceSpotActiveStep--;
                    MessageBox.Show("The selected spot to replace doesn't exist in any of your stores.", "Storeplan replace spot", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            finally
            {
                Space._LoadingStorePlanReplaceSpotStores = false;
            }
        }

        /// <summary>
        /// Runs StorePlanReplaceSpot off the UI thread while the grid and the execute button are
        /// blocked. A null result counts as failure: everything is unblocked and an error is shown.
        /// Otherwise the returned log entry joins the active tasks and Finish resets the wizard.
        /// </summary>
        public async void StorePlanReplaceSpotAsync(Workspace Space)
        {
            var t = System.Threading.Tasks.Task<BundleOperationsLog_Ex>.Factory.StartNew(() =>
            {
                return Space.StorePlanReplaceSpot();
            });

            Space._StorePlanReplaceSpotGridEnable = false;
            Space._ReplacingStorePlanSpots = true;
            // Lower opacity and no hit testing make the button look and act disabled without
            // changing IsEnabled. Finish and the failure branch undo both settings.
            ExecuteBtn.Opacity = 0.7;
            ExecuteBtn.IsHitTestVisible = false;
            try
            {
                var result = await t;
                if (result == null)
                {
                    Space._StorePlanReplaceSpotGridEnable = true;
                    Space._ReplacingStorePlanSpots = false;
                    ExecuteBtn.Opacity = 1;
                    ExecuteBtn.IsHitTestVisible = true;
                    MessageBox.Show("Replacing spot in store plan has failed. Please try again.", "Storeplan replace spot", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    Space._ActiveTasks.Add(result);
                    Space._ActiveTasksNo++;
                    // The entry is added first, and then the collection is rebuilt in ascending
                    // _Timestamp order, so the list is sorted again with the new task included.
                    Space._ActiveTasks = new ObservableCollection<BundleOperationsLog_Ex>(Space._ActiveTasks.ToList().OrderBy(i => i._Timestamp));

                    Finish();
                }
            }
            finally
            {
                // Runs on success, on failure and on an exception from the await, so the busy flag
                // never stays set.
                Space._ReplacingStorePlanSpots = false;
            }
        }
        #endregion nav buttons

        /// <summary>
        /// Flags every loaded store. It also clears unCheckOneStore, because a programmatic check
        /// from StoreCheck_Checked arrives here too.
        /// </summary>
        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (var b in this.Space._StorePlanReplaceSpotStores)
            {
                b._StorePlanReplaceSpotSelected = true;
            }
            unCheckOneStore = false;
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
        }
        /// <summary>
        /// Two cases reach here. The user clears select-all, which clears every store. Or
        /// StoreCheck_Unchecked clears the box, and then only the flag is reset. Example: all
        /// stores are ticked and the user unticks store B. The flag is true, so the others stay
        /// ticked.
        /// </summary>
        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneStore)
            {
                foreach (var b in this.Space._StorePlanReplaceSpotStores)
                {
                    b._StorePlanReplaceSpotSelected = false;
                }
            }
            else
            {
                unCheckOneStore = false;
            }
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
        }
        /// <summary>
        /// Ticks select-all once no store is left unselected. Its Checked handler then sets all
        /// flags again, which are already true.
        /// </summary>
        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (this.Space._StorePlanReplaceSpotStores.ToList().Find(i => i._StorePlanReplaceSpotSelected == false) == null)
            {
                SelectAllStoresCheckBox.IsChecked = true;
            }
            unCheckOneStore = false;
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
        }
        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag must be set before IsChecked changes, because that change raises
            // SelectAllStoresCheckBox_Unchecked at once.
            unCheckOneStore = true;
            SelectAllStoresCheckBox.IsChecked = false;
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
        }

        /// <summary>
        /// Resets wizard state, from the given step onward. 0 clears everything, including the
        /// chosen spot. 1 keeps the spot but clears positions and stores. 2 clears only the stores.
        /// Any other value does nothing. Each handled case sets the active step to 1, and callers
        /// that want another step set it afterwards.
        /// </summary>
        public void ClearSelections(int step)
        {
            if (step == 0)
            {
                ClearSelectedStores();
                replaceSpotClear();
                this.Space._StorePlanReplaceSpotActiveStep = 1;
                SelectAllStoresCheckBox.IsChecked = false;
                if (this.Space._StorePlanReplaceSpotStores != null)
                {
                    foreach (var dm in this.Space._StorePlanReplaceSpotStores)
                    {
                        dm._StorePlanReplaceSpotSelected = false;
                    }
                }
                this.Space._StorePlanReplaceSpotStores = null;
                this.Space._SelectedSpot2Replace = null;
                this.Space._ReplaceSpotPositions = null;
                this.Space._ReplaceSpotAllPositions = null;
                this.Space._NumOfPositions = 0;
                // The properties are assigned directly, and these names are then announced
                // explicitly so the bound views and the step summaries refresh.
                this.Space.SendPropertyChanged("_NumOfPositions");
                this.Space.SendPropertyChanged("_SelectedSpot2Replace");
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStores");
                this.Space.SendPropertyChanged("_ReplaceSpotPositions");
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep1Summary");
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
            }
            else if (step == 1)
            {
                ClearSelectedStores();
                replaceSpotClear();
                this.Space._StorePlanReplaceSpotActiveStep = 1;
                SelectAllStoresCheckBox.IsChecked = false;
                if (this.Space._StorePlanReplaceSpotStores != null)
                {
                    foreach (var dm in this.Space._StorePlanReplaceSpotStores)
                    {
                        dm._StorePlanReplaceSpotSelected = false;
                    }
                }
                this.Space._StorePlanReplaceSpotStores = null;
                this.Space._ReplaceSpotPositions = null;
                this.Space._ReplaceSpotAllPositions = null;
                this.Space._NumOfPositions = 0;
                this.Space.SendPropertyChanged("_NumOfPositions");
                this.Space.SendPropertyChanged("_ReplaceSpotPositions");
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStores");
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
            }
            else if (step == 2)
            {
                ClearSelectedStores();
                replaceSpotClear();
                this.Space._StorePlanReplaceSpotActiveStep = 1;
                SelectAllStoresCheckBox.IsChecked = false;
                if (this.Space._StorePlanReplaceSpotStores != null)
                {
                    foreach (var dm in this.Space._StorePlanReplaceSpotStores)
                    {
                        dm._StorePlanReplaceSpotSelected = false;
                    }
                }
                this.Space._StorePlanReplaceSpotStores = null;
                this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
            }
        }
        /// <summary>
        /// Empties the two search boxes whenever the wizard moves or resets.
        /// </summary>
        public void replaceSpotClear()
        {
            this.Space._StorePlanReplaceSpotNameSearch = "";
            this.Space._StorePlanReplaceSpotStoreNameSearch = "";
        }
        /// <summary>
        /// Unflags each loaded store. The select-all box is only reset when a store list exists, so
        /// with no list it keeps its state.
        /// </summary>
        public void ClearSelectedStores()
        {
            if (this.Space._StorePlanReplaceSpotStores != null)
            {
                foreach (var dm in this.Space._StorePlanReplaceSpotStores)
                {
                    dm._StorePlanReplaceSpotSelected = false;
                }
                SelectAllStoresCheckBox.IsChecked = false;
            }
        }

        /// <summary>
        /// Toggles the positions section and swaps its icon between the collapse and expand images.
        /// The images are resource paths relative to the PmCommonUtilsWpf assembly.
        /// </summary>
        private void OpenStorePlanReplaceSpotPositionsBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.Space._ShowStorePlanReplaceSpotPositions)
            {
                ShowStorePlanReplaceSpotPositionsImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                this.Space._ShowStorePlanReplaceSpotPositions = true;
            }
            else
            {
                ShowStorePlanReplaceSpotPositionsImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                this.Space._ShowStorePlanReplaceSpotPositions = false;
            }
        }
        /// <summary>
        /// Does the same toggle for the selected-stores section, with its own flag and icon.
        /// </summary>
        private void OpenStorePlanReplaceSpotSelectedStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!this.Space._ShowSelectedStorePlanReplaceSpotStores)
            {
                ShowSelectedStorePlanReplaceSpotStoresImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                this.Space._ShowSelectedStorePlanReplaceSpotStores = true;
            }
            else
            {
                ShowSelectedStorePlanReplaceSpotStoresImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                this.Space._ShowSelectedStorePlanReplaceSpotStores = false;
            }
        }
        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Unblocks the grid and the execute button, resets all wizard state to step 1 and hides
        /// the confirmation panel. It is called both by the finish button and after a successful
        /// replace.
        /// </summary>
        public void Finish()
        {
            this.Space._StorePlanReplaceSpotGridEnable = true;
            ExecuteBtn.Opacity = 1;
            ExecuteBtn.IsHitTestVisible = true;
            ClearSelections(0);
            OkStackPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Picking a group selects exactly those loaded stores whose _ID appears as an _ItemID in
        /// the group's _MyItems. All other stores are unselected. With no group, no items, or no
        /// stores, the flags are left unchanged.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var SelectedGroup = StoresFilterCombo.SelectedItem as PmGroup_Ex;
            if (SelectedGroup != null)
            {
                if (SelectedGroup._MyItems != null && this.Space._StorePlanReplaceSpotStores != null)
                {
                    foreach (var store in this.Space._StorePlanReplaceSpotStores)
                    {
                        if (SelectedGroup._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                            store._StorePlanReplaceSpotSelected = true;
                        else
                            store._StorePlanReplaceSpotSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected positions after the user confirms. The codes are then renumbered,
        /// and the step 2 summary is refreshed on every path.
        /// </summary>
        private void DeletePositionsBtn_Click(object sender, RoutedEventArgs e)
        {
            if (PositionsList.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Delete selected positions ?", "Delete positions", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The selection is copied first. Removing items from the bound collection
                    // changes PositionsList.SelectedItems, which must not change while it is being
                    // enumerated.
                    List<Position_Ex> SelectedPositionsList = new List<Position_Ex>();
                    foreach (Position_Ex pos in PositionsList.SelectedItems)
                        SelectedPositionsList.Add(pos);
                    if (SelectedPositionsList.Count > 0)
                    {
                        foreach (Position_Ex pos in SelectedPositionsList)
                        {
                            var position = this.Space._ReplaceSpotPositions.FirstOrDefault(i => i._ID == pos._ID);
                            // A paired position lives only in _ReplaceSpotAllPositions. It is
                            // removed along with its main position so no orphaned pair stays
                            // behind.
                            if (position._PairedPosition != null)
                                this.Space._ReplaceSpotAllPositions.Remove(position._PairedPosition);
                            this.Space._ReplaceSpotPositions.Remove(position);
                            this.Space._ReplaceSpotAllPositions.Remove(position);
                        }
                    }
                    reorder();
                }
            }
            else
                MessageBox.Show("Please first select positions to delete.", "Delete positions", MessageBoxButton.OK, MessageBoxImage.Information);
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }
        /// <summary>
        /// Appends _NumOfPositions new unpaired positions, numbered after the current ones, to both
        /// lists, and then zeroes the count. Example: with 3 positions and a count of 2, positions
        /// coded 4 and 5 are added.
        /// </summary>
        private void AddPosBtn_Click(object sender, RoutedEventArgs e)
        {
            int numOfNewPos = Convert.ToInt32(this.Space._NumOfPositions);
            this.Space._NumOfPositions = 0;
            var NoOfPositions = this.Space._ReplaceSpotPositions.Count;
            for (var i = NoOfPositions + 1; i <= NoOfPositions + numOfNewPos; i++)
            {
                // Each new position gets a fresh Guid. The handlers here find positions by _ID, so
                // the Guid is what they match on. Its country is the currently selected country.
                Position_Ex pos = new Position_Ex();
                pos._CountryID = this.Space._SelectedCountry._ID;
                pos._ID = Guid.NewGuid();
                pos._Code = i;
                pos._IsPaired = false;
                this.Space._ReplaceSpotPositions.Add(pos);
                this.Space._ReplaceSpotAllPositions.Add(pos);
            }
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }
        /// <summary>
        /// The selected rows' indexes are read from PositionsList.Items, the order the view shows.
        /// These indexes are passed to the MoveAll extension with the Up direction.
        /// </summary>
        private void MoveUpPosBtn_Click(object sender, RoutedEventArgs e)
        {
            List<Position_Ex> posElements = new List<Position_Ex>();
            List<int> indexes = new List<int>();
            foreach (Position_Ex posEle in PositionsList.SelectedItems)
            {
                indexes.Add(PositionsList.Items.IndexOf(posEle));
                posElements.Add(posEle);
            }
            this.Space._ReplaceSpotPositions.MoveAll(indexes, Extensions.MoveDirection.Up);
            foreach (Position_Ex posEle in posElements)
            {
                // The moved positions are marked with _IsStorePlanSelected. reorder then renumbers
                // every code to match the new order.
                posEle._IsStorePlanSelected = true;
            }
            reorder();
        }
        /// <summary>
        /// Mirrors MoveUpPosBtn_Click with the Down direction.
        /// </summary>
        private void MoveDownPosBtn_Click(object sender, RoutedEventArgs e)
        {
            List<Position_Ex> posElements = new List<Position_Ex>();
            List<int> indexes = new List<int>();
            foreach (Position_Ex posEle in PositionsList.SelectedItems)
            {
                indexes.Add(PositionsList.Items.IndexOf(posEle));
                posElements.Add(posEle);
            }
            this.Space._ReplaceSpotPositions.MoveAll(indexes, Extensions.MoveDirection.Down);
            foreach (Position_Ex posEle in posElements)
            {
                posEle._IsStorePlanSelected = true;
            }
            reorder();
        }
        /// <summary>
        /// Deletes the right-clicked position, and its paired position if it has one, from both
        /// lists, and then renumbers. A menu item without a Position_Ex context only refreshes the
        /// summary.
        /// </summary>
        private void CntxDeletePosition_Click(object sender, RoutedEventArgs e)
        {
            Position_Ex posElement = (e.Source as MenuItem).DataContext as Position_Ex;
            if (posElement != null)
            {
                Position_Ex posToDel = this.Space._ReplaceSpotPositions.FirstOrDefault(i => i._ID == posElement._ID);
                if (posToDel._PairedPosition != null)
                    this.Space._ReplaceSpotAllPositions.Remove(posToDel._PairedPosition);
                this.Space._ReplaceSpotPositions.Remove(posToDel);
                this.Space._ReplaceSpotAllPositions.Remove(posToDel);
                reorder();
            }
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }
        /// <summary>
        /// Sets each position's _Code to its 1-based index in PositionsList.Items, and gives its
        /// paired position the same code. Example: deleting the second of codes 1, 2 and 3 leaves
        /// codes 1 and 2.
        /// </summary>
        private void reorder()
        {
            foreach (Position_Ex posEle in PositionsList.Items)
            {
                Position_Ex item = this.Space._ReplaceSpotPositions.FirstOrDefault(i => i._ID == posEle._ID);
                item._Code = PositionsList.Items.IndexOf(posEle) + 1;
                if (item._PairedPosition != null)
                    item._PairedPosition._Code = PositionsList.Items.IndexOf(posEle) + 1;
            }
        }
        /// <summary>
        /// Detaches the device from the right-clicked main position by clearing its _DeviceID.
        /// </summary>
        private void CntxRemoveDevice_Click(object sender, RoutedEventArgs e)
        {
            Position_Ex posElement = (e.Source as MenuItem).DataContext as Position_Ex;
            if (posElement != null)
            {
                Position_Ex posToUpdate = this.Space._ReplaceSpotPositions.FirstOrDefault(i => i._ID == posElement._ID);
                posToUpdate._DeviceID = null;
            }
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }

        /// <summary>
        /// Assigns the chosen device to this row's position, unless another position in
        /// _ReplaceSpotAllPositions already has that device. Paired positions are counted in that
        /// check. The IsDropDownOpen test limits the check to user picks. The two flags make it
        /// skip the SelectionChanged that the code raises itself.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as ComboBox).IsDropDownOpen && !DoNull && !FromExistDevice)
            {
                bool HasDevice = false;
                Device_Ex selDevice = (sender as ComboBox).SelectedItem as Device_Ex;
                foreach (Position_Ex pE in this.Space._ReplaceSpotAllPositions)
                {
                    // The row's own position is left out of the check, so choosing the device it
                    // already has is allowed.
                    if (pE._DeviceID == selDevice._ID && ((sender as ComboBox).DataContext as Position_Ex)._ID != pE._ID)
                    {
                        HasDevice = true;
                        break;
                    }
                }
                if (HasDevice)
                {
                    // When there was an earlier selection the combo box is put back to it. When
                    // there was none, the combo box is cleared.
                    if (e.RemovedItems != null && e.RemovedItems.Count > 0)
                    {
                        FromExistDevice = true;
                    }
                    else
                    {
                        DoNull = true;
                    }
                    MessageBox.Show("Device is already attached at this spot", "Warning", MessageBoxButton.OK, MessageBoxImage.Information);
                    e.Handled = true;
                }
                else
                {
                    Position_Ex positionToUpdate = this.Space._ReplaceSpotAllPositions.First(i => i._ID == ((sender as ComboBox).DataContext as Position_Ex)._ID);
                    if (positionToUpdate != null)
                    {
                        positionToUpdate._DeviceID = selDevice._ID;
                        positionToUpdate._MyDevice = selDevice;
                    }
                }
                // Setting SelectedItem raises this handler again inside itself. The flag is still
                // true then, so that inner call only sends notifications. The flag is reset
                // afterwards.
                if (DoNull)
                {
                    (sender as ComboBox).SelectedItem = null;
                    DoNull = false;
                }
                if (FromExistDevice)
                {
                    (sender as ComboBox).SelectedItem = e.RemovedItems[0];
                    FromExistDevice = false;
                }
            }
            // These notifications are sent on every call, including programmatic changes and
            // changes made while the dropdown is closed.
            this.Space.SendPropertyChanged("_ReplaceSpotPositions");
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }

        /// <summary>
        /// Works like ComboBox_SelectionChanged, but for the pair column. The device is checked
        /// against, and stored on, the paired position found through the row's _PairPositionID.
        /// </summary>
        private void PairDevicesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as ComboBox).IsDropDownOpen && !DoNull && !FromExistDevice)
            {
                bool HasDevice = false;
                Device_Ex selDevice = (sender as ComboBox).SelectedItem as Device_Ex;
                Position_Ex mainPoisition = (sender as ComboBox).DataContext as Position_Ex;
                Position_Ex pairedPoisition = this.Space._ReplaceSpotAllPositions.FirstOrDefault(i => i._ID == mainPoisition._PairPositionID);
                foreach (Position_Ex pE in this.Space._ReplaceSpotAllPositions)
                {
                    // Only the paired position itself is left out of the duplicate check. A device
                    // already on the main position counts as taken.
                    if (pE._DeviceID == selDevice._ID && pairedPoisition._ID != pE._ID)
                    {
                        HasDevice = true;
                        break;
                    }
                }
                if (HasDevice)
                {
                    if (e.RemovedItems != null && e.RemovedItems.Count > 0)
                    {
                        FromExistDevice = true;
                    }
                    else
                    {
                        DoNull = true;
                    }
                    MessageBox.Show("Device is already attached at this spot", "Warning", MessageBoxButton.OK, MessageBoxImage.Information);
                    e.Handled = true;
                }
                else
                {
                    if (pairedPoisition != null)
                    {
                        pairedPoisition._DeviceID = selDevice._ID;
                        pairedPoisition._MyDevice = selDevice;
                    }
                }
                if (DoNull)
                {
                    (sender as ComboBox).SelectedItem = null;
                    DoNull = false;
                }
                if (FromExistDevice)
                {
                    (sender as ComboBox).SelectedItem = e.RemovedItems[0];
                    FromExistDevice = false;
                }
            }
            this.Space.SendPropertyChanged("_ReplaceSpotPositions");
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }
        /// <summary>
        /// Creates a paired position with the same code as its main position and links the two
        /// through _PairPositionID and _PairedPosition. The pair is added only to
        /// _ReplaceSpotAllPositions, so it is not a row in the positions list. It still counts in
        /// the device checks and is renumbered with its main position.
        /// </summary>
        private void AddPairedPositionBtn_Click(object sender, RoutedEventArgs e)
        {
            Position_Ex posElement = (sender as Button).DataContext as Position_Ex;
            Position_Ex posObj = this.Space._ReplaceSpotPositions.FirstOrDefault(i => i._ID == posElement._ID);
            Position_Ex PosElementP = new Position_Ex();
            PosElementP._CountryID = this.Space._SelectedCountry._ID;
            PosElementP._ID = Guid.NewGuid();
            PosElementP._Code = posObj._Code;
            PosElementP._IsPaired = true;
            this.Space._ReplaceSpotAllPositions.Add(PosElementP);
            posObj._PairPositionID = PosElementP._ID;
            posObj._PairedPosition = PosElementP;
            posObj._HasPairedDeviceID = true;
            posObj._Has2ShowPair = true;
        }
        /// <summary>
        /// Clears the device of the paired position linked to the right-clicked main position. Only
        /// _DeviceID is cleared.
        /// </summary>
        private void CntxRemovePairDevice_Click(object sender, RoutedEventArgs e)
        {
            Position_Ex posElement = (sender as MenuItem).DataContext as Position_Ex;
            Position_Ex mainPos = this.Space._ReplaceSpotPositions.FirstOrDefault(i => i._ID == posElement._ID);
            Position_Ex pairPosToUpdate = this.Space._ReplaceSpotAllPositions.FirstOrDefault(i => i._ID == mainPos._PairPositionID);
            pairPosToUpdate._DeviceID = null;
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }
        /// <summary>
        /// Removes the paired position from _ReplaceSpotAllPositions and clears all four link
        /// fields on its main position. If there is no pair, only the summary is refreshed.
        /// </summary>
        private void CntxDeletePairedPosition_Click(object sender, RoutedEventArgs e)
        {
            Position_Ex posElement = (e.Source as MenuItem).DataContext as Position_Ex;
            if (posElement != null)
            {
                Position_Ex posObj = this.Space._ReplaceSpotPositions.FirstOrDefault(i => i._ID == posElement._ID);
                if (posObj._PairedPosition != null)
                {
                    this.Space._ReplaceSpotAllPositions.Remove(posObj._PairedPosition);
                    posObj._PairPositionID = null;
                    posObj._PairedPosition = null;
                    posObj._HasPairedDeviceID = false;
                    posObj._Has2ShowPair = false;
                }
            }
            this.Space.SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
        }
    }
}

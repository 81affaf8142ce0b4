/*
 * Drives a four-step wizard for inserting a device into store plans: pick a device, pick a spot,
 * pick stores, then choose how positions are created and run the insert. All wizard state lives on
 * the Workspace set as DataContext, so the handlers read and write its fields and the XAML
 * bindings follow them. Next checks the current step before advancing, while the step buttons jump
 * back and call ClearSelections so that choices made after that step are dropped. Loading stores
 * and running the insert each run on a background task and resume on the UI thread through await.
 * A successful insert ends in Finish, which resets everything to step 1.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace BriveTec {
    /// <summary>
    /// Interaction logic for StorePlanInsertDeviceControl.xaml
    /// </summary>

    public partial class StorePlanInsertDeviceControl : UserControl {
        /// <summary>
        /// Returns null when DataContext is not a Workspace; the handlers below assume it has been
        /// set.
        /// </summary>
        private Workspace Space { get { return DataContext as Workspace; } }

        /// <summary>
        /// Set when a single store is unchecked so that the resulting uncheck of the select-all box
        /// does not deselect every searched store; see StoreCheck_Unchecked and
        /// SelectAllStoresCheckBox_Unchecked.
        /// </summary>
        bool unCheckOne = false;
        public StorePlanInsertDeviceControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Each step button clears the search texts and the selections of that step and later ones,
        /// then jumps to the step; going back to step 1 keeps the chosen device but drops the spot,
        /// stores and position options.
        /// </summary>
        private void Step1Btn_Click(object sender, RoutedEventArgs e) {
            ClearSearchTexts();
            ClearSelections(1);
            Space._StorePlanInsertActiveStep = 1;
        }
        private void Step2Btn_Click(object sender, RoutedEventArgs e) {
            ClearSearchTexts();
            ClearSelections(2);
            Space._StorePlanInsertActiveStep = 2;
        }
        private void Step3Btn_Click(object sender, RoutedEventArgs e) {
            ClearSearchTexts();
            ClearSelections(3);
            Space._StorePlanInsertActiveStep = 3;
        }
        private void Step4Btn_Click(object sender, RoutedEventArgs e) {
        }
        /// <summary>
        /// Advances only when the current step has its required choice. Step 2 does not advance
        /// here but inside LoadStorePlanInsertStoresAsync once stores arrive, and step 4 has no
        /// branch here.
        /// </summary>
        private void NextBtn_Click(object sender, RoutedEventArgs e) {
            if (Space._StorePlanInsertActiveStep == 1) {
                if (Space._StorePlanInsertDevice != null) {
                    ClearSearchTexts();
                    Space._StorePlanInsertActiveStep++;
                } else {
                    MessageBox.Show("To continue select device to insert.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            } else if (Space._StorePlanInsertActiveStep == 2) {
                if (Space._StorePlanInsertSpot != null) {
                    // Old store selections are reset and the select-all box unchecked before
                    // reloading, so a new spot starts with no stores chosen.
                    if (Space._StorePlanInsertStores != null) {
                        foreach (Branch_Ex i in Space._StorePlanInsertStores) {
                            i._StorePlanInsertSelected = false;
                        }
                    }
                    SelectAllStoresCheckBox.IsChecked = false;
                    LoadStorePlanInsertStoresAsync(Space);
                } else {
                    MessageBox.Show("To continue select spot.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            } else if (Space._StorePlanInsertActiveStep == 3) {
                // At least one store must be flagged as selected; a null list or a list with none
                // selected shows the prompt instead.
                if (Space._StorePlanInsertStores != null && Space._StorePlanInsertStores.ToList().Find(i => i._StorePlanInsertSelected == true) != null) {
                    Space._InsertMainPositionSelected = true;

                    Space._StorePlanInsertActiveStep++;
                } else {
                    MessageBox.Show("To continue select stores.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }
        private void ExecuteBtn_Click(object sender, RoutedEventArgs e) {
            // One of the three position options must be on. They are tested in the order
            // create-at-number, replace-at-number, create-at-end, so if more than one is set the
            // first wins.
            if (!Space._CreatePositionNumber && !Space._ReplaceSpecificPosition && !Space._CreatePositionEnd) {
                MessageBox.Show("To continue select an option.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            } else {
                if (Space._CreatePositionNumber) {
                    if (Space._PositionNumberToCreate != null) {
                        // Text that is not a whole number is rejected; only values of 1
                        // and above reach the insert.
                        int positionNo;
                        if (int.TryParse(Space._PositionNumberToCreate, out positionNo) && positionNo > 0)
                            StorePlanInsertAsync(Space);
                        else
                            MessageBox.Show("Position no must be greater than 0.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    } else
                        MessageBox.Show("To continue fill the number of position to create.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                } else if (Space._ReplaceSpecificPosition) {
                    if (Space._PositionNumberToReplace != null) {
                        // Same rule as the create branch, e.g. "4" passes while "0" or "x" shows
                        // the message. The parsed value is only checked; StorePlanInsertAsync is
                        // given just the workspace.
                        int positionNo;
                        if (int.TryParse(Space._PositionNumberToReplace, out positionNo) && positionNo > 0)
                            StorePlanInsertAsync(Space);
                        else
                            MessageBox.Show("Position no must be greater than 0.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    } else
                        MessageBox.Show("To continue fill the number of position to replace.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                } else {
                    // Create-at-end needs no number, so it inserts without further checks.
                    StorePlanInsertAsync(Space);
                }
            }
        }
        /// <summary>
        /// Resets the four search strings to empty rather than null; called on every step change,
        /// after stores load and in Finish.
        /// </summary>
        public void ClearSearchTexts() {
            Space._StorePlanInsertDeviceCodeSearch = "";
            Space._StorePlanInsertDeviceNameSearch = "";
            Space._StorePlanInsertSpotNameSearch = "";
            Space._StorePlanInsertStoreNameSearch = "";
        }
        /// <summary>
        /// Drops wizard choices from the given step onward: 0 clears the device too, 1 keeps the
        /// device, 2 keeps device and spot, and 3 keeps everything but the position options. Any
        /// other value does nothing. Store flags are reset on each Branch_Ex object before the
        /// collection is released, because the flag lives on the object rather than in the list.
        /// </summary>
        public void ClearSelections(int step) {
            if (step == 0) {
                Space._StorePlanInsertDevice = null;
                Space._StorePlanInsertSpot = null;
                if (Space._StorePlanInsertStores != null) {
                    foreach (Branch_Ex i in Space._StorePlanInsertStores)
                        i._StorePlanInsertSelected = false;
                }
                Space._StorePlanInsertStores = null;

                Space._CreatePositionEnd = false;
                Space._CreatePositionNumber = false;
                Space._ReplaceSpecificPosition = false;
                Space._PositionNumberToCreate = null;
                Space._PositionNumberToReplace = null;
            } else if (step == 1) {
                Space._StorePlanInsertSpot = null;
                if (Space._StorePlanInsertStores != null) {
                    foreach (Branch_Ex i in Space._StorePlanInsertStores)
                        i._StorePlanInsertSelected = false;
                }
                Space._StorePlanInsertStores = null;

                Space._CreatePositionEnd = false;
                Space._CreatePositionNumber = false;
                Space._ReplaceSpecificPosition = false;
                Space._PositionNumberToCreate = null;
                Space._PositionNumberToReplace = null;
            } else if (step == 2) {
                if (Space._StorePlanInsertStores != null) {
                    foreach (Branch_Ex i in Space._StorePlanInsertStores)
                        i._StorePlanInsertSelected = false;
                }
                Space._StorePlanInsertStores = null;

                Space._CreatePositionEnd = false;
                Space._CreatePositionNumber = false;
                Space._ReplaceSpecificPosition = false;
                Space._PositionNumberToCreate = null;
                Space._PositionNumberToReplace = null;
            } else if (step == 3) {
                Space._CreatePositionEnd = false;
                Space._CreatePositionNumber = false;
                Space._ReplaceSpecificPosition = false;
                Space._PositionNumberToCreate = null;
                Space._PositionNumberToReplace = null;

                // Step 3 also marks the main position as selected again, as NextBtn does when
                // leaving step 3.
                Space._InsertMainPositionSelected = true;
            }
        }
        /// <summary>
        /// The workspace parameter hides the Space property. StartNew begins the query at once on a
        /// pool thread; the loading flag and the emptied store list are set while it runs, and the
        /// flag is cleared in finally whatever the outcome.
        /// </summary>
        public async void LoadStorePlanInsertStoresAsync(Workspace Space) {
            var task = System.Threading.Tasks.Task<List<Branch_Ex>>.Factory.StartNew(() => {
                return Space.LoadStorePlanInsertStores();
            });
            Space._LoadingStorePlanInsertStores = true;
            Space._StorePlanInsertStores = null;
            try {
                var result = await task;
                // Only a non-empty result moves from step 2 to step 3, with stores sorted by
                // _Name; a null or empty result decrements the step instead, so from step 2 the
                // wizard goes to step 1.
                if (result != null && result.Count > 0) {
                    ClearSearchTexts();
                    Space._StorePlanInsertActiveStep++;
                    Space._StorePlanInsertStores = new ObservableCollection<Branch_Ex>(result.OrderBy(i => i._Name));
                } else {
                    Space._StorePlanInsertActiveStep--;
                    MessageBox.Show("There are no stores with any of the selected spots.", "Storeplan replace", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            } finally {
                Space._LoadingStorePlanInsertStores = false;
            }
        }
        /// <summary>
        /// Runs StorePlanInsertDevices on a pool thread while the grid is disabled and ExecuteBtn
        /// is dimmed to 0.7 opacity and made unclickable. A null log counts as failure: the
        /// controls are restored and an error is shown so the user can retry.
        /// </summary>
        public async void StorePlanInsertAsync(Workspace Space) {
            var task = System.Threading.Tasks.Task<BundleOperationsLog_Ex>.Factory.StartNew(() => {
                return Space.StorePlanInsertDevices();
            });

            Space._InsertingStorePlanDevicesGridEnable = false;
            Space._InsertingStorePlanDevices = true;

            ExecuteBtn.Opacity = 0.7;
            ExecuteBtn.IsHitTestVisible = false;
            try {
                BundleOperationsLog_Ex result = await task;
                if (result == null) { //report error
                    Space._InsertingStorePlanDevicesGridEnable = true;
                    Space._InsertingStorePlanDevices = false;
                    ExecuteBtn.Opacity = 1;
                    ExecuteBtn.IsHitTestVisible = true;
                    MessageBox.Show("Inserting devices in store plan has failed. Please try again.", "Storeplan insert", MessageBoxButton.OK, MessageBoxImage.Error);
                } else {
                    // A returned log is added as an active task, the count raised by one, and the
                    // collection rebuilt ordered by _Timestamp; Finish then restores the controls
                    // and resets the wizard.
                    Space._ActiveTasks.Add(result);
                    Space._ActiveTasksNo++;
                    Space._ActiveTasks = new ObservableCollection<BundleOperationsLog_Ex>(Space._ActiveTasks.ToList().OrderBy(i => i._Timestamp));

                    Finish();
                }
            } finally {
                // Cleared in finally so the busy flag also drops on success, where only Finish
                // ran.
                Space._InsertingStorePlanDevices = false;
            }
        }
        /// <summary>
        /// Selects every store in the searched list, not the full list, and refreshes the step 3
        /// summary binding by property name.
        /// </summary>
        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e) {
            if (Space._StorePlanInsertSearchedStores != null) {
                foreach (Branch_Ex i in Space._StorePlanInsertSearchedStores)
                    i._StorePlanInsertSelected = true;
            }
            unCheckOne = false;
            Space.SendPropertyChanged("_StorePlanInsertStep3Summary");
        }
        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e) {
            // When the uncheck came from StoreCheck_Unchecked the flag is consumed and stores stay
            // as they are; only a direct uncheck of the box clears every searched store.
            if (unCheckOne == false) {
                if (Space._StorePlanInsertSearchedStores != null) {
                    foreach (Branch_Ex i in Space._StorePlanInsertSearchedStores)
                        i._StorePlanInsertSelected = false;
                }
            } else {
                unCheckOne = false;
            }
            Space.SendPropertyChanged("_StorePlanInsertStep3Summary");
        }
        private void StoreCheck_Checked(object sender, RoutedEventArgs e) {
            if (Space._StorePlanInsertSearchedStores != null) {
                // Once no searched store is left unselected, the select-all box is checked; its
                // Checked handler then sets the same flags again, which changes nothing.
                if (Space._StorePlanInsertSearchedStores.ToList().Find(i => i._StorePlanInsertSelected == false) == null)
                    SelectAllStoresCheckBox.IsChecked = true;
            }
            unCheckOne = false;
            Space.SendPropertyChanged("_StorePlanInsertStep3Summary");
        }
        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e) {
            // Flag first, then uncheck the box: WPF raises Unchecked from the IsChecked setter and
            // only when the value changes, so the flag can stay set if the box was already
            // unchecked; the next Checked handler clears it.
            unCheckOne = true;
            SelectAllStoresCheckBox.IsChecked = false;
            Space.SendPropertyChanged("_StorePlanInsertStep3Summary");
        }
        private void FinishBtn_Click(object sender, RoutedEventArgs e) {
            Finish();
        }
        /// <summary>
        /// Shared end of the wizard, reached from FinishBtn and after a successful insert:
        /// re-enables the grid and ExecuteBtn, clears every choice with ClearSelections(0), returns
        /// to step 1 and hides OkStackPanel.
        /// </summary>
        public void Finish() {
            Space._InsertingStorePlanDevicesGridEnable = true;
            ExecuteBtn.Opacity = 1;
            ExecuteBtn.IsHitTestVisible = true;
            ClearSearchTexts();
            ClearSelections(0);
            Space._StorePlanInsertActiveStep = 1;
            SelectAllStoresCheckBox.IsChecked = false;
            OkStackPanel.Visibility = Visibility.Collapsed;
        }
        private void OpenStorePlanInsertSelectedStoresBtn_Click(object sender, RoutedEventArgs e) {
            // Toggles the selected-stores panel flag and swaps the icon between the collapse and
            // expand images loaded by relative pack URI.
            if (Space._ShowSelectedStorePlanInsertStores == false) {
                ShowSelectedStorePlanInsertStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                Space._ShowSelectedStorePlanInsertStores = true;
            } else {
                ShowSelectedStorePlanInsertStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                Space._ShowSelectedStorePlanInsertStores = false;
            }
        }
        /// <summary>
        /// Replaces the whole store selection with the members of the chosen group: a store is
        /// selected exactly when some group item has _ItemID equal to its _ID. E.g. group items 5
        /// and 9 against stores 5, 7 and 9 select 5 and 9 and deselect 7. A null item list or store
        /// list leaves selections unchanged.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            PmGroup_Ex filter = StoresFilterCombo.SelectedItem as PmGroup_Ex;
            if (filter != null) {
                if (filter._MyItems != null && Space._StorePlanInsertStores != null) {
                    Space._StorePlanInsertStoreNameSearch = "";
                    foreach (Branch_Ex store in Space._StorePlanInsertStores) {
                        if (filter._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                            store._StorePlanInsertSelected = true;
                        else
                            store._StorePlanInsertSelected = false;
                    }
                }
            }
        }
    }
}

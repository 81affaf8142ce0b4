/*
 * Drives a three-step wizard that replaces one device with another across chosen stores. Step 1
 * picks the device to replace, step 2 ticks the stores that hold it, and step 3 picks the device
 * to insert and starts the job. All wizard state lives on the Workspace in DataContext, so the
 * handlers here mostly set Workspace fields and the bound view follows. Store loading and the
 * replace call run on a worker task and resume on the UI thread after the await. The unCheckOne
 * flag ties each store checkbox to the select-all checkbox, so unticking one store does not clear
 * the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StorePlanReplaceDeviceControl.xaml
    /// </summary>
    public partial class StorePlanReplaceDeviceControl : UserControl
    {
        /// <summary>
        /// Resolved on each access. It is null until a Workspace is set as DataContext, and every
        /// handler here dereferences it.
        /// </summary>
        private Workspace Space { get { return DataContext as Workspace; } }
        /// <summary>
        /// Set just before the select-all box is unticked in code, so its Unchecked handler resets
        /// only that box and leaves individual store ticks alone. Cleared by that handler or by any
        /// tick.
        /// </summary>
        private Boolean unCheckOne = false;

        public StorePlanReplaceDeviceControl()
        {
            InitializeComponent();
        }

        #region Clicked events
        private void Step1Btn_Click(object sender, RoutedEventArgs e)
        {
            // Going back to step 1 clears searches, store ticks and the insert device, but keeps
            // the loaded store list and the device to replace.
            ClearSelections(1);

            Space._StorePlanReplaceActiveStep = 1;
        }

        private void Step2Btn_Click(object sender, RoutedEventArgs e)
        {
            // Only the device to insert is dropped; the store ticks from step 2 are kept.
            ClearSelections(2);

            Space._StorePlanReplaceActiveStep = 2;
        }

        private void Step3Btn_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other step buttons, this clears nothing.
            Space._StorePlanReplaceActiveStep = 3;
        }

        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            // Step 1 does not advance here; LoadStorePlanReplaceStoresAsync raises the step only
            // when it finds at least one store.
            if (Space._StorePlanReplaceActiveStep == 1)
            {
                if (devicesListToReplace.SelectedItem != null)
                {
                    Space._SelectedDevice2Replace = devicesListToReplace.SelectedItem as Device_Ex;
                    LoadStorePlanReplaceStoresAsync(Space);
                }
                else
                {
                    MessageBox.Show("To continue select which device to replace.", "Storeplan replace", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else if (Space._StorePlanReplaceActiveStep == 2)
            {
                // Advances only when at least one loaded store is ticked.
                if (Space._StorePlanReplaceStores != null && Space._StorePlanReplaceStores.ToList().Find(i => i._StorePlanReplaceSelected) != null)
                {
                    Space._StorePlanReplaceActiveStep++;
                }
                else
                {
                    MessageBox.Show("To continue select stores to replace selected device.", "Storeplan replace", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (devicesListToInsert.SelectedItem != null)
            {
                // The device to insert is placed on the Workspace before the replace runs.
                Space._SelectedDevice2Insert = devicesListToInsert.SelectedItem as Device_Ex;
                StorePlanReplaceDeviceAsync(Space);
            }
            else
            {
                MessageBox.Show("To continue select device to insert.", "Storeplan replace", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #endregion

        #region Link with workspace
        public void ClearSearchTexts()
        {
            Space._StorePlanReplaceDeviceCodeSearch = "";
            Space._StorePlanReplaceDeviceNameSearch = "";
            Space._StorePlanReplaceStoreNameSearch = "";
        }

        /// <summary>
        /// Reset levels: 0 returns the whole wizard to step 1 with no devices or stores, 1 keeps
        /// the device to replace and the loaded stores but unticks them, and 2 only drops the
        /// device to insert.
        /// </summary>
        public void ClearSelections(int step)
        {
            if (step == 0)
            {
                ClearSearchTexts();
                Space._StorePlanReplaceActiveStep = 1;
                if (Space._StorePlanReplaceStores != null)
                {
                    foreach (var item in Space._StorePlanReplaceStores)
                    {
                        item._StorePlanReplaceSelected = false;
                    }
                }
                SelectAllStoresCheckBox.IsChecked = false;
                // Raised by name so bindings to the step 2 summary re-read it after the ticks
                // changed.
                Space.SendPropertyChanged("_StorePlanReplaceStep2Summary");
                Space._SelectedDevice2Insert = null;
                Space._SelectedDevice2Replace = null;
                // The list is dropped last, after the loop above has unticked its items.
                Space._StorePlanReplaceStores = null;
            }
            else if (step == 1)
            {
                ClearSearchTexts();
                if (Space._StorePlanReplaceStores != null)
                {
                    foreach (var item in Space._StorePlanReplaceStores)
                    {
                        item._StorePlanReplaceSelected = false;
                    }
                }
                SelectAllStoresCheckBox.IsChecked = false;
                Space.SendPropertyChanged("_StorePlanReplaceStep2Summary");
                Space._SelectedDevice2Insert = null;
            }
            else if (step == 2)
            {
                Space._SelectedDevice2Insert = null;
            }
        }

        public async void LoadStorePlanReplaceStoresAsync(Workspace Space)
        {
            // Runs the Workspace load on a thread-pool task. The await below resumes on the UI
            // thread, where the Workspace and the checkbox are touched.
            System.Threading.Tasks.Task<List<Branch_Ex>> t = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                return Space.LoadStorePlanReplaceStores();
            });

            Space._LoadingStorePlanReplaceStores = true;

            try
            {
                var result = await t;

                // A null or empty result leaves the wizard on step 1 with the device still chosen.
                // Found stores are shown sorted by name.
                if (result != null && result.Count > 0)
                {
                    Space._StorePlanReplaceActiveStep += 1;
                    Space._StorePlanReplaceStores = new System.Collections.ObjectModel.ObservableCollection<Branch_Ex>(result.OrderBy(i => i._Name));
                }
                else
                {
                    MessageBox.Show("The selected device to replace doesn't exist in any of your stores.", "Storeplan replace", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            finally
            {
                // The flag is set first so that unticking the select-all box here does not make
                // its Unchecked handler walk the store list.
                unCheckOne = true;
                SelectAllStoresCheckBox.IsChecked = false;
                Space._LoadingStorePlanReplaceStores = false;
            }
        }

        public async void StorePlanReplaceDeviceAsync(Workspace Space)
        {
            System.Threading.Tasks.Task<BundleOperationsLog_Ex> t = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                return Space.StorePlanReplaceDevice();
            });

            // While the replace runs, Execute is dimmed and made click-through and the grid is
            // disabled, so the job cannot be started twice.
            Space._ReplacingStorePlanDevice = true;
            ExecuteBtn.Opacity = 0.7;
            ExecuteBtn.IsHitTestVisible = false;
            Space._StorePlanReplaceGridEnabled = false;

            try
            {
                var result = await t;

                // A null log means the replace failed. The UI is unlocked and the wizard stays on
                // step 3 with its selections.
                if (result == null)
                {
                    Space._ReplacingStorePlanDevice = false;
                    ExecuteBtn.Opacity = 1;
                    ExecuteBtn.IsHitTestVisible = true;
                    Space._StorePlanReplaceGridEnabled = true;
                    MessageBox.Show("Replacing device in store plan has failed. Please try again.", "Storeplan replace", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The returned log joins the active tasks, and the collection is rebuilt
                    // sorted by timestamp; logs stamped 5 and 2 come out as 2, then 5.
                    Space._ActiveTasks.Add(result);
                    Space._ActiveTasksNo += 1;
                    Space._ActiveTasks = new System.Collections.ObjectModel.ObservableCollection<BundleOperationsLog_Ex>(Space._ActiveTasks.ToList().OrderBy(i => i._Timestamp));

                    // On success the whole wizard resets through ClearSelections(0).
                    Finish();
                }
            }
            finally
            {
                // Runs even when the await throws, so the replacing flag never stays set.
                Space._ReplacingStorePlanDevice = false;
            }
        }

        /// <summary>
        /// Requires the store list to be loaded, which holds once step 2 is shown.
        /// </summary>
        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (var store in Space._StorePlanReplaceStores)
            {
                store._StorePlanReplaceSelected = true;
            }
            unCheckOne = false;
            Space.SendPropertyChanged("_StorePlanReplaceStep2Summary");
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // A box unticked by the user clears every store. A box unticked in code after one
            // store was unticked only consumes the flag.
            if (!unCheckOne)
            {
                foreach (var store in Space._StorePlanReplaceStores)
                {
                    store._StorePlanReplaceSelected = false;
                }
            }
            else
            {
                unCheckOne = false;
            }
            Space.SendPropertyChanged("_StorePlanReplaceStep2Summary");
        }

        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            // When the last unticked store gets ticked, for example the third of three, the
            // select-all box is ticked too. Its Checked handler then sets every store, all of
            // which are already set.
            if (Space._StorePlanReplaceStores.ToList().Find(i => !i._StorePlanReplaceSelected) == null)
            {
                SelectAllStoresCheckBox.IsChecked = true;
            }
            unCheckOne = false;
            Space.SendPropertyChanged("_StorePlanReplaceStep2Summary");
        }

        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Example: with three stores ticked, the user unticks one. The flag makes the
            // select-all Unchecked handler keep the other two ticked instead of clearing them.
            unCheckOne = true;
            SelectAllStoresCheckBox.IsChecked = false;
            Space.SendPropertyChanged("_StorePlanReplaceStep2Summary");
        }

        private void OpenStorePlanReplaceSelectedStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the list of selected stores. The icon shows collapse while the list is open
            // and expand while it is closed.
            if (!Space._ShowSelectedStorePlanReplaceStores)
            {
                ShowSelectedStorePlanReplaceStoresImg.Source = new BitmapImage(new Uri(@"/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                Space._ShowSelectedStorePlanReplaceStores = true;
            }
            else
            {
                ShowSelectedStorePlanReplaceStoresImg.Source = new BitmapImage(new Uri(@"/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                Space._ShowSelectedStorePlanReplaceStores = false;
            }
        }

        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Full reset back to step 1, also used after a successful replace. Hides OkStackPanel and
        /// unlocks the Execute button and the grid that were locked during the replace.
        /// </summary>
        public void Finish()
        {
            ClearSelections(0);
            OkStackPanel.Visibility = Visibility.Collapsed;
            Space._ReplacingStorePlanDevice = false;
            ExecuteBtn.Opacity = 1;
            ExecuteBtn.IsHitTestVisible = true;
            Space._StorePlanReplaceGridEnabled = true;
        }
        #endregion

        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking a group replaces the current ticks with exactly its members. With stores 5,
            // 7 and 9 and group items 5 and 9, stores 5 and 9 end ticked and 7 unticked. A null
            // group or null item list leaves the ticks as they are.
            PmGroup_Ex selectedGroup = StoresFilterCombo.SelectedItem as PmGroup_Ex;

            if (selectedGroup != null)
            {
                if (selectedGroup._MyItems != null && Space._StorePlanReplaceStores != null)
                {
                    foreach (var store in Space._StorePlanReplaceStores)
                    {
                        if (selectedGroup._MyItems.Where(i => i._ItemID == store._ID).FirstOrDefault() != null)
                            store._StorePlanReplaceSelected = true;
                        else
                            store._StorePlanReplaceSelected = false;
                    }
                }
            }
        }
    }
}

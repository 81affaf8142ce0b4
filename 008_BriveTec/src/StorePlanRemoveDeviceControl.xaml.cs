/*
 * A two-step wizard for removing devices from store plans, with all of its state kept on the
 * Workspace set as DataContext. In step 1 the user picks devices, and Next loads the stores that
 * hold them. In step 2 the user picks stores, and Execute runs the removal in the background. The
 * log it returns is added to the workspace's active tasks, and Finish then resets everything back
 * to step 1. The code-behind also keeps each "select all" checkbox in step with the individual
 * item checkboxes, and refreshes the step summaries after every selection change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Threading.Tasks;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StorePlanRemoveDeviceControl.xaml
    /// </summary>
    public partial class StorePlanRemoveDeviceControl : UserControl
    {
        /// <summary>
        /// Returns null whenever DataContext is not a Workspace, so every handler assumes the
        /// control is bound to one.
        /// </summary>
        Workspace Space { get { return (this.DataContext as Workspace); } }

        /// <summary>
        /// Set when a single store is unchecked, so the select-all Unchecked handler that this
        /// triggers knows not to clear every store; each Checked handler resets it.
        /// </summary>
        private Boolean unCheckOneStore = false;
        private Boolean unCheckOneDevice = false;

        public StorePlanRemoveDeviceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Going back to step 1 drops the step-2 store selections but keeps the device choices.
        /// </summary>
        private void Step1Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();
            ClearSelections(1);
            Space._StorePlanRemoveActiveStep = 1;
        }

        /// <summary>
        /// Only switches the step and does not load stores; that load happens through Next.
        /// </summary>
        private void Step2Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearSearchTexts();
            Space._StorePlanRemoveActiveStep = 2;
        }

        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            // Next acts only on step 1 and needs at least one selected entry in
            // _StorePlanRemoveDevices.
            if (Space._StorePlanRemoveActiveStep == 1)
            {
                if (Space._StorePlanRemoveDevices != null && Space._StorePlanRemoveDevices.ToList<Device_Ex>().Find(i => i._StorePlanRemoveSelected == true) != null)
                    LoadStorePlanRemoveStoresAsync(Space);
                else
                    MessageBox.Show("To continue select Device(s) to remove.", "Storeplan Remove", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._StorePlanRemoveStores != null && Space._StorePlanRemoveStores.ToList<Branch_Ex>().Find(i => i._StorePlanRemoveSelected == true) != null)
                StorePlanRemoveDevicesAsync(Space);
            else
                MessageBox.Show("To continue select stores.", "Storeplan remove", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void ClearSearchTexts()
        {
            Space._StorePlanRemoveDeviceCodeSearch = "";
            Space._StorePlanRemoveDeviceNameSearch = "";
            Space._StorePlanRemoveStoreSearch = "";
        }

        /// <summary>
        /// Step 0 resets the whole wizard, and step 1 clears only the store selections made after
        /// step 1; any other value does nothing.
        /// </summary>
        public void ClearSelections(Int32 step)
        {
            if (step == 0) //clear all
            {
                if (Space._StorePlanRemoveStores != null)
                {
                    foreach (Branch_Ex store in Space._StorePlanRemoveStores)
                    {
                        store._StorePlanRemoveSelected = false;
                        // Devices in _StorePlanRemoveDevices are cleared here only when a store
                        // list exists.
                        foreach (Device_Ex devices in Space._StorePlanRemoveDevices)
                        {
                            devices._StorePlanRemoveSelected = false;
                        }
                    }
                }
                foreach (Device_Ex device in Space._Devices) device._StorePlanRemoveSelected = false;
                // Nulling the store list also matters to Finish: its later uncheck of the
                // select-all box relies on the null check in SelectAllStoresCheckBox_Unchecked.
                Space._StorePlanRemoveStores = null;
                Space._StorePlanRemoveStep1Summary = null;
                Space._StorePlanRemoveStep2Summary = null;
            }
            else if (step == 1) //clear post step 1 -selections
            {
                foreach (Branch_Ex store in Space._Branches) store._StorePlanRemoveSelected = false;
                if (Space._StorePlanRemoveStores != null) 
                { 
                    foreach (Branch_Ex store in Space._StorePlanRemoveStores) 
                        store._StorePlanRemoveSelected = false;
                    // Setting this to false raises SelectAllStoresCheckBox_Unchecked if the box
                    // was checked, which clears the stores again unless unCheckOneStore is set.
                    SelectAllStoresCheckBox.IsChecked = false;
                }
                Space.SendPropertyChanged("_StorePlanRemoveStep2Summary");
            }
        }

        /// <summary>
        /// Runs Workspace.LoadStorePlanRemoveStores on a pool thread and uses the workspace passed
        /// in, not the property. It moves to the next step only when at least one store comes back.
        /// </summary>
        public async void LoadStorePlanRemoveStoresAsync(Workspace Space)
        {
            // The task starts before the loading flag is set, so the flag marks the await rather
            // than the start of the work.
            Task<List<Branch_Ex>> t = Task.Factory.StartNew(() => { return Space.LoadStorePlanRemoveStores(); });

            Space._LoadingStorePlanRemoveStores = true;
            try
            {
                List<Branch_Ex> result = await t;
                if (result != null && result.Count > 0)
                {
                    ClearSearchTexts();
                    Space._StorePlanRemoveActiveStep++;
                    // A new collection, sorted by _Name, replaces the old one so that bindings see
                    // a new instance.
                    Space._StorePlanRemoveStores = new ObservableCollection<Branch_Ex>(result.OrderBy(i => i._Name));
                }
                else
                {
                    MessageBox.Show("The selected device(s) to remove doesn't exist in any of your stores.", "Storeplan remove", System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            finally
            {
                // The flag is cleared whether the load succeeds, returns nothing or throws.
                Space._LoadingStorePlanRemoveStores = false;
            }
        }

        /// <summary>
        /// Blocks the grid and the Execute button while Workspace.StorePlanRemoveDevices runs in
        /// the background. A null result counts as failure and undoes the blocking.
        /// </summary>
        public async void StorePlanRemoveDevicesAsync(Workspace Space)
        {
            Task<BundleOperationsLog_Ex> t = Task.Factory.StartNew(() => { return Space.StorePlanRemoveDevices(); });

            Space._RemovingStorePlanDevicesGridEnable = false;
            Space._RemovingStorePlanDevices = true;
            ExecuteBtn.Opacity = 0.7;
            // The button is dimmed and made to ignore clicks rather than disabled, so the same
            // operation cannot be started twice.
            ExecuteBtn.IsHitTestVisible = false;

            try
            {
                BundleOperationsLog_Ex result = await t;
                if (result == null)
                {
                    Space._RemovingStorePlanDevicesGridEnable = true;
                    Space._RemovingStorePlanDevices = false;
                    ExecuteBtn.Opacity = 1;
                    ExecuteBtn.IsHitTestVisible = true;
                    MessageBox.Show("Removing device(s) from store plan has failed. Please try again.", "Storeplan Remove", System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    Space._ActiveTasks.Add(result);
                    Space._ActiveTasksNo += 1;
                    // The active-task list is rebuilt, sorted by _Timestamp, so the new log takes
                    // its place by time.
                    Space._ActiveTasks = new ObservableCollection<BundleOperationsLog_Ex>(Space._ActiveTasks.ToList<BundleOperationsLog_Ex>().OrderBy(i => i._Timestamp));

                    Finish();
                }
            }
            finally
            {
                // The finally block clears only the progress flag. The grid and the button are
                // restored either by the failure branch or by Finish.
                Space._RemovingStorePlanDevices = false;
            }
        }


        /// <summary>
        /// Selecting all stores makes every store selected. The flag is reset in case an earlier
        /// single uncheck left it set without firing this box's Unchecked event.
        /// </summary>
        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Branch_Ex store in Space._StorePlanRemoveStores)
                store._StorePlanRemoveSelected = true;
            unCheckOneStore = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep2Summary");
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // A genuine user uncheck clears every store. An uncheck caused by StoreCheck_Unchecked
            // leaves the other stores as they are and consumes the flag.
            if (!unCheckOneStore)
            {
                if (Space._StorePlanRemoveStores != null)
                    foreach (Branch_Ex store in Space._StorePlanRemoveStores)
                        store._StorePlanRemoveSelected = false;
            }
            else unCheckOneStore = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep2Summary");
        }

        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            // Checks the select-all box once no store is left unselected. For example, with three
            // stores and two already selected, checking the third fires
            // SelectAllStoresCheckBox_Checked.
            if (Space._StorePlanRemoveStores.ToList<Branch_Ex>().Find(i => i._StorePlanRemoveSelected == false) == null)
                SelectAllStoresCheckBox.IsChecked = true;
            unCheckOneStore = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep2Summary");
        }

        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag must be set before the box changes, because setting IsChecked raises the
            // Unchecked handler at once.
            unCheckOneStore = true;
            SelectAllStoresCheckBox.IsChecked = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep2Summary");
        }


        /// <summary>
        /// Unlike Next, the device select-all works on Space._Devices, not on
        /// _StorePlanRemoveDevices.
        /// </summary>
        private void SelectAllDevicesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Device_Ex device in Space._Devices)
                device._StorePlanRemoveSelected = true;
            unCheckOneDevice = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep1Summary");
        }

        /// <summary>
        /// The same single-uncheck handling as for stores, with unCheckOneDevice as the flag.
        /// </summary>
        private void SelectAllDevicesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneDevice)
                foreach (Device_Ex device in Space._Devices)
                    device._StorePlanRemoveSelected = false;
            else unCheckOneDevice = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep1Summary");
        }

        private void DeviceCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._Devices.ToList<Device_Ex>().Find(i => i._StorePlanRemoveSelected == false) == null)
                SelectAllDevicesCheckBox.IsChecked = true;
            unCheckOneDevice = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep1Summary");
        }

        private void DeviceCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneDevice = true;
            SelectAllDevicesCheckBox.IsChecked = false;
            Space.SendPropertyChanged("_StorePlanRemoveStep1Summary");
        }

        private void OpenStorePlanRemoveSelectedStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the list of selected stores; the icon shows collapse while the list is open
            // and expand while it is closed.
            if (!Space._ShowSelectedStorePlanRemoveStores)
            {
                ShowSelectedStorePlanRemoveStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                Space._ShowSelectedStorePlanRemoveStores = true;
            }
            else
            {
                ShowSelectedStorePlanRemoveStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                Space._ShowSelectedStorePlanRemoveStores = false;
            }
        }

        /// <summary>
        /// Works the same way as the stores toggle, but for the list of selected devices.
        /// </summary>
        private void OpenStorePlanRemoveSelectedDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!Space._ShowSelectedStorePlanRemoveDevices)
            {
                ShowSelectedStorePlanRemoveDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                Space._ShowSelectedStorePlanRemoveDevices = true;
            }
            else
            {
                ShowSelectedStorePlanRemoveDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                Space._ShowSelectedStorePlanRemoveDevices = false;
            }
        }

        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Finish is called both by the button and after a successful execute.
        /// </summary>
        public void Finish()
        {
            Space._RemovingStorePlanDevicesGridEnable = true;
            ExecuteBtn.Opacity = 1;
            ExecuteBtn.IsHitTestVisible = true;
            ClearSearchTexts();
            // This must run before the select-all boxes are unchecked below, because their
            // Unchecked handlers then find the store list already null.
            ClearSelections(0);
            Space._StorePlanRemoveActiveStep = 1;
            SelectAllStoresCheckBox.IsChecked = false;
            SelectAllDevicesCheckBox.IsChecked = false;
            OkStackPanel.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Choosing a group selects exactly the stores whose _ID appears as an _ItemID in the
        /// group, and deselects all others. A null group or a null item list leaves the selection
        /// unchanged.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PmGroup_Ex selectedGroup = StoresFilterCombo.SelectedItem as PmGroup_Ex;
            if (selectedGroup != null)
            {
                if (selectedGroup._MyItems != null)
                {
                    if (Space._StorePlanRemoveStores != null)
                    {
                        foreach (Branch_Ex store in Space._StorePlanRemoveStores)
                        {
                            if (selectedGroup._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                                store._StorePlanRemoveSelected = true;
                            else store._StorePlanRemoveSelected = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same for devices in _StorePlanRemoveDevices, matching device _ID against the
        /// group's _ItemID values.
        /// </summary>
        private void DevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PmGroup_Ex selectedGroup = DevicesFilterCombo.SelectedItem as PmGroup_Ex;
            if (selectedGroup != null)
            {
                if (selectedGroup._MyItems != null)
                {
                    foreach (Device_Ex device in Space._StorePlanRemoveDevices)
                    {
                        if (selectedGroup._MyItems.FirstOrDefault(i => i._ItemID == device._ID) != null)
                            device._StorePlanRemoveSelected = true;
                        else device._StorePlanRemoveSelected = false;
                    }
                }
            }
        }
    }
}

/*
 * Code-behind for a view that lets the user pick stores and devices for charting, manage saved
 * filters and export the chart in the current tab. A branch or device is selected by setting its
 * _IsCountMe flag on the Workspace, which comes from the CountMeCtrlVM in DataContext; the view
 * model is also cached in _vm for the export actions. Device selection combines three inputs: the
 * search text checked by DeviceFilter, a group combo and an active/inactive combo.
 * SelectDevicesBySelectedFilters recomputes it whenever either combo changes. The unCheckOneDevice
 * flag keeps the select-all box and the per-device check boxes in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using System.Windows.Controls.DataVisualization.Charting;

using BririLor;
using BriveTec.ViewModels;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for CountMeControl.xaml
    /// </summary>
    public partial class CountMeControl : UserControl
    {
        /// <summary>
        /// Reads the Workspace from the CountMeCtrlVM set as DataContext, and yields null while no
        /// DataContext is set; the handlers below use this property without a null check, so they
        /// expect the view model to be in place.
        /// </summary>
        public BririLor.Workspace Space
        {
            get
            {
                if (this.DataContext != null)
                    return (this.DataContext as CountMeCtrlVM).Space;
                else
                    return null;
            }
        }

        /// <summary>
        /// Cached DataContext as CountMeCtrlVM, kept current by UserControl_DataContextChanged and
        /// used by the export handlers.
        /// </summary>
        private CountMeCtrlVM _vm;

        public CountMeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Finds the chart control hosted in the selected tab and asks its CountMeChartViewModel to
        /// reload, so only the tab being shown is refreshed.
        /// </summary>
        private void LoadCountMeBtn_Click(object sender, RoutedEventArgs e)
        {
            var tabitem = TabCtrl.Items.CurrentItem as TabItem;
            
            ((tabitem.Content as CountMeChartControl).DataContext as CountMeChartViewModel).Reload();

        }

        #region Filter Buttons
        /// <summary>
        /// The clicked button's DataContext is the filter row it sits in; anything other than a
        /// CountMeFilter_Ex is ignored, and nothing is deleted unless the user answers Yes.
        /// </summary>
        private void DeleteFilterBtn_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            CountMeFilter_Ex cmf = btn.DataContext as CountMeFilter_Ex;

            if (cmf != null)
            {
                // Confirm delete
                if (MessageBox.Show("Are you sure you want to delete Filter " + cmf._Name + "?", "Delete Filter", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    DeleteFilterAsync(this.Space, cmf);
                }
            }
        }

        /// <summary>
        /// Runs Space.DeleteCountMeFilter on a pool thread while _DeletingCountMeFilter marks the
        /// filter as busy. Because it is started from a click handler, the await resumes on the UI
        /// thread, which is where the filter is removed from _CountMeFilters. A false result and an
        /// exception both show the same warning and leave the filter in the list.
        /// </summary>
        public async void DeleteFilterAsync(Workspace Space, CountMeFilter_Ex cmf)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.DeleteCountMeFilter(cmf);
            });

            cmf._DeletingCountMeFilter = true;

            try
            {
                bool result = await t;

                if (result)
                {
                    Space._CountMeFilters.Remove(cmf);
                }
                else
                {
                    MessageBox.Show("Delete filter failed. Try again", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Delete filter failed. Try again", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                // Set DeletingCountMeFilter to false now, in case an exception occurred
                cmf._DeletingCountMeFilter = false;
            }
        }
        #endregion

        #region Export To Excel
        /// <summary>
        /// Exports the chart in the selected tab through the cached view model; this cast expects
        /// the selected tab to be a MetroTabItem.
        /// </summary>
        private void ExportExcelBtn_Click(object sender, RoutedEventArgs e)
        {
            var tabitem = (TabCtrl.Items.CurrentItem as MahApps.Metro.Controls.MetroTabItem).Content as CountMeChartControl;


            var countMeChartViewModel = tabitem.DataContext as CountMeChartViewModel;
            _vm.ExportExcel(countMeChartViewModel);
        }
        #endregion

        #region Filter Device Logic

        /// <summary>
        /// Entry 0 works as a clear choice: picking it resets the combo to no selection and shows
        /// the watermark. With a group chosen, each branch is marked when its _ID appears among the
        /// group's _MyItems _ItemID values. For example, a group whose items have IDs 3 and 7 marks
        /// branches 3 and 7 and unmarks all others. With no selection, every branch is unmarked.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (StoresFilterCombo.SelectedItem != null)
            {
                if (StoresFilterCombo.SelectedIndex == 0)
                {
                    // Setting the index to -1 raises SelectionChanged again with no selected item,
                    // and the rest of this call also sees no selection, so both paths end by
                    // clearing every branch.
                    StoresFilterCombo.SelectedIndex = -1;
                    StoreGroupFilterWaterMarkText.Visibility = Visibility.Visible;
                }
                else
                    StoreGroupFilterWaterMarkText.Visibility = Visibility.Hidden;
            }

            if (StoresFilterCombo.SelectedItem != null)
            {
                PmGroup_Ex group = StoresFilterCombo.SelectedItem as PmGroup_Ex;
                if (group != null && group._MyItems != null)
                    Space._Branches.ToList().ForEach(x => x._IsCountMe = group._MyItems.Any(y => y._ItemID == x._ID));
            }
            else
            {
                Space._Branches.ToList().ForEach(x => x._IsCountMe = false);
            }
        }

        /// <summary>
        /// As with the store combo, entry 0 clears the selection. After entry 0 is picked, this
        /// call still reselects devices, now with no group; the nested event raised by setting -1
        /// skips that step because SelectedItem is null.
        /// </summary>
        private void DevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DevicesFilterCombo.SelectedItem != null)
            {
                if (DevicesFilterCombo.SelectedIndex == 0)
                {
                    DevicesFilterCombo.SelectedIndex = -1;
                    GroupFilterWaterMarkText.Visibility = Visibility.Visible;
                }
                else
                {
                    GroupFilterWaterMarkText.Visibility = Visibility.Hidden;
                }

                SelectDevicesBySelectedFilters();
            }
        }

        /// <summary>
        /// The same handling applies to the active/inactive combo. SelectDevicesBySelectedFilters
        /// reads its index 1 as active only and index 2 as inactive only.
        /// </summary>
        private void DevicesFilterComboActive_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DevicesFilterComboActive.SelectedItem != null)
            {
                if (DevicesFilterComboActive.SelectedIndex == 0)
                {
                    DevicesFilterComboActive.SelectedIndex = -1;
                    ActiveFilterWaterMarkText.Visibility = Visibility.Visible;
                }
                else
                {
                    ActiveFilterWaterMarkText.Visibility = Visibility.Hidden;
                }

                SelectDevicesBySelectedFilters();
            }
        }

        /// <summary>
        /// Selects devices based on group/active filters
        /// </summary>
        /// 

        public void SelectDevicesBySelectedFilters()
        {
            // Only devices that pass the current search text are updated, so devices hidden by the
            // search keep their previous _IsCountMe. Any active-combo index other than 1 or 2
            // means no active filter.
            if (DevicesFilterCombo.SelectedItem != null)
            {
                PmGroup_Ex group = DevicesFilterCombo.SelectedItem as PmGroup_Ex;
                if (group != null)
                {
                    if (group._MyItems != null)
                    {
                        // Group members are marked and non-members unmarked, and then the active
                        // combo can unmark members. For example, with index 2 an active member
                        // ends unmarked, while with no active choice every member stays marked.
                        foreach (Device_Ex i in Space._Devices.Where(i => DeviceFilter(i)))
                        {
                            if (group._MyItems.FirstOrDefault(y => y._ItemID == i._ID) != null)
                            {
                                i._IsCountMe = true;
                                if (DevicesFilterComboActive.SelectedIndex == 1 && !i._Active.Value
                                    || DevicesFilterComboActive.SelectedIndex == 2 && i._Active.Value)
                                    i._IsCountMe = false;
                            }
                            else
                            {
                                i._IsCountMe = false;
                            }

                        }
                    }
                    else
                    {
                        // A group without an item list behaves like no group. A device is marked
                        // only when the active combo is set and the device's state matches it, so
                        // with no active choice every visible device is unmarked.
                        foreach (Device_Ex i in Space._Devices.Where(i => DeviceFilter(i)))
                        {
                            if (DevicesFilterComboActive.SelectedIndex == 1 && i._Active.Value
                                || DevicesFilterComboActive.SelectedIndex == 2 && !i._Active.Value)
                                i._IsCountMe = true;
                            else
                                i._IsCountMe = false;
                        }

                    }
                }
            }
            else
            {
                // With no group, the active combo alone decides; for example, index 1 marks every
                // visible active device and unmarks the inactive ones.
                foreach (Device_Ex i in Space._Devices.Where(i => DeviceFilter(i)))
                {
                    if (DevicesFilterComboActive.SelectedIndex == 1 && i._Active.Value
                        || DevicesFilterComboActive.SelectedIndex == 2 && !i._Active.Value)
                        i._IsCountMe = true;
                    else
                        i._IsCountMe = false;
                }
            }
        }

        private void ClearDeviceFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            ClearDeviceFilters();
        }

        /// <summary>
        /// Clears the search text held on the Workspace and both combos, then unmarks every device,
        /// including those hidden by the search. The combo handlers raised by setting -1 do nothing
        /// when no item is selected, so the watermarks are shown here instead.
        /// </summary>
        private void ClearDeviceFilters()
        {
            Space._CountMeDeviceSearchText = null;
            DevicesFilterCombo.SelectedIndex = -1;
            DevicesFilterComboActive.SelectedIndex = -1;

            foreach (Device_Ex device in Space._Devices)
            {
                device._IsCountMe = false;
            }

            GroupFilterWaterMarkText.Visibility = Visibility.Visible;
            ActiveFilterWaterMarkText.Visibility = Visibility.Visible;
        }
        #endregion

        #region Check - Select All Device Logic
        /// <summary>
        /// Marks only the devices visible under the search text; resetting the flag ends any
        /// pending single-device uncheck.
        /// </summary>
        private void SelectAllDevicesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Device_Ex device in Space._Devices)
            {
                //if not filtered then check all
                if (DeviceFilter(device))
                    device._IsCountMe = true;
            }

            unCheckOneDevice = false;
        }

        /// <summary>
        /// If the box was cleared because one device was unchecked (flag set), the other devices
        /// stay as they are and only the flag is reset. If the user unchecks the box directly,
        /// every visible device is unmarked.
        /// </summary>
        private void SelectAllDevicesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneDevice)
            {
                foreach (Device_Ex device in Space._Devices)
                {
                    //if not filtered then uncheck all
                    if (DeviceFilter(device))
                        device._IsCountMe = false;
                }
            }
            else
                unCheckOneDevice = false;
        }

        /// <summary>
        /// Checks the select-all box once no device in the whole list, visible or not, is unmarked;
        /// checking the box in turn runs SelectAllDevicesCheckBox_Checked.
        /// </summary>
        private void DeviceCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (Space._Devices.ToList().Find(i => !i._IsCountMe) == null)
            {
                SelectAllDevicesCheckBox.IsChecked = true;
            }
            unCheckOneDevice = false;
        }

        /// <summary>
        /// Set between a device being unchecked and the select-all box reacting, so that box's
        /// Unchecked handler can tell it was cleared by code and not by the user.
        /// </summary>
        private volatile bool unCheckOneDevice = false;
        private void DeviceCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            //set flag to check to see if the device CheckBox was the unchecker
            unCheckOneDevice = true;
            // If the box is already unchecked no event fires, and the flag stays set until the
            // next check.
            SelectAllDevicesCheckBox.IsChecked = false;
        }
        #endregion

        #region Find Device/Branch method
        /// <summary>
        /// Installs DeviceFilter on the view of the DevicesVS resource and refreshes it on each
        /// text change. Delegates compare equal by method and target, so the filter is assigned
        /// only once.
        /// </summary>
        private void tbDevSearchTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // filter devices listview
            CollectionViewSource devicesVS = this.FindResource("DevicesVS") as CollectionViewSource;
            if (devicesVS != null)
            {
                ICollectionView cv = devicesVS.View;
                if (cv != null)
                {
                    //if predicate is not set then set it
                    if (cv.Filter != new Predicate<object>(this.DeviceFilter))
                        cv.Filter = new Predicate<object>(this.DeviceFilter);

                    //refresh the contents so Predicate is invoked
                    cv.Refresh();
                }
            }
        }

        /// <summary>
        /// Works like the device search, using the BranchesVS resource and BranchFilter.
        /// </summary>
        private void tbBranchSearchTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // filter branches listview
            CollectionViewSource branchesVS = this.FindResource("BranchesVS") as CollectionViewSource;
            if (branchesVS != null)
            {
                ICollectionView cv = branchesVS.View;
                if (cv != null)
                {
                    //if predicate is not set then set it
                    if (cv.Filter != new Predicate<object>(this.BranchFilter))
                        cv.Filter = new Predicate<object>(this.BranchFilter);

                    //refresh the contents so Predicate is invoked
                    cv.Refresh();
                }
            }
        }

        /// <summary>
        /// An empty search shows every device. Otherwise a device matches when the text occurs in
        /// its _Name or _Code, ignoring case; for example, "ab" matches a device named "Lab 2".
        /// </summary>
        private bool DeviceFilter(Object item)
        {
            //not search at all? -> show everything
            if (string.IsNullOrEmpty(tbDevSearchTxt.Text))
                return true;

            Device_Ex dev = item as Device_Ex;
            string filterText = tbDevSearchTxt.Text;

            // pattern like "part of name"
            if (!string.IsNullOrEmpty(dev._Name) && dev._Name.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            // pattern like "part of code"
            if (!string.IsNullOrEmpty(dev._Code) && dev._Code.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            // dev does not match the search
            return false;
        }

        /// <summary>
        /// Branches are matched by a case-insensitive substring of _Name only.
        /// </summary>
        private bool BranchFilter(Object item)
        {
            //not search at all? -> show everything
            if (string.IsNullOrEmpty(tbBranchSearchTxt.Text))
                return true;

            Branch_Ex branch = item as Branch_Ex;
            string filterText = tbBranchSearchTxt.Text;

            // pattern like "part of name"
            if (!string.IsNullOrEmpty(branch._Name) && branch._Name.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            // branch does not match the search
            return false;
        }
        #endregion

        /// <summary>
        /// Keeps _vm in step with the DataContext; a DataContext that is not a CountMeCtrlVM also
        /// leaves _vm null.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
                _vm = e.NewValue as CountMeCtrlVM;
            else
                _vm = null;
        }

        /// <summary>
        /// Stores the chosen saved filter on the Workspace and applies it; when nothing is
        /// selected, null is stored and passed on.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Space._SelectedCountMeFilter = FilterSelector.SelectedItem as CountMeFilter_Ex;
            Space.ApplyCountMeFilter(Space._SelectedCountMeFilter);
        }

        #region Export Try me Sessions
        
        /// <summary>
        /// Exports the sessions of the selected tab through the cached view model, passing the
        /// Workspace as well.
        /// </summary>
        private void ExportTryMeSessionsBtn_Click(object sender, RoutedEventArgs e)
        {
            var tabitem = (TabCtrl.Items.CurrentItem as MahApps.Metro.Controls.MetroTabItem).Content as CountMeChartControl;

            var countMeChartViewModel = tabitem.DataContext as CountMeChartViewModel;
            _vm.ExportTryMeSessions(countMeChartViewModel, Space);
        }
        #endregion
    }

    /// <summary>
    /// This exists only to let us bind to CountMeCtrlVM from a ContextMenu. A ContextMenu is not part of the
    /// visual tree, so it cannot use RelativeSource to look up the tree. And since it appears in multiple
    /// places, the x:Reference extension cannot point to it. Therefore, we declare this proxy class which can
    /// be referenced from anywhere.
    /// 
    /// More on this tactic here:
    /// http://blogs.msdn.com/b/wpfsdk/archive/2006/10/26/using-a-databound-itemssource-or-contextmenu-when-the-datacontext-is-not-inherited.aspx
    /// </summary>
    public class BndPrx_CountMeCtrlVM : System.Windows.Freezable
    {
        /// <summary>
        /// Holds the CountMeCtrlVM that context-menu bindings read through this proxy.
        /// </summary>
        public static readonly DependencyProperty ParentProperty
            = DependencyProperty.Register("Parent", typeof(BriveTec.ViewModels.CountMeCtrlVM), typeof(BndPrx_CountMeCtrlVM));

        /// <summary>
        /// WPF calls this when it needs a fresh instance of the Freezable, such as when cloning it.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BndPrx_CountMeCtrlVM();
        }

        public BriveTec.ViewModels.CountMeCtrlVM Parent
        {
            get
            {
                return (BriveTec.ViewModels.CountMeCtrlVM)GetValue(ParentProperty);
            }
            set
            {
                SetValue(ParentProperty, value);
            }
        }
    }
}

/*
 * Code-behind for a WPF user control that shows a questionnaire's results in six tabs (day, week,
 * month, year, custom range and a comparison view) and lets the user choose which stores and
 * devices are included. The DataContext is a Questionnarie_Ex, and each tab's view model is given
 * that questionnaire when it changes. The filter combos and checkboxes only set _IsQuest flags on
 * the questionnaire's branches and devices. Device filtering then calls InvalidateResults, while
 * refresh and export act on whichever tab is currently selected.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BriveTec.ViewModels;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for DashboardQuestionnarieDataControl.xaml
    /// </summary>
    public partial class DashboardQuestionnarieDataControl : UserControl
    {
        public DashboardQuestionnarieDataControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Set by DeviceCheck_Unchecked just before it unticks the select-all box, so that
        /// SelectAllDevicesCheckBox_Unchecked leaves the other devices' flags alone; every other
        /// checkbox handler resets it to false.
        /// </summary>
        private bool unCheckOneDevice = false;


        /// <summary>
        /// Workspace handed to the view models' ExportToExcel calls.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(DashboardQuestionnarieDataControl));
        public Workspace Space { get { return (Workspace)GetValue(SpaceProperty); } set { SetValue(SpaceProperty, value); } }


        /// <summary>
        /// Yields null whenever the DataContext is not a Questionnarie_Ex.
        /// </summary>
        private Questionnarie_Ex questionnarie
        {
            get { return this.DataContext as Questionnarie_Ex; }
        }

        /// <summary>
        /// Returns the view model of the selected tab only when that tab's content is a
        /// QuestionnaireChartControl2 with a non-null DataContext, otherwise null.
        /// </summary>
        QuestionnaireChartViewModel QCVMFromTab(int tabno)
        {
            if (GraphTabs.SelectedContent is QuestionnaireChartControl2 && (GraphTabs.SelectedContent as QuestionnaireChartControl2).DataContext != null)
                return (GraphTabs.SelectedContent as QuestionnaireChartControl2).DataContext as QuestionnaireChartViewModel;
            return null;
        }

        void RefreshResults()
        {
            // Indexes 0 to 4 map to the five chart controls and 5 to the comparison control; any
            // other index, including -1, refreshes nothing.
            switch (GraphTabs.SelectedIndex)
            {
                case 0:
                    (QCC_Day.DataContext as QuestionnaireChartViewModel).RefreshData();
                    break;
                case 1:
                    (QCC_Week.DataContext as QuestionnaireChartViewModel).RefreshData();
                    break;
                case 2:
                    (QCC_Month.DataContext as QuestionnaireChartViewModel).RefreshData();
                    break;
                case 3:
                    (QCC_Year.DataContext as QuestionnaireChartViewModel).RefreshData();
                    break;
                case 4:
                    (QCC_Custom.DataContext as QuestionnaireChartViewModel).RefreshData();
                    break;
                case 5:
                    (CompareCtrl.DataContext as SmileyCompCtrlVM).RefreshData();
                    break;
            }
        }


        private void ExportExcelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Checked in order: a chart control first, then the comparison control, and only if
            // the selected content is neither does index 4 fall back to QCC_Custom.
            if (GraphTabs.SelectedContent is QuestionnaireChartControl2)
                ((GraphTabs.SelectedContent as QuestionnaireChartControl2).DataContext as QuestionnaireChartViewModel).ExportToExcel(Space);
            else
                if (GraphTabs.SelectedContent is SmileyCompCtrl)
                ((GraphTabs.SelectedContent as SmileyCompCtrl).DataContext as SmileyCompCtrlVM).ExportToExcel(Space);
            else if (GraphTabs.SelectedIndex == 4)
                    (QCC_Custom.DataContext as QuestionnaireChartViewModel).ExportToExcel(Space);
        }

        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            ClearDeviceFilters();
            // Resets the device filters and the branch-selected flag; the store combo and the
            // stores' _IsQuest flags are left as they are.
            questionnarie._IsQuestBranchesSelected = false;
        }

        private void RefershResultsBtn_Click(object sender, RoutedEventArgs e)
        {
            RefreshResults();
        }

        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (StoresFilterCombo.SelectedItem != null)
            {
                // Index 0 acts as a "none" entry: choosing it clears the selection and shows the
                // watermark. Setting SelectedIndex to -1 raises SelectionChanged again with a null
                // item, which unmarks every store.
                if (StoresFilterCombo.SelectedIndex == 0)
                {
                    StoresFilterCombo.SelectedIndex = -1;
                    StoreGroupFilterWaterMarkText.Visibility = Visibility.Visible;
                }
                else
                {
                    StoreGroupFilterWaterMarkText.Visibility = Visibility.Collapsed;
                }
            }

            if (StoresFilterCombo.SelectedItem != null)
            {
                var selectedItem = StoresFilterCombo.SelectedItem as PmGroup_Ex;
                if (selectedItem != null)
                {
                    if (selectedItem._MyItems != null)
                    {
                        // A store is marked only if its _ID equals some _ItemID in the group. For
                        // example, group items {3, 7} and stores 3, 5, 7 give true, false, true.
                        // If the item is not a PmGroup_Ex or _MyItems is null, no flags change.
                        foreach (Branch_Ex store in questionnarie._QuestBranches)
                            if (selectedItem._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                                store._IsQuest = true;
                            else
                                store._IsQuest = false;
                    }
                }
            }
            else
            {
                foreach (Branch_Ex store in questionnarie._QuestBranches)
                {
                    store._IsQuest = false;
                }
            }
        }

        private void MetroAnimatedTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void RefershCustomResultsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Both dates must be set and 'from' must not be after 'to'; equal dates are accepted
            // as a one-day range.
            if (CustomFromDate.SelectedDate.HasValue && CustomToDate.SelectedDate.HasValue && CustomFromDate.SelectedDate.Value <= CustomToDate.SelectedDate.Value)
            {
                (QCC_Custom.DataContext as QuestionnaireChartViewModel).RefreshData();
            }
            else
            {
                MessageBox.Show("Must pick 'from' and 'to' dates", "Reload custom date range", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }


        private void DevicesFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DevicesFilterCombo.SelectedItem != null)
            {
                // Choosing the "none" entry re-enters this handler with a null item, which does
                // nothing. The outer call then continues and re-applies the filters with the group
                // combo cleared.
                if (DevicesFilterCombo.SelectedIndex == 0)
                {
                    DevicesFilterCombo.SelectedIndex = -1;
                    GroupFilterWaterMarkText.Visibility = Visibility.Visible;
                }
                else
                {
                    GroupFilterWaterMarkText.Visibility = Visibility.Collapsed;
                }

                SelectDevicesBySelectedFilters();
            }
        }

        private void DevicesFilterComboActive_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same "none" entry handling as the group combo, after which both filters are
            // re-applied together.
            if (DevicesFilterComboActive.SelectedItem != null)
            {
                if (DevicesFilterComboActive.SelectedIndex == 0)
                {
                    DevicesFilterComboActive.SelectedIndex = -1;
                    ActiveFilterWaterMarkText.Visibility = Visibility.Visible;
                }
                else
                {
                    ActiveFilterWaterMarkText.Visibility = Visibility.Collapsed;
                }

                SelectDevicesBySelectedFilters();
            }
        }

        /// <summary>
        /// Recomputes every device's _IsQuest from the group combo and the active combo. Index 1 of
        /// the active combo keeps active devices and index 2 keeps inactive ones. With a group
        /// chosen, its members are kept and an active index other than 1 or 2 keeps them all.
        /// Example: group {A, B}, A active, B inactive, index 1 gives A true, B false and every
        /// other device false.
        /// </summary>
        public void SelectDevicesBySelectedFilters()
        {
            if (DevicesFilterCombo.SelectedItem != null)
            {
                var selectedItem = DevicesFilterCombo.SelectedItem as PmGroup_Ex;
                if (selectedItem != null)
                {
                    if (selectedItem._MyItems != null)
                    {
                        foreach (Device_Ex device in questionnarie._QuestDevices)
                            if (selectedItem._MyItems.FirstOrDefault(i => i._ItemID == device._ID) != null)
                            {
                                device._IsQuest = true;
                                // && binds tighter than ||, so this reads as (index 1 and
                                // inactive) or (index 2 and active), which removes a group member
                                // that fails the active filter.
                                if (DevicesFilterComboActive.SelectedIndex == 1 && !device._Active.Value || DevicesFilterComboActive.SelectedIndex == 2 && device._Active.Value)
                                    device._IsQuest = false;
                            }
                            else
                                device._IsQuest = false;
                    }
                    else
                    {
                        // A group without items falls back to the active filter alone. Here,
                        // unlike the group case, an active index other than 1 or 2 leaves no
                        // device selected.
                        foreach (Device_Ex device in questionnarie._QuestDevices)
                            if (DevicesFilterComboActive.SelectedIndex == 1 && device._Active.Value || DevicesFilterComboActive.SelectedIndex == 2 && !device._Active.Value)
                                device._IsQuest = true;
                            else
                                device._IsQuest = false;
                    }
                    
                }
            }
            else 
            {
                foreach (Device_Ex device in questionnarie._QuestDevices)
                    if (DevicesFilterComboActive.SelectedIndex == 1 && device._Active.Value || DevicesFilterComboActive.SelectedIndex == 2 && !device._Active.Value)
                        device._IsQuest = true;
                    else
                        device._IsQuest = false;
            }
            // Runs after each recomputation so results reflect the new device set.
            questionnarie.InvalidateResults();
        }

        private void ClearDeviceFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            ClearDeviceFilters();
        }

        void ClearDeviceFilters()
        {
            // Setting the combos to -1 raises their SelectionChanged handlers, which do nothing
            // because SelectedItem is then null.
            questionnarie._QuestDeviceSearchText = null;
            DevicesFilterCombo.SelectedIndex = -1;
            DevicesFilterComboActive.SelectedIndex = -1;
            foreach (Device_Ex device in questionnarie._QuestDevices)
                device._IsQuest = false;
            GroupFilterWaterMarkText.Visibility = Visibility.Visible;
            ActiveFilterWaterMarkText.Visibility = Visibility.Visible;
            // If the box was ticked, this raises SelectAllDevicesCheckBox_Unchecked, which clears
            // the flags again unless unCheckOneDevice is set.
            SelectAllDevicesCheckBox.IsChecked = false;
        }

        #region device checkboxes
        private void SelectAllDevicesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach (Device_Ex device in questionnarie._QuestDevices)
            {
                device._IsQuest = true;
            }
            // Clears any flag left from a single-device uncheck that did not raise Unchecked
            // because the box was already unticked.
            unCheckOneDevice = false;
        }

        private void SelectAllDevicesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Only a direct untick of the select-all box clears every device; an untick caused by
            // one device leaves the rest selected.
            if (!unCheckOneDevice)
            {
                foreach (Device_Ex device in questionnarie._QuestDevices)
                {
                    device._IsQuest = false;
                }
            }
            else
                unCheckOneDevice = false;
        }

        private void DeviceCheck_Checked(object sender, RoutedEventArgs e)
        {
            var devices = questionnarie._QuestDevices.ToList();
            // Ticks select-all once no device remains unselected; its Checked handler then sets
            // every flag to true, which changes nothing.
            if (devices.Find(i => i._IsQuest == false) == null)
            {
                SelectAllDevicesCheckBox.IsChecked = true;
            }
            unCheckOneDevice = false;
        }
        private void DeviceCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Must be set before IsChecked changes, because the Unchecked handler runs
            // synchronously and reads it.
            unCheckOneDevice = true;
            SelectAllDevicesCheckBox.IsChecked = false;
        }
        #endregion

        private void _QDC_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribing here means only DataContext changes made after the control has loaded
            // reach the tab view models.
            this.DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Passes the new questionnaire, or null if the new value is another type, to all six tab
        /// view models.
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (QCC_Day.DataContext as QuestionnaireChartViewModel).Questionnaire = e.NewValue as Questionnarie_Ex;
            (QCC_Week.DataContext as QuestionnaireChartViewModel).Questionnaire = e.NewValue as Questionnarie_Ex;
            (QCC_Month.DataContext as QuestionnaireChartViewModel).Questionnaire = e.NewValue as Questionnarie_Ex;
            (QCC_Year.DataContext as QuestionnaireChartViewModel).Questionnaire = e.NewValue as Questionnarie_Ex;
            (QCC_Custom.DataContext as QuestionnaireChartViewModel).Questionnaire = e.NewValue as Questionnarie_Ex;
            (CompareCtrl.DataContext as SmileyCompCtrlVM).Questionnaire = e.NewValue as Questionnarie_Ex;
        }


    }
}

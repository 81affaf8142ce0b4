/*
 * Backs a TV group screen: two search boxes filter the group list, a third filters the devices
 * offered as the parent of a new group, and buttons create or delete groups. All shared state
 * lives on the TvAdvisorSpace taken from DataContext. Create and delete calls run on background
 * tasks, and busy flags on the space or group stay set until the await finishes. Once the await
 * resumes, the group collection is updated and any message is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TvAdvisorLib;
using BririLor;
using System.Threading.Tasks;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;

namespace TvAdvisor
{
    /// <summary>
    /// Interaction logic for TvGroupControl.xaml
    /// </summary>
    public partial class TvGroupControl : UserControl
    {
        /// <summary>
        /// Yields null when DataContext is not a TvAdvisorSpace; the save and delete handlers read
        /// it directly, so they expect the data context to be set first.
        /// </summary>
        private TvAdvisorSpace Space
        {
            get {  return DataContext as TvAdvisorSpace; }
        }

        public TvGroupControl()
        {
            InitializeComponent();        
        }

        #region search
        private void SearchTvGroupByCodeText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource itemCollectionViewSource = FindResource("TvGroupsVs") as CollectionViewSource;
            if (itemCollectionViewSource != null && itemCollectionViewSource.View != null)
            {
                // The filter is installed on the first keystroke and only refreshed afterwards;
                // both group search boxes share TvGroupsFilter, which rereads both texts on every
                // refresh.
                if (itemCollectionViewSource.View.Filter != TvGroupsFilter)
                {
                    itemCollectionViewSource.View.Filter = TvGroupsFilter;
                }
                itemCollectionViewSource.View.Refresh();
            }
        }

        /// <summary>
        /// Same routine as the code box, so a change in either box reapplies the combined filter.
        /// </summary>
        private void SearchTvGroupByNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource itemCollectionViewSource = FindResource("TvGroupsVs") as CollectionViewSource;
            if (itemCollectionViewSource != null && itemCollectionViewSource.View != null)
            {
                if (itemCollectionViewSource.View.Filter != TvGroupsFilter)
                {
                    itemCollectionViewSource.View.Filter = TvGroupsFilter;
                }
                itemCollectionViewSource.View.Refresh();
            }
        }

        /// <summary>
        /// Case-insensitive substring match: with only one box filled, only that field is checked;
        /// with both filled, a group passes if either field matches.
        /// </summary>
        private bool TvGroupsFilter(object item)
        {
            if (String.IsNullOrEmpty(SearchTvGroupByCodeText.Text) &&
                String.IsNullOrEmpty(SearchTvGroupByNameText.Text))
            {
                return true;
            }

            // Items in the TvGroupsVs view are expected to be TvAdvisorGroup_Ex, since the fields
            // are read without a null check on the cast.
            TvAdvisorGroup_Ex group = item as TvAdvisorGroup_Ex;

            string name = SearchTvGroupByNameText.Text;
            string code = SearchTvGroupByCodeText.Text;

            if (!string.IsNullOrEmpty(name) && string.IsNullOrEmpty(code))
            {
                if (!string.IsNullOrEmpty(group._DeviceName) && group._DeviceName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                return false;
            }

            if (!string.IsNullOrEmpty(code) && string.IsNullOrEmpty(name))
            {
                if (!string.IsNullOrEmpty(group._DeviceCode) && group._DeviceCode.IndexOf(code, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                return false;
            }

            // Both boxes filled: name "sam" and code "55" let a group named "Samsung 40" with code
            // "X1" through on the name alone.
            if ((!string.IsNullOrEmpty(group._DeviceName) && group._DeviceName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) ||
                (!string.IsNullOrEmpty(group._DeviceCode) && group._DeviceCode.IndexOf(code, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                return true;
            }

            return false;
        }

        #endregion

        private void SearchDevicesForNewGroup_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource itemCollectionViewSource = FindResource("DevicesVS") as CollectionViewSource;
            if (itemCollectionViewSource != null && itemCollectionViewSource.View != null)
            {
                if (itemCollectionViewSource.View.Filter != DevicesFilter)
                {
                    itemCollectionViewSource.View.Filter = DevicesFilter;
                }
                itemCollectionViewSource.View.Refresh();
            }
        }

        /// <summary>
        /// One search text is matched against both name and code, so "lg" keeps a device named "LG
        /// 43" as well as one coded "LG43".
        /// </summary>
        private bool DevicesFilter(object item)
        {
            if (String.IsNullOrEmpty(SearchDevicesForNewGroup.Text))
            {
                return true;
            }

            Device_Ex device = item as Device_Ex;
            string search = SearchDevicesForNewGroup.Text;

            if ((!string.IsNullOrEmpty(device._Name) && device._Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0) ||
                (!string.IsNullOrEmpty(device._Code) && device._Code.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A group is created only for a device picked in the new-group list; otherwise the user is
        /// told to choose one.
        /// </summary>
        private void SaveNewGroupBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Space._NewGroupSelectedDevice != null)
            {               
                // The async method is not awaited, so the click handler returns while creation
                // runs in the background.
                CreateNewGroupAsync(Space, Space._NewGroupSelectedDevice);
                return;
            } 
            
            MessageBox.Show("Please select device to create new group", "Create group", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public async void CreateNewGroupAsync(TvAdvisorSpace space, Device_Ex device)
        {
            // CreateTvGroup runs on a thread-pool task and returns a status string, while
            // _SavingNewGroup marks the space busy during the wait.
            Task<string> t_DeleteGroup = Task<string>.Factory.StartNew(() => space.CreateTvGroup(device));
            Space._SavingNewGroup = true;
            try
            {
                string res = await t_DeleteGroup;
                // FAILED, NO_DATA and EXIST each show a message and return, leaving the selected
                // device in place for another attempt; any other result counts as success.
                if (res == "FAILED")
                {
                    MessageBox.Show("Create new group failed. Please try again", "Create group", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (res == "NO_DATA")
                {
                    MessageBox.Show("Device has no data. Please go to TV Data and fill size and resolution of device", "Create group", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (res == "EXIST")
                {
                    MessageBox.Show("A group with selected device as parent already exist", "Create group", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // Success path: the new group is read from _CreatedTvGroup and inserted in order,
                // then the created group, selection and device search text are cleared to reset
                // the form.
                Space._TvGroups.AddSorted(Space._CreatedTvGroup);

                Space._CreatedTvGroup = null;
                Space._NewGroupSelectedDevice = null;
                SearchDevicesForNewGroup.Text = null;
            }
            finally
            {
                // Runs on every exit, including the early returns and exceptions, so the busy flag
                // cannot stay set.
                Space._SavingNewGroup = false;
            }
        }

        private void TvGroupCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete Tv Group?",
                "Delete group", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The group is the DataContext of the menu item, meaning the row the context menu
                // was opened on.
                TvAdvisorGroup_Ex group = (sender as MenuItem).DataContext as TvAdvisorGroup_Ex;
                DeleteGroupAsync(Space, group);
            }
        }

        public async void DeleteGroupAsync(TvAdvisorSpace space, TvAdvisorGroup_Ex group)
        {
            // DeleteTvGroup runs on a background task returning success as a bool; _Deleting marks
            // that one group busy until the await ends.
            Task<bool> t_DeleteGroup = Task<bool>.Factory.StartNew(() => space.DeleteTvGroup(group));
            group._Deleting = true;
            try
            {
                if (! await t_DeleteGroup)
                {
                    MessageBox.Show("Delete group failed. Please try again", "Delete group", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Removal happens after the await, which resumes on the UI context, so the bound
                // collection is changed on the dispatcher thread.
                Space._TvGroups.Remove(group);
            }
            finally
            {
                group._Deleting = false;
            }
        }
    }
}

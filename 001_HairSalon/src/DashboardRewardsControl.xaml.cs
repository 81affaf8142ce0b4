/*
 * Code-behind for a WPF rewards dashboard control. It handles the store, customer and reward
 * filter checkboxes, clears those filters and loads redemption results, reading all state through
 * the control's DataContext. Each of the three filter groups pairs a select-all box with per-item
 * boxes. A per-group flag tells the select-all Unchecked handler whether the user cleared it, so
 * every item is deselected, or an item handler cleared it, so the other items stay selected.
 * Loading raises a busy flag around an awaited call and then swaps in a new results collection.
 */
using HairSalonLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace HairSalon
{
    /// <summary>
    /// Interaction logic for DashboardRewardsControl.xaml
    /// </summary>
    public partial class DashboardRewardsControl : UserControl
    {
        /// <summary>
        /// Re-evaluated on each access; yields null when the DataContext is not an HsHairSalon_Ex.
        /// </summary>
        private HsHairSalon_Ex hairSalon { get { return DataContext as HsHairSalon_Ex; } }

        /// <summary>
        /// Set just before an item handler clears the select-all box so the cascade is suppressed;
        /// it is reset by whichever Checked or Unchecked handler runs next.
        /// </summary>
        bool unCheckOne = false;
        bool unCheckOneCustomer = false;
        bool unCheckOneReward = false;

        public DashboardRewardsControl()
        {
            this.InitializeComponent();
        }

        private void ClearFilters_Click(object sender, RoutedEventArgs e)
        {
            // Resets every store, user and reward, not only the searched subsets the select-all
            // boxes act on.
            foreach (HairSalonStore store in hairSalon._AllStores)
                store._RewardsFilterSel = false;

            foreach (HsUser_Ex user in hairSalon._AllUsers)
                user._RewardsFilterSel = false;

            foreach (HsReward_Ex reward in hairSalon._AllRewards)
                reward._FilterSel = false;
        }

        private void LoadResultsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Starts the load without waiting, so the click handler returns at once.
            LoadResultsAsync(hairSalon);
        }

        private async void LoadResultsAsync(HsHairSalon_Ex _hairSalon)
        {
            // Raised before the await and lowered in the finally block, so the busy state ends
            // even if the call throws.
            hairSalon._LoadingRewardsResults = true;

            try
            {
                List<ApiHelperLib.HsDashboardRedemption> results = await hairSalon.LoadRewardsResults();
                // A null list is treated as a failure: the error box is shown and the previous
                // results stay in place.
                if (results != null)
                {
                    // Assigns a new collection rather than changing the old one, so bindings see
                    // one property change.
                    hairSalon._DashboardRewardsResults = new System.Collections.ObjectModel.ObservableCollection<ApiHelperLib.HsDashboardRedemption>(results);
                }
                else
                    MessageBox.Show("Something went wrong. Please try again.", "Load results", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                hairSalon._LoadingRewardsResults = false;
            }
            
        }

        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashRewardsStores != null)
            {
                // Only the currently searched stores are selected; a null subset changes nothing.
                foreach (HairSalonStore store in hairSalon._SearchedDashRewardsStores)
                    store._RewardsFilterSel = true;
            }
            unCheckOne = false;
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Example with stores A, B and C all selected: unchecking B sets the flag and clears
            // select-all. That raises this handler, which only resets the flag, so A and C stay
            // selected. A direct click on select-all finds the flag false and clears all three.
            if (!unCheckOne)
            {
                if (hairSalon._SearchedDashRewardsStores != null)
                {
                    foreach (HairSalonStore store in hairSalon._SearchedDashRewardsStores)
                        store._RewardsFilterSel = false;
                }
            }
            else
                unCheckOne = false;
        }

        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashRewardsStores != null)
            {
                // Ticks select-all once no searched store is left unselected, which also raises
                // the select-all Checked handler.
                if (hairSalon._SearchedDashRewardsStores.ToList().Find(i => i._RewardsFilterSel == false) == null)
                    SelectAllStoresCheckBox.IsChecked = true;
            }
            unCheckOne = false;
        }

        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Must precede the IsChecked change, because clearing the box raises its Unchecked
            // handler during this call.
            unCheckOne = true;
            SelectAllStoresCheckBox.IsChecked = false;
        }

        private void SelectAllCustomersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashRewardsUsers != null)
            {
                // Same as the store group, applied to the searched users.
                foreach (HsUser_Ex user in hairSalon._SearchedDashRewardsUsers)
                    user._RewardsFilterSel = true;
            }
            unCheckOneCustomer = false;
        }

        private void SelectAllCustomersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneCustomer)
            {
                if (hairSalon._SearchedDashRewardsUsers != null)
                {
                    foreach (HsUser_Ex user in hairSalon._SearchedDashRewardsUsers)
                        user._RewardsFilterSel = false;
                }
            }
            else
                unCheckOneCustomer = false;
            
        }

        private void CustomerCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashRewardsUsers != null)
            {
                // Ticks select-all once every searched user is selected.
                if (hairSalon._SearchedDashRewardsUsers.ToList().Find(i => i._RewardsFilterSel == false) == null)
                    SelectAllCustomersCheckBox.IsChecked = true;
            }
            unCheckOneCustomer = false;
        }

        private void CustomerCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same ordering as the store case: the flag must be set before the box is cleared.
            unCheckOneCustomer = true;
            SelectAllCustomersCheckBox.IsChecked = false;
        }

        private void SelectAllRewardsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashRewards != null)
            {
                // Rewards use _FilterSel, not _RewardsFilterSel, for their selection state.
                foreach (HsReward_Ex exitem in hairSalon._SearchedDashRewards)
                    exitem._FilterSel = true;
            }
            unCheckOneReward = false;
        }

        private void SelectAllRewardsCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneReward)
            {
                if (hairSalon._SearchedDashRewards != null)
                {
                    foreach (HsReward_Ex exitem in hairSalon._SearchedDashRewards)
                        exitem._FilterSel = false;
                }
            }
            else
                unCheckOneReward = false;

        }

        private void RewardCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashRewards != null)
            {
                // Ticks select-all once every searched reward is selected.
                if (hairSalon._SearchedDashRewards.ToList().Find(i => i._FilterSel == false) == null)
                    SelectAllRewardsCheckBox.IsChecked = true;
            }
            unCheckOneReward = false;
        }

        private void RewardCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same ordering as the other groups: the flag must be set before the box is cleared.
            unCheckOneReward = true;
            SelectAllRewardsCheckBox.IsChecked = false;
        }
    }
}

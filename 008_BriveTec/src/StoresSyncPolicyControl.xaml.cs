/*
 * Code-behind for the store sync policy screen, which shows stores in three list views for
 * cloud-only, local-only and local-and-cloud stores. Each context-menu handler copies the selected
 * Branch_Ex items of one list and, if any are selected, calls ChangePolicyAsync with a fixed
 * policy number. ChangePolicyAsync runs Workspace.ChangeStoreSyncPolicy on a background task while
 * _ChangingStoreSyncPolicy is set. On success it calls FilterSyncPolicyStores to sort the stores
 * into the lists again, and on failure it shows an error box. The remaining handlers select every
 * row of a list or clear the name and group filters.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StoresSyncPolicyControl.xaml
    /// </summary>
    public partial class StoresSyncPolicyControl : UserControl
    {
        private Workspace Space { get { return DataContext as Workspace; } }

        public StoresSyncPolicyControl()
        {
            InitializeComponent();
        }

        private void OnlyCloudToOnlyLocalCntx_Click(object sender, RoutedEventArgs e)
        {
            // The copy gives ChangePolicyAsync a fixed list of the selection; an empty selection
            // makes no call.
            List<Branch_Ex> childrenIDs = new List<Branch_Ex>();
            foreach( Branch_Ex childID in OnlyCloudStoresListView.SelectedItems )
            {
                childrenIDs.Add(childID);
            }

            if(childrenIDs.Count > 0)
            {
                // Handlers whose names end in OnlyCloud pass 0, OnlyLocal pass 1, and
                // LocalAndCloud pass 2.
                ChangePolicyAsync(Space, childrenIDs, 1);
            }
        }

        private void OnlyCloudToLocalAndCloudCntx_Click(object sender, RoutedEventArgs e)
        {
            List<Branch_Ex> childrenIDs = new List<Branch_Ex>();
            foreach (Branch_Ex childID in OnlyCloudStoresListView.SelectedItems)
            {
                childrenIDs.Add(childID);
            }

            if(childrenIDs.Count > 0)
            {
                ChangePolicyAsync(Space, childrenIDs, 2);
            }
        }

        private void OnlyLocalToOnlyCloudCntx_Click(object sender, RoutedEventArgs e)
        {
            List<Branch_Ex> childrenIDs = new List<Branch_Ex>();
            foreach (Branch_Ex childID in OnlyLocalStoresListView.SelectedItems)
            {
                childrenIDs.Add(childID);
            }

            if(childrenIDs.Count > 0)
            {
                ChangePolicyAsync(Space, childrenIDs, 0);
            }
        }

        private void OnlyLocalToLocalAndCloudCntx_Click(object sender, RoutedEventArgs e)
        {
            List<Branch_Ex> childrenIDs = new List<Branch_Ex>();
            foreach (Branch_Ex childID in OnlyLocalStoresListView.SelectedItems)
            {
                childrenIDs.Add(childID);
            }

            if(childrenIDs.Count > 0)
            {
                ChangePolicyAsync(Space, childrenIDs, 2);
            }
        }

        private void LocalAndCloudToOnlyLocalLocalCntx_Click(object sender, RoutedEventArgs e)
        {
            List<Branch_Ex> childrenIDs = new List<Branch_Ex>();
            foreach (Branch_Ex childID in LocalAndCloudStoresListView.SelectedItems)
            {
                childrenIDs.Add(childID);
            }

            if(childrenIDs.Count > 0)
            {
                ChangePolicyAsync(Space, childrenIDs, 1);
            }
        }

        private void LocalAndCloudToOnlyCloudCntx_Click(object sender, RoutedEventArgs e)
        {
            List<Branch_Ex> childrenIDs = new List<Branch_Ex>();
            foreach (Branch_Ex childID in LocalAndCloudStoresListView.SelectedItems)
            {
                childrenIDs.Add(childID);
            }

            if(childrenIDs.Count > 0)
            {
                ChangePolicyAsync(Space, childrenIDs, 0);
            }
        }

        /// <summary>
        /// The parameter named Space hides the Space property, so the Workspace passed in by the
        /// caller is the one used throughout.
        /// </summary>
        public async void ChangePolicyAsync(Workspace Space, List<Branch_Ex> stores, int policy)
        {
            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                return Space.ChangeStoreSyncPolicy(stores, policy);
            });

            // Cleared in finally, so an exception from ChangeStoreSyncPolicy, rethrown by the
            // await, still resets the flag.
            Space._ChangingStoreSyncPolicy = true;

            try
            {
                var res = await t;

                if (res)
                {
                    // Only a true result sorts the stores again, so after a failure the lists keep
                    // showing the old policy groups.
                    Space.FilterSyncPolicyStores();
                }
                else
                {
                    MessageBox.Show("Change policy has failed. Please try again.", "Synchronization policy", MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }
            finally
            {
                Space._ChangingStoreSyncPolicy = false;
            }
        }

        private void OnlyCloudSelectAllCntx_Click(object sender, RoutedEventArgs e)
        {
            OnlyCloudStoresListView.SelectAll();
        }

        private void OnlyLocalSelectAllCntx_Click(object sender, RoutedEventArgs e)
        {
            OnlyLocalStoresListView.SelectAll();
        }

        private void LocalAndCloudSelectAllCntx_Click(object sender, RoutedEventArgs e)
        {
            LocalAndCloudStoresListView.SelectAll();
        }

        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            // Both filter properties are reset to null, not to empty strings.
            Space._StoreSyncPolicyNameSearch = null;
            Space._StoreSyncPolicySelectedGroup = null;
        }
    }
}

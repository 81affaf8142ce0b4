/*
 * Lets the user move stores between three list views by giving the selected stores a new update
 * policy through the Workspace held in the DataContext. Each context-menu handler collects the
 * selected rows of one list and passes them, with a policy number, to ChangePolicyAsync. That
 * method runs the change on a worker task and raises a workspace flag while it waits. On success
 * it asks the workspace to refilter the lists, and on failure it shows an error box.
 */
namespace BriveTec {
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using BririLor;
    using System.Collections.Generic;

    public partial class StoresUpdatePolicyControl : UserControl {
        /// <summary>
        /// Yields null when the DataContext is not a Workspace, so the handlers only work once a
        /// Workspace is bound.
        /// </summary>
        private Workspace Space {
            get { return this.DataContext as Workspace; }
        }

        public StoresUpdatePolicyControl() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Every selected item is cast to Branch_Ex, so the list view must hold only Branch_Ex rows
        /// or the cast throws.
        /// </summary>
        private void OnlyCloudToOnlyLocalCntx_Click(object sender, RoutedEventArgs e) {
            List<Branch_Ex> stores = new List<Branch_Ex>();
            foreach (object obj in this.OnlyCloudStoresListView.SelectedItems) {
                stores.Add((Branch_Ex) obj);
            }
            // An empty selection skips the call, so no task is started and the flag is left alone.
            if (stores.Count > 0) {
                this.ChangePolicyAsync(this.Space, stores, 1);
            }
        }

        private void OnlyCloudToLocalAndCloudCntx_Click(object sender, RoutedEventArgs e) {
            List<Branch_Ex> stores = new List<Branch_Ex>();
            foreach (object obj in this.OnlyCloudStoresListView.SelectedItems) {
                stores.Add((Branch_Ex) obj);
            }
            if (stores.Count > 0) {
                this.ChangePolicyAsync(this.Space, stores, 2);
            }
        }

        private void OnlyLocalToOnlyCloudCntx_Click(object sender, RoutedEventArgs e) {
            List<Branch_Ex> stores = new List<Branch_Ex>();
            foreach (object obj in this.OnlyLocalStoresListView.SelectedItems) {
                stores.Add((Branch_Ex) obj);
            }
            if (stores.Count > 0) {
                this.ChangePolicyAsync(this.Space, stores, 0);
            }
        }

        private void OnlyLocalToLocalAndCloudCntx_Click(object sender, RoutedEventArgs e) {
            List<Branch_Ex> stores = new List<Branch_Ex>();
            foreach (object obj in this.OnlyLocalStoresListView.SelectedItems) {
                stores.Add((Branch_Ex) obj);
            }
            if (stores.Count > 0) {
                this.ChangePolicyAsync(this.Space, stores, 2);
            }
        }

        private void LocalAndCloudToOnlyLocalLocalCntx_Click(object sender, RoutedEventArgs e) {
            List<Branch_Ex> stores = new List<Branch_Ex>();
            foreach (object obj in this.LocalAndCloudStoresListView.SelectedItems) {
                stores.Add((Branch_Ex)obj);
            }
            if (stores.Count > 0) {
                this.ChangePolicyAsync(this.Space, stores, 1);
            }
        }

        private void LocalAndCloudToOnlyCloudCntx_Click(object sender, RoutedEventArgs e) {
            List<Branch_Ex> stores = new List<Branch_Ex>();
            foreach (object obj in this.LocalAndCloudStoresListView.SelectedItems) {
                stores.Add((Branch_Ex)obj);
            }
            if (stores.Count > 0) {
                this.ChangePolicyAsync(this.Space, stores, 0);
            }
        }

        /// <summary>
        /// The Space parameter hides the Space property of the same name, so the lambda and flag
        /// updates use the workspace the caller passed in.
        /// </summary>
        public async void ChangePolicyAsync(Workspace Space, List<Branch_Ex> stores, Int32 policy) {
            // StartNew runs the change on a pool thread, keeping the UI responsive while the
            // workspace does the work.
            Task<bool> t = Task<bool>.Factory.StartNew(() => {
                return Space.ChangeStoreUpdatePolicy(stores, policy);
            });

            // The flag is raised only after the task has been started, so the task may already be
            // running when it turns true.
            Space._ChangingStoreUpdatePolicy = true;
            try {
                // Awaiting from a WPF handler resumes on the UI thread, so refiltering and the
                // message box run on that thread.
                bool result = await t;
                if (result) {
                    Space.FilterUpdatePolicyStores();
                } else {
                    MessageBox.Show("Change policy has failed. Please try again.", "Update policy", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            } finally {
                // Clearing the flag in finally means it is reset even if the awaited task throws.
                Space._ChangingStoreUpdatePolicy = false;
            }
        }

        /// <summary>
        /// Selecting all first lets the move handlers act on every store in this list at once.
        /// </summary>
        private void OnlyCloudSelectAllCntx_Click(object sender, RoutedEventArgs e) {
            this.OnlyCloudStoresListView.SelectAll();
        }

        private void OnlyLocalSelectAllCntx_Click(object sender, RoutedEventArgs e) {
            this.OnlyLocalStoresListView.SelectAll();
        }

        private void LocalAndCloudSelectAllCntx_Click(object sender, RoutedEventArgs e) {
            this.LocalAndCloudStoresListView.SelectAll();
        }

        /// <summary>
        /// This only nulls the two filter values and does not refilter here.
        /// </summary>
        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e) {
            Space._StoreUpdatePolicyNameSearch = null;
            Space._StoreUpdatePolicySelectedGroup = null;
        }
    }
}

/*
 * Lets the user grant or revoke a per-store pricing right, one store at a time or for every store
 * of the company at once, with a text box that filters the store list by name. Each change is
 * written on a background task. Busy flags on the store or on the Workspace are set while the
 * write runs, and a warning is shown if it fails. The select-all checkbox is kept in step with the
 * individual store values.
 */
using BririLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BriveTec
{
    public partial class ButlerPricingRigthsControl : System.Windows.Controls.UserControl
    {
        private Workspace Space { get { return this.DataContext as Workspace; } }
        public ButlerPricingRigthsControl()
        {
            InitializeComponent();
        }

		private void searchStoresTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource viewSource = this.FindResource("BranchesVS") as CollectionViewSource;
            if (viewSource != null)
            {
                System.ComponentModel.ICollectionView itemList = viewSource.View;
                if (itemList != null)
                {
                    // Assigning Filter makes the view refresh, so it is set only once and later
                    // keystrokes just call Refresh.
                    if (itemList.Filter != (Predicate<object>)BranchFilter)
                        itemList.Filter = BranchFilter;
                    itemList.Refresh();
                }
            }
        }

        /// <summary>
        /// Empty search text shows every store. Otherwise a store matches when its name contains
        /// the text, ignoring case; for example "nor" matches "North Mall". Stores with no name are
        /// hidden.
        /// </summary>
        private bool BranchFilter(object item)
        {
            if (String.IsNullOrEmpty(searchStoresTxt.Text))
                return true;

            Branch_Ex b = item as Branch_Ex;
            string filterText = searchStoresTxt.Text;
            if (!String.IsNullOrEmpty(b._Name) && b._Name.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            return false;
        }

		private void StoreCheck_Click(object sender, RoutedEventArgs e)
        {
            var check = sender as System.Windows.Controls.CheckBox;
            Branch_Ex branch = check.DataContext as Branch_Ex;
            if ((sender as System.Windows.Controls.CheckBox).IsChecked.Value)
                EditStoreAsync(branch, true);
            else
                EditStoreAsync(branch, false);

            // Select-all is checked only when no branch currently has the right set to false.
            if (Space._Branches.FirstOrDefault(i => i._ButlerPriceRight.Value == false) != null)
                SelectAllStoresCheckBox.IsChecked = false;
            else
                SelectAllStoresCheckBox.IsChecked = true;
        }

        private void SelectAllStoresCheckBox_Click(object sender, RoutedEventArgs e)
        {
            if ((sender as System.Windows.Controls.CheckBox).IsChecked.Value)
                EditAllStoresAsync(Space, true);
            else
                EditAllStoresAsync(Space, false);
        }

        /// <summary>
        /// The new value is set on the store and then persisted through Update. Any exception is
        /// turned into a false result and reported to the user.
        /// </summary>
        public async void EditStoreAsync(Branch_Ex store, bool check)
        {
            var task = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    if (check)
                        store._ButlerPriceRight = true;
                    else
                        store._ButlerPriceRight = false;
                    store.Update();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            store._SelectingButlerPriceRight = true;
            try
            {
                var result = await task;

                if (!result)
                {
                    MessageBox.Show("Edit has failed. Please try again.", "Edit store", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                store._SelectingButlerPriceRight = false;
            }
        }

        /// <summary>
        /// Updates every store of the current company in one call keyed by the company ID. The
        /// local branch values are synced only after that call succeeds, so a failed call leaves
        /// the checkboxes as they were. The progress indicator is hidden in finally whatever the
        /// outcome.
        /// </summary>
        public async void EditAllStoresAsync(Workspace _space, bool check)
        {
            var task = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    Branch_Ex.UpdateButlerPriceRightForCompany((PersistentLib.ISqlFactory)_space._SqlFactory, _space._Company._ID.Value, check);
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            LoadProg.Visibility = System.Windows.Visibility.Visible;
            Space._SelectingButlerPriceRightForAll = true;
            try
            {
                var result = await task;

                if (!result)
                {
                    MessageBox.Show("Edit has failed. Please try again.", "Edit store", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    foreach (Branch_Ex b in Space._Branches)
                    {
                        b._ButlerPriceRight = check;
                    }
                }
            }
            finally
            {
                LoadProg.Visibility = System.Windows.Visibility.Hidden;
                Space._SelectingButlerPriceRightForAll = false;
            }
        }
    }
}

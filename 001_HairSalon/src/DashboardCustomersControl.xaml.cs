/*
 * Drives the customers dashboard filter panel on the HsHairSalon_Ex held in the DataContext. Store
 * and customer check boxes set each item's _CustomersFilterSel, and Load Results fills
 * _DashboardUsersResults. Each list has a select-all box that is kept in step with its item boxes.
 * A per-list flag lets an item uncheck clear the select-all box without that box's Unchecked
 * handler clearing every item. Select-all acts only on the searched lists, while Clear Filters
 * resets every store and user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HairSalonLib;
using static HairSalonLib.ApiHelperLib;

namespace HairSalon
{
    /// <summary>
    /// Interaction logic for DashboardCustomersControl.xaml
    /// </summary>
    public partial class DashboardCustomersControl : UserControl
    {
        /// <summary>
        /// Read from DataContext on each access, so it follows DataContext changes. It is null when
        /// the DataContext is not an HsHairSalon_Ex, and the handlers below assume it is set.
        /// </summary>
        private HsHairSalon_Ex hairSalon
        {
            get { return this.DataContext as HsHairSalon_Ex; }
        }

        /// <summary>
        /// StoreCheck_Unchecked sets this just before clearing the select-all box, so the Unchecked
        /// handler that clearing raises leaves the other stores selected, and that handler consumes
        /// it. Every Checked handler also resets it, so a flag left set when the box was already
        /// clear (no Unchecked event fired) cannot swallow a later real uncheck.
        /// </summary>
        private bool unCheckOne = false;
        /// <summary>
        /// Same role as unCheckOne, for the customers select-all box.
        /// </summary>
        private bool unCheckOneCustomer = false;

        public DashboardCustomersControl()
        {
            InitializeComponent();
        }

        private void ClearFilters_Click(object sender, RoutedEventArgs e)
        {
            // Walks the full store and user lists, not the searched ones, so selections hidden by
            // the current search are cleared too.
            foreach (HairSalonStore hs in hairSalon._AllStores)
                hs._CustomersFilterSel = false;

            foreach (HsUser_Ex u in hairSalon._AllUsers)
                u._CustomersFilterSel = false;
        }

        private void LoadResultsBtn_Click(object sender, RoutedEventArgs e)
        {
            LoadResultsAsync(hairSalon);
        }

        private async void LoadResultsAsync(HsHairSalon_Ex _hairSalon)
        {
            // Raised before the await and lowered in finally, so the loading state ends even if
            // LoadCustomersResults throws.
            hairSalon._LoadingCustomersResults = true;
            try
            {
                var results = await hairSalon.LoadCustomersResults();
                // A null result counts as a failed load: the previous results stay and an error
                // box is shown.
                if (results != null)
                    hairSalon._DashboardUsersResults = new ObservableCollection<HsDashboardUser>(results);
                else
                    MessageBox.Show("Something went wrong. Please try again.", "Load results", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                hairSalon._LoadingCustomersResults = false;
            }
        }

        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashCustStores != null)
            {
                foreach (HairSalonStore hs in hairSalon._SearchedDashCustStores)
                    hs._CustomersFilterSel = true;
            }
            unCheckOne = false;
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOne)
            {
                if (hairSalon._SearchedDashCustStores != null)
                {
                    foreach (HairSalonStore hs in hairSalon._SearchedDashCustStores)
                        hs._CustomersFilterSel = false;
                }
            }
            else
                unCheckOne = false;
        }

        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashCustStores != null)
            {
                List<HairSalonStore> hsL = hairSalon._SearchedDashCustStores.ToList<HairSalonStore>();
                // Find returns null when no searched store is unselected, including when the list
                // is empty. Checking the select-all box then raises its Checked handler, which
                // reselects the same stores.
                if (hsL.Find((i) => !i._CustomersFilterSel) == null)
                    SelectAllStoresCheckBox.IsChecked = true;
            }
            unCheckOne = false;
        }

        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Set first because the next line, when the box was checked, raises
            // SelectAllStoresCheckBox_Unchecked synchronously, and that handler must see the flag.
            unCheckOne = true;
            SelectAllStoresCheckBox.IsChecked = false;
        }

        private void SelectAllCustomersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashCustUsers != null)
            {
                foreach (HsUser_Ex u in hairSalon._SearchedDashCustUsers)
                    u._CustomersFilterSel = true;
            }

            unCheckOneCustomer = false;
        }

        private void SelectAllCustomersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneCustomer)
            {
                if (hairSalon._SearchedDashCustUsers != null)
                {
                    foreach (HsUser_Ex u in hairSalon._SearchedDashCustUsers)
                        u._CustomersFilterSel = false;
                }
            }
            else
                unCheckOneCustomer = false;
        }

        private void CustomerCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashCustUsers != null)
            {
                List<HsUser_Ex> hsL = hairSalon._SearchedDashCustUsers.ToList<HsUser_Ex>();
                if (hsL.Find((i) => !i._CustomersFilterSel) == null)
                    SelectAllCustomersCheckBox.IsChecked = true;
            }
            unCheckOneCustomer = false;
        }

        private void CustomerCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            unCheckOneCustomer = true;
            SelectAllCustomersCheckBox.IsChecked = false;
        }

    }
}

/*
 * Drives the offers dashboard filter panel with three filter lists: stores and customers through
 * _OffersFilterSel, and offers through _FilterSel. Each list has a select-all box and a flag that
 * stops an item uncheck from clearing the whole list. Load Results fills _DashboardOffersResults
 * from LoadOffersResults. A button on each result fetches that offer's products on a background
 * task and lists their names in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HairSalonLib;
using static HairSalonLib.ApiHelperLib;

namespace HairSalon
{
    /// <summary>
    /// Interaction logic for DashboardOffersControl.xaml
    /// </summary>
    public partial class DashboardOffersControl : UserControl
    {
        private HsHairSalon_Ex hairSalon
        {
            get { return this.DataContext as HsHairSalon_Ex; }
        }

        /// <summary>
        /// Each flag pairs one list's item Unchecked handler with its select-all Unchecked handler,
        /// for stores, customers and offers in that order.
        /// </summary>
        private bool unCheckOne = false;
        private bool unCheckOneCustomer = false;
        private bool unCheckOneOffer = false;

        public DashboardOffersControl()
        {
            InitializeComponent();
        }

        private void ClearFilters_Click(object sender, RoutedEventArgs e)
        {
            // Resets all three lists in full, including entries outside the current search, so
            // nothing stays selected out of sight.
            foreach (HairSalonStore hs in hairSalon._AllStores)
                hs._OffersFilterSel = false;

            foreach (HsUser_Ex u in hairSalon._AllUsers)
                u._OffersFilterSel = false;

            foreach (HsOffer_Ex o in hairSalon._AllOffers)
                o._FilterSel = false;
        }

        private void LoadResultsBtn_Click(object sender, RoutedEventArgs e)
        {
            LoadResultsAsync(hairSalon);
        }

        private async void LoadResultsAsync(HsHairSalon_Ex _hairSalon)
        {
            // Raised before the await and lowered in finally, so the loading state ends even if
            // LoadOffersResults throws.
            hairSalon._LoadingOffersResults = true;
            try
            {
                var results = await hairSalon.LoadOffersResults();
                // A null result counts as failure: the old results stay and an error box is shown.
                if (results != null)
                    hairSalon._DashboardOffersResults = new ObservableCollection<HsDashboardOffer>(results);
                else
                    MessageBox.Show("Something went wrong. Please try again.", "Load results", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                hairSalon._LoadingOffersResults = false;
            }
        }

        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashOffersStores != null)
            {
                foreach (HairSalonStore hs in hairSalon._SearchedDashOffersStores)
                    hs._OffersFilterSel = true;
            }
            // Reset here so a flag left set by StoreCheck_Unchecked, while the box was already
            // clear, cannot turn the next real uncheck into a no-op.
            unCheckOne = false;
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOne)
            {
                if (hairSalon._SearchedDashOffersStores != null)
                {
                    foreach (HairSalonStore hs in hairSalon._SearchedDashOffersStores)
                        hs._OffersFilterSel = false;
                }
            }
            else
                unCheckOne = false;
        }

        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashOffersStores != null)
            {
                List<HairSalonStore> hsL = hairSalon._SearchedDashOffersStores.ToList<HairSalonStore>();
                // Example with searched stores A and B and A already selected: checking B leaves
                // no unselected store, so Find returns null and the select-all box is checked. If
                // B is left unchecked, Find returns B and the box keeps its state.
                if (hsL.Find((i) => !i._OffersFilterSel) == null)
                    SelectAllStoresCheckBox.IsChecked = true;
            }
            unCheckOne = false;
        }

        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Set first because clearing a checked select-all box raises
            // SelectAllStoresCheckBox_Unchecked at once, and the flag makes it leave the other
            // stores selected.
            unCheckOne = true;
            SelectAllStoresCheckBox.IsChecked = false;
        }

        private void SelectAllCustomersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashOffersUsers != null)
            {
                foreach (HsUser_Ex u in hairSalon._SearchedDashOffersUsers)
                    u._OffersFilterSel = true;
            }

            unCheckOneCustomer = false;
        }

        private void SelectAllCustomersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneCustomer)
            {
                if (hairSalon._SearchedDashOffersUsers != null)
                {
                    foreach (HsUser_Ex u in hairSalon._SearchedDashOffersUsers)
                        u._OffersFilterSel = false;
                }
            }
            else
                unCheckOneCustomer = false;
        }

        private void CustomerCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashOffersUsers != null)
            {
                List<HsUser_Ex> hsL = hairSalon._SearchedDashOffersUsers.ToList<HsUser_Ex>();
                if (hsL.Find((i) => !i._OffersFilterSel) == null)
                    SelectAllCustomersCheckBox.IsChecked = true;
            }
            unCheckOneCustomer = false;
        }

        private void CustomerCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same pattern for customers: the flag makes the select-all Unchecked handler skip
            // clearing every searched customer.
            unCheckOneCustomer = true;
            SelectAllCustomersCheckBox.IsChecked = false;
        }

        private void SelectAllOffersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashOffers != null)
            {
                foreach (HsOffer_Ex o in hairSalon._SearchedDashOffers)
                    o._FilterSel = true;
            }

            // Reset so a flag left set by OfferCheck_Unchecked, while the box was already clear,
            // does not make the next real uncheck a no-op.
            unCheckOneOffer = false;
        }

        private void SelectAllOffersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!unCheckOneOffer)
            {
                if (hairSalon._SearchedDashOffers != null)
                {
                    foreach (HsOffer_Ex o in hairSalon._SearchedDashOffers)
                        o._FilterSel = false;
                }
            }
            else
                unCheckOneOffer = false;
        }

        private void OfferCheck_Checked(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SearchedDashOffers != null)
            {
                List<HsOffer_Ex> hsL = hairSalon._SearchedDashOffers.ToList<HsOffer_Ex>();
                // Same all-selected test as for stores, on _FilterSel. An empty searched offer
                // list also checks the select-all box.
                if (hsL.Find((i) => !i._FilterSel) == null)
                    SelectAllOffersCheckBox.IsChecked = true;
            }
            unCheckOneOffer = false;
        }

        private void OfferCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Flag before the change, so only the select-all box clears and the other offers keep
            // their selection.
            unCheckOneOffer = true;
            SelectAllOffersCheckBox.IsChecked = false;
        }

        private void showProductsBtn_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext supplies the offer. Any other DataContext makes the
            // click do nothing.
            HsDashboardOffer hdbo = (sender as Button).DataContext as HsDashboardOffer;
            if(hdbo != null)
                getOfferProductsAsync(hairSalon, hdbo);
        }

        public async void getOfferProductsAsync(HsHairSalon_Ex _hairSalon, HsDashboardOffer offer)
        {
            // The database lookup runs on a thread-pool task so the UI thread stays responsive.
            // Any exception inside is caught and turned into null, which the code after the await
            // reports as a failure.
            var t = Task<List<HsUserPointsProduct_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    var pl = HsUserPointsProduct_Ex.FindByHsUserPoints(_hairSalon.SqlFactory, offer.HsUserPointsID);
                    return pl;
                }
                catch
                {
                    return null;
                }
            });
            try
            {
                // Started from a click handler, the await resumes on the UI thread's captured
                // context, so MessageBox is called directly.
                var x = await t;
                if (x != null)
                {
                    // One line per product under a header. For offer "Spring" with products "Gel"
                    // and "Wax", the text is "Spring products: " followed by "Gel" and "Wax" on
                    // separate lines. An empty list shows only the header.
                    string msg = offer.OfferName + " products: \n";
                    foreach (HsUserPointsProduct d in x)
                        msg += d._HsProductName + "\n";
                    MessageBox.Show(msg, "Offer Products", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                    MessageBox.Show("Failed to get Products. Please try again.", "Offer Products", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
            }

        }
    }
}

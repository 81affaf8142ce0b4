/*
 * Code-behind for the product list of the selected store; it adds new products and moves products
 * between the active and inactive lists. Each change runs a store method on a worker task, sets a
 * busy flag on the store or the product while awaiting, and then updates the bound collections on
 * the UI thread. A finally block clears the flag. The store keeps separate active and inactive
 * collections, and _MyProducts is the one on display, chosen by _ShowActiveProducts. A text filter
 * keeps the points box to digits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;
using HairSalonLib;
using PersistentLib;
using BririLor;
using System.Threading.Tasks;

namespace HairSalon
{
    public partial class ProductsControl : UserControl
    {
        private HsHairSalon_Ex hairSalon
        {
            get { return this.DataContext as HsHairSalon_Ex; }
        }

        #region Constructor

        public ProductsControl()
        {
            InitializeComponent();
        }

        #endregion // Constructor

        #region Methods

        #region Products
        /// <summary>
        /// Tests the text as it would read after the keystroke, with the typed text inserted at the
        /// caret. For example, typing '5' into '12' with the caret at 1 gives '152', which matches;
        /// typing 'a' gives '1a2', so the input is blocked by marking the event handled.
        /// </summary>
        private void NewProductPointsTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^[0-9]+$");
            e.Handled = !regex.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text));
        }

        private void SaveNewProductBtn_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no store is selected; a name and points are required, but the code
            // is not.
            if (hairSalon._SelectedDataStore != null)
            {
                if (!String.IsNullOrWhiteSpace(hairSalon._SelectedDataStore._NewProductName) && hairSalon._SelectedDataStore._NewProductPoints.HasValue)
                {
                    SaveProductAsync(hairSalon._SelectedDataStore);
                }
                else
                    MessageBox.Show("Please fill Name and Points", "New Product", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private async void SaveProductAsync(HairSalonStore store)
        {
            // Started before the busy flag is raised. Any exception from SaveProduct becomes null,
            // which is reported below as a failed save.
            var t = Task<HsProduct_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    return store.SaveProduct();
                }
                catch
                {
                    return null;
                }
            });

            store._SavingProduct = true;
            try
            {
                HsProduct_Ex prod = await t;
                if (prod != null)
                {
                    // The inputs are cleared only after a successful save, so the entered values
                    // stay in place for a retry.
                    store._NewProductName = null;
                    store._NewProductCode = null;
                    store._NewProductPoints = null;

                    store._MyProductsActive.AddSorted(prod);

                    // The new product went into the active list, so the displayed list gets it
                    // only while active products are shown.
                    if (store._ShowActiveProducts)
                        store._MyProducts.AddSorted(prod);
                }
                else
                    MessageBox.Show("Save Product has failed. Please try again.", "Save Product", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                store._SavingProduct = false;
            }
        }

        private void ActivateProduct_Click(object sender, RoutedEventArgs e)
        {
            HsProduct_Ex prod = (sender as MenuItem).DataContext as HsProduct_Ex;

            if (prod != null)
            {
                if (MessageBox.Show("Are you sure you wnat to activate selected Product?", "Activate Product", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ActivateInactivateProductAsync(hairSalon._SelectedDataStore, prod, true);
                }
            }
        }

        private void InactivateProduct_Click(object sender, RoutedEventArgs e)
        {
            HsProduct_Ex prod = (sender as MenuItem).DataContext as HsProduct_Ex;

            if (prod != null)
            {
                if (MessageBox.Show("Are you sure you wnat to inactivate selected Product?\nIf Product exists in offers it will be removed.", "Inactivate Product", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ActivateInactivateProductAsync(hairSalon._SelectedDataStore, prod, false);
                }
            }
        }

        private async void ActivateInactivateProductAsync(HairSalonStore store, HsProduct_Ex prod, bool activate)
        {
            var t = Task<string>.Factory.StartNew(() =>
            {
                return store.ActivateInactivateProduct(prod, activate);
            });

            prod._ActivateDeactivate = true;
            try
            {
                string result = await t;
                // The result is a string compared with constants on HairSalonStore; a result that
                // matches none of them leaves the lists unchanged and shows no message.
                if (result == HairSalonStore.ActivateInactivateProductResult.SUCCESS)
                {
                    if (activate)
                    {
                        store._MyProductsInactive.Remove(prod);
                        store._MyProductsActive.AddSorted(prod);
                    }
                    else
                    {
                        store._MyProductsActive.Remove(prod);
                        store._MyProductsInactive.AddSorted(prod);
                    }

                    // The displayed collection is replaced by a fresh copy rather than edited, so
                    // it reflects the move whichever list is on display.
                    if (store._ShowActiveProducts)
                        store._MyProducts = new ObservableCollection<HsProduct_Ex>(store._MyProductsActive);
                    else
                        store._MyProducts = new ObservableCollection<HsProduct_Ex>(store._MyProductsInactive);
                }
                else if (result == HairSalonStore.ActivateInactivateProductResult.EXIST_IN_OFFER)
                    MessageBox.Show("Selected Product exists in Offers and you can not inactivate it.", "Inactivate Product", MessageBoxButton.OK, MessageBoxImage.Error);
                else if (result == HairSalonStore.ActivateInactivateProductResult.FAILED)
                {
                    if (activate)
                        MessageBox.Show("Activate Product has failed. Please try again.", "Activate Product", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        MessageBox.Show("Inactivate Product has failed. Please try again.", "Inactivate Product", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                // Runs even if the task threw, so the product's busy flag is always lowered; the
                // exception itself still propagates out of this async void method.
                prod._ActivateDeactivate = false;
            }
        }
        #endregion // Products

        #endregion // Methods
    }
}

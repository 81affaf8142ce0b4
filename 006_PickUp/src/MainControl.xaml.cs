/*
 * Filters the device list shown through the DevicesVS collection view by the text in two search
 * boxes, one for code and one for name. TextChanged on either box installs DevicesFilter on the
 * view if it is not already set and refreshes the view, so each keystroke re-evaluates every item
 * against the current text of both boxes.
 */
using BririLor;
using PickUpLib;
using System;
using System.Windows.Data;
using System.Windows.Controls;

namespace PickUp
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl
    {
        private PickUpSpace Space
        {
            get
            {
                return DataContext as PickUpSpace;
            }
        }

        public MainControl()
        {
            InitializeComponent();
        }

        private void SearchDataDeviceByCodeText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Get the collection view source for the devices
            var view = this.FindResource("DevicesVS") as CollectionViewSource;

            if (view != null)
            {
                // Get the collection view
                var collectionView = view.View;

                // Refine the view to filter out certain items
                if (collectionView != null)
                {
                    // Comparing against the method group keeps the filter assigned once; Refresh
                    // then reruns it for all items.
                    if (collectionView.Filter != DevicesFilter)
                        collectionView.Filter = DevicesFilter;

                    // Refresh the view
                    collectionView.Refresh();
                }
            }
        }

        private void SearchDataDeviceByNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Get the collection view source for the devices
            var view = this.FindResource("DevicesVS") as CollectionViewSource;

            if (view != null)
            {
                // Get the collection view
                var collectionView = view.View;

                // Refine the view to filter out certain items
                if (collectionView != null)
                {
                    if (collectionView.Filter != DevicesFilter)
                        collectionView.Filter = DevicesFilter;

                    // Refresh the view
                    collectionView.Refresh();
                }
            }
        }

        /// <summary>
        /// Matching is a case-insensitive substring test. With both boxes empty everything passes,
        /// and with one box filled only that field is tested. With both filled an item passes if
        /// either its name or its code matches, e.g. name "pump" and code "X9" keep a device named
        /// "Main Pump" whose code is "A1". An item with an empty _Name or _Code never matches on
        /// that field.
        /// </summary>
        private bool DevicesFilter(object item)
        {
            if (string.IsNullOrEmpty(SearchDataDeviceByCodeText.Text) &&
                string.IsNullOrEmpty(SearchDataDeviceByNameText.Text))
                return true;

            Device_Ex device = item as Device_Ex;
            
            String keyOfNamewInPut = SearchDataDeviceByNameText.Text;
            String keyOfCodeInPut = SearchDataDeviceByCodeText.Text;

            if(!String.IsNullOrEmpty(keyOfNamewInPut) 
                && String.IsNullOrEmpty(keyOfCodeInPut))
            {
                if ((!string.IsNullOrEmpty(device._Name) && device._Name.IndexOf(keyOfNamewInPut, StringComparison.OrdinalIgnoreCase) >= 0))
                    return true;
                else
                    return false;
            }
            else if(!String.IsNullOrEmpty(keyOfCodeInPut)
                    && String.IsNullOrEmpty(keyOfNamewInPut))
            {
                if (!string.IsNullOrEmpty(device._Code) && device._Code.IndexOf(keyOfCodeInPut, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;
                else
                    return false;
            }

            // Reached only when both boxes have text.
            if (!string.IsNullOrEmpty(device._Name) && device._Name.IndexOf(keyOfNamewInPut, StringComparison.OrdinalIgnoreCase) >= 0
            || !string.IsNullOrEmpty(device._Code) && device._Code.IndexOf(keyOfCodeInPut, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            else
                return false;
        }
    }
}

/*
 * Code-behind for the main view, whose two button handlers import product points from an .xls
 * sheet and export salon data to an .xlsx workbook. Both read the salon model from the data
 * context and return at once when it is absent. Each asks for a file through a standard Win32
 * dialog, awaits the work so the UI thread stays free, and reports the outcome in a message box. A
 * busy flag is raised before the work and lowered in a finally block, so a failed run cannot leave
 * it set; the import uses a flag on the model and the export disables its button.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using HairSalonLib;
using BririLor;
using PersistentLib;
using MahApps.Metro;
using BririLor.Helpers;
using System.Windows.Controls.Primitives;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Table;
using System.Windows.Controls.Ribbon;
using Microsoft.WindowsAzure.Storage;
using Microsoft.Win32;

namespace HairSalon
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Null whenever the data context is not an HsHairSalon_Ex, which is why each handler
        /// checks it first.
        /// </summary>
        private HsHairSalon_Ex hairSalon
        {
            get { return this.DataContext as HsHairSalon_Ex; }
        }

        public MainControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Imports product points per store from an .xls sheet (see HsHairSalon_Ex.importProducts)
        /// off the UI thread; the sheet's stores must be among the loaded ones.
        /// </summary>
        private async void ImportProductsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Copied to a local so the same model is used after the await, even if the data
            // context changes in the meantime.
            HsHairSalon_Ex hs = hairSalon;
            // The flag stops a second import from starting while one is still running.
            if (hs == null || hs._ImportingProducts)
                return;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel 97-2003 Workbook (*.xls)|*.xls";
            if (dialog.ShowDialog() != true)
                return;

            hs._ImportingProducts = true;
            try
            {
                bool result = await Task.Factory.StartNew(() => hs.importProducts(dialog.FileName));
                if (result)
                {
                    if (hs._SelectedDataStore != null)
                        hs._SelectedDataStore.LoadProductsDataAsync();
                    MessageBox.Show("Products have been imported.", "Import Products", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                    MessageBox.Show("Import Products has failed. Please check the file and try again.", "Import Products", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                hs._ImportingProducts = false;
            }
        }

        /// <summary>
        /// Exports the customers, offers and rewards of the chosen dates to an Excel workbook.
        /// </summary>
        private async void ExportDataBtn_Click(object sender, RoutedEventArgs e)
        {
            HsHairSalon_Ex hs = hairSalon;
            if (hs == null)
                return;

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx";
            dialog.FileName = "HairSalon.xlsx";
            if (dialog.ShowDialog() != true)
                return;

            ExportDataBtn.IsEnabled = false;
            try
            {
                if (await hs.ExportData(dialog.FileName, ExportFromDatePicker.SelectedDate, ExportToDatePicker.SelectedDate))
                    MessageBox.Show("Data have been exported.", "Export Data", MessageBoxButton.OK, MessageBoxImage.Information);
                else
                    MessageBox.Show("Export Data has failed. Please try again.", "Export Data", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                ExportDataBtn.IsEnabled = true;
            }
        }
    }
}

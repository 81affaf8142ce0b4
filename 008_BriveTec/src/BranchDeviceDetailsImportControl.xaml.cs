/*
 * Lets the user pick an .xls file of per-store device details, checks it on a background task,
 * shows the parsed rows in a grid and then saves them or discards them. The Workspace in
 * DataContext holds all shared state. The import list feeds the grid, one flag gates the save
 * action, another marks that work is in progress, and a third is raised once the import is saved
 * or cancelled. Call init once the DataContext is set so the grid gets its dynamic columns. After
 * that the flow is check, then review, then save or cancel.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
namespace BriveTec
{
    public partial class BranchDeviceDetailsImportControl : System.Windows.Controls.UserControl
    {
        private Workspace Space { get { return this.DataContext as Workspace; } }
        public BranchDeviceDetailsImportControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds one 80-wide text column per configured detail, headed by _DetailName and bound to
        /// the row property named by _Detail. Saving stays disabled until a file has been checked.
        /// Existing columns are not cleared, so each call appends another set.
        /// </summary>
        public void init()
        {
            Space._CanExecuteImportBdDetails = false;

            if (Space._BdDetailsColumns != null && Space._BdDetailsColumns.Count > 0)
            {
                foreach (CompanyBranchDeviceColumn_Ex c in Space._BdDetailsColumns)
                {
                    DataGridTextColumn d = new DataGridTextColumn();
                    d.Header = c._DetailName;
                    d.Width = 80;
                    Binding b = new Binding(c._Detail);
                    d.Binding = b;
                    DataGridList.Columns.Add(d);
                }
            }
        }

        private void ImportBdDetailsHelp_Click(object sender, RoutedEventArgs e)
        {
            HelpWindow h = new HelpWindow();
            h.Title = "Import Device Prices and extra data Help";
            h.HelpFileToOpen = "ImportBdDetailsHelp.txt";
            h.SampleFileName = "ImportBdDetailsSample.xls";
            h.DataContext = Space;
            h.Show();
        }

        private void ImportDataBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only one .xls file can be chosen. Cancelling the dialog leaves the current grid and
            // flags untouched.
            var filedialog = new System.Windows.Forms.OpenFileDialog();
            filedialog.Multiselect = false;
            filedialog.Filter = "Excel file (*.xls)|*.xls";
            filedialog.Title = "File Browser";
            var result = filedialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                CheckImportDataAsync(Space, filedialog.FileName);
            }
        }

        /// <summary>
        /// Runs the file check off the UI thread and sets the save gate from the result. A null
        /// result means the file could not be read, and the Workspace error message is shown if one
        /// was set. Rows are kept even when some are flagged, so the grid can show the bad cells.
        /// </summary>
        public async void CheckImportDataAsync(Workspace _space, string filepath)
        {
            var task = System.Threading.Tasks.Task.Factory.StartNew(() => _space.CheckBdDetailsImportData(filepath));

            // These flags are set on the UI thread while the check is already running. The finally
            // block clears the busy flag even if the check throws.
            _space._CanExecuteImportBdDetails = false;
            _space._CheckingBdDetailsImportData = true;

            try
            {
                var result = await task;
                if(result != null)
                Space._ImportBdDetailsDataList = new System.Collections.ObjectModel.ObservableCollection<BranchDeviceDetail_Ex>(result);
                if (result == null)
                {
                    Space._CanExecuteImportBdDetails = false;
                    if (Space._ImportBdDetailsHasErrorMessage)
                    {
                        MessageBox.Show(Space._ImportBdDetailsErrorMessage, "Import Data", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else if (result.Find(i => i._ImportDeviceNameError) != null || result.Find(i => i._ImportStoreNameError) != null || result.Find(i => i._ImportPriceValueError) != null)
                {
                    Space._CanExecuteImportBdDetails = false;
                    MessageBox.Show("Check red cells in the grid below for store or device name errors", "Import Data", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    Space._CanExecuteImportBdDetails = true;
                }
            }
            finally
            {
                _space._CheckingBdDetailsImportData = false;
            }
        }

        private void SaveImportBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Import will update existing data and create new. Continue?", "Import", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                SaveDataAsync(Space, Space._ImportBdDetailsDataList.ToList());
        }

        /// <summary>
        /// Saves on a background task. On success it disables saving, marks the import finished and
        /// empties the grid, which is the same end state as Cancel. On failure the rows stay so the
        /// user can retry.
        /// </summary>
        public async void SaveDataAsync(Workspace _space, List<BranchDeviceDetail_Ex> importBdDetailsDataList)
        {
            var task = System.Threading.Tasks.Task.Factory.StartNew(() => _space.SaveImportBdDetailsData(importBdDetailsDataList));

            _space._CheckingBdDetailsImportData = true;
            _space._ImportBdDetailsFinished = false;

            try
            {
                var result = await task;

                if (result)
                {
                    Space._CanExecuteImportBdDetails = false;
                    Space._ImportBdDetailsFinished = true;
                    Space._ImportBdDetailsDataList =new System.Collections.ObjectModel.ObservableCollection<BranchDeviceDetail_Ex>();
                }
                else
                {
                    MessageBox.Show("Save has failed. Please try again.", "Import Data", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                _space._CheckingBdDetailsImportData = false;
            }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Space._CanExecuteImportBdDetails = false;
            Space._ImportBdDetailsFinished = true;
            Space._ImportBdDetailsDataList = new System.Collections.ObjectModel.ObservableCollection<BranchDeviceDetail_Ex>();
        }
    }
}

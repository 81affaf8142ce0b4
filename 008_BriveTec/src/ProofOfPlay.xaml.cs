/*
 * Exports proof-of-play logs to an Excel workbook, filtered by a store and a date range held on
 * the shared Workspace. The store search box filters the branches view by name or code. Export
 * checks the dates, asks for a file path, then LoadAsync runs the rest on a background task: it
 * serializes the Workspace's request, calls the service, turns the first result table into a list,
 * fills in store and device codes and names from the Workspace's cached branches and devices, and
 * converts dates to UTC. exportData then writes the sheet with EPPlus. The Export button stays
 * disabled until the task ends, and a saved file is opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using BririLor.MyServices;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Data;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Windows.Media.TextFormatting;
using Microsoft.Win32;
using BriveTec.Helpers;
using System.IO;
using BririLor;

namespace BriveTec
{
    public partial class ProofOfPlay : UserControl
    {
        private Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }
 
        public ProofOfPlay()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes the drop-down once a store is picked; clearing the selection to null leaves it
        /// open.
        /// </summary>
        private void StoreCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (StoreCombo.SelectedItem != null)
                StoreDropBtn.IsOpen = false;
        }

        private void SearchStoresTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The filter is installed on the first keystroke; delegates compare by target and
            // method, so later keystrokes skip the assignment and only Refresh, which re-runs
            // StoresFilter on every branch.
            CollectionViewSource cvs = this.FindResource("BranchesVS") as CollectionViewSource;
            if (cvs != null)
            {
                ICollectionView dataView = cvs.View;
                if (dataView != null)
                {
                    if (dataView.Filter != StoresFilter)
                        dataView.Filter = StoresFilter;

                    dataView.Refresh();
                }
            }
        }

        /// <summary>
        /// An empty search passes every item; otherwise an item passes if its name or code contains
        /// the text, ignoring case. For example, "ab" matches the code "AB12".
        /// </summary>
        private bool StoresFilter(object item)
        {
            if (String.IsNullOrEmpty(SearchStoresTxt.Text))
                return true;

            Branch_Ex filterItem = item as Branch_Ex;
            string filter = SearchStoresTxt.Text;
            if ((!string.IsNullOrEmpty(filterItem._Name)
                    && filterItem._Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0) ||
                (!string.IsNullOrEmpty(filterItem._Code)
                    && filterItem._Code.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
                return true;

            return false;
        }

        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            // Setting Text raises TextChanged when it changes, so the branch view refreshes and
            // shows all stores again.
            SearchStoresTxt.Text = "";

            Space._PofFromDate = null;
            Space._PofToDate = null;
            Space._PofSelectedStore = null;
        }

        private void Export_Click(object sender, RoutedEventArgs e)
        {
            // The range is valid when either date is missing (open-ended) or From is not after To.
            // Equal dates pass; From the 5th with To the 3rd shows the message and no save dialog.
            bool valid = false;
            if (Space._PofFromDate != null && Space._PofToDate != null)
            {
                if (Space._PofFromDate <= Space._PofToDate)
                    valid = true;
                else
                    MessageBox.Show("To Date must me equal or greater than From Date", "Load", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                valid = true;

            if (valid)
            {
                // A Windows Forms dialog; RestoreDirectory puts the process's current directory
                // back after it closes.
                System.Windows.Forms.SaveFileDialog saveDlg = new System.Windows.Forms.SaveFileDialog();
                saveDlg.Filter = "Excel Files (*.xlsx)|*.xlsx";
                saveDlg.RestoreDirectory = true;

                if (saveDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // LoadAsync is async void, so this call returns at its first await and the
                    // click handler never observes the outcome.
                    LoadAsync(Space, saveDlg.FileName);
                }
            }
        }

        public async void LoadAsync(Workspace space, string filePath)
        {
            // The work runs on the thread pool using the space passed in. Any exception, an empty
            // result, or a failed write all come back as false, so the await below only ever sees
            // a bool.
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    MyServices myService = new MyServices();
                    Workspace.GetProofOfPlaysRequest ppRequest = space.getProofOfPlaysRequest();
                    string jpofPlay = JsonHelper.Serialize(ppRequest);
                    var logsDs = myService.GetProofOfPlays(jpofPlay);
                    if (logsDs != null && logsDs.Tables != null && logsDs.Tables.Count > 0)
                    {
                        List<ProofOfPlay_Ex> logsList = MyGlobal.ToList<ProofOfPlay_Ex>(logsDs.Tables[0]);
                        foreach (ProofOfPlay_Ex pof in logsList)
                        {
                            // Each log is matched by a linear search of the cached branches and
                            // devices; with no match its code and name fields stay as mapped from
                            // the table.
                            var store = space._Branches.FirstOrDefault(i => i._ID == pof._StoreID);
                            if (store != null)
                            {
                                pof._StoreCode = store._Code;
                                pof._StoreName = store._Name;
                            }

                            var device = space._Devices.FirstOrDefault(i => i._ID == pof._DeviceID);
                            if (device != null)
                            {
                                pof._DeviceCode = device._Code;
                                pof._DeviceName = device._Name;
                            }

                            // ToUniversalTime treats a Local or Unspecified DateTime as local time
                            // and shifts it by the machine's offset.
                            pof._Date = pof._Date.Value.ToUniversalTime();
                        }
                        return exportData(filePath, logsList);
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            });

            // Runs on the UI thread while the task is already working; the finally block restores
            // the button and ring whatever the await does.
            Export.IsEnabled = false;
            Export.Opacity = 0.3;
            ProgRing.IsActive = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Export data failed. Please try again", "EXPORT", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    // Opens the workbook with the shell's default handler for .xlsx, only if the
                    // file is really there.
                    FileInfo file = new FileInfo(filePath);
                    if (file.Exists)
                        Process.Start(filePath);
                }
            }
            finally
            {
                ProgRing.IsActive = false;
                Export.IsEnabled = true;
                Export.Opacity = 1;
            }
        }

        public bool exportData(string filePath, List<ProofOfPlay_Ex> logs)
        {
            try
            {
                // An existing file is deleted so the package starts from an empty workbook instead
                // of loading the old one.
                if (File.Exists(filePath))
                    File.Delete(filePath);

                FileInfo excelFile = new FileInfo(filePath);
                using (ExcelPackage package = new ExcelPackage(excelFile))
                {
                    foreach (var worksheet in package.Workbook.Worksheets)
                        package.Workbook.Worksheets.Delete(worksheet);
                    ExcelWorksheet excelWorksheet = package.Workbook.Worksheets.Add("Logs");

                    string[] headers = {
                        "NAME",
                        "Store Code", "Store Name", 
                        "Device Code", "Device Name", 
                        "Date", "Count"};
                    // Headers fill row 1, columns 1 to 7, in the same order the data columns are
                    // written below.
                    for (int i = 0; i < headers.Length; i++)
                        excelWorksheet.Cells[1, 1 + i].Value = headers[i];

                    // For seven headers GetAddress(1, 1, 1, 7) gives "A1:G1"; that selection is
                    // then set to bold, size 12.
                    excelWorksheet.Select(ExcelCellBase.GetAddress(1, 1, 1, 1 + headers.Length - 1));
                    excelWorksheet.SelectedRange.Style.Font.Size = 12;
                    excelWorksheet.SelectedRange.Style.Font.Bold = true;

                    // Data starts under the header, so log i (zero-based) lands on row i + 2.
                    int start = 2;
                    foreach (ProofOfPlay_Ex log in logs)
                    {
                        excelWorksheet.Cells[start, 1].Value = log._Name;
                        excelWorksheet.Cells[start, 2].Value = log._StoreCode;
                        excelWorksheet.Cells[start, 3].Value = log._StoreName;
                        excelWorksheet.Cells[start, 4].Value = log._DeviceCode;
                        excelWorksheet.Cells[start, 5].Value = log._DeviceName;
                        // Each date cell gets its display format before its value, one cell at a
                        // time.
                        excelWorksheet.Cells[start, 6].Style.Numberformat.Format = "yyyy/MM/dd";
                        excelWorksheet.Cells[start, 6].Value = log._Date;
                        excelWorksheet.Cells[start, 7].Value = log._Count;
                        start++;
                    }

                    // Fits columns over the header plus every data row; with 3 logs this is A1:G4.
                    // Save writes the package to filePath.
                    excelWorksheet.Cells[1, 1, 1 + logs.Count, headers.Length].AutoFitColumns();
                    package.Save();
                }

                // True only when the whole sheet was written and saved; LoadAsync opens the file
                // on true.
                return true;
            }
            catch
            {
                // Any exception, such as a locked file, becomes false, which LoadAsync reports as
                // a failed export.
                return false;
            }

        }
    }
}

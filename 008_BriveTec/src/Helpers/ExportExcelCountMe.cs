/*
 * Writes a count result set and its raw records into a new Excel workbook at the given path
 * through EPPlus, and removes any file already at that path first. Export fills two sheets. The
 * first is a grid with branches as rows and devices as columns, an empty cell wherever a branch
 * has no results for a device, and a total row at the bottom. The second is a flat Pivot Data list
 * with one row per raw record. FormatAsHeaders styles the header row, the branch column and the
 * total row. Nothing reaches disk until Save at the end of the using block.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using BriveTec.Helpers;
using BririLor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Win32;

namespace BriveTec.Helpers
{
    /// <summary>
    /// Helper class to Export the CountMe Data into Excel 
    /// with necessary formatting.
    /// </summary>
    public class ExportExcelCountMe
    {
        /// <summary>
        /// Formats the range specified as Bold and 12px font
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="FromRow"></param>
        /// <param name="FromColumn"></param>
        /// <param name="ToRow"></param>
        /// <param name="ToColumn"></param>
        /// <returns></returns>
        private void FormatAsHeaders(ExcelWorksheet ws, int FromRow, int FromColumn, int ToRow, int ToColumn)
        {
            // The style is applied through the worksheet selection, so the last range passed here
            // is still selected in the saved file. EPPlus rows and columns are 1-based.
            ws.Select(ExcelCellBase.GetAddress(FromRow, FromColumn, ToRow, ToColumn));
            ws.SelectedRange.Style.Font.Size = 12;
            ws.SelectedRange.Style.Font.Bold = true;
        }


        public void Export(string TimePeriod, CountMeResultSet CountMeResults, List<UserCount_Ex> raw, string excelFilePath)
        {
            #region Write To Excel

            FileInfo excelFileInfo = new FileInfo(excelFilePath);
            if (excelFileInfo.Exists)
            {
                excelFileInfo.Delete();
                // A fresh FileInfo is created so that the package opens on the path's current
                // state rather than on the deleted file's cached information.
                excelFileInfo = new FileInfo(excelFilePath);
            }

            using (ExcelPackage excelPackage = new ExcelPackage(excelFileInfo))
            {
                //First Clear any exisitng data
                foreach (ExcelWorksheet wSheet in excelPackage.Workbook.Worksheets)
                    excelPackage.Workbook.Worksheets.Delete(wSheet);

                //The Export Format is:
                //   Devices
                //Branches Count1 Count2 Count3...
                ExcelWorksheet xlsGraphData = excelPackage.Workbook.Worksheets.Add(string.Format("Graph Data for {0}", TimePeriod.Replace('/', '-')));

                List<Device_Ex> Devices = CountMeResults.Devices;
                List<Branch_Ex> Branches = CountMeResults.Branches;

                // For each data entry, the branches in name order are group-joined to that entry's
                // _Results by branch ID, which makes it a left join. A branch with no matching
                // results still appears, with count 0 and exist false. tot sums the counts across
                // all branches.
                var counts =
                    from r in CountMeResults.Data
                    //Group join is for left-join
                    let x =
                        from b in Branches.OrderBy(b => b._Name)
                        join rset in r._Results on b._ID equals rset._BranchID into bgr
                        select new { br = b, count = bgr.Sum(rset => rset._Count), exist = (bgr.Count() > 0) }
                    //make a generic type to pull together device, group<branch, count>, branchTotal
                    select new
                    {
                        dev = r._Device,
                        g = x,
                        tot = x.Sum(xi => xi.count)
                    }; ;

                int nextColumn = 1;
                int nextRow = 2;
                //First the Branch Names
                foreach (Branch_Ex branch in Branches.OrderBy(b=>b._Name))
                {
                    xlsGraphData.Cells[nextRow, nextColumn].Value = branch._Name.Replace("'", "");
                    nextRow = nextRow + 1;
                }

                nextColumn = 2;
                // This value is kept only when counts is empty, and then "Total" is written on row
                // 4.
                int lastRow = 4;
                //
                // Devices are the Columns -
                //     and a total count column is required
                //
                foreach (var dev_branch in counts)
                {
                    nextRow = 1;
                    //put the device name in the header
                    xlsGraphData.Cells[nextRow, nextColumn].Value = dev_branch.dev._Name.Replace("'", "");
                    nextRow = nextRow + 1;
                    foreach (var gr_brdim in dev_branch.g)
                    {
                        // A branch with no results leaves its cell empty instead of writing 0, but
                        // the row is still consumed so the branches below stay aligned.
                        if (gr_brdim.exist)
                            // Fill out the data downwards
                            xlsGraphData.Cells[nextRow, nextColumn].Value = gr_brdim.count;
                        nextRow = nextRow + 1;
                    }

                    // One blank row is left before the total. With 3 branches, the counts fill
                    // rows 2 to 4, row 5 stays empty and the total lands on row 6, which becomes
                    // lastRow.
                    nextRow = nextRow + 1;
                    xlsGraphData.Cells[nextRow, nextColumn].Value = dev_branch.tot;
                    lastRow = nextRow;
                    nextColumn = nextColumn + 1;
                }

                xlsGraphData.Cells[lastRow, 1].Value = "Total";

                // These ranges are sized from Devices.Count and Branches.Count: row 1 holds the
                // device headers, column 1 holds the branch names, and lastRow holds the totals.
                FormatAsHeaders(xlsGraphData, 1, 2, 1, Devices.Count + 1);
                FormatAsHeaders(xlsGraphData, 2, 1, Branches.Count + 1, 1);
                FormatAsHeaders(xlsGraphData, lastRow, 1, lastRow, Devices.Count + 1);

                xlsGraphData.Cells[1, 1, lastRow, Devices.Count + 1].AutoFitColumns();
                //
                //--------------------------------- 2nd Sheet, as the data -------------------
                //

                xlsGraphData = excelPackage.Workbook.Worksheets.Add("Pivot Data");

                // Cross-joins branches, devices and raw records, keeping a raw record only when
                // both its branch ID and its device ID match a listed branch and device. Records
                // with unknown IDs are dropped, and rows come out grouped by branch, then by
                // device.
                var lst = from br in CountMeResults.Branches
                          from dev in CountMeResults.Devices
                          from rcount in raw
                          where ((rcount._BranchID == br._ID) && (rcount._DeviceID == dev._ID))
                          select new
                          {
                              devName = dev._Name,
                              brName = br._Name,
                              ts = rcount._Timestamp,
                              count = rcount._Count,
                          };

                xlsGraphData.Cells[1, 1].Value = "Device";
                xlsGraphData.Cells[1, 2].Value = "Branch";
                xlsGraphData.Cells[1, 3].Value = "Timestamp";
                xlsGraphData.Cells[1, 4].Value = "Count";


                int nextRow2 = 2;
                foreach (var lrst in lst)
                {
                    xlsGraphData.Cells[nextRow2, 1].Value = lrst.devName;
                    xlsGraphData.Cells[nextRow2, 2].Value = lrst.brName;
                    xlsGraphData.Cells[nextRow2, 3].Value = lrst.ts;
                    // The timestamp is written as a date value with a display format, so it stays
                    // sortable in Excel.
                    xlsGraphData.Cells[nextRow2, 3].Style.Numberformat.Format = "yyyy/MM/dd HH:mm";
                    xlsGraphData.Cells[nextRow2, 4].Value = lrst.count;
                    nextRow2++;
                }

                // Writes the package to the path given to the FileInfo. If this line is skipped,
                // no file is produced.
                excelPackage.Save();
            }
            #endregion
        }
    }
}

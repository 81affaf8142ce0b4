/*
 * Backs a WPF control where the user picks devices and stores, saves those picks as named filters,
 * loads count data for a date range and exports results to Excel. Each long operation follows the
 * same pattern. It starts a background task, sets a bool dependency property that the view can
 * bind as a busy flag, awaits the task and clears the flag in a finally block. Loading starts one
 * task per selected device. Every task adds to a shared result set and to a raw-row list, and the
 * last task to finish clears LoadingData and calls Finished on the result set. The count export
 * writes that raw list, so it reflects the most recent load. A multi-value converter at the end
 * turns a set of devices into a three-state check value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using BririLor;
using System.Data;
using BriveTec.Helpers;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using MahApps.Metro.Controls;
using System.Globalization;
using Newtonsoft.Json;

namespace BriveTec.ViewModels
{
    /// <summary>
    /// State lives in registered dependency properties rather than change-notifying fields, so it
    /// has the thread affinity of a DependencyObject. The async methods set their flags before and
    /// after the await, not inside the background tasks.
    /// </summary>
    public class CountMeCtrlVM : DependencyObject
    {
        /// <summary>
        /// Workspace holding the device, branch and filter collections that every method reads. It
        /// has no default value, so it must be assigned before any command or method here runs.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("Space", typeof(Workspace), typeof(CountMeCtrlVM));
        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        public static readonly DependencyProperty SelectAllBranchesProperty =
            DependencyProperty.Register("SelectAllBranches", typeof(bool), typeof(CountMeCtrlVM), new PropertyMetadata(new PropertyChangedCallback(SelectAllBranches_Changed)));
        public bool SelectAllBranches
        {
            get { return (bool)GetValue(SelectAllBranchesProperty); }
            set { SetValue(SelectAllBranchesProperty, value); }
        }
        /// <summary>
        /// Pushes the new value onto each branch's _IsCountMe flag, so one toggle selects or clears
        /// all stores. A dependency property does not fire its callback when set to the value it
        /// already holds, so selections made by hand survive a repeated set.
        /// </summary>
        private static void SelectAllBranches_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null) return;
            var vm = d as CountMeCtrlVM;
            vm.Space._Branches.ToList().ForEach(x => x._IsCountMe = (bool)e.NewValue);
        }

        public static readonly DependencyProperty SavingFilterProperty  =
            DependencyProperty.Register("SavingFilter", typeof(bool), typeof(CountMeCtrlVM));
        public bool SavingFilter
        {
            get { return (bool)GetValue(SavingFilterProperty); }
            set { SetValue(SavingFilterProperty, value); }
        }
        /// <summary>
        /// Checks run in this order: a duplicate name, then an empty device selection, then an
        /// empty store selection, then a null or whitespace-only name. The save starts only when
        /// all four pass, and each failure shows its own message and leaves the workspace
        /// untouched.
        /// </summary>
        private void SaveFilter()
        {
            if(Space._CountMeFilters.Any(x => x._Name == Space._NewFilterName))
            {
                MessageBox.Show("Filter with this name already exists.", "Save filter", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            if (!CheckDeviceFilters())
            {
                MessageBox.Show("Please select Devices.", "Save filter", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (!CheckBranchFilters())
            {
                MessageBox.Show("Please select Stores.", "Save filter", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (Space._NewFilterName != null && Space._NewFilterName.Trim() != "")
                SaveFilterAsync(Space);
            else
                MessageBox.Show("Please fill a Name for the filter.", "Save filter", MessageBoxButton.OK, MessageBoxImage.Asterisk);

        }
        /// <summary>
        /// The parameter shadows the Space property, so the passed workspace is the one saved and
        /// updated. A null result counts as failure and keeps the typed name for a retry.
        /// SavingFilter stays true from just after the task starts until the finally, whether the
        /// save succeeds, returns null or throws.
        /// </summary>
        public async void SaveFilterAsync(Workspace Space)
        {
            var t = Task.Factory.StartNew(() =>
            {
                return Space.SaveCountMeFilter();
            });
            SavingFilter = true;

            try
            {
                var result = await t;
                if (result != null)
                {
                    Space._NewFilterName = "";
                    Space._CountMeFilters.Add(result);
                }
                else
                    MessageBox.Show("Saving filter has failed. Please try again", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                SavingFilter = false;
            }
        }
        ICommand _SaveFltrCmd;
        public ICommand SaveFilterCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same command
                // instance.
                return _SaveFltrCmd ?? (_SaveFltrCmd = new CommandHandler(() => SaveFilter(), true));
            }
        }

        public static readonly DependencyProperty LoadingDataProperty  =
            DependencyProperty.Register("LoadingData", typeof(bool), typeof(CountMeCtrlVM));
        public bool LoadingData
        {
            get { return (bool)GetValue(LoadingDataProperty); }
            set { SetValue(LoadingDataProperty, value); }
        }

        /// <summary>
        /// Returns true as soon as the loads are started, not when they finish; callers learn of
        /// completion through rs.Finished. Returns false after a message when no device or no store
        /// is selected. The selected branches and devices are snapshotted here, so changing
        /// selections during a load does not affect it.
        /// </summary>
        public bool GetResults(CountMeResultSet rs, DateTime start, DateTime end)
        {
            if (!CheckDeviceFilters())
            {
                MessageBox.Show("Select device(s).", "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
            if (!CheckBranchFilters())
            {
                MessageBox.Show("Select store(s).", "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;

            }
            var branches = Space._Branches.Where(x => x._IsCountMe).ToList();
            var devices = Space._Devices.Where(x => x._IsCountMe).ToList();

            LoadingData = true;
            // The counter is set to the full device count before any load starts, so an early
            // finisher cannot bring it to zero while other devices are still pending.
            _LoadingDevs = devices.Count;

            rs.Branches = branches;
            rs.Devices = devices;

            // Created on the first load and cleared on later ones, so it holds only rows from the
            // current load.
            if (_rawdata == null) _rawdata = new List<UserCount_Ex>();
            else _rawdata.Clear();
            foreach (var dev in devices)
            {
                LoadCountMeAsync(Space, rs, dev, branches, start, end);
            }
            return true;
        }
        /// <summary>
        /// Loads still outstanding; each LoadCountMeAsync decrements it once in its finally, and
        /// the one that reaches zero ends the load.
        /// </summary>
        private volatile int _LoadingDevs;
        /// <summary>
        /// Every unaggregated row fetched by the current load across all devices and branches,
        /// handed to the Excel export.
        /// </summary>
        private List<UserCount_Ex> _rawdata;
        /// <summary>
        /// Widens the range to whole days: the start becomes midnight and the end becomes the last
        /// second of its day. For example, day D at 14:00 through day E at 09:00 queries day D
        /// 00:00:00 through day E 23:59:59.
        /// </summary>
        private async void LoadCountMeAsync(Workspace space, CountMeResultSet rs, Device_Ex device, List<Branch_Ex> branches, DateTime start, DateTime end)
        {
            var t = Task.Factory.StartNew(() =>
            {
                return LoadDeviceCountMe(space, device, branches, start.Date, end.Date.AddDays(1).AddSeconds(-1));
            });

            try
            {
                var result = await t;
                if (result != null)
                {
                    // Several device loads can add results, so additions lock on rs.Data itself.
                    lock(rs.Data)
                    {
                        rs.Data.Add(result);
                    }
                }
            }
            finally
            {
                // Runs even when the load throws or returns null, so a failed or empty device
                // still counts down and the load still finishes after the last device.
                if (--_LoadingDevs == 0)
                {
                    LoadingData = false;
                    rs.Finished();
                }
            }
        }

        /// <summary>
        /// Queries the workspace once per branch for this device and adds all rows to _rawdata
        /// under its lock. It then sums rows that share a timestamp and branch, ordered by time.
        /// Rows (10:00, branch 1, 3), (10:00, branch 1, 2) and (10:00, branch 2, 4) yield (10:00,
        /// 1, 5) and (10:00, 2, 4), with a device total of 9. It returns null when no branch
        /// returned rows, and the caller drops that result.
        /// </summary>
        private CountMeResult LoadDeviceCountMe(Workspace space, Device_Ex device, List<Branch_Ex> branches, DateTime fromTime, DateTime toTime)
        {
            CountMeResult rs = null;
            var lst = new List<UserCount_Ex>();
            foreach (var br in branches)
            {
                var data = space.LoadDeviceCountMe(device, br, fromTime, toTime);
                lst.AddRange(data);
            }
            lock (_rawdata) _rawdata.AddRange(lst);
            bool found = false;
            if (lst.Count() > 0)
            {
                // Sum over nullable counts skips null values inside a group. The device total
                // below treats a group whose sum is null as zero.
                var c = lst.GroupBy(u => new { time = u._Timestamp, branch = u._BranchID }).OrderBy(g => g.Key.time).Select(g => { return new UserCount_Ex() { _Timestamp = g.Key.time, _BranchID = g.Key.branch, _Count = g.Sum(x => x._Count) }; });
                rs = new CountMeResult() { _Device = device, _Count = c.Sum(x => x._Count ?? 0), _Results = c.ToList() };
            }
            return rs;
        }

        /// <summary>
        /// Precondition shared by saving, loading and both exports: at least one device is marked.
        /// </summary>
        private bool CheckDeviceFilters()
        {
            return Space._Devices.Any(i => i._IsCountMe);
        }

        /// <summary>
        /// Same check for stores: at least one branch is marked.
        /// </summary>
        private bool CheckBranchFilters()
        {
            return Space._Branches.Any(i => i._IsCountMe);
        }

        public static readonly DependencyProperty ExportingDataProperty =
            DependencyProperty.Register("ExportingData", typeof(bool), typeof(CountMeCtrlVM));
        public bool ExportingData
        {
            get { return (bool)GetValue(ExportingDataProperty); }
            set { SetValue(ExportingDataProperty, value); }
        }

        /// <summary>
        /// Exports only when the chart holds a result set with at least one device result. Slashes
        /// in the period are turned into dashes because they would otherwise be read as directory
        /// separators in the suggested file name. Cancelling the dialog does nothing.
        /// </summary>
        public void ExportExcel(CountMeChartViewModel chartvm)
        {
            var results = chartvm.GetResultSet();
            if (results != null && results.Data.Count > 0)
            {
                var period = TimePeriod(chartvm.StartDate, chartvm.EndDate);

                var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = "CountMeExport(" + period.Replace('/', '-') + ")";
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (saveFileDialog.FileName is string fPath)
                    {
                        ExportExcelAsync(period, results, fPath);
                    }

                }
            }
            else
                MessageBox.Show("You don't have any results to export.", "Warning", MessageBoxButton.OK);

        }
        /// <summary>
        /// Keeps the text before the first space of each value's culture-dependent default string,
        /// which is the date under formats such as M/d/yyyy h:mm:ss. Equality compares full values
        /// including time, so two times on the same day still give that date twice, joined by an
        /// underscore.
        /// </summary>
        public string TimePeriod(DateTime StartDate, DateTime EndDate)
        {
            if (StartDate == EndDate)
                return StartDate.ToString().Split(' ').First();
            else
                return StartDate.ToString().Split(' ').First() + "_" + EndDate.ToString().Split(' ').First();

        }

        /// <summary>
        /// A false result clears the flag before the message box appears, so the view is not shown
        /// busy behind the dialog; the finally clears it again on every path. SetCurrentValue
        /// changes the value without replacing a binding set on the property.
        /// </summary>
        public async void ExportExcelAsync(string TimePeriod, CountMeResultSet CountMeResults, string filepath)
        {
            var t = Task.Factory.StartNew(() =>
            {
                return ExportExcel(TimePeriod, CountMeResults, filepath);
            });
            SetCurrentValue(ExportingDataProperty, true);

            try
            {
                var result = await t;
                if (!result)
                {
                    SetCurrentValue(ExportingDataProperty, false);
                    MessageBox.Show("Export failed. Try again.", "Warning", MessageBoxButton.OK);
                }
            }
            finally
            {
                SetCurrentValue(ExportingDataProperty, false);
            }
        }

        /// <summary>
        /// Any exception from the helper becomes false. The raw rows from the last load are passed
        /// alongside the aggregated result set.
        /// </summary>
        private bool ExportExcel(string TimePeriod, CountMeResultSet CountMeResults, string filepath)
        {
            try
            {
                var ec = new Helpers.ExportExcelCountMe();
                ec.Export(TimePeriod, CountMeResults, _rawdata, filepath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static readonly DependencyProperty ExportingTryMeSessionsProperty =
            DependencyProperty.Register("ExportingTryMeSessions", typeof(bool), typeof(CountMeCtrlVM));
        public bool ExportingTryMeSessions
        {
            get { return (bool)GetValue(ExportingTryMeSessionsProperty); }
            set { SetValue(ExportingTryMeSessionsProperty, value); }
        }

        /// <summary>
        /// Needs no loaded results: it checks the current selections and takes the range from the
        /// chart. It then fetches sessions itself. The passed workspace supplies lookups and the
        /// environment, while the selections come from the Space property.
        /// </summary>
        public void ExportTryMeSessions(CountMeChartViewModel chartvm, Workspace space)
        {
            if (!CheckDeviceFilters())
            {
                MessageBox.Show("Select device(s).", "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            if (!CheckBranchFilters())
            {
                MessageBox.Show("Select store(s).", "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            var period = TimePeriod(chartvm.StartDate, chartvm.EndDate);

            var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = "TryMeSessionsExport(" + period.Replace('/', '-') + ")";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (saveFileDialog.FileName is string fPath)
                {
                    var branches = Space._Branches.Where(x => x._IsCountMe).ToList();
                    var devices = Space._Devices.Where(x => x._IsCountMe).ToList();
                    ExportTryMeSessionsAsync(space, period, fPath, devices, branches, chartvm.StartDate, chartvm.EndDate);
                }
            }
        }
        /// <summary>
        /// Serialized to JSON for the session query, with device and store IDs sent as strings.
        /// </summary>
        public class GetTryMeSessionsRequest
        {
            public List<string> DeviceIds { get; set; }
            public List<string> StoreIds { get; set; }
            public string Environment { get; set; }
        }
        /// <summary>
        /// The task reports through three strings. FAILED means a null data set or any exception,
        /// NODATA means an empty first table, and OK means the file was written. Only the first two
        /// produce a message. The end date is widened to the last second of its day, as in the
        /// count load.
        /// </summary>
        public async void ExportTryMeSessionsAsync(Workspace space, string TimePeriod, string filepath, List<Device_Ex> devices, List<Branch_Ex> stores, DateTime start, DateTime finish)
        {
            var t = Task.Factory.StartNew(() =>
            {
                try
                {
                    var r = new GetTryMeSessionsRequest();
                    r.DeviceIds = devices.Select(o => o._ID.ToString()).ToList();
                    r.StoreIds = stores.Select(o => o._ID.ToString()).ToList();
                    r.Environment = space._Environment;
                    var json = JsonHelper.Serialize(r);
                    var ms = new BririLor.MyServices.MyServices();
                    DataSet ds = ms.GetTryMeSessions(json, start, finish.AddDays(1).AddSeconds(-1));

                    if (ds == null)
                        return "FAILED";
                    else if (ds.Tables[0].Rows.Count > 0)
                    {
                        var results = MyGlobal.ToList<TryMeSession_Ex>(ds.Tables[0]);

                        // An existing file is removed first, so the package opens on a new
                        // workbook.
                        if (File.Exists(filepath))
                            File.Delete(filepath);


                        FileInfo fi = new FileInfo(filepath);
                        using (OfficeOpenXml.ExcelPackage p = new OfficeOpenXml.ExcelPackage(fi))
                        {
                            foreach (var wsx in p.Workbook.Worksheets)
                            {
                                p.Workbook.Worksheets.Delete(wsx);
                            }

                            var ws = p.Workbook.Worksheets.Add("TryMe Sessions");


                            var headers = new string[] { "Device Code", "Device Name", "Store Code", "Store Name", "Start", "Finish", "Duration" };
                            for (int j = 0; j < headers.Length; j++)
                                ws.Cells[1, 1 + j].Value = headers[j];

                            // Styles the header row, columns 1 through 7, in bold at size 12.
                            ws.Select(OfficeOpenXml.ExcelCellBase.GetAddress(1, 1, 1, 1 + headers.Length -1));
                            ws.SelectedRange.Style.Font.Size = 12;
                            ws.SelectedRange.Style.Font.Bold = true;

                            // Session rows start on row 2, below the header.
                            int i = 2;
                            foreach (var log in results)
                            {
                                // Codes and names are looked up by ID in the workspace lists. An
                                // ID with no match leaves the fields the row already had.
                                var store = space._Branches.FirstOrDefault(x => x._ID == log._BranchID);
                                if (store != null)
                                {
                                    log._StoreCode = store._Code;
                                    log._StoreName = store._Name;
                                }
                                var device = space._Devices.FirstOrDefault(x => x._ID == log._DeviceID);
                                if (device != null)
                                {
                                    log._DeviceCode = device._Code;
                                    log._DeviceName = device._Name;
                                }

                                // Rebuilt with milliseconds set to zero, so the shown times and
                                // the duration work in whole seconds.
                                DateTime? startt = new DateTime(log._Start.Value.Year, log._Start.Value.Month, log._Start.Value.Day, log._Start.Value.Hour, log._Start.Value.Minute, log._Start.Value.Second, 0);
                                DateTime? finisht = new DateTime(log._Finish.Value.Year, log._Finish.Value.Month, log._Finish.Value.Day, log._Finish.Value.Hour, log._Finish.Value.Minute, log._Finish.Value.Second, 0);

                                ws.Cells[i, 1].Value = log._DeviceCode;
                                ws.Cells[i, 2].Value = log._DeviceName;
                                ws.Cells[i, 3].Value = log._StoreCode;
                                ws.Cells[i, 4].Value = log._StoreName;
                                ws.Cells[i, 5].Style.Numberformat.Format = "yyyy/MM/dd HH:mm:ss";
                                ws.Cells[i, 5].Value = startt;
                                ws.Cells[i, 6].Style.Numberformat.Format = "yyyy/MM/dd HH:mm:ss";
                                ws.Cells[i, 6].Value = finisht;

                                // Formats the duration as hh:mm:ss with at least two digits per
                                // part. 3725 seconds gives hou 1, rm 125, min 2, sec 5, so
                                // 01:02:05. 75 seconds takes the middle branch and gives 00:01:15.
                                // Hours are not capped, so 90000 seconds gives 25:00:00.
                                string s = "";
                                double duration = (finisht.Value.Subtract(startt.Value).TotalSeconds);
                                int d = (int)duration;

                                if (d < 60)
                                {
                                    s = "00:00:" + d.ToString("D2");
                                }
                                else if (d >= 60 && d < 3600)
                                {
                                    int min = d / 60;
                                    int sec = d % 60;
                                    s = "00:" + min.ToString("D2") + ":" + sec.ToString("D2");
                                }
                                else if (d >= 3600)
                                {
                                    int hou = d / 3600;
                                    int rm = d - (hou * 3600);
                                    int min = rm / 60;
                                    int sec = rm % 60;
                                    s = hou.ToString("D2") + ":" + min.ToString("D2") + ":" + sec.ToString("D2");
                                }

                                ws.Cells[i, 7].Style.Numberformat.Format = "HH:mm:ss";
                                ws.Cells[i, 7].Value = s;

                                i++;
                            }

                            // Fits columns over the header plus one row per session.
                            ws.Cells[1, 1, 1 + results.Count, headers.Length].AutoFitColumns();

                            p.Save();
                        }
                        return "OK";
                    }
                    else
                        return "NODATA";
                }
                catch (Exception ex)
                {
                    return "FAILED";
                }
            });
            SetCurrentValue(ExportingTryMeSessionsProperty, true);

            try
            {
                // OK ends silently. The finally clears the flag on every path, including the early
                // returns.
                var result = await t;
                if (result == "FAILED")
                {
                    MessageBox.Show("Export failed. Try again", "Export", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                else if (result == "NODATA")
                {
                    MessageBox.Show("No data to export", "Export", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

            }
            finally
            {
                SetCurrentValue(ExportingTryMeSessionsProperty, false);
            }
        }

    }



    /// <summary>
    /// Maps device values to a three-state check: true when all are marked, false when none are,
    /// and null when they are mixed. Flags (true, false, true) give null. An empty array gives
    /// false because Any fails first. An element that is not a Device_Ex makes the cast throw, and
    /// the method returns UnsetValue.
    /// </summary>
    public class DeviceCollectionToBooleanConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;

            try
            {
                var c = values.Cast<BririLor.Device_Ex>().ToArray();
                return c.Any(x => x._IsCountMe)
                    ? (c.All(x => x._IsCountMe)
                       ? true
                       : default(bool?))
                    : false;
            }
            catch (Exception ex)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// One-way only: the check value is never converted back to devices.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Imports devices and device details from an .xls workbook into the company's devices, and builds
 * new device and detail objects. Both importers read the first sheet with its first row as headers
 * and check the Code column. They then reload _Devices from the store and match rows to devices by
 * code and details by name, inserting or updating as needed. Progress is reported through
 * _ImportProgress, _ImportProgressPerc and _ImportProgressTxt. Changed devices go to the service
 * in one call so their last-change timestamps move. ImportDeviceDetails only updates existing
 * devices, while ImportDevices also creates missing ones and reads Name and Active columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Data;
using Excel;
using System.Threading;
using Newtonsoft.Json;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        #region Import xls file

        /// <summary>
        /// Returns true when the workbook was applied and false when it was refused or failed. Only
        /// the price and details of devices whose code already exists are changed; rows with an
        /// unknown code are read and then dropped. A column named price, in any letter case, sets
        /// the price. Every other column after the first becomes a detail named after its trimmed
        /// header.
        /// </summary>
        public bool ImportDeviceDetails(String filepath)
        {
            FileStream stream = null;
            IExcelDataReader excelReader = null;
            try
            {
                List<Device_Ex> importeddevices = new List<Device_Ex>();
                // The extension is the text after the last dot, compared case-sensitively, so only
                // a lower-case xls extension is opened.
                var extension = filepath.Split('.').Last();
                if (extension == "xls")
                {
                    stream = File.Open(filepath, FileMode.Open, FileAccess.Read);
                    excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                }
                if (excelReader == null)
                {
                    excelReader.Close();
                    stream.Close();
                    return false;
                }
                
                excelReader.IsFirstRowAsColumnNames = true;
                DataSet result = excelReader.AsDataSet();

                
                _ImportProgress = 0;
                _ImportProgressPerc = "0%";
                _ImportProgressTxt = "Loading data";

                // Reading progress counts cells, e.g. 10 rows by 4 columns gives 40 steps. The
                // count is taken before empty-code rows are removed. With 2 of those 10 rows
                // removed, reading stops at 32 of 40, i.e. 80%, until progress is set to 100
                // afterwards.
                int progressper = result.Tables[0].Rows.Count * result.Tables[0].Columns.Count; int progressid = 0;
                List<DataRow> rowsToRemove = new List<DataRow>();
                for (int i = 0; i < result.Tables[0].Rows.Count; i++)
                {
                    // Rows whose first cell is empty are collected for removal. A code made only
                    // of spaces survives this step, since it isn't trimmed yet, and is caught by
                    // the check below.
                    var code = result.Tables[0].Rows[i].ItemArray.ElementAt(0).ToString();
                    if (String.IsNullOrEmpty(code))
                    {
                        rowsToRemove.Add(result.Tables[0].Rows[i]);
                    }
                }
                // Rows are removed only after the scan, so deleting them doesn't shift the indexes
                // the loop above walks.
                foreach (var row in rowsToRemove)
                {
                    result.Tables[0].Rows.Remove(row);
                }  
                List<string> codecol = new List<string>();
                for (int rn = 0; rn < result.Tables[0].Rows.Count; rn++)
                {
                    var code = result.Tables[0].Rows[rn].ItemArray.ElementAt(0).ToString().Trim();
                    codecol.Add(code);
                }

                // A blank code, or any code that appears twice (e.g. two rows coded A1), refuses
                // the whole file. This check runs before the header check, so a file that has both
                // problems reports the code message.
                if (codecol.Find(i => i == "" || i == null) != null | codecol.GroupBy(n => n).Any(c => c.Count() > 1))
                {
                    _ImportHasErrorMessage = true;
                    _ImportErrorMessage = "Code values must be unique and not empty. Please check data of column Code.";
                    excelReader.Close();
                    stream.Close();
                    return false;
                }

                string colcode = result.Tables[0].Columns[0].ColumnName;
                // The first header must equal the name of ImportColumn.Code exactly, with case and
                // spacing included, since it is not trimmed.
                if (colcode != ImportColumn.Code.ToString())
                {
                    _ImportHasErrorMessage = true;
                    _ImportErrorMessage = "Invalid column headers. Please check name for the first column of your file. Must be 'Code'";
                    excelReader.Close();
                    stream.Close();
                    return false;
                }
                
                for (int ii = 0; ii < result.Tables[0].Rows.Count; ii++)//Rows
                {
                    var device = newDevice();
                    device._MyDetails = new List<DeviceDetail_Ex>();
                    for (int jj = 0; jj < result.Tables[0].Columns.Count; jj++)//Columns
                    {
                        // Column 0 gives the code. For every later column the trimmed header is
                        // the detail name and the trimmed cell the description, so an empty cell
                        // gives a detail with an empty description.
                        if (jj == 0)
                        {
                            device._Code = result.Tables[0].Rows[ii].ItemArray.ElementAt(jj).ToString().Trim();
                        }
                        else
                        {
                            string colname = result.Tables[0].Columns[jj].ColumnName.Trim();
                            string coldesc = result.Tables[0].Rows[ii].ItemArray.ElementAt(jj).ToString().Trim();
                            if (colname.ToLower() == "price")
                            {
                                device._Price = coldesc;
                            }
                            else
                            {
                                device._MyDetails.Add(newDeviceDetail(device, null, colname, coldesc));
                            }
                        }
                        progressid++;
                        // The cast to decimal makes this a true division before rounding: cell 1
                        // of 6 gives 16.67, rounded to 17%. Thread.Sleep(1) adds about a
                        // millisecond per cell.
                        _ImportProgress = (int)Math.Round((decimal)(progressid * 100) / progressper);
                        _ImportProgressPerc = _ImportProgress.ToString() + "%";
                        Thread.Sleep(1);
                    }
                    importeddevices.Add(device);
                }

                List<string> _changedDevices = new List<string>();

                _ImportProgressPerc = "100%";
                _ImportProgress = 100;

                // OrderBy is stable, so the list ends sorted by name, with equal names kept in
                // code order.
                _Devices = new ObservableCollection<Device_Ex>(Device_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Code).OrderBy(i => i._Name));

                _ImportProgressTxt = "Insert - Update devices";
                _ImportProgress = 0;
                var importprogressper = importeddevices.Count; var importprogressid = 0;
                //Insert || Update -------->
                foreach (var device in importeddevices)
                {
                    importprogressid++;
                    // Here the division is done on integers before the cast, so device 1 of 3
                    // gives 33 and device 2 gives 66. The last device is set to 100 below.
                    _ImportProgress = (int)Math.Round((decimal)((importprogressid * 100) / importprogressper));
                    _ImportProgressPerc = _ImportProgress.ToString() + "%";
                    // Each device waits 20 ms, so 500 devices add about 10 seconds.
                    Thread.Sleep(20);
                    if (importprogressid == importeddevices.Count) { _ImportProgress = 100; _ImportProgressPerc = _ImportProgress.ToString() + "%"; Thread.Sleep(1); }
                    // Every stored device with the row's code is updated, not just the first one.
                    var olddevicelist = _Devices.ToList<Device_Ex>().FindAll(i => i._Code == device._Code);
                    if (olddevicelist.Count > 0)
                    {
                        foreach (var olddevice in olddevicelist)
                        {
                            bool updateDevice = false;
                            if (device._Price != null && device._Price != olddevice._Price)
                            {
                                olddevice._Price = device._Price;
                                updateDevice = true;
                                // _changedDevices holds each changed device's ID once, however
                                // many of its fields changed.
                                if (_changedDevices.Find(i => i == olddevice._ID.ToString()) == null)
                                    _changedDevices.Add(olddevice._ID.ToString());
                            }
                            // The device record itself is updated only for a price change; detail
                            // changes go through each detail's own Update or Insert below.
                            if (updateDevice)
                                olddevice.Update();

                            foreach (var detail in device._MyDetails)
                            {
                                // Details are matched by exact name, and the first stored detail
                                // with that name is the one updated.
                                var olddetail = olddevice._MyDetails.FirstOrDefault(i => i._Name == detail._Name);
                                if (olddetail != null)
                                {
                                    if (olddetail._Description != detail._Description)
                                    {
                                        olddetail._Description = detail._Description;
                                        olddetail.Update();
                                        if (_changedDevices.Find(i => i == olddevice._ID.ToString()) == null)
                                            _changedDevices.Add(olddevice._ID.ToString());
                                    }
                                }
                                else
                                {
                                    // A new detail is numbered after the device's current details.
                                    // With 3 details it gets _No and _ContentNo 4, and since it is
                                    // then added to _MyDetails, the next new one gets 5.
                                    detail._DeviceID = olddevice._ID;
                                    detail._ID = Guid.NewGuid();
                                    detail._No = olddevice._MyDetails.Count + 1;
                                    detail._ContentNo = olddevice._MyDetails.Count + 1;
                                    detail.Insert();
                                    olddevice._MyDetails.Add(detail);
                                    if (_changedDevices.Find(i => i == olddevice._ID.ToString()) == null)
                                        _changedDevices.Add(olddevice._ID.ToString());
                                }
                            }

                        }

                    }
                }

                //------------>  
                excelReader.Close();
                stream.Close();

                MyServices.MyServices ms = new MyServices.MyServices();
                // The service is called only when something changed, with every changed ID in one
                // array.
                if (_changedDevices.Count > 0)
                    ms.UpdateDevicesLastChangeTimestamp(_changedDevices.ToArray(), _Environment);

                return true;
            }
            catch (Exception ex)
            {
                // Insert and Update calls made for earlier devices are not undone here, and the
                // service is not told about them.
                _ImportErrorMessage = "Import has failed. Please try again.";
                if (excelReader != null)
                    excelReader.Close();
                if (stream != null)
                    stream.Close();

                return false;
            }
        }

        /// <summary>
        /// Imports the devices of an .xls workbook whose first row names the columns: Code (first, required,
        /// unique in the file), then optionally Name, Active ("0" for an inactive device), Price, and any
        /// other column as a device detail named after its header. A device whose code exists is updated,
        /// any other is created (named after its code when the file gives no name). Returns every saved
        /// device, or null with _ImportErrorMessage when the file is refused or the import fails.
        /// </summary>
        public List<Device_Ex> ImportDevices(String filepath)
        {
            FileStream stream = null;
            IExcelDataReader excelReader = null;
            try
            {
                // The file is refused before it is opened. The comparison is case-sensitive on the
                // text after the last dot.
                if (filepath.Split('.').Last() != "xls")
                {
                    _ImportHasErrorMessage = true;
                    _ImportErrorMessage = "Only .xls files can be imported.";
                    return null;
                }
                stream = File.Open(filepath, FileMode.Open, FileAccess.Read);
                excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                excelReader.IsFirstRowAsColumnNames = true;
                // Only the first sheet is read. The reader and stream are closed right away, so
                // the early returns below have nothing left to close.
                DataTable table = excelReader.AsDataSet().Tables[0];
                excelReader.Close();
                stream.Close();

                _ImportProgress = 0;
                _ImportProgressPerc = "0%";
                _ImportProgressTxt = "Loading data";

                if (table.Columns.Count == 0 || table.Columns[0].ColumnName != ImportColumn.Code.ToString())
                {
                    _ImportHasErrorMessage = true;
                    _ImportErrorMessage = "Invalid column headers. Please check name for the first column of your file. Must be 'Code'";
                    return null;
                }
                // Rows whose cells are all blank are skipped. A row with data but a blank code is
                // kept, and the code check below then refuses the file.
                List<DataRow> rows = table.Rows.Cast<DataRow>().Where(r => r.ItemArray.Any(c => c.ToString().Trim() != "")).ToList();
                List<string> codecol = rows.Select(r => r[0].ToString().Trim()).ToList();
                if (codecol.Any(i => i == "") || codecol.GroupBy(n => n).Any(c => c.Count() > 1))
                {
                    _ImportHasErrorMessage = true;
                    _ImportErrorMessage = "Code values must be unique and not empty. Please check data of column Code.";
                    return null;
                }

                // Codes are unique in the file, so no row needs a device inserted by an earlier
                // row, and a list loaded once is enough.
                _Devices = new ObservableCollection<Device_Ex>(Device_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Code).OrderBy(i => i._Name));

                _ImportProgressTxt = "Insert - Update devices";
                List<Device_Ex> saved = new List<Device_Ex>();
                List<string> changedDevices = new List<string>();
                for (int r = 0; r < rows.Count; r++)
                {
                    string code = codecol[r];
                    // When several stored devices share the code, the first in name-then-code
                    // order is the one updated.
                    Device_Ex device = _Devices.FirstOrDefault(i => i._Code == code);
                    bool isNew = device == null;
                    if (isNew)
                    {
                        device = newDevice();
                        device._Code = code;
                        // A new device is named after its code; a non-empty Name cell replaces
                        // that name below.
                        device._Name = code;
                        device._MyDetails = new List<DeviceDetail_Ex>();
                    }
                    bool changed = false;
                    List<DeviceDetail_Ex> details = new List<DeviceDetail_Ex>();
                    for (int c = 1; c < table.Columns.Count; c++)
                    {
                        string colname = table.Columns[c].ColumnName.Trim();
                        string value = rows[r][c].ToString().Trim();
                        if (colname.ToLower() == "name")
                        {
                            if (value != "" && value != device._Name) { device._Name = value; changed = true; }
                        }
                        else if (colname.ToLower() == "active")
                        {
                            // Any value other than "0", including an empty cell, makes the device
                            // active.
                            bool active = value != "0";
                            if (device._Active != active) { device._Active = active; changed = true; }
                        }
                        else if (colname.ToLower() == "price")
                        {
                            // An empty Price cell is stored as an empty price whenever it differs
                            // from the stored value.
                            if (value != device._Price) { device._Price = value; changed = true; }
                        }
                        else
                            details.Add(newDeviceDetail(device, null, colname, value));
                    }
                    // The device is stored before its new details, which carry its _ID in
                    // _DeviceID. A new device is always inserted, while an existing one is updated
                    // only when its Name, Active or Price changed.
                    if (isNew)
                        device.Insert();
                    else if (changed)
                        device.Update();

                    // Numbering matches ImportDeviceDetails: a device with 2 details gives new
                    // ones _No 3, then 4, and so on.
                    foreach (DeviceDetail_Ex detail in details)
                    {
                        DeviceDetail_Ex olddetail = device._MyDetails.FirstOrDefault(i => i._Name == detail._Name);
                        if (olddetail == null)
                        {
                            detail._DeviceID = device._ID;
                            detail._ID = Guid.NewGuid();
                            detail._No = device._MyDetails.Count + 1;
                            detail._ContentNo = device._MyDetails.Count + 1;
                            detail.Insert();
                            device._MyDetails.Add(detail);
                            changed = true;
                        }
                        else if (olddetail._Description != detail._Description)
                        {
                            olddetail._Description = detail._Description;
                            olddetail.Update();
                            changed = true;
                        }
                    }
                    // Only existing devices are reported to the service; a new device appears in
                    // the returned list but not among the changed IDs.
                    if (changed && !isNew)
                        changedDevices.Add(device._ID.ToString());
                    saved.Add(device);

                    // Row 1 of 3 gives 33.33, rounded to 33, and row 2 gives 66.67, rounded to 67.
                    // With no data rows the loop is skipped, progress goes straight to 100 and an
                    // empty list is returned.
                    _ImportProgress = (int)Math.Round((decimal)((r + 1) * 100) / rows.Count);
                    _ImportProgressPerc = _ImportProgress.ToString() + "%";
                }
                _ImportProgress = 100;
                _ImportProgressPerc = "100%";

                if (changedDevices.Count > 0)
                    new MyServices.MyServices().UpdateDevicesLastChangeTimestamp(changedDevices.ToArray(), _Environment);
                return saved;
            }
            catch (Exception)
            {
                // Devices stored before the failure are not undone here and are not reported to
                // the service.
                _ImportErrorMessage = "Import has failed. Please try again.";
                if (excelReader != null)
                    excelReader.Close();
                if (stream != null)
                    stream.Close();
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Fills a new device with a fresh ID, no brand, active, a last-change timestamp of 0, and
        /// the workspace's company and factory. Nothing is stored until the caller calls Insert.
        /// </summary>
        public Device_Ex newDevice()
        {
            Device_Ex device = new Device_Ex();
            device._ID = Guid.NewGuid();
            device._BrandID = null;
            device._Active = true;
            device._LastChangeTimestamp = 0L;
            device._CompanyID = _Company._ID;
            device.SqlFactory = _SqlFactory;
            return device;
        }

        /// <summary>
        /// The no argument sets both _No and _ContentNo; the importers pass null and number a
        /// detail only when they insert it.
        /// </summary>
        public DeviceDetail_Ex newDeviceDetail(Device_Ex device, int? no, string name, string description)
        {
            DeviceDetail_Ex detail = new DeviceDetail_Ex();
            detail._Name = name;
            detail._Description = description;
            detail._No = no;
            detail._ContentNo = no;
            detail._Selected = false;
            detail.SqlFactory = _SqlFactory;
            return detail;
        }

    }
}

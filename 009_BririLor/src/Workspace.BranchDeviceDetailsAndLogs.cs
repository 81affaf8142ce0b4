/*
 * Holds the view-model state and data operations for editing per-store, per-device detail values,
 * importing them from an .xls sheet, creating categories and filtering pricing and store-plan
 * logs. Detail loading asks a web service for a DataSet and turns it into one entry per
 * store–device pair, and keeps a second, separately formatted list in _BdDetailsListOld.
 * saveBdDetail later checks each edit against the database timestamp and refreshes that list when
 * another change got there first. Import runs in two steps: CheckBdDetailsImportData reads and
 * flags rows, then SaveImportBdDetailsData sends the list to the service. Every search-text setter
 * also raises PropertyChanged for its filtered collection, which is rebuilt on each read.
 */
using PersistentLib;
using BriveTec.Helpers;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using Drawing = System.Drawing;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        #region _SavingTMCateg

        /// <summary>
        /// Busy flag for the category save; the setter raises PropertyChanged, and SaveTMCateg
        /// itself never sets it.
        /// </summary>
        public bool _SavingTMCateg
        {
            get
            {
                return _p_SavingTMCateg;
            }
            set
            {
                _p_SavingTMCateg = value;
                this.SendPropertyChanged("_SavingTMCateg");
            }
        }

        #endregion _SavingTMCateg

        #region _NewTMCategName

        public string _NewTMCategName
        {
            get
            {
                return _p_NewTMCategName;
            }
            set
            {
                _p_NewTMCategName = value;
                this.SendPropertyChanged("_NewTMCategName");
            }
        }

        #endregion _NewTMCategName

        #region _NewTMCategDescription

        public string _NewTMCategDescription
        {
            get
            {
                return _p_NewTMCategDescription;
            }
            set
            {
                _p_NewTMCategDescription = value;
                this.SendPropertyChanged("_NewTMCategDescription");
            }
        }

        #endregion _NewTMCategDescription

        #region SaveTMCateg

        public TMCateg_Ex SaveTMCateg()
        {
            try
            {
                // Reloads the company's categories, sorted by name, into _AllTMCategories before
                // the duplicate check, so the check sees rows saved since the last load. A null
                // _Company._ID makes the Guid cast throw, and the method returns null.
                _AllTMCategories = TMCateg_Ex.FindByCompany(_SqlFactory, (Guid)_Company._ID).OrderBy(i => i._Name).ToList();

                // The duplicate check is exact and case-sensitive against the trimmed new name.
                // With an existing "Food", the input " Food " trims to "Food" and is rejected,
                // while "food" passes. A duplicate returns a fresh, unsaved instance instead of
                // null, so callers can tell it apart from a failure.
                if (_AllTMCategories.FirstOrDefault(i => i._Name == _NewTMCategName.Trim()) != null)
                {
                    return new TMCateg_Ex();
                }
                else
                {
                    // Builds the category with a new Guid and the trimmed name and description. A
                    // null name or description makes Trim throw, which lands in the catch and
                    // yields null.
                    TMCateg_Ex newTMCateg = new TMCateg_Ex();
                    newTMCateg._ID = Guid.NewGuid();
                    newTMCateg._CompanyID = _Company._ID;
                    newTMCateg._Name = _NewTMCategName.Trim();
                    newTMCateg._Description = _NewTMCategDescription.Trim();
                    newTMCateg.SqlFactory = _SqlFactory;
                    newTMCateg.Insert();

                    return newTMCateg;
                }
            }
            catch
            {
                // Any exception, from the lookup or from the insert, is reported only as a null
                // result.
                return null;
            }
        }

        #endregion SaveTMCateg

        #region _ShowDeleteButlerPrices

        public bool _ShowDeleteButlerPrices
        {
            get
            {
                // A non-null company whose ID, upper-cased, equals one of the two listed IDs
                // forces the flag on. A null company forces it off. Any other company returns
                // whatever value was last stored through the setter.
                if (_Company != null)
                {
                    if (_Company._ID.ToString().ToUpper() == "E66D9488-6096-4EAC-BF69-16FDE1BC1AD8" ||
                        _Company._ID.ToString().ToUpper() == "BA94D6F6-E2A6-41DA-AC06-52AA3235F920")
                    {
                        _p_ShowDeleteButlerPrices = true;
                    }
                }
                else
                {
                    _p_ShowDeleteButlerPrices = false;
                }

                return _p_ShowDeleteButlerPrices;
            }
            set
            {
                _p_ShowDeleteButlerPrices = value;
                this.SendPropertyChanged("_ShowDeleteButlerPrices");
            }
        }

        #endregion _ShowDeleteButlerPrices

        #region _BdDetailsColumns

        /// <summary>
        /// The company's detail columns, read on first use. Has no change notification; bindings
        /// do not refresh when this is replaced.
        /// </summary>
        public List<CompanyBranchDeviceColumn_Ex> _BdDetailsColumns
        {
            get
            {
                if (_p_BdDetailsColumns == null && _Company != null)
                {
                    // The query runs only while the backing field is null, so assigning null
                    // through the setter makes the next read query again. A company with a null
                    // _ID throws on .Value.
                    _p_BdDetailsColumns = CompanyBranchDeviceColumn_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
                }
                return _p_BdDetailsColumns;
            }
            set
            {
                _p_BdDetailsColumns = value;
            }
        }

        #endregion _BdDetailsColumns

        #region _BdDetailsList

        public ObservableCollection<BranchDeviceDetail_Ex> _BdDetailsList
        {
            get
            {
                return _p_BdDetailsList;
            }
            set
            {
                _p_BdDetailsList = value;
                this.SendPropertyChanged("_BdDetailsList");
            }
        }

        #endregion _BdDetailsList


        #region _BdDetailsListOld

        /// <summary>
        /// Baseline entries, filled by LoadBdDetailsData and patched by saveBdDetail when it finds
        /// a conflict; the setter raises no change notification.
        /// </summary>
        public List<BranchDeviceDetail_Ex> _BdDetailsListOld
        {
            get
            {
                return _p_BdDetailsListOld;
            }
            set
            {
                _p_BdDetailsListOld = value;
            }
        }

        #endregion _BdDetailsListOld

        #region _LoadingBdDetailsData

        /// <summary>
        /// Busy flag with change notification; LoadBdDetailsData does not set it, so the caller has
        /// to set and clear it.
        /// </summary>
        public bool _LoadingBdDetailsData
        {
            get
            {
                return _p_LoadingBdDetailsData;
            }
            set
            {
                _p_LoadingBdDetailsData = value;
                this.SendPropertyChanged("_LoadingBdDetailsData");
            }
        }

        #endregion _LoadingBdDetailsData

        #region _GetBdDetailsWithDataOnly

        /// <summary>
        /// When true, formatBdDetailsData keeps only pairs that already have a stored row; when
        /// false, it adds an unsaved placeholder for each missing pair.
        /// </summary>
        public bool _GetBdDetailsWithDataOnly
        {
            get
            {
                return _p_GetBdDetailsWithDataOnly;
            }
            set
            {
                _p_GetBdDetailsWithDataOnly = value;
                this.SendPropertyChanged("_GetBdDetailsWithDataOnly");
            }
        }

        #endregion _GetBdDetailsWithDataOnly

        #region LoadBdDetailsData

        public List<BranchDeviceDetail_Ex> LoadBdDetailsData(bool selectionByStore, Branch_Ex store, List<Device_Ex> devices, Device_Ex device, List<Branch_Ex> stores)
        {
            try
            {
                List<BranchDeviceDetail_Ex> myList = new List<BranchDeviceDetail_Ex>();

                MyServices.MyServices ws = new MyServices.MyServices();

                // The request carries the single store or device and the ID lists, all as strings;
                // fields for null arguments stay unset.
                getBranchDeviceDetailsDataRequest req = new getBranchDeviceDetailsDataRequest();
                req.selectionByStore = selectionByStore;
                if (store != null) { req.storeID = store._ID.ToString(); }
                if (device != null) { req.deviceID = device._ID.ToString(); }
                // _Company must be set; a null company throws here, and the catch returns null.
                req.companyID = _Company._ID.ToString();
                req.Environment = _Environment;

                if (devices != null)
                {
                    foreach (Device_Ex d in devices)
                    {
                        req.deviceIDs.Add(d._ID.ToString());
                    }
                }
                if (stores != null)
                {
                    foreach (Branch_Ex d in stores)
                    {
                        req.storeIDs.Add(d._ID.ToString());
                    }
                }

                // The whole request is serialized to JSON and passed to the service as a single
                // string.
                string json = BriveTec.Helpers.JsonHelper.Serialize(req);

                DataSet dataset = ws.getBranchDeviceDetailsData(json);
                // A null DataSet, or one without tables, yields null, which is the same result as
                // an exception, so callers cannot tell an empty reply from a failure.
                if (dataset != null && dataset.Tables != null && dataset.Tables.Count > 0)
                {
                    // The reply is formatted twice: first into _BdDetailsListOld, then from a copy
                    // of the DataSet into the returned list. The baseline and the edited list
                    // therefore come from separate passes rather than being one list.
                    _BdDetailsListOld = formatBdDetailsData(selectionByStore, store, devices, device, stores, dataset);

                    DataSet newdataset = dataset.Copy();
                    return formatBdDetailsData(selectionByStore, store, devices, device, stores, newdataset);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        #endregion LoadBdDetailsData

        #region formatBdDetailsData

        public List<BranchDeviceDetail_Ex> formatBdDetailsData(bool selectionByStore, Branch_Ex store, List<Device_Ex> devices, Device_Ex device, List<Branch_Ex> stores, DataSet dataset)
        {
            List<BranchDeviceDetail_Ex> myList = new List<BranchDeviceDetail_Ex>();
            // Only the first table is read; its rows are matched below by branch and device ID.
            List<BranchDeviceDetail_Ex> currentList = MyGlobal.ToList<BranchDeviceDetail_Ex>(dataset.Tables[0]);
            // Store mode needs store and devices to be non-null, and device mode needs device and
            // stores. A null one throws, and this method has no catch of its own.
            if (selectionByStore)
            {
                //Selection by store

                foreach (Device_Ex d in devices)
                {
                    // Find returns the first row whose branch and device IDs both match; any later
                    // row for the same pair is ignored.
                    BranchDeviceDetail_Ex i = currentList.Find(delegate (BranchDeviceDetail_Ex x)
                    {
                        return x._BranchID == store._ID && x._DeviceID == d._ID;
                    });

                    // Example: one store, three devices and two stored rows. Data-only mode
                    // returns two entries; otherwise it returns three, the third being a new
                    // placeholder.
                    if (_GetBdDetailsWithDataOnly)
                    {
                        if (i != null)
                        {
                            i._StoreName = store._Name;
                            i._DeviceName = d._Name;
                            i._DeviceCode = d._Code;
                            i.SqlFactory = _SqlFactory;
                            myList.Add(i);
                        }
                    }
                    else
                    {
                        // Placeholder for a pair with no stored row. It carries only the company,
                        // branch and device IDs and an unsent email flag, and saveBdDetail inserts
                        // it on its first edit because no database row is found.
                        if (i == null)
                        {
                            i = new BranchDeviceDetail_Ex();
                            i._CompanyID = _Company._ID;
                            i._BranchID = store._ID;
                            i._DeviceID = d._ID;
                            i._EmailSent = false;
                        }
                        // Display names and the SqlFactory are set on found rows and placeholders
                        // alike, so both can be shown and saved.
                        i._StoreName = store._Name;
                        i._DeviceName = d._Name;
                        i._DeviceCode = d._Code;
                        i.SqlFactory = _SqlFactory;
                        myList.Add(i);
                    }
                }
            }
            else
            {
                //Selection by device

                foreach (Branch_Ex b in stores)
                {
                    // Device mode mirrors store mode with the roles swapped: one device is walked
                    // across every given store.
                    BranchDeviceDetail_Ex i = currentList.Find(delegate (BranchDeviceDetail_Ex x)
                    {
                        return x._BranchID == b._ID && x._DeviceID == device._ID;
                    });

                    if (_GetBdDetailsWithDataOnly)
                    {
                        if (i != null)
                        {
                            i.SqlFactory = _SqlFactory;
                            i._StoreName = b._Name;
                            i._DeviceName = device._Name;
                            i._DeviceCode = device._Code;
                            myList.Add(i);
                        }
                    }
                    else
                    {
                        if (i == null)
                        {
                            i = new BranchDeviceDetail_Ex();
                            i._CompanyID = _Company._ID;
                            i._BranchID = b._ID;
                            i._DeviceID = device._ID;
                            i._EmailSent = false;
                        }
                        i.SqlFactory = _SqlFactory;
                        i._StoreName = b._Name;
                        i._DeviceName = device._Name;
                        i._DeviceCode = device._Code;
                        myList.Add(i);
                    }
                }
            }
            return myList;
        }

        #endregion formatBdDetailsData

        #region _SavingBdDetailsChanges

        /// <summary>
        /// Busy flag with change notification; saveBdDetail does not set it itself.
        /// </summary>
        public bool _SavingBdDetailsChanges
        {
            get
            {
                return _p_SavingBdDetailsChanges;
            }
            set
            {
                _p_SavingBdDetailsChanges = value;
                this.SendPropertyChanged("_SavingBdDetailsChanges");
            }
        }

        #endregion _SavingBdDetailsChanges

        #region _BdDetailToUpdateInUiWithChanges

        /// <summary>
        /// Set only by saveBdDetail when it finds a newer database row, and reset to null at the
        /// start of each call, so a non-null value after a call means that call hit a conflict. It
        /// raises no change notification.
        /// </summary>
        public BranchDeviceDetail_Ex _BdDetailToUpdateInUiWithChanges
        {
            get
            {
                return _p_BdDetailToUpdateInUiWithChanges;
            }
            set
            {
                _p_BdDetailToUpdateInUiWithChanges = value;
            }
        }

        #endregion _BdDetailToUpdateInUiWithChanges

        #region saveBdDetail

        public string saveBdDetail(BranchDeviceDetail_Ex bdd, string detailName, string value, long timeInMillis)
        {
            // An empty string is stored as null, so clearing a field removes its value instead of
            // saving "".
            if (value == "") { value = null; }

            try
            {
                _BdDetailToUpdateInUiWithChanges = null;

                string status = "";
                // Reads the current database row for the same branch and device; a null ID makes
                // the Guid cast throw, ending in FAILED.
                BranchDeviceDetail_Ex _bdd = BranchDeviceDetail_Ex.Find(_SqlFactory, (Guid)bdd._BranchID, (Guid)bdd._DeviceID);
                if (_bdd != null)
                {
                    // Optimistic concurrency: the edit goes through only while the entry's
                    // _ChangeTimestamp still equals the stored one. Example: the entry was loaded
                    // at 500 and another save wrote 700; 500 differs from 700, so nothing is
                    // written and OTHER_CHANGES is returned.
                    if (_bdd._ChangeTimestamp != bdd._ChangeTimestamp)
                    {
                        // Names come from _Branches and _Devices. A branch or device missing from
                        // those lists makes FirstOrDefault return null and the name access throw,
                        // which returns FAILED.
                        _bdd._StoreName = _Branches.FirstOrDefault(i => i._ID == _bdd._BranchID)._Name;
                        _bdd._DeviceName = _Devices.FirstOrDefault(i => i._ID == _bdd._DeviceID)._Name;
                        _BdDetailToUpdateInUiWithChanges = _bdd;

                        // A second fetch gives _BdDetailsListOld its own object, apart from the
                        // one handed to the UI through _BdDetailToUpdateInUiWithChanges.
                        BranchDeviceDetail_Ex _bddForOld = BranchDeviceDetail_Ex.Find(_SqlFactory, (Guid)bdd._BranchID, (Guid)bdd._DeviceID);
                        _bddForOld._StoreName = _Branches.FirstOrDefault(i => i._ID == _bddForOld._BranchID)._Name;
                        _bddForOld._DeviceName = _Devices.FirstOrDefault(i => i._ID == _bddForOld._DeviceID)._Name;

                        // The baseline entry for the same pair is swapped for the fresh database
                        // row. If none is found, Remove(null) changes nothing and the fresh row is
                        // still added.
                        BranchDeviceDetail_Ex curr = _BdDetailsListOld.FirstOrDefault(i => i._BranchID == bdd._BranchID && i._DeviceID == bdd._DeviceID);
                        _BdDetailsListOld.Remove(curr);

                        _BdDetailsListOld.Add(_bddForOld);

                        status = "OTHER_CHANGES";
                    }
                    else
                    {
                        // detailName must name a property of the entry that accepts a string. An
                        // unknown name gives a null PropertyInfo and the call throws, returning
                        // FAILED.
                        PropertyInfo propertyInfo = bdd.GetType().GetProperty(detailName);
                        propertyInfo.SetValue(bdd, value, null);

                        // Both timestamps take the caller's time, so the next save of this entry
                        // is compared against timeInMillis. Example: detailName "_Price", value
                        // "12.50" and time 1000 set _Price to "12.50" and both timestamps to 1000.
                        bdd._ChangeTimestamp = timeInMillis;
                        bdd._EmailTimestamp = timeInMillis;

                        bdd.SqlFactory = _SqlFactory;
                        bdd.Update();

                        status = "OK";
                    }
                }
                else
                {
                    // No stored row exists yet, as with placeholders from formatBdDetailsData. The
                    // value is applied the same way, and the entry is inserted rather than
                    // updated.
                    PropertyInfo propertyInfo = bdd.GetType().GetProperty(detailName);
                    propertyInfo.SetValue(bdd, value, null);

                    bdd._ChangeTimestamp = timeInMillis;
                    bdd._EmailTimestamp = timeInMillis;

                    bdd.SqlFactory = _SqlFactory;
                    bdd.Insert();

                    status = "OK";
                }

                if (status == "OK")
                {
                    // Only edits to _Price or _ButlerPrice write a PricingLog_Ex row, stamped in
                    // UTC with the current user and the Windows source; the price type tells the
                    // two apart.
                    if (detailName == "_Price" || detailName == "_ButlerPrice")
                    {
                        PricingLog_Ex pricingLog = new PricingLog_Ex();
                        pricingLog._ID = Guid.NewGuid();
                        pricingLog._CompanyID = _Company._ID;
                        pricingLog._BranchID = bdd._BranchID;
                        pricingLog._DeviceID = bdd._DeviceID;
                        pricingLog._Timestamp = DateTime.UtcNow;
                        pricingLog._UserName = _User._UserName;
                        pricingLog._Source = unchecked((byte)BdPriceChangeLogSource.Windows);

                        if (detailName == "_Price")
                        {
                            pricingLog._Price = bdd._Price;
                            pricingLog._PriceType = unchecked((byte)BdPriceType.TM);
                        }
                        if (detailName == "_ButlerPrice")
                        {
                            pricingLog._Price = bdd._ButlerPrice;
                            pricingLog._PriceType = unchecked((byte)BdPriceType.BUTLER);
                        }

                        pricingLog.SqlFactory = _SqlFactory;
                        pricingLog.Insert();
                    }

                    // After every successful save, the overlay timestamp is updated through the
                    // service's async call with the same timeInMillis; this method does not wait
                    // for its result.
                    MyServices.MyServices mss = new MyServices.MyServices();
                    mss.updateOverlayTimestampFromBdDetailsChangeAsync(bdd._BranchID.ToString(), bdd._DeviceID.ToString(), timeInMillis, _Environment);
                }

                return status;
            }
            catch
            {
                // Any exception, whether in the lookup, the reflection or the database call,
                // returns FAILED; by then the entry may already hold the new value in memory.
                return "FAILED";
            }
        }

        #endregion saveBdDetail

        #region _SelectingButlerPriceRightForAll

        public bool _SelectingButlerPriceRightForAll
        {
            get
            {
                return _p_SelectingButlerPriceRightForAll;
            }
            set
            {
                _p_SelectingButlerPriceRightForAll = value;
                this.SendPropertyChanged("_SelectingButlerPriceRightForAll");
            }
        }

        #endregion _SelectingButlerPriceRightForAll

        #region _CheckingBdDetailsImportData


        public bool _CheckingBdDetailsImportData
        {
            get
            {
                return _p_CheckingBdDetailsImportData;
            }
            set
            {
                _p_CheckingBdDetailsImportData = value;
                this.SendPropertyChanged("_CheckingBdDetailsImportData");
            }
        }

        #endregion _CheckingBdDetailsImportData

        #region _ImportBdDetailsHasErrorMessage

        /// <summary>
        /// CheckBdDetailsImportData writes this flag and the message below without raising
        /// PropertyChanged, so read them directly after it returns null.
        /// </summary>
        public bool _ImportBdDetailsHasErrorMessage
        {
            get
            {
                return _p_ImportBdDetailsHasErrorMessage;
            }
            set
            {
                _p_ImportBdDetailsHasErrorMessage = value;
            }
        }

        #endregion _ImportBdDetailsHasErrorMessage

        #region _ImportBdDetailsErrorMessage

        public string _ImportBdDetailsErrorMessage
        {
            get
            {
                return _p_ImportBdDetailsErrorMessage;
            }
            set
            {
                _p_ImportBdDetailsErrorMessage = value;
            }
        }

        #endregion _ImportBdDetailsErrorMessage

        #region _CanExecuteImportBdDetails

        /// <summary>
        /// The import methods here do not update this flag; it changes only through its setter.
        /// </summary>
        public bool _CanExecuteImportBdDetails
        {
            get
            {
                return _p_CanExecuteImportBdDetails;
            }
            set
            {
                _p_CanExecuteImportBdDetails = value;
                this.SendPropertyChanged("_CanExecuteImportBdDetails");
            }
        }

        #endregion _CanExecuteImportBdDetails

        #region _ImportBdDetailsDataList

        public ObservableCollection<BranchDeviceDetail_Ex> _ImportBdDetailsDataList
        {
            get
            {
                return _p_ImportBdDetailsDataList;
            }
            set
            {
                _p_ImportBdDetailsDataList = value;
                this.SendPropertyChanged("_ImportBdDetailsDataList");
            }
        }

        #endregion _ImportBdDetailsDataList

        #region CheckBdDetailsImportData

        public List<BranchDeviceDetail_Ex> CheckBdDetailsImportData(string filepath)
        {
            System.IO.FileStream stream = null;
            Excel.IExcelDataReader excelReader = null;
            try
            {
                string fileName = System.IO.Path.GetFileName(filepath);


                #region Get stream and create reader

                // Only a path whose text after the last dot is exactly lower-case "xls" opens a
                // reader. "data.XLS" or an .xlsx file leaves excelReader null and ends with the
                // "Read data has failed" message.
                if (filepath.Split('.').Last() == "xls")
                {
                    // Any exception while opening is reported with the file-in-use message, not
                    // only a locked file.
                    try
                    {
                        stream = System.IO.File.Open(filepath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        excelReader = Excel.ExcelReaderFactory.CreateBinaryReader(stream);
                    }
                    catch (Exception)
                    {
                        _ImportBdDetailsHasErrorMessage = true;
                        _ImportBdDetailsErrorMessage = "File in use. Please close the file and try again.";
                        return null;
                    }
                }
                #endregion 

                if (excelReader != null)
                {
                    //1. Reading from a binary Excel file97 - 2003 format (*.xls)
                    excelReader.IsFirstRowAsColumnNames = true;
                    // The first sheet row supplies column names, so the first data row is the
                    // second sheet row. Only Tables[0] is used; a sheet with fewer than three
                    // columns throws below and reaches the generic read-failure message.
                    DataSet dataSet = excelReader.AsDataSet();

                    #region Check columns

                    string storeColumn = dataSet.Tables[0].Columns[0].ColumnName;
                    string deviceColumn = dataSet.Tables[0].Columns[1].ColumnName;
                    string priceColumn = dataSet.Tables[0].Columns[2].ColumnName;

                    // Headers are matched exactly, case-sensitively and by position: Store,
                    // Device, Price.
                    if (storeColumn != "Store" || deviceColumn != "Device" || priceColumn != "Price")
                    {
                        _ImportBdDetailsHasErrorMessage = true;
                        _ImportBdDetailsErrorMessage = "Invalid columns. Please check column headers of your file.";
                        return null;
                    }
                    else
                    {
                        // Extra columns are checked against each _DetailName only when the company
                        // has detail columns. With none, extra columns pass the check and are
                        // ignored when rows are built.
                        if (_BdDetailsColumns != null && _BdDetailsColumns.Count > 0)
                        {
                            foreach (DataColumn c in dataSet.Tables[0].Columns)
                            {
                                if (c.ColumnName != "Store" && c.ColumnName != "Device" && c.ColumnName != "Price")
                                {
                                    CompanyBranchDeviceColumn_Ex cc = _BdDetailsColumns.FirstOrDefault(i => i._DetailName == c.ColumnName);
                                    if (cc == null)
                                    {
                                        _ImportBdDetailsHasErrorMessage = true;
                                        _ImportBdDetailsErrorMessage = "Invalid columns. Please check column headers of your file.";
                                        return null;
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region Get data list

                    List<BranchDeviceDetail_Ex> myList = new List<BranchDeviceDetail_Ex>();
                    foreach (DataRow r in dataSet.Tables[0].Rows)
                    {
                        BranchDeviceDetail_Ex bdd = new BranchDeviceDetail_Ex();
                        // _Index holds the 1-based data row position as text; the first row under
                        // the headers gets "1".
                        bdd._Index = (dataSet.Tables[0].Rows.IndexOf(r) + 1).ToString();
                        bdd._CompanyID = _Company._ID;
                        bdd._EmailSent = false;
                        // Store, device and price are read as text from the first three cells; an
                        // empty cell gives an empty string.
                        bdd._StoreName = r[0].ToString();
                        bdd._DeviceName = r[1].ToString();
                        bdd._Price = r[2].ToString();
                        bdd.SqlFactory = _SqlFactory;

                        if (_BdDetailsColumns != null && _BdDetailsColumns.Count > 0)
                        {
                            int totalExttedCols = dataSet.Tables[0].Columns.Count - 3;
                            if (totalExttedCols > 0)
                            {
                                for (int c = 3; c < dataSet.Tables[0].Columns.Count; c++)
                                {
                                    string columnName = dataSet.Tables[0].Columns[c].ColumnName;
                                    // Each extra header maps through its _DetailName to the
                                    // property name held in _Detail, and the header check above
                                    // ensures a match exists. A _Detail that names no property is
                                    // skipped.
                                    string extStr = _BdDetailsColumns.FirstOrDefault(x => x._DetailName == columnName)._Detail;
                                    string extValue = r[c].ToString();

                                    PropertyInfo propertyInfo = bdd.GetType().GetProperty(extStr);
                                    if (propertyInfo != null)
                                    {
                                        propertyInfo.SetValue(bdd, extValue, null);
                                    }
                                }
                            }
                        }

                        myList.Add(bdd);
                    }
                    #endregion

                    #region Check data list

                    // Price is flagged only when it is non-empty and not numeric according to
                    // IsNumeric, so an empty price passes.
                    foreach (BranchDeviceDetail_Ex bdd in myList)
                    {
                        if (!String.IsNullOrEmpty(bdd._Price))
                        {
                            if (!bdd._Price.IsNumeric()) { bdd._ImportPriceValueError = true; }
                        }
                    }

                    // Store and device names are matched exactly against _Branches and _Devices. A
                    // match fills the ID; a miss sets the error flag and leaves the ID unset.
                    // Flagged rows are still returned.
                    foreach (BranchDeviceDetail_Ex bdd in myList)
                    {
                        if (_Branches.FirstOrDefault(i => i._Name == bdd._StoreName.ToString()) == null)
                        {
                            bdd._ImportStoreNameError = true;
                        }
                        else
                        {
                            bdd._BranchID = _Branches.FirstOrDefault(i => i._Name == bdd._StoreName.ToString())._ID;
                        }

                        if (_Devices.FirstOrDefault(i => i._Name == bdd._DeviceName.ToString()) == null)
                        {
                            bdd._ImportDeviceNameError = true;
                        }
                        else
                        {
                            bdd._DeviceID = _Devices.FirstOrDefault(i => i._Name == bdd._DeviceName.ToString())._ID;
                        }
                    }
                    #endregion

                    return myList;
                }
                else
                {
                    _ImportBdDetailsHasErrorMessage = true;
                    _ImportBdDetailsErrorMessage = "Read data has failed. Please try again.";
                    return null;
                }
            }
            catch
            {
                _ImportBdDetailsHasErrorMessage = true;
                _ImportBdDetailsErrorMessage = "Read data has failed. Please try again.";
                return null;
            }
            finally
            {
                // Runs on every return path, including the early error returns, so the reader and
                // the file stream are closed whenever they were opened.
                if (excelReader != null) { excelReader.Close(); }
                if (stream != null) { stream.Close(); }
            }
        }

        #endregion CheckBdDetailsImportData

        #region SaveBdDetailsImportData

        /// <summary>
        /// Sends every entry in the list, flagged or not, as one JSON payload with the environment
        /// and the user name. The result is the service's own bool, or false on any exception.
        /// </summary>
        public bool SaveImportBdDetailsData(List<BranchDeviceDetail_Ex> myList)
        {
            try
            {
                MyServices.MyServices ws = new MyServices.MyServices();
                BranchDeviceDetailImportJson _BranchDeviceDetailImportJson = new BranchDeviceDetailImportJson();

                _BranchDeviceDetailImportJson.Environment = _Environment;
                _BranchDeviceDetailImportJson.UserName = _User._UserName;

                foreach (BranchDeviceDetail_Ex o in myList)
                {
                    BranchDeviceDetailImport _BranchDeviceDetailImport = new BranchDeviceDetailImport(o);
                    _BranchDeviceDetailImportJson.List.Add(_BranchDeviceDetailImport);
                }

                string json = BriveTec.Helpers.JsonHelper.Serialize(_BranchDeviceDetailImportJson);
                bool status = ws.updateBranchDeviceDetailsFromImport(json);

                return status;
            }
            catch
            {
                return false;
            }
        }

        #endregion SaveBdDetailsImportData

        #region _ImportBdDetailsFinished

        public bool _ImportBdDetailsFinished
        {
            get
            {
                return _p_ImportBdDetailsFinished;
            }
            set
            {
                _p_ImportBdDetailsFinished = value;
                this.SendPropertyChanged("_ImportBdDetailsFinished");
            }
        }

        #endregion _ImportBdDetailsFinished

        #region _PricingLogResolving

        public bool _PricingLogResolving
        {
            get
            {
                return _p_PricingLogResolving;
            }
            set
            {
                _p_PricingLogResolving = value;
                this.SendPropertyChanged("_PricingLogResolving");
            }
        }

        #endregion _PricingLogResolving

        #region _SearchPriceLogStore
        
        /// <summary>
        /// Each price-log search setter also raises PropertyChanged for _SearchedPricingLogs, so
        /// bound views read the filtered list again.
        /// </summary>
        public string _SearchPriceLogStore
        {
            get
            {
                return _p_SearchPriceLogStore;
            }
            set
            {
                _p_SearchPriceLogStore = value;
                this.SendPropertyChanged("_SearchPriceLogStore");
                this.SendPropertyChanged("_SearchedPricingLogs");
            }
        }

        #endregion _SearchPriceLogStore

        #region _SearchPriceLogDevice
        
        public string _SearchPriceLogDevice
        {
            get
            {
                return _p_SearchPriceLogDevice;
            }
            set
            {
                _p_SearchPriceLogDevice = value;
                this.SendPropertyChanged("_SearchPriceLogDevice");
                this.SendPropertyChanged("_SearchedPricingLogs");
            }
        }

        #endregion _SearchPriceLogDevice

        #region _SearchPriceLogUser
        
        public string _SearchPriceLogUser
        {
            get
            {
                return _p_SearchPriceLogUser;
            }
            set
            {
                _p_SearchPriceLogUser = value;
                this.SendPropertyChanged("_SearchPriceLogUser");
                this.SendPropertyChanged("_SearchedPricingLogs");
            }
        }

        #endregion _SearchPriceLogUser

        #region _SearchPriceLogSource
        
        public string _SearchPriceLogSource
        {
            get
            {
                return _p_SearchPriceLogSource;
            }
            set
            {
                _p_SearchPriceLogSource = value;
                this.SendPropertyChanged("_SearchPriceLogSource");
                this.SendPropertyChanged("_SearchedPricingLogs");
            }
        }

        #endregion _SearchPriceLogSource

        #region _SearchPriceLogTimestamp
        
        public string _SearchPriceLogTimestamp
        {
            get
            {
                return _p_SearchPriceLogTimestamp;
            }
            set
            {
                _p_SearchPriceLogTimestamp = value;
                this.SendPropertyChanged("_SearchPriceLogTimestamp");
                this.SendPropertyChanged("_SearchedPricingLogs");
            }
        }

        #endregion _SearchPriceLogTimestamp

        #region _SearchPriceLogType
        
        public string _SearchPriceLogType
        {
            get
            {
                return _p_SearchPriceLogType;
            }
            set
            {
                _p_SearchPriceLogType = value;
                this.SendPropertyChanged("_SearchPriceLogType");
                this.SendPropertyChanged("_SearchedPricingLogs");
            }
        }

        #endregion _SearchPriceLogType

        #region _PricingLogs

        /// <summary>
        /// Replacing the log collection also refreshes _SearchedPricingLogs; adding to or removing
        /// from the existing collection raises no such notification here.
        /// </summary>
        public ObservableCollection<PricingLog_Ex> _PricingLogs
        {
            get
            {
                return _p_PricingLogs;
            }
            set
            {
                _p_PricingLogs = value;
                this.SendPropertyChanged("_PricingLogs");
                this.SendPropertyChanged("_SearchedPricingLogs");
            }
        }
        #endregion _PricingLogs

        #region _SearchedPricingLogs

        /// <summary>
        /// Rebuilt as a new collection on every read, so bound views see filter changes only
        /// through the notifications the setters raise.
        /// </summary>
        public ObservableCollection<PricingLog_Ex> _SearchedPricingLogs
        {
            get
            {
                if(_PricingLogs != null)
                {
                    // When every filter is null or blank, the result is a plain copy of all logs.
                    if (
                        (_SearchPriceLogStore ?? "").Trim() == "" && 
                        (_SearchPriceLogDevice ?? "").Trim() == "" && 
                        (_SearchPriceLogSource ?? "").Trim() == "" && 
                        (_SearchPriceLogUser ?? "").Trim() == "" && 
                        (_SearchPriceLogTimestamp ?? "").Trim() == "" && 
                        (_SearchPriceLogType ?? "").Trim() == ""
                       )
                    {
                        return new ObservableCollection<PricingLog_Ex>(_PricingLogs);
                    }
                    else
                    {
                        return new ObservableCollection<PricingLog_Ex>((_PricingLogs.ToList() ?? new System.Collections.Generic.List<PricingLog_Ex>()).FindAll(delegate (PricingLog_Ex c)
                        {
                            // Each field must contain its trimmed, upper-cased filter, and a blank
                            // filter matches any value because every string contains "". Example:
                            // a store filter of " north " becomes "NORTH" and keeps a log whose
                            // store name upper-cases to "NORTHGATE". Timestamp, source and type
                            // are compared as their ToString() text.
                            return  c._StoreName.ToString().ToUpper().Contains((_SearchPriceLogStore ?? "").Trim().ToUpper()) && 
                                    c._DeviceName.ToString().ToUpper().Contains((_SearchPriceLogDevice ?? "").Trim().ToUpper()) && 
                                    c._MySource.ToString().ToUpper().Contains((_SearchPriceLogSource ?? "").Trim().ToUpper()) && 
                                    c._UserName.ToString().ToUpper().Contains((_SearchPriceLogUser ?? "").Trim().ToUpper()) && 
                                    c._MyPriceType.ToString().ToUpper().Contains((_SearchPriceLogType ?? "").Trim().ToUpper()) && 
                                    c._MyTimestamp.ToString().ToUpper().Contains((_SearchPriceLogTimestamp ?? "").Trim().ToUpper());
                        }));                        
                    }
                }
                else
                {
                    return new ObservableCollection<PricingLog_Ex>();
                }
            }
        }

        #endregion _SearchedPricingLogs

        #region _ButlerSpLogResolving

        /// <summary>
        /// True while LoadButlerSpLogAsync is running; its finally block clears it.
        /// </summary>
        public bool _ButlerSpLogResolving
        {
            get
            {
                return _p_ButlerSpLogResolving;
            }
            set
            {
                _p_ButlerSpLogResolving = value;
                this.SendPropertyChanged("_ButlerSpLogResolving");
            }
        }

        #endregion _ButlerSpLogResolving

        #region _ButlerSpLogResolved

        public bool _ButlerSpLogResolved
        {
            get
            {
                return _p_ButlerSpLogResolved;
            }
            set
            {
                _p_ButlerSpLogResolved = value;
                this.SendPropertyChanged("_ButlerSpLogResolved");
            }
        }

        #endregion _ButlerSpLogResolved

        #region ButlerSpLog search

        /// <summary>
        /// Each store-plan log search setter also raises PropertyChanged for _SearchedButlerSpLogs,
        /// so bound views re-filter.
        /// </summary>
        public string _SearchButlerSpLogUser { get { return _p_SearchButlerSpLogUser; } set { _p_SearchButlerSpLogUser = value; this.SendPropertyChanged("_SearchButlerSpLogUser"); this.SendPropertyChanged("_SearchedButlerSpLogs"); } }
        private string _p_SearchButlerSpLogUser;
        public string _SearchButlerSpLogOperation { get { return _p_SearchButlerSpLogOperation; } set { _p_SearchButlerSpLogOperation = value; this.SendPropertyChanged("_SearchButlerSpLogOperation"); this.SendPropertyChanged("_SearchedButlerSpLogs"); } }
        private string _p_SearchButlerSpLogOperation;
        public string _SearchButlerSpLogStoreName { get { return _p_SearchButlerSpLogStoreName; } set { _p_SearchButlerSpLogStoreName = value; this.SendPropertyChanged("_SearchButlerSpLogStoreName"); this.SendPropertyChanged("_SearchedButlerSpLogs"); } }
        private string _p_SearchButlerSpLogStoreName;
        public string _SearchButlerSpLogSpot { get { return _p_SearchButlerSpLogSpot; } set { _p_SearchButlerSpLogSpot = value; this.SendPropertyChanged("_SearchButlerSpLogSpot"); this.SendPropertyChanged("_SearchedButlerSpLogs"); } }
        private string _p_SearchButlerSpLogSpot;
        public string _SearchButlerSpLogDeviceName { get { return _p_SearchButlerSpLogDeviceName; } set { _p_SearchButlerSpLogDeviceName = value; this.SendPropertyChanged("_SearchButlerSpLogDeviceName"); this.SendPropertyChanged("_SearchedButlerSpLogs"); } }
        private string _p_SearchButlerSpLogDeviceName;

        /// <summary>
        /// The logs whose user, operation, store, spot and device name each contain their search text,
        /// case-insensitive; an empty search text matches every log, a missing value only an empty text.
        /// </summary>
        public ObservableCollection<ButlerSpLog_Ex> _SearchedButlerSpLogs
        {
            get
            {
                // With no logs loaded, the getter returns an empty collection rather than null,
                // and each read builds a new collection.
                if (_ButlerSpLogs == null)
                    return new ObservableCollection<ButlerSpLog_Ex>();
                return new ObservableCollection<ButlerSpLog_Ex>(_ButlerSpLogs.Where(c =>
                    (c._UserName ?? "").ToUpper().Contains((_SearchButlerSpLogUser ?? "").Trim().ToUpper()) &&
                    (c._Operation ?? "").ToUpper().Contains((_SearchButlerSpLogOperation ?? "").Trim().ToUpper()) &&
                    (c._StoreName ?? "").ToUpper().Contains((_SearchButlerSpLogStoreName ?? "").Trim().ToUpper()) &&
                    (c._Spot ?? "").ToUpper().Contains((_SearchButlerSpLogSpot ?? "").Trim().ToUpper()) &&
                    (c._DeviceName ?? "").ToUpper().Contains((_SearchButlerSpLogDeviceName ?? "").Trim().ToUpper())));
            }
        }

        /// <summary>
        /// The store-plan changes the Butler app made in the selected country, newest first; failures are caught, and
        /// resolved is set even on failure.
        /// </summary>
        public async void LoadButlerSpLogAsync()
        {
            // The query runs on a thread-pool task that starts before the busy flag is set. A null
            // _SelectedCountry or country ID throws inside the task and is rethrown at the await,
            // where the empty catch swallows it and _ButlerSpLogs keeps its previous value.
            var loadTask = System.Threading.Tasks.Task<System.Collections.Generic.List<ButlerSpLog_Ex>>.Factory.StartNew(() =>
            {
                return ButlerSpLog_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value);
            });
            _ButlerSpLogResolving = true;
            try
            {
                var result = await loadTask;
                // The whole collection is replaced with the results, sorted newest first by
                // _Timestamp.
                _ButlerSpLogs = new ObservableCollection<ButlerSpLog_Ex>(result.OrderByDescending(i => i._Timestamp));
            }
            catch { }
            finally
            {
                // Because the method is async void, callers cannot await it; these two flags are
                // the only signal that loading has ended.
                _ButlerSpLogResolving = false;
                _ButlerSpLogResolved = true;
            }
        }

        #endregion ButlerSpLog search

    }
}

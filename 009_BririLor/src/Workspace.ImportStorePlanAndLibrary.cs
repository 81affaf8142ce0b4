/*
 * Drives two workspace features: importing a store plan from an .xls sheet, and managing a media
 * library kept as blobs in a storage container. The store plan import runs in order.
 * ReadStorePlanImportExcel loads and validates the sheet into _ImportStorePlanDataSet and the row
 * list. CheckData2Import sends that data set to BundleOperations and flags rows with problems.
 * ImportStorePlan then logs the run and starts the asynchronous import for the selected branches,
 * and its completion updates the active task. The library methods create folders marked by a
 * root.pme blob, upload or replace files through AzureStorageHelper, and delete folder trees
 * bottom-up, keeping anything still used by content or overlays.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage;
using Excel;
using System.IO;
using PersistentLib;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Windows;
using System.Linq;
using BririLor.Helpers;
using BririLor.BundleOperations;

using System.Security.Cryptography;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        #region import store plan

        /// <summary>
        /// Setting the category also notifies _ImportStorePlanStep1Summary, so a bound step-one
        /// summary reevaluates. CheckData2Import reads this category's _ID, so it must be set
        /// before checking.
        /// </summary>
        public Category_Ex _ImportStorePlanSelectedCategory
        {
            get { return _p_ImportStorePlanSelectedCategory; }
            set
            {
                _p_ImportStorePlanSelectedCategory = value;
                SendPropertyChanged("_ImportStorePlanSelectedCategory");
                SendPropertyChanged("_ImportStorePlanStep1Summary");
            }
        }

        public bool _LoadingImportSpExcelData
        {
            get { return _p_LoadingImportSpExcelData; }
            set { _p_LoadingImportSpExcelData = value; SendPropertyChanged("_LoadingImportSpExcelData"); }
        }

        /// <summary>
        /// Each change also notifies _ImportStorePlanSearchedStores, which is computed from this
        /// text, so the filtered store list refreshes as the text changes.
        /// </summary>
        public string _ImportStorePlanStoreNameSearch
        {
            get { return _p_ImportStorePlanStoreNameSearch; }
            set { _p_ImportStorePlanStoreNameSearch = value; SendPropertyChanged("_ImportStorePlanStoreNameSearch"); SendPropertyChanged("_ImportStorePlanSearchedStores"); }
        }

        /// <summary>
        /// Replacing the store list also notifies the filtered view that is derived from it.
        /// </summary>
        public ObservableCollection<Branch_Ex> _ImportStorePlanStores
        {
            get { return _p_ImportStorePlanStores; }
            set
            {
                _p_ImportStorePlanStores = value;
                SendPropertyChanged("_ImportStorePlanStores");
                SendPropertyChanged("_ImportStorePlanSearchedStores");
            }
        }
        /// <summary>
        /// Computed on every read instead of stored, and returns a new collection each time. A null
        /// or blank search gives a copy of all stores. Otherwise it keeps the stores whose _Name
        /// contains the trimmed search text, compared by upper-casing both sides, so search " ab "
        /// becomes "AB" and matches a store named "Cabin". A null store list yields an empty
        /// collection.
        /// </summary>
        public ObservableCollection<Branch_Ex> _ImportStorePlanSearchedStores
        {
            get
            {
                if (_ImportStorePlanStores != null)
                {
                    if ((_ImportStorePlanStoreNameSearch ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex>(_ImportStorePlanStores);
                    else
                        return new ObservableCollection<Branch_Ex>(
                        (_ImportStorePlanStores.ToList() ?? new List<Branch_Ex>()).FindAll(
                        c => c._Name.ToUpper().Contains((_ImportStorePlanStoreNameSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }
        }

        public bool _ImportingStorePlanGridEnable
        {
            get { return _p_ImportingStorePlanGridEnable; }
            set { _p_ImportingStorePlanGridEnable = value; SendPropertyChanged("_ImportingStorePlanGridEnable"); }
        }

        public bool _ImportingStorePlan
        {
            get { return _p_ImportingStorePlan; }
            set { _p_ImportingStorePlan = value; SendPropertyChanged("_ImportingStorePlan"); }
        }

        /// <summary>
        /// Starts the store plan import and returns its log entry at once, before the import
        /// finishes. Branch ids come from _Branches where _ImportStorePlanSelected is set, not from
        /// the filtered search view, so the selection state lives on the branch objects. Any
        /// exception on the way, from logging or from starting the call, yields null instead of a
        /// log.
        /// </summary>
        public BundleOperationsLog_Ex ImportStorePlan()
        {
            try
            {
                List<string> stores2import = new List<string>();
                foreach (Branch_Ex b in _Branches)
                {
                    if (b._ImportStorePlanSelected)
                    {
                        stores2import.Add(b._ID.ToString());
                    }
                }

                // The same id goes to the log, to the asynchronous import and, through the
                // lambda's closure, to the completion handler, which falls back to it when the
                // import reports an error or cancellation.
                Guid spid = Guid.NewGuid();

                //log to database
                BundleOperationsLog_Ex log =
                LogImportStorePlan(spid,
                    _User._ID.ToString(),
                    _SelectedCountry._ID.ToString(), stores2import);


                BundleOperations.BundleOperations bo = new BririLor.BundleOperations.BundleOperations();
                bo.ImportStorePlanCompleted += (sender, e) => bo_ImportStorePlanCompleted(spid, e);
                // _ImportStorePlanDataSet must already hold the sheet loaded by
                // ReadStorePlanImportExcel. The raw data set is sent, not the displayed row list.
                bo.ImportStorePlanAsync(_User._ID.ToString(), _SelectedCountry._ID.ToString(), stores2import.ToArray(), _ImportStorePlanDataSet, _Environment, spid);
                return log;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// Completion callback bound to one import by the lambda in ImportStorePlan. Any exception
        /// while updating the task list is swallowed, so it never leaves the callback.
        /// </summary>
        void bo_ImportStorePlanCompleted(Guid logID, ImportStorePlanCompletedEventArgs e)
        {
            try
            {
                // A failed or cancelled import has no result: its task is read by the id it was
                // started with, so the list shows what its log entry holds.
                ChangeActiveTaskState(e.Error == null && !e.Cancelled ? e.Result : logID);
            }
            catch
            {
            }
        }



        public List<string> _Files2Import
        {
            get { return _p_Files2Import; }
            set { _p_Files2Import = value; SendPropertyChanged("_Files2Import"); }
        }

        public string _ErrorImportFile
        {
            get { return _p_ErrorImportFile; }
            set { _p_ErrorImportFile = value; SendPropertyChanged("_ErrorImportFile"); }
        }
        public string _ImportSpErrorMessage
        {
            get { return _p_ImportSpErrorMessage; }
            set { _p_ImportSpErrorMessage = value; SendPropertyChanged("_ImportSpErrorMessage"); }
        }
        /// <summary>
        /// Set to true together with _ImportSpErrorMessage on the failure paths of
        /// ReadStorePlanImportExcel and CheckData2Import. Neither method sets it back to false on
        /// success.
        /// </summary>
        public bool _ImportSpHasErrorMessage
        {
            get { return _p_ImportSpHasErrorMessage; }
            set { _p_ImportSpHasErrorMessage = value; SendPropertyChanged("_ImportSpHasErrorMessage"); }
        }

        public string _ImportSpProgressTxt
        {
            get { return _p_ImportSpProgressTxt; }
            set { _p_ImportSpProgressTxt = value; SendPropertyChanged("_ImportSpProgressTxt"); }
        }

        public string _ImportSpProgressPerc
        {
            get { return _p_ImportSpProgressPerc; }
            set { _p_ImportSpProgressPerc = value; SendPropertyChanged("_ImportSpProgressPerc"); }
        }
        public int _ImportSpProgress
        {
            get { return _p_ImportSpProgress; }
            set { _p_ImportSpProgress = value; SendPropertyChanged("_ImportSpProgress"); }
        }
        /// <summary>
        /// Also notifies the step-one summary. ReadStorePlanImportExcel sets this to the bare file
        /// name before any validation, so it changes even when the read then fails.
        /// </summary>
        public string _SelectedFileToImportStorePlan
        {
            get { return _p_SelectedFileToImportStorePlan; }
            set { _p_SelectedFileToImportStorePlan = value; SendPropertyChanged("_SelectedFileToImportStorePlan"); SendPropertyChanged("_ImportStorePlanStep1Summary"); }
        }
        /// <summary>
        /// Loads the first worksheet of an Excel 97-2003 file into _ImportStorePlanDataSet and the
        /// row list, and returns true on success. Both are cleared first, so a failed read leaves
        /// no data from an earlier file. Only a path whose text after the last dot is exactly "xls"
        /// opens a reader; any other extension leaves the reader null and ends with the
        /// read-failure message. _ErrorImportFile is set for header and read failures, but not for
        /// a locked file or an unexpected exception.
        /// </summary>
        public bool ReadStorePlanImportExcel(string filepath)
        {
            FileStream fs = null;
            IExcelDataReader excelReader = null;
            try
            {
                _ImportStorePlanDataList = new ObservableCollection<ImportSpRow>();
                _ImportStorePlanDataSet = null;
                List<ImportSpRow> temp = new List<ImportSpRow>();
                string filename = System.IO.Path.GetFileName(filepath);
                _SelectedFileToImportStorePlan = filename;
                if (filepath.Split('.').Last() == "xls")//excel 2003 use this
                {
                    try
                    {
                        // Any exception while opening the file or creating the binary reader, such
                        // as the file being held by another program, is reported as file in use.
                        fs = File.Open(filepath, FileMode.Open, FileAccess.Read);
                        excelReader = ExcelReaderFactory.CreateBinaryReader(fs);
                    }
                    catch (Exception)
                    {
                        _ImportSpHasErrorMessage = true;
                        _ImportSpErrorMessage = "File in use. Please close the file and try again.";
                        return false;
                    }
                }
                //1. Reading Excel file


                if (excelReader != null)
                {
                    // The first row becomes the column names, so the header text is what gets
                    // validated below, and data rows start at the second row of the sheet.
                    excelReader.IsFirstRowAsColumnNames = true;
                    DataSet result = excelReader.AsDataSet();
                    string col1 = result.Tables[0].Columns[0].ColumnName;
                    string col2 = result.Tables[0].Columns[1].ColumnName;
                    string col3 = result.Tables[0].Columns[2].ColumnName;
                    string col4 = result.Tables[0].Columns[3].ColumnName;
                    // The first four headers must read exactly Spot, No, IsPaired, Device in that
                    // order, as given by the ImportSpColumn enum names. A sheet with fewer than
                    // four columns throws at the column reads above and lands in the general
                    // failure catch.
                    if (col1 != ImportSpColumn.Spot.ToString() |
                        col2 != ImportSpColumn.No.ToString() |
                        col3 != ImportSpColumn.IsPaired.ToString() |
                        col4 != ImportSpColumn.Device.ToString())
                    {
                        _ErrorImportFile = filename;
                        _ImportSpHasErrorMessage = true;
                        _ImportSpErrorMessage = "Invalid columns. Please check column headers of your file.";
                        return false;
                    }
                    List<ImportSpRow> cd = result.Tables[0].ImportSpDataSetToList<ImportSpRow>();
                    // Rows with all four fields blank are dropped, so empty sheet rows don't
                    // appear. A row with any field filled is kept.
                    cd.RemoveAll(item => item._Spot == "" && item._No == "" && item._Device == "" && item._IsPaired == "");
                    // Numbers the remaining rows from 1 in list order after the removal, so _Index
                    // counts displayed rows rather than sheet rows.
                    foreach (var i in cd)
                    {
                        i._Index = cd.IndexOf(i) + 1;
                    }
                    _ImportStorePlanDataList = new ObservableCollection<ImportSpRow>(cd);
                    // The data set kept here is the unfiltered one, so blank rows removed from the
                    // list above are still in what CheckData2Import and ImportStorePlan send on.
                    _ImportStorePlanDataSet = result;
                    return true;
                }
                _ErrorImportFile = filename;
                _ImportSpHasErrorMessage = true;
                _ImportSpErrorMessage = "Failed to read file data. Please try again.";
                return false;
            }
            catch (Exception)
            {
                _ImportSpHasErrorMessage = true;
                _ImportSpErrorMessage = "Failed to import Store Plan. Please try again.";
                return false;
            }
            finally
            {
                // Disposed in finally, so the file is released on every return path, including the
                // early error returns inside the try.
                if (excelReader != null) excelReader.Dispose();
                if (fs != null) fs.Dispose();
            }
        }

        public System.Data.DataSet _ImportStorePlanDataSet
        {
            get { return _p_ImportStorePlanDataSet; }
            set { _p_ImportStorePlanDataSet = value; SendPropertyChanged("_ImportStorePlanDataSet"); }
        }

        public ObservableCollection<ImportSpRow> _ImportStorePlanDataList
        {
            get { return _p_ImportStorePlanDataList; }
            set { _p_ImportStorePlanDataList = value; SendPropertyChanged("_ImportStorePlanDataList"); }
        }

        /// <summary>
        /// Checks the loaded sheet against the selected country and category through
        /// CheckImportStorePlanData and returns its first six string arrays as lists, in the same
        /// order. Arrays 1 to 5 are also matched against each row's fields to set the row error
        /// flags. _SelectedCountry, _ImportStorePlanSelectedCategory and _ImportStorePlanDataSet
        /// must be set. A missing one, or fewer than six arrays, throws into the catch, which sets
        /// the error message and returns null.
        /// </summary>
        public List<List<string>> CheckData2Import()
        {
            try
            {
                List<ImportSpRow> cd = new List<ImportSpRow>();
                BririLor.BundleOperations.BundleOperations BO = new BririLor.BundleOperations.BundleOperations();
                List<string[]> importCheck = BO.CheckImportStorePlanData(
                    _SelectedCountry._ID.ToString(),
                    _ImportStorePlanSelectedCategory._ID.ToString(),
                    _ImportStorePlanDataSet, _Environment).ToList();
                List<List<string>> datas2Import = new List<List<string>>();
                datas2Import.Add(importCheck[0].ToList());
                datas2Import.Add(importCheck[1].ToList());
                datas2Import.Add(importCheck[2].ToList());
                datas2Import.Add(importCheck[3].ToList());
                datas2Import.Add(importCheck[4].ToList());
                datas2Import.Add(importCheck[5].ToList());
                // Rows are rebuilt from the data set without the blank-row removal done when
                // reading. A sheet with blank rows therefore gets different _Index numbers here,
                // and this list replaces the one shown after reading.
                List<ImportSpRow> cd2 = _ImportStorePlanDataSet.Tables[0].ImportSpDataSetToList<ImportSpRow>();
                foreach (var i in cd2)
                {
                    i._Index = cd2.IndexOf(i) + 1;
                    // A row is flagged when its value appears anywhere in the matching array, so
                    // every row sharing that value is flagged too. Spot is looked up in arrays 1,
                    // 3 and 5, Device in array 2, and No in array 4.
                    if (importCheck[1].Contains(i._Spot)) { i._SpotError = true; }
                    if (importCheck[2].Contains(i._Device)) { i._DeviceError = true; }
                    if (importCheck[3].Contains(i._Spot)) { i._NoError = true; }
                    if (importCheck[4].Contains(i._No)) { i._IsPairedError = true; }
                    if (importCheck[5].Contains(i._Spot)) { i._NoError = true; }
                }
                _ImportStorePlanDataList = new ObservableCollection<ImportSpRow>(cd2);
                return datas2Import;

            }
            catch (Exception)
            {
                _ImportSpHasErrorMessage = true;
                _ImportSpErrorMessage = "Failed to import Store Plan. Please try again.";
                return null;
            }
        }

        #endregion
        /// <summary>
        /// Step number of the store plan import. The backing field starts at 1.
        /// </summary>
        public int _ImportStorePlanActiveStep { get { return _p_ImportStorePlanActiveStep; } set { _p_ImportStorePlanActiveStep = value; SendPropertyChanged("_ImportStorePlanActiveStep"); } }
        private int _p_ImportStorePlanActiveStep = 1;
        #region library
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            set { _p_Library = value; SendPropertyChanged("_Library"); }
        }
        /// <summary>
        /// Lazily defaults to the first item of _Library the first time it is read while the
        /// library is non-empty. This default is cached without a change notification, and
        /// replacing _Library later does not reset it.
        /// </summary>
        public LibraryMedia_Ex _LibraryRootItem
        {
            get
            {
                if (_p_LibraryRootItem == null && _Library != null && _Library.Count > 0)
                {
                    _p_LibraryRootItem = _Library.First();
                }
                return _p_LibraryRootItem;
            }
            set { _p_LibraryRootItem = value; SendPropertyChanged("_LibraryRootItem"); }
        }
        public LibraryMedia_Ex _LibraryHoveredItem
        {
            get { return _p_LibraryHoveredItem; }
            set
            {
                _p_LibraryHoveredItem = value; SendPropertyChanged("_LibraryHoveredItem");
            }
        }
        public string _NewFolderName
        {
            get { return _p_NewFolderName; }
            set { _p_NewFolderName = value; SendPropertyChanged("_NewFolderName"); }
        }

        public bool _SavingNewFolder
        {
            get { return _p_SavingNewFolder; }
            set { _p_SavingNewFolder = value; SendPropertyChanged("_SavingNewFolder"); }
        }

        /// <summary>
        /// Because of libRootFirstTime, the first assignment only stores the item and notifies.
        /// Every later non-null selection also gets _ContentTab set from the current content tab
        /// and has its _Files notification raised, so bindings on its files read them again.
        /// </summary>
        public LibraryMedia_Ex _LibrarySelectedItem
        {
            get { return _p_LibrarySelectedItem; }
            set
            {
                _p_LibrarySelectedItem = value; SendPropertyChanged("_LibrarySelectedItem");
                if (_p_LibrarySelectedItem != null && !libRootFirstTime)
                {
                    _p_LibrarySelectedItem._ContentTab = _p_ContentWhatSelectedTab;
                    _p_LibrarySelectedItem.SendPropertyChanged("_Files");
                }
                // The flag is cleared on the first set even when the value is null, so exactly one
                // assignment skips the tab update.
                if (libRootFirstTime) libRootFirstTime = false;
            }
        }
        /// <summary>
        /// The getter recomputes the value from whether _LibrarySelectedItem is non-null and
        /// overwrites whatever the setter stored. Setting it only raises the notification that
        /// makes bindings read it again.
        /// </summary>
        public bool _HasSelectFolder
        {
            get
            {
                if (_LibrarySelectedItem != null)
                {
                    _p_HasSelectFolder = true;
                }
                else
                {
                    _p_HasSelectFolder = false;
                }
                return _p_HasSelectFolder;
            }
            set
            {
                _p_HasSelectFolder = value;
                SendPropertyChanged("_HasSelectFolder");
            }
        }

        public LibraryMedia_Ex _LibrarySelectedParent
        {
            get { return _p_LibrarySelectedParent; }
            set
            {
                _p_LibrarySelectedParent = value; SendPropertyChanged("_LibrarySelectedParent");
            }
        }
        public bool _Uploading
        {
            get { return _p_Uploading; }
            set { _p_Uploading = value; SendPropertyChanged("_Uploading"); }
        }
        /// <summary>
        /// Maps a tab index to a name and stores it in _ContentWhatSelectedTab: 0 Label, 1 Offer, 2
        /// Video, 3 Html, 4 Sound, 6 Overlay. Any other index, 5 included, leaves the current value
        /// unchanged.
        /// </summary>
        public void setSelectedMediaType(int index)
        {
            if (index == 0)
            {
                _ContentWhatSelectedTab = "Label";
            }
            else if (index == 1)
            {
                _ContentWhatSelectedTab = "Offer";
            }
            else if (index == 2)
            {
                _ContentWhatSelectedTab = "Video";
            }
            else if (index == 3)
            {
                _ContentWhatSelectedTab = "Html";
            }
            else if (index == 4)
            {
                _ContentWhatSelectedTab = "Sound";
            }
            else if (index == 6)
            {
                _ContentWhatSelectedTab = "Overlay";
            }
        }
        /// <summary>
        /// Same mapping as setSelectedMediaType, but without storing it. Indexes outside the
        /// mapping, 5 included, return an empty string.
        /// </summary>
        public string getSelectedMediaType(int index)
        {
            if (index == 0)
            {
                return "Label";
            }
            else if (index == 1)
            {
                return "Offer";
            }
            else if (index == 2)
            {
                return "Video";
            }
            else if (index == 3)
            {
                return "Html";
            }
            else if (index == 4)
            {
                return "Sound";
            }
            else if (index == 6)
            {
                return "Overlay";
            }
            else return "";
        }
        /// <summary>
        /// Builds the library item for a new child folder of parent, named by the trimmed
        /// _NewFolderName. It creates the folder in storage by uploading a root.pme blob whose
        /// content is the folder name in UTF-8. The item is returned, not added to parent, and any
        /// exception returns null.
        /// </summary>
        public LibraryMedia_Ex CreateFolder(LibraryMedia_Ex parent)
        {
            try
            {
                LibraryMedia_Ex lib = new LibraryMedia_Ex();
                lib._ContainerName = _Company._ContainerName;
                // Blob names are relative to the container, so the container name and its slash
                // are removed from parent._Path. With container "media", parent path
                // "media/images/" and name " Logos ", the directory is "images/Logos/", _Path is
                // "media/images/Logos/" and the marker blob is "images/Logos/root.pme".
                lib._MyDirectory = _Container.GetDirectoryReference(parent._Path.Replace(_Container.Name + "/", "") + _NewFolderName.Trim() + "/");
                lib._Parent = parent;
                lib._Path = parent._Path + _NewFolderName.Trim() + "/";
                lib._IsFile = false;

                // save metadata to a text file called root.pme
                string blob = parent._Path.Replace(_Container.Name + "/", "") + _NewFolderName.Trim() + "/" + "root.pme";
                CloudBlockBlob bl = _Container.GetBlockBlobReference(blob);
                byte[] byteArray = Encoding.UTF8.GetBytes(_NewFolderName.Trim());
                using (MemoryStream ms = new MemoryStream(byteArray))
                {
                    bl.UploadFromStream(ms);
                }

                // add overlay metadata to the folder
                if (parent._OverlayRootFolderPath != null)
                {
                    // The metadata is written after the upload, because SetMetadata updates a blob
                    // that already exists. It marks the new folder as a plain folder inside the
                    // overlay tree, not as its root.
                    bl.Metadata[OverlayMetaData.IsOverlayFolder.ToString()] = false.ToString();
                    bl.Metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] = parent._OverlayRootFolderPath;
                    bl.SetMetadata();

                    // update the folder to indicate that something under the overlay folder structure has been updated
                    UpdateOverlayTimestamps(parent._OverlayRootFolderPath);
                }


                // The marker blob is wrapped as the folder's hidden item. DeleteFolderRecursive
                // deletes this blob to remove the folder, and treats a folder without a hidden
                // item as having nothing to delete.
                LibraryMedia_Ex hiddenFolder = new LibraryMedia_Ex();
                hiddenFolder._MyBlob = bl;

                // The new folder inherits the parent's overlay root path, which is null outside
                // overlays, and is never an overlay root itself.
                lib._IsOverlayRootFolder = false;
                lib._OverlayRootFolderPath = parent._OverlayRootFolderPath;

                hiddenFolder._Parent = lib;
                hiddenFolder._ContainerName = _Company._ContainerName;
                lib._HiddenFolderBlob = hiddenFolder;
                return lib;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// Uploads new files and replaces existing files of parent that have the same name. It
        /// returns two lists: first the files that failed, then the originals left unchanged
        /// because content uses them.
        /// </summary>
        public List<List<LibraryMedia_Ex>> UploadFiles(LibraryMedia_Ex parent, List<LibraryMedia_Ex> newfiles, List<LibraryMedia_Ex> replaceFiles)
        {
            List<List<LibraryMedia_Ex>> ret = new List<List<LibraryMedia_Ex>>();
            List<LibraryMedia_Ex> failed = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> usedinContent = new List<LibraryMedia_Ex>();
            //1. Replace files
            foreach (LibraryMedia_Ex rfile in replaceFiles)
            {
                // A replacement is matched to an existing file of parent by exact name. With no
                // match it is skipped and counted neither as failed nor as used.
                LibraryMedia_Ex origfile =
                (from i in parent._Files
                 where i._Name == rfile._Name
                 select i).FirstOrDefault();
                if (origfile != null)
                {
                    // Three outcomes are handled: Yes defers the file, No replaces it, and any
                    // other value records it as failed without touching storage.
                    FileUsed fu = FileUsedInContent(origfile);
                    if (fu == FileUsed.Yes)
                    {
                        //if it is used in contents: need user path: this is in tab control
                        usedinContent.Add(origfile);
                    }
                    else if (fu == FileUsed.No)
                    {
                        bool found = ReplaceFileWithNew(rfile, origfile);
                        if (!found)
                            failed.Add(origfile);
                    }
                    else
                    {
                        failed.Add(origfile);
                    }
                }
            }

            //2. Add new files
            foreach (LibraryMedia_Ex file in newfiles)
            {
                bool uploaded = UploadFile(parent, file);
                if (!uploaded)
                {
                    failed.Add(file);
                }
            }

            // Overlay timestamps are refreshed when not every file ended up in failed. Skipped and
            // in-use replacements count as not failed, so with 2 new files and 1 replacement where
            // only one upload fails, 3 != 1 and the refresh runs. Only the first new file and the
            // first replacement whose parent lies in an overlay name the root paths that get
            // refreshed.
            if (newfiles.Count + replaceFiles.Count != failed.Count)
            {
                LibraryMedia_Ex newInOverlay = newfiles.Find(i => i._Parent._OverlayRootFolderPath != null);
                LibraryMedia_Ex replaceInOverlay = replaceFiles.Find(i => i._Parent._OverlayRootFolderPath != null);
                if (newInOverlay != null)
                {
                    UpdateOverlayTimestamps(newInOverlay._Parent._OverlayRootFolderPath);
                }
                if (replaceInOverlay != null)
                {
                    UpdateOverlayTimestamps(replaceInOverlay._Parent._OverlayRootFolderPath);
                }
            }


            ret.Add(failed);
            ret.Add(usedinContent);
            return ret;
        }

        /// <summary>
        /// Uploads one file's local path to its storage path in the company container and reports
        /// whether it succeeded. Each call parses the storage connection, builds a client and calls
        /// CreateSharedAccessPolicy with a policy named after the container before uploading. The
        /// upload counts only if the helper returns true and the file was not cancelled in the
        /// meantime. _Uploading is cleared and notified on every path, while _IsNew is cleared only
        /// on success.
        /// </summary>
        public bool UploadFile(LibraryMedia_Ex parent, LibraryMedia_Ex file)
        {
            try
            {
                AzureStorageHelper azure = new AzureStorageHelper();
                // create policy for the container
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                CloudBlobClient cloudBlobStorage = storageAccount.CreateCloudBlobClient();
                CloudBlobContainer container = cloudBlobStorage.GetContainerReference(_Company._ContainerName);
                string policyname = _Company._ContainerName;
                azure.CreateSharedAccessPolicy(cloudBlobStorage, container, policyname);
                if (azure.UploadFile(container, _Company._ContainerName, file._StoragePath, file._LocalPath, file, false) && !file._CancelingUpload)
                {
                    file._Uploading = false;
                    file.SendPropertyChanged("_Uploading");
                    file._IsNew = false;
                    return true;
                }
                file._Uploading = false;
                file.SendPropertyChanged("_Uploading");
                return false;
            }
            catch (Exception)
            {
                file._Uploading = false;
                file.SendPropertyChanged("_Uploading");
                return false;
            }
        }
        #region "used by simple upload"
        /// <summary>
        /// Returns the SHA-1 digest of the file's bytes as Base64. The 20-byte digest always gives
        /// a 28-character string.
        /// </summary>
        public string GetHash(string file)
        {
            using (FileStream fs = File.OpenRead(file))
                using (HashAlgorithm algo = new SHA1Managed())
                {
                    byte[] hash = algo.ComputeHash(fs);
                    return Convert.ToBase64String(hash);
                }
        }
        /// <summary>
        /// Reads the whole file into a buffer sized to the file length, using a single Read call.
        /// </summary>
        public byte[] ReadFileBytes(string filepath)
        {
            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                byte[] bytData = new byte[fs.Length];
                fs.Read(bytData, 0, (int)fs.Length);
                return bytData;
            }
        }
        #endregion
        /// <summary>
        /// Overwrites the blob at the existing file's storage path with the new file's local
        /// content, passing true where UploadFile passes false, so the library entry keeps its name
        /// and path. On success the existing entry takes the new hash and size. An HTML entry also
        /// drops its cached page and start-page flag, so they are not reused from the old content.
        /// </summary>
        public bool ReplaceFileWithNew(LibraryMedia_Ex file, LibraryMedia_Ex oldfile)
        {
            string oldsize = ""; string oldhash = "";
            try
            {
                string newpath = file._StoragePath;
                string oldpath = oldfile._StoragePath;
                oldsize = oldfile._Size; oldhash = oldfile._Hash;
                AzureStorageHelper azure = new AzureStorageHelper();
                // create policy for the container
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                CloudBlobClient cloudBlobStorage = storageAccount.CreateCloudBlobClient();
                CloudBlobContainer container = cloudBlobStorage.GetContainerReference(_Company._ContainerName);
                string policyname = _Company._ContainerName;
                azure.CreateSharedAccessPolicy(cloudBlobStorage, container, policyname);
                bool found = azure.UploadFile(container, _Company._ContainerName, oldpath, file._LocalPath, file, true);
                if (found)
                {
                    oldfile._Hash = file._Hash;
                    oldfile._Size = file._Size;
                    if (oldfile._IsHtml) { oldfile._HtmlPage = null; oldfile._HasStartPage = false; }
                    return true;
                }
                return false;
            }
            catch
            {
                // Restores the hash and size captured before the attempt, so the entry keeps its
                // earlier values after an exception.
                oldfile._Hash = oldhash;
                oldfile._Size = oldsize;
                return false;
            }
        }




        /// <summary>
        /// Deletes a folder tree and returns three lists: files that failed, files kept because
        /// content uses them, and overlay root folders skipped because overlays still reference
        /// them.
        /// </summary>
        public List<List<LibraryMedia_Ex>> DeleteFolder(LibraryMedia_Ex folder)
        {
            List<List<LibraryMedia_Ex>> listret = new List<List<LibraryMedia_Ex>>();
            List<LibraryMedia_Ex> failed = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> usedinContent = new List<LibraryMedia_Ex>();
            var overlayRootPaths = new List<string>();
            var usedOverlayFolders = new List<LibraryMedia_Ex>();
            DeleteFolderRecursive(folder, folder, failed, usedinContent, overlayRootPaths, usedOverlayFolders);

            // perform overlay timestamp updates at the end to minimize metadata updates of the root overlay folder
            foreach (var r in overlayRootPaths)
                UpdateOverlayTimestamps(r);

            listret.Add(failed);
            listret.Add(usedinContent);
            listret.Add(usedOverlayFolders);
            return listret;
        }
        /// <summary>
        /// Handles the folder's files first, then its subfolders, then the folder itself, recording
        /// outcomes in lists shared across the whole recursion. rootDeleteFolder stays the top
        /// folder of the original call and bounds the ancestor walks below. Items are marked
        /// _Working while processed, a removed item ends with _Deleted set, and a file whose delete
        /// call fails has _Working cleared.
        /// </summary>
        public void DeleteFolderRecursive(LibraryMedia_Ex rootDeleteFolder, LibraryMedia_Ex folder,
            List<LibraryMedia_Ex> failed, List<LibraryMedia_Ex> usedinContent,
            List<string> overlayRootPaths, List<LibraryMedia_Ex> usedOverlayFolders)
        {
            folder._Working = true;

            // track all root overlay folders used by homescreen configurations if deletion is attempted
            if (folder._OverlayRootFolderPath != null &&
                overlayRootPaths.Find(i => i == folder._OverlayRootFolderPath) == null &&
                folder._IsOverlayRootFolder == true)
            {
                // Each overlay root path is recorded once, for the timestamp refresh in
                // DeleteFolder, before it is known whether anything will be deleted.
                overlayRootPaths.Add(folder._OverlayRootFolderPath);

                List<CntOverlay_Ex> overlaysUsingRootPath
                    = CntOverlay_Ex.FindByPath(_SqlFactory,
                      folder._OverlayRootFolderPath);
                // The folder is listed as in use when any overlay is found for its root path, with
                // at most one folder listed per path.
                if (overlaysUsingRootPath != null &&
                    overlaysUsingRootPath.Count() > 0 &&
                    usedOverlayFolders.Find(i => i._OverlayRootFolderPath == folder._OverlayRootFolderPath) == null)
                    usedOverlayFolders.Add(folder);
            }

            // start processing deletion only if this folder and its subfolders don't use overlay root paths that are in use
            if (usedOverlayFolders.Find(i => i._OverlayRootFolderPath == folder._OverlayRootFolderPath) == null)
            {
                // The check above never matches a folder with a null overlay path, because every
                // folder in usedOverlayFolders has a path, so folders outside overlays are always
                // processed. An overlay root that is in use skips its whole subtree.
                foreach (LibraryMedia_Ex file in folder._Files)
                {
                    file._Command = Command.Deleting;
                    file._Working = true;
                    bool success = false;
                    FileUsed fu = FileUsedInContent(file);
                    if (fu == FileUsed.No)
                    {
                        success = DeleteLibraryItem(file);

                        if (success)
                        {
                            file._Deleted = true;
                        }
                        else
                        {
                            failed.Add(file);
                            file._Working = false;
                        }
                    }
                    else if (fu == FileUsed.Yes)
                    {
                        usedinContent.Add(file);
                    }
                    else
                    {
                        failed.Add(file);
                    }
                }

                // Children are handled before this folder's own decision, so their used and failed
                // files are already in the shared lists when that decision is made.
                foreach (LibraryMedia_Ex child in folder._Folders)
                {
                    DeleteFolderRecursive(rootDeleteFolder, child, failed, usedinContent, overlayRootPaths, usedOverlayFolders);
                }

                bool DeleteFolderBlob = false;
                // When nothing in the run so far is used or failed, the folder goes once its
                // marker blob is deleted. DeleteIfExists returns false for a missing blob, which
                // keeps the folder, while a folder with no hidden item counts as removed.
                if ((usedinContent == null || (usedinContent != null && usedinContent.Count == 0)) &&
                    (failed == null || (failed != null && failed.Count == 0)))
                {
                    if (folder._HiddenFolderBlob != null && folder._HiddenFolderBlob._MyBlob != null && folder._HiddenFolderBlob._MyBlob.DeleteIfExists())
                    {
                        DeleteFolderBlob = true;
                    }
                    else if (folder._HiddenFolderBlob == null)
                    {
                        DeleteFolderBlob = true;
                    }
                }
                else
                {
                    // Otherwise the folder is considered only when none of the used or failed
                    // files recorded so far sit directly in it.
                    if (usedinContent != null &&
                    usedinContent.FirstOrDefault(i => i._Parent == folder) == null &&
                    (failed != null && failed.FirstOrDefault(i => i._Parent == folder) == null))
                    {
                        // trace all the folders that are/not to be deleted based on recursion
                        // we only want to delete folders that are in a leaf node path
                        bool DeleteOkay = true;

                        // search the tree for all files used in content and recursively backtrack to each child folder
                        // if the actual folder for which we are attempting to delete is found in a ancestral path, the
                        // folder should NOT be deleted and the marked used files should "work" on "deleted" state.
                        if (usedinContent != null)
                        {
                            LibraryMedia_Ex lm2 = null;
                            // Each walk starts at the file's parent and moves up before comparing.
                            // In a tree R > A > B with a used file in B, the direct check above
                            // already rules out B. For A the walk goes B then A and stops the
                            // deletion. For a sibling C of A the walk goes B, A, R and ends
                            // without meeting C, so C can still be deleted. R is met when the walk
                            // reaches it, so the root is kept too.
                            foreach (LibraryMedia_Ex fileUsed in usedinContent)
                            {
                                lm2 = fileUsed._Parent;
                                while (lm2 != rootDeleteFolder)
                                {
                                    lm2 = lm2._Parent;
                                    if (lm2 == folder)
                                    {
                                        DeleteOkay = false;
                                        break;
                                    }
                                }
                            }
                        }

                        // search the tree for all files that failed (may not even have been deleted) and recursively
                        // backtrack to each child folder. If the actual folder for which we are attempting to delete
                        // is found in a ancestral path, the folder should NOT be deleted.
                        if (failed != null)
                        {
                            LibraryMedia_Ex lm2 = null;
                            // Same walk for the failed list. A failed entry can be a file whose
                            // usage check gave neither Yes nor No, which was never deleted at all.
                            foreach (LibraryMedia_Ex fileUsed in failed)
                            {
                                lm2 = fileUsed._Parent;
                                while (lm2 != rootDeleteFolder)
                                {
                                    lm2 = lm2._Parent;
                                    if (lm2 == folder)
                                    {
                                        DeleteOkay = false;
                                        break;
                                    }
                                }
                            }

                        }

                        // delete the folder IF the folder did NOT appear in the used files and failed list
                        if (DeleteOkay)
                        {
                            if (folder._HiddenFolderBlob != null && folder._HiddenFolderBlob._MyBlob != null && folder._HiddenFolderBlob._MyBlob.DeleteIfExists())
                            {
                                DeleteFolderBlob = true;
                            }
                            else if (folder._HiddenFolderBlob == null)
                            {
                                DeleteFolderBlob = true;
                            }
                        }
                    }
                }

                // The folder is marked deleted only when every file in it has _Deleted set and its
                // marker blob is gone. Otherwise its _Working flag is cleared.
                if (folder._Files.FirstOrDefault(i => i._Deleted == false) == null && DeleteFolderBlob)
                    folder._Deleted = true;
                else
                    folder._Working = false;
            }
            else
            {
                // A folder whose overlay root is listed as in use is left with its files and
                // subfolders untouched, and only its _Working flag is reset.
                folder._Working = false;
            }
        }
    }
    #endregion


}

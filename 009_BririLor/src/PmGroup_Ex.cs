/*
 * Maps rows of the PmGroup table to PmGroup_Ex objects and adds bindable state on top of the base
 * class. Static finders create a blank instance, give it the ISqlFactory and any key value, then
 * pass a SQL string, a parameter builder bound to that instance and ReadReader_ALL to the base
 * SelectList or SelectSingleRow. Update and Delete raise before and after events around the base
 * calls with the ID predicate. The group's items load lazily, or on a worker task, into _MyItems,
 * and _ItemsCount and _MySearchedItems are derived from it. ImportData reads an .xls sheet,
 * matches each cell to a store or device by code or name, inserts the new group items and
 * publishes progress through the import properties.
 */
using PersistentLib;
using Excel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace BririLor
{
    [System.Serializable]
    public class PmGroup_Ex : PmGroup
    {

        #region "ExtendedStoredProcedures/Event"

        private bool _p_Deleting;

        /// <summary>
        /// Cached result for _IsDeviceGroup; the getter recomputes it from _Type on every read, so
        /// a value given to the setter is replaced on the next get.
        /// </summary>
        private bool _p_IsDeviceGroup;

        /// <summary>
        /// Null until _MyItems is first read with a saved _ID, or until LoadMyItemsAsync or
        /// ImportData assigns it.
        /// </summary>
        private ObservableCollection<GroupItem_Ex> _p_MyItems;

        /// <summary>
        /// Last count taken from _MyItems; it is returned unchanged while _MyItems is null.
        /// </summary>
        private int _p_ItemsCount = 0;

        private bool _p_ResolvingItems;

        /// <summary>
        /// Built once from _Name and _Type on the first read of _Title and not rebuilt when those
        /// change.
        /// </summary>
        private string _p_Title;

        /// <summary>
        /// Empty by default, so _MySearchedItems starts out returning every item in name order.
        /// </summary>
        private string _p_GroupItemNameSearch = "";

        /// <summary>
        /// Import state written by ImportData on whatever thread runs it; each setter raises a
        /// change notice.
        /// </summary>
        private bool _p_ImportingGroupData;

        private string _p_ImportProgressPerc;

        private int _p_ImportProgress = 0;

        private string _p_ImportProgressTxt;

        /// <summary>
        /// Read by ImportData: when true, all stored items of the group are deleted before the
        /// import.
        /// </summary>
        private bool _p_ReplaceExistingRows;
        #region RowID
        public override object RowID { get { return this._ID ; } }

        #endregion // RowID


        #region Updating, Updated, Deleting and Deleted events

        /// <summary>
        /// Raised by Update before the base update runs; every event here is invoked with no
        /// arguments.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Updating;

        public event PersistentLib.UpdateNotification On_Updated;

        public event PersistentLib.UpdateNotification On_Deleting;

        public event PersistentLib.UpdateNotification On_Deleted;

        #endregion
        #region ExtendedSelectStoredProcedures

        /// <summary>
        /// The column order fixes the indexes used by ReadReader_ALL and ParseRow_ALL: 0 ID, 1
        /// CountryID, 2 Name, 3 Type, 4 ForCustomerCount. The trailing space keeps "PmGroup" and
        /// "where" apart in SelectBy_ID.
        /// </summary>
        private static String SelectAll = "Select PmGroup.ID, PmGroup.CountryID, PmGroup.Name, PmGroup.Type, " +
            "PmGroup.ForCustomerCount " +
            "from PmGroup ";

        private static String SelectBy_ID = SelectAll + "where ID = @ID ";

        /// <summary>
        /// Selects with *, yet rows are read by ReadReader_ALL by position, so the table's column
        /// order must match SelectAll for the fields to land correctly.
        /// </summary>
        private static String SelectBy_CountryID = "select * from PmGroup where CountryID=@CountryID";

        private static String pk = "ID = @ID ";

        #endregion

        #region ExtendedPropertyUpdateMethod

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// The blank instance only carries the factory; BuildParams_ adds nothing because SelectAll
        /// has no placeholders.
        /// </summary>
        public static List<PmGroup_Ex> FindAll (ISqlFactory sf)
        {
            var act_rec = new PmGroup_Ex();
            act_rec.SqlFactory = sf;
            var retval = act_rec.SelectList<PmGroup_Ex>(SelectAll, act_rec.BuildParams_, ReadReader_ALL );
            return retval;
        }

        /// <summary>
        /// Same positional mapping as ReadReader_ALL but from a DataRow; each cast needs the value
        /// at that index to be null or of the named type, otherwise it throws InvalidCastException.
        /// </summary>
        private static void ParseRow_ALL (PersistentObject item, DataRow row)
        {
            ((PmGroup_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            ((PmGroup_Ex)item)._CountryID = (Guid?)PersistentObject.GetRowValue(row, 1);
            ((PmGroup_Ex)item)._Name = (String)PersistentObject.GetRowValue(row, 2);
            ((PmGroup_Ex)item)._Type = (String)PersistentObject.GetRowValue(row, 3);
            ((PmGroup_Ex)item)._ForCustomerCount = (bool?)PersistentObject.GetRowValue(row, 4);
        }

        /// <summary>
        /// Fills one result instance by column position, following the order in SelectAll.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {

            ((PmGroup_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((PmGroup_Ex)item)._CountryID = (Guid?)reader.GetField(1);
            ((PmGroup_Ex)item)._Name = (String)reader.GetField(2);
            ((PmGroup_Ex)item)._Type = (String)reader.GetField(3);
            ((PmGroup_Ex)item)._ForCustomerCount = (bool?)reader.GetField(4);
        }


        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PmGroup_Ex.SetParameterValue(paramlist, "@ID", this._ID);

        }

		/// <summary>
		/// _ID is set on the blank instance first because BuildParams__ID reads it from there.
		/// </summary>
		public static PmGroup_Ex Find (ISqlFactory sf, Guid id)
        {
            var act_rec = new PmGroup_Ex();
            act_rec.SqlFactory = sf;
		// Primary Key's
            act_rec._ID = id;
			
            var item = act_rec.SelectSingleRow<PmGroup_Ex>(SelectBy_ID, act_rec.BuildParams__ID, ReadReader_ALL);
            return item;
        }

        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            PmGroup_Ex.SetParameterValue(paramlist, "@CountryID", this._CountryID);

        }

        public static List<PmGroup_Ex> FindByCountry(ISqlFactory sf, Guid countryid)
        {
            var act_rec = new PmGroup_Ex();
            act_rec.SqlFactory = sf;

            act_rec._CountryID = countryid;

            var retval = act_rec.SelectList<PmGroup_Ex>(SelectBy_CountryID, act_rec.BuildParams__CountryID, ReadReader_ALL);

            return retval;

        }
        #region Params builder
		public virtual List<IDbDataParameter> BuildParams_()
        {
            var param_list = new List<IDbDataParameter>();
    

            return param_list;
        }
		public virtual List<IDbDataParameter> BuildParams__ID()
        {
            var param_list = new List<IDbDataParameter>();
    
            var param1 = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PmGroup_Ex.SetParameterValue(param1, this._ID);
            param_list.Add(param1);

            return param_list;
        }
        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            var param_list = new List<IDbDataParameter>();
    
            var param1 = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PmGroup_Ex.SetParameterValue(param1, this._CountryID);
            param_list.Add(param1);

            return param_list;
        }
        #endregion

        #region Updating, Updated, Deleting and Deleted event invokations

        /// <summary>
        /// On_Updating handlers run before the row is written; On_Updated runs only if the base
        /// Update returns without throwing, and the base result is passed back.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            // Passes null as the first argument and pk as the predicate, so only the row with this
            // _ID is targeted.
            var x = Update(null, PmGroup_Ex.pk);

            if (On_Updated != null)
            {
                On_Updated();
            }

            return x;
        }

        /// <summary>
        /// Same bracket as Update: On_Deleted fires only after the base Delete returns normally.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }

            var x = Delete(PmGroup_Ex.pk);

            if (On_Deleted != null) { On_Deleted(); }

            return x;
        }

        #endregion
        #region IsXXXX properties

        [XmlIgnore]
        public bool _Deleting
        {
            get
            {
                return this._p_Deleting;
            }
            set
            {
                 this._p_Deleting = value;
                 this.SendPropertyChanged("_Deleting");

            }
        }

        /// <summary>
        /// True only when _Type is exactly "Device", compared case-sensitively.
        /// </summary>
        [XmlIgnore]
        public bool _IsDeviceGroup
        {
            get
            {
                if (this._Type == "Device")
                {
                    this._p_IsDeviceGroup = true;
                }
                else
                    this._p_IsDeviceGroup = false;
                return this._p_IsDeviceGroup;
            }
            set
            {
                this._p_IsDeviceGroup = value;
                this.SendPropertyChanged("_IsDeviceGroup");

            }
        }
        #endregion

        #region Extended properties

        #region Extended object properties

        /// <summary>
        /// The first read loads synchronously when _ID has a value, ordered by _Name; with no _ID
        /// it stays null. The setter also notifies _MySearchedItems, which is derived from this
        /// list.
        /// </summary>
        public ObservableCollection<GroupItem_Ex> _MyItems
        {
            get
            {
                if (this._p_MyItems == null && this._ID.HasValue)
                {
                    // This query runs on the calling thread, so a first read from a binding blocks
                    // until the items arrive.
                    this._p_MyItems = new ObservableCollection<GroupItem_Ex>(GroupItem_Ex.FindByGroup(this.SqlFactory, this._ID.Value).OrderBy(i => i._Name));
                }
                    
                return this._p_MyItems;
            }
            set
            {
                this._p_MyItems = value;
                this.SendPropertyChanged("_MyItems");
                this.SendPropertyChanged("_MySearchedItems");
            }
        }
        #endregion // Extended object properties

        #region Extended value properties
        [XmlIgnore]
        public int _ItemsCount
        {
            get
            {
                if (this._MyItems != null)
                    this._p_ItemsCount = _MyItems.Count;

                return this._p_ItemsCount;
            }
            set
            {
                this._p_ItemsCount = value;
                this.SendPropertyChanged("_ItemsCount");

            }
        }
        #endregion // Extended value properties

        #region Extended async load properties

        /// <summary>
        /// This is async void, so callers cannot await it; a failure is caught here. The query runs on a
        /// worker thread, and the result is assigned after the await, which normally resumes on the
        /// caller's context. It needs a saved _ID.
        /// </summary>
        public async void LoadMyItemsAsync()
        {
            // The task is already started here, before _ResolvingItems is set; if _ID is null,
            // _ID.Value throws inside the task, the exception comes out at the await and the catch
            // drops it.
            var t = Task<ObservableCollection<GroupItem_Ex>>.Factory.StartNew(() =>
            {
                return new ObservableCollection<GroupItem_Ex>(GroupItem_Ex.FindByGroup(this.SqlFactory, this._ID.Value).OrderBy(i => i._Name));
            });
            this._ResolvingItems = true;
            try
            {
                var result = await t;
                // Going through the setter raises change notices for _MyItems and
                // _MySearchedItems.
                this._MyItems = result;
            }
            catch { }
            finally
            {
                // Cleared in finally so the busy flag resets on both success and failure.
                this._ResolvingItems = false;
            }
        }

        #endregion // Extended async load properties

        #region Extended string search properties

        #endregion // Extended string search properties

        [XmlIgnore]
        public bool _ResolvingItems
        {
            get
            {
                return this._p_ResolvingItems;
            }
            set
            {
                this._p_ResolvingItems = value;
                this.SendPropertyChanged("_ResolvingItems");

            }
        }
        [XmlIgnore]
        public string _GroupItemNameSearch 
        {
            get
            {
                return this._p_GroupItemNameSearch;
            }
            set
            {
                this._p_GroupItemNameSearch = value;
                this.SendPropertyChanged("_GroupItemNameSearch");
                this.SendPropertyChanged("_MySearchedItems");
            }
        }

        [XmlIgnore]
        public ObservableCollection<GroupItem_Ex> _MySearchedItems
        {
            get
            {
                if (this._MyItems != null)
                {
                    if ((this._GroupItemNameSearch ?? "").Trim() == "")
                        return new ObservableCollection<GroupItem_Ex>(this._MyItems.OrderBy(i => i._Name));
                    else
                        return new ObservableCollection<GroupItem_Ex>((this._MyItems.OrderBy(i => i._Name).ToList() ?? new List<GroupItem_Ex>()).FindAll(c => c._Name.ToUpper().Contains((this._GroupItemNameSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<GroupItem_Ex>();
                }
            }           
        }

        [XmlIgnore]
        public string _Title
        {
            get
            {
                if (this._p_Title == null)
                {
                    this._p_Title = this._Name + " - " + this._Type + " Group";
                }
                return this._p_Title;
            }
            set
            {
                this._p_Title = value;
                this.SendPropertyChanged("_Title");

            }
        }

        [XmlIgnore]
        public bool _ImportingGroupData
        {
            get
            {
                return this._p_ImportingGroupData;
            }
            set
            {
                 this._p_ImportingGroupData = value;
                 this.SendPropertyChanged("_ImportingGroupData");

            }
        }

        [XmlIgnore]
        public string _ImportProgressPerc
        {
            get
            {
                return this._p_ImportProgressPerc;
            }
            set
            {
                this._p_ImportProgressPerc = value;
                this.SendPropertyChanged("_ImportProgressPerc");

            }
        }

        [XmlIgnore]
        public int _ImportProgress
        {
            get
            {
                return this._p_ImportProgress;
            }
            set
            {
                this._p_ImportProgress = value;
                this.SendPropertyChanged("_ImportProgress");

            }
        }

        [XmlIgnore]
        public string _ImportProgressTxt
        {
            get
            {
                return this._p_ImportProgressTxt;
            }
            set
            {
                this._p_ImportProgressTxt = value;
                this.SendPropertyChanged("_ImportProgressTxt");

            }
        }
        [XmlIgnore]
        public bool _ReplaceExistingRows
        {
            get
            {
                return this._p_ReplaceExistingRows;
            }
            set
            {
                this._p_ReplaceExistingRows = value;
            }
        }

        #region Import Data Code

        /// <summary>
        /// Blocks the calling thread for the whole import, sleeping 1 ms per row and 20 ms per
        /// value. Returns only the items inserted in this call, or null on any exception. It needs
        /// a saved _ID.
        /// </summary>
        public List<GroupItem_Ex> ImportData(string filepath, List<Branch_Ex> stores, List<Device_Ex> devices)
        {
            
            FileStream stream = null;
            IExcelDataReader excelReader = null;
     
            try
            {

                List<GroupItem_Ex> itms = new List<GroupItem_Ex>();

                List<String> ItemValues = new List<String>();

                #region Read Excel file

                ////1. Reading from a binary Excel file ('97-2003 format; *.xls)
                if (filepath.Split('.').Last() == "xls")
                {
                    // The extension is compared case-sensitively as the text after the last dot,
                    // so ".XLS" or ".xlsx" leave excelReader null; no cells are read, and the
                    // import only reloads the existing items.
                    stream = File.Open(filepath, FileMode.Open, FileAccess.Read);
                    excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                }
                ////3. DataSet - The result of each spreadsheet is in result.Tables
                if (excelReader != null)
                {
                    // Row one is treated as data rather than headers, so it is imported too.
                    excelReader.IsFirstRowAsColumnNames = false;
                    var result = excelReader.AsDataSet();

                    // The DataSet is fully in memory by now, so the file and reader are closed
                    // before the loops.
                    if (stream != null) stream.Close();
                    if (excelReader != null) excelReader.Close();

                    this._ImportProgress = 0;
                    this._ImportProgressPerc = "0%";
                    this._ImportProgressTxt = "Loading data";

                    int RowCount = result.Tables[0].Rows.Count * result.Tables[0].Columns.Count;
                    int k = 0;

                    // Rows whose first cell is empty are collected first and removed afterwards,
                    // because removing rows while indexing them would skip the row after each
                    // removal.
                    List<DataRow> rowstodel = new List<DataRow>();
                    for (int i = 0; i < result.Tables[0].Rows.Count; i++)
                    {
                        var temprow = result.Tables[0].Rows[i].ItemArray.ElementAt(0).ToString();

                        if (string.IsNullOrEmpty(temprow))
                            rowstodel.Add(result.Tables[0].Rows[i]);
                    }

                    foreach (var rowtodel in rowstodel)
                        result.Tables[0].Rows.Remove(rowtodel);

                    for (int i = 0; i < result.Tables[0].Rows.Count; i++)
                    {

                        // Every cell of each remaining row is added, in row then column order, as
                        // its ToString text.
                        for (int j = 0; j < result.Tables[0].Columns.Count; j++)
                            ItemValues.Add(result.Tables[0].Rows[i].ItemArray.ElementAt(j).ToString());

                        k++;

                        this._ImportProgress = (int)Math.Round((decimal)(k * 100) / (RowCount));
                        this._ImportProgressPerc = this._ImportProgress.ToString() + "%";

                        Thread.Sleep(1);

                    }
                }

                this._ImportProgressPerc = "100%";
                this._ImportProgress = 100;

                this._ImportProgressTxt = "Creating items";

                #endregion


                #region Create Group Items

                this._ImportProgress = 0;

                var RowsCount = ItemValues.Count;
                int j1 = 0;

                // DeleteByGroup removes the group's stored items before the reload below.
                if (this._ReplaceExistingRows)
                {
                    GroupItem_Ex.DeleteByGroup(this.SqlFactory, this._ID.Value);
                }

                // Reloaded from the database so the duplicate checks below see items saved
                // earlier; the setter raises change notices.
                this._MyItems = new ObservableCollection<GroupItem_Ex>(GroupItem_Ex.FindByGroup(this.SqlFactory, this._ID.Value).OrderBy(i => i._Name));

                foreach (var itemValue in ItemValues)
                {
                    
                    var groupitm = new GroupItem_Ex();
                    groupitm._ID = Guid.NewGuid();
                    groupitm._GroupID = this._ID;
                    groupitm.SqlFactory = this.SqlFactory;

                    // Only "Store" and "Device" groups insert anything; for any other _Type each
                    // value just advances the progress.
                    if (this._Type == "Store")
                    {
                        groupitm._Type = "Store";

                        // A value matches a store whose _Code or _Name equals it exactly; the
                        // first match wins.
                        var store = stores.FirstOrDefault(i => i._Code == itemValue || i._Name == itemValue);

                        if (store != null)
                        {
                            groupitm._Name = store._Name;
                            groupitm._ItemID = store._ID;

                            // Skips a store already in the group, including one added earlier in
                            // this loop, so a repeated value inserts only once.
                            if (this._MyItems.FirstOrDefault(i => i._ItemID == store._ID) == null)
                            {
                                groupitm.Insert();
                                itms.Add(groupitm);
                                this._MyItems.Add(groupitm);
                            }
                        }
                    }
                    else if (this._Type == "Device")
                    {
                        groupitm._Type = "Device";

                        var device = devices.FirstOrDefault(i => i._Code == itemValue || i._Name == itemValue);

                        if (device != null)
                        {
                            groupitm._Name = device._Name;
                            groupitm._ItemID = device._ID;

                            if (this._MyItems.FirstOrDefault(i => i._ItemID == device._ID) == null)
                            {
                                groupitm.Insert();
                                itms.Add(groupitm);
                                this._MyItems.Add(groupitm);
                            }
                        }
                    }

                    j1++;
                    // Example: with 8 values, after the 3rd the integer division gives 300 / 8 =
                    // 37.
                    this._ImportProgress = (Int32)Math.Round((decimal)((j1 * 100) / RowsCount));
                    this._ImportProgressPerc = this._ImportProgress.ToString() + "%";
                    Thread.Sleep(20);

                    // Sets 100% after the last value.
                    if (j1 == ItemValues.Count)
                    {
                        this._ImportProgress = 100;
                        this._ImportProgressPerc = this._ImportProgress.ToString() + "%";
                        Thread.Sleep(1);
                    }


                }

                #endregion

                if (excelReader != null) excelReader.Close();
                if (stream != null) stream.Close();
                return itms;
            }
            catch
            {
                // Any exception, including one from Insert part-way through, ends the import with
                // null; items inserted before the failure are not removed here.
                if (excelReader != null) excelReader.Close();
                if (stream != null) stream.Close();
                return null;
            }
        }

        #endregion

        #endregion

    
    }
}

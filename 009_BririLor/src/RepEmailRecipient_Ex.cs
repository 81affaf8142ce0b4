/*
 * Loads and saves RepEmailRecipient rows and prepares per-recipient sensor lists for display. Each
 * static finder creates a throwaway instance, stores the SQL factory and the lookup values on it,
 * and passes one of its BuildParams methods plus a reader callback to SelectList or
 * SelectSingleRow. The BuildParams method copies the stored values into fresh parameters, and the
 * callback fills each result object. _SourceID and _MaxID add two values to the base row, carried
 * by the parameter and parsing overrides. LoadRecSensorsAsync fills _RecSensors and _AllSensors,
 * and the searched properties filter those lists by their search text on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;
using System.Reflection;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;

namespace BririLor
{
    [Serializable]
    public class RepEmailRecipient_Ex : RepEmailRecipient, IComparable<RepEmailRecipient_Ex>
    {
        /// <summary>
        /// Backing fields for _SourceID and _MaxID. Neither is a column in the explicit SELECT
        /// lists below; FindBySource writes the first, and FindMaxID reads the second through
        /// ReadReader.
        /// </summary>
        protected Int32? _p_sourceid;
        protected Int32? _p_maxid;
        public virtual Int32? _SourceID
        {
            get { return _p_sourceid; }
            // Raises the changing notification with the new value before storing it and the
            // changed notification after, so listeners see both states; _MaxID follows the same
            // order.
            set
            {
                SendPropertyChanging("_SourceID", value);
                _p_sourceid = value;
                SendPropertyChanged("_SourceID");
            }
        }
        public virtual Int32? _MaxID
        {
            get { return _p_maxid; }
            set
            {
                SendPropertyChanging("_MaxID", value);
                _p_maxid = value;
                SendPropertyChanged("_MaxID");
            }
        }
        public override object RowID
        {
            get { return _ID; }
        }

        #region Event Handlers
        /// <summary>
        /// Update and Delete raise the -ing event before the base call and the -ed event after it
        /// returns; if the base call throws, the -ed event is not raised.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        #endregion
        #region FindAll
        /// <summary>
        /// ReadReader_ALL reads these four columns by position, so their order here must match the
        /// order of its assignments.
        /// </summary>
        private static string SelectAll = @"Select RepEmailRecipient.ID, RepEmailRecipient.CompanyID, RepEmailRecipient.Description, RepEmailRecipient.Email from RepEmailRecipient ";
        public static List<RepEmailRecipient_Ex> FindAll(ISqlFactory sf)
        {
            RepEmailRecipient_Ex lobj = new RepEmailRecipient_Ex();
            lobj.SqlFactory = sf;
            // BuildParams_ supplies no parameters because this query has no WHERE clause.
            List<RepEmailRecipient_Ex> items = lobj.SelectList<RepEmailRecipient_Ex>(SelectAll, lobj.BuildParams_, ReadReader_ALL);
            return items;
        }
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((RepEmailRecipient_Ex)(item))._ID = ((Nullable<Int32>)(GetRowValue(row, 0)));
            ((RepEmailRecipient_Ex)(item))._CompanyID = ((Nullable<Guid>)(GetRowValue(row, 1)));
            ((RepEmailRecipient_Ex)(item))._Description = ((String)(GetRowValue(row, 2)));
            ((RepEmailRecipient_Ex)(item))._Email = ((String)(GetRowValue(row, 3)));
        }
        /// <summary>
        /// Fills only the four stored columns, at positions 0 to 3, and leaves _SourceID and _MaxID
        /// untouched.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((RepEmailRecipient_Ex)(item))._ID = (Int32?)(reader.GetField(0));
            ((RepEmailRecipient_Ex)(item))._CompanyID = (Guid?)(reader.GetField(1));
            ((RepEmailRecipient_Ex)(item))._Description = (String)(reader.GetField(2));
            ((RepEmailRecipient_Ex)(item))._Email = (String)(reader.GetField(3));
        }

        #endregion
        #region Find
        private static string SelectBy_ID = @"Select RepEmailRecipient.ID, RepEmailRecipient.CompanyID, RepEmailRecipient.Description, RepEmailRecipient.Email from RepEmailRecipient where ID = @ID ";
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }
        public static RepEmailRecipient_Ex Find(ISqlFactory sf, Int32 id)
        {
            RepEmailRecipient_Ex lobj = new RepEmailRecipient_Ex();
            lobj.SqlFactory = sf;
            lobj._ID = id;
            RepEmailRecipient_Ex obj = lobj.SelectSingleRow<RepEmailRecipient_Ex>(SelectBy_ID, lobj.BuildParams__ID, ReadReader_ALL);
            return obj;
        }
        #endregion
        #region FindByCompany
        /// <summary>
        /// Selects every column, but ReadReader_ALL reads positions 0 to 3, so this relies on the
        /// table's first four columns being ID, CompanyID, Description and Email in that order.
        /// </summary>
        private static string SelectBy_CompanyID = "SELECT * FROM RepEmailRecipient WHERE CompanyID=@CompanyID";
        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }
        public static List<RepEmailRecipient_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            RepEmailRecipient_Ex lobj = new RepEmailRecipient_Ex();
            lobj.SqlFactory = sf;
            lobj._CompanyID = companyid;
            List<RepEmailRecipient_Ex> items = lobj.SelectList<RepEmailRecipient_Ex>(SelectBy_CompanyID, lobj.BuildParams__CompanyID, ReadReader_ALL);
            return items;
        }
        #endregion
        #region FindBySource
        /// <summary>
        /// Returns recipients linked through RepEmailTarget to the given source; a recipient linked
        /// twice appears once, because the filter uses IN rather than a join.
        /// </summary>
        private static string SelectBy_SourceID = @"SELECT * FROM RepEmailRecipient 
                    WHERE ID IN (SELECT RepEmailRecipientID FROM RepEmailTarget WHERE RepEmailSourceID=@SourceID)";
        public virtual void UpdateParams__SourceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@SourceID", _SourceID);
        }
        public static List<RepEmailRecipient_Ex> FindBySource(ISqlFactory sf, Int32 sourceid)
        {
            RepEmailRecipient_Ex lobj = new RepEmailRecipient_Ex();
            lobj.SqlFactory = sf;
            lobj._SourceID = sourceid;
            var items = lobj.SelectList<RepEmailRecipient_Ex>(SelectBy_SourceID, lobj.BuildParams__SourceID, ReadReader_ALL);
            // The selected columns do not include the source id, so each returned item is stamped
            // here with the id it was found by.
            foreach (var item in items) {
                item._SourceID = sourceid;
            }
            return items;
        }
        #endregion
        #region FindMaxID
        /// <summary>
        /// COALESCE turns the NULL that MAX gives on an empty table into 0, so one row always comes
        /// back; for IDs 3, 7 and 12 it yields 12.
        /// </summary>
        private static string SelectAll2 = "SELECT COALESCE(MAX(ID), 0) AS MaxID FROM RepEmailRecipient";
        /// <summary>
        /// The single row has only a MaxID column, which ReadReader reads by column name.
        /// </summary>
        public static RepEmailRecipient_Ex FindMaxID(ISqlFactory sf)
        {
            RepEmailRecipient_Ex lobj = new RepEmailRecipient_Ex();
            lobj.SqlFactory = sf;
            RepEmailRecipient_Ex obj = lobj.SelectSingleRow<RepEmailRecipient_Ex>(SelectAll2, lobj.BuildParams_, lobj.ReadReader);
            return obj;
        }
        #endregion
        #region FindByCompanyEmail
        /// <summary>
        /// Like SelectBy_CompanyID, this selects all columns, which ReadReader_ALL then reads by
        /// position.
        /// </summary>
        private static string SelectBy_CompanyID_Email = "SELECT * FROM RepEmailRecipient WHERE CompanyID=@CompanyID AND Email=@Email";
        public virtual void UpdateParams__CompanyID_Email(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@Email", _Email);
        }
        public static RepEmailRecipient_Ex FindByCompanyEmail(ISqlFactory sf, Guid companyid, String email)
        {
            RepEmailRecipient_Ex lobj = new RepEmailRecipient_Ex();
            lobj.SqlFactory = sf;
            lobj._CompanyID = companyid;
            lobj._Email = email;
            RepEmailRecipient_Ex obj = lobj.SelectSingleRow<RepEmailRecipient_Ex>(SelectBy_CompanyID_Email, lobj.BuildParams__CompanyID_Email, ReadReader_ALL);
            return obj;
        }
        #endregion

        public override void BuildDataParams()
        {
            base.BuildDataParams();
            
            IDbDataParameter p;
            p = SqlFactory.CreateParam("@SourceID", SqlDbType.Int);
            p.SourceColumn = "SourceID";
            this.DataParams.Add("@SourceID", p);
            p = SqlFactory.CreateParam("@MaxID", SqlDbType.Int);
            p.SourceColumn = "MaxID";
            this.DataParams.Add("@MaxID", p);                        
        }
        /// <summary>
        /// Calls the base first so the inherited parameters are set before the two extra ones.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);
            SetParameterValue(paramlist, "@SourceID", _SourceID);
            SetParameterValue(paramlist, "@MaxID", _MaxID);
        }
        /// <summary>
        /// Reads SourceID and MaxID by column name after the base fields; both go through the
        /// property setters, so change notifications fire during parsing.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            _SourceID = (Int32?)GetRowValue(row, "SourceID");
            _MaxID = (Int32?)GetRowValue(row, "MaxID");
        }
        /// <summary>
        /// Used by FindMaxID. The extra fields are written to the object passed in, not to this
        /// instance, and are read by upper-case column name.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            ((RepEmailRecipient_Ex)(item))._SourceID = (Int32?)(reader.GetField("SOURCEID"));
            ((RepEmailRecipient_Ex)(item))._MaxID = (Int32?)(reader.GetField("MAXID"));
        }
        /// <summary>
        /// Shared by FindAll and FindMaxID, whose queries take no parameters.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            return plist;
        }
        /// <summary>
        /// Each BuildParams method reads the values stored on the instance at call time, so a
        /// finder must set them before SelectList or SelectSingleRow runs.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@ID", SqlDbType.Int);
            SetParameterValue(p, _ID);
            plist.Add(p);
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _CompanyID);
            plist.Add(p);
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__SourceID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@SourceID", SqlDbType.Int);
            SetParameterValue(p, _SourceID);
            plist.Add(p);
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__CompanyID_Email()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _CompanyID);
            plist.Add(p);
            p = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
            SetParameterValue(p, _Email);
            plist.Add(p);
            return plist;
        }
        /// <summary>
        /// Key condition passed to the inherited Update and Delete to choose the row.
        /// </summary>
        static string pk = "ID = @ID ";
        public override int Update()
        {
            if (On_Updating != null)
                On_Updating();
            int ret = Update(null, pk);
            if (On_Updated != null)
                On_Updated();
            return ret;
        }

        public override int Delete()
        {
            if(On_Deleting != null)
                On_Deleting();
            int ret = Delete(pk); 
            if(On_Deleted != null)
                On_Deleted();
            return ret;
        }

        /// <summary>
        /// Orders recipients by email using String.CompareTo, which is culture-sensitive; a null
        /// that._Email sorts before any email, while a null _Email on this instance throws.
        /// </summary>
        public int CompareTo(RepEmailRecipient_Ex that)
        {
            return _Email.CompareTo(that._Email);
        }

        #region 业务
        /// <summary>
        /// This flag and the others below raise only the changed notification, not the changing one
        /// that the database-backed properties raise.
        /// </summary>
        private bool _p_Deleting;
        [XmlIngore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set { _p_Deleting = value; SendPropertyChanged("_Deleting"); }
        }

        private bool _p_LoadingRecSensors;
        [XmlIngore]
        public bool _LoadingRecSensors
        {
            get { return _p_LoadingRecSensors; }
            set { _p_LoadingRecSensors = value; SendPropertyChanged("_LoadingRecSensors"); }
        }
        /// <summary>
        /// Carries both sensor lists from the background query back to the awaiting code.
        /// </summary>
        public class loadSensorsResult
        {
            public List<Sensor_Ex> MySensors { get; set; }
            public List<Sensor_Ex> AllSensors { get; set; }
        }
        /// <summary>
        /// Runs the two sensor queries on a background task and then splits the results. Any
        /// exception in the queries, including a null _ID or _CompanyID, yields two empty lists
        /// instead of failing. Because the method is async void, callers learn of completion only
        /// through _LoadingRecSensors and the change notifications.
        /// </summary>
        public async void LoadRecSensorsAsync()
        {
            var task = Task<loadSensorsResult>.Factory.StartNew(() =>
            {
                try
                {
                    List<Sensor_Ex> mySensors = Sensor_Ex.FindByRecipientCompany(SqlFactory, _ID.Value, _CompanyID.Value);
                    List<Sensor_Ex> allSensors = Sensor_Ex.FindByCompanyWithBranch(SqlFactory, _CompanyID.Value);
                    return new loadSensorsResult() { MySensors = mySensors, AllSensors = allSensors };
                }
                catch (Exception) {
                    return new loadSensorsResult() { MySensors = new List<Sensor_Ex>(), AllSensors = new List<Sensor_Ex>() };
                }
                
            });
            try
            {
                _LoadingRecSensors = true;
                var result = await task;
                // Each of the recipient's sensors is moved out of the sorted full list, so the two
                // lists end up disjoint; one missing from the full list is dropped. Example: all
                // A(1), B(2), C(3) and mine 2, 5 give _RecSensors B and _AllSensors A, C.
                _AllSensors = new List<Sensor_Ex>(result.AllSensors.OrderBy(i => i._Name));
                var mySensorsTemp = new List<Sensor_Ex>();
                foreach (var item in result.MySensors)
                {
                    var s = _AllSensors.FirstOrDefault(i => i._ID == item._ID);
                    if (s != null) 
                    {
                        mySensorsTemp.Add(s);
                        _AllSensors.Remove(s);
                    }
                }
                _RecSensors = new List<Sensor_Ex>(mySensorsTemp.OrderBy(i => i._Name));
                // Remove changes _AllSensors in place without passing through its setter, so both
                // filtered views are announced again here.
                SendPropertyChanged("_RecSensorsSearched");
                SendPropertyChanged("_AllSensorsSearched");
            }
            finally {
                // Cleared in finally so the loading flag does not stay set if the continuation
                // throws.
                _LoadingRecSensors = false; 
            }
        }

        private string _p_SearchRecSensorsTxt;
        [XmlIngore]
        public string _SearchRecSensorsTxt
        {
            get { return _p_SearchRecSensorsTxt; }
            // Also announces _RecSensorsSearched so bound views re-read the filtered collection.
            set { _p_SearchRecSensorsTxt = value; SendPropertyChanged("_SearchRecSensorsTxt"); SendPropertyChanged("_RecSensorsSearched"); }
        }
        private List<Sensor_Ex> _p_RecSensors;
        [XmlIngore]
        public List<Sensor_Ex> _RecSensors
        {
            get { return _p_RecSensors; }
            // The list has no change events of its own, so replacing it is what refreshes the
            // filtered view.
            set { _p_RecSensors = value; SendPropertyChanged("_RecSensorsSearched"); }
        }
        /// <summary>
        /// Builds a new collection on every read, and an empty one while _RecSensors is null. A
        /// null or blank search text returns every sensor. Otherwise the trimmed, upper-cased text
        /// is matched as a substring of the upper-cased name, device id or branch name, so " lab "
        /// matches the name "Lab-2".
        /// </summary>
        public ObservableCollection<Sensor_Ex> _RecSensorsSearched
        {
            get
            {
                if (_RecSensors != null)
                    return (_SearchRecSensorsTxt ?? "").Trim() == "" ? new ObservableCollection<Sensor_Ex>(_RecSensors)
                        : new ObservableCollection<Sensor_Ex>((_RecSensors.ToList() ?? new List<Sensor_Ex>()).FindAll((c) =>
                            c._Name.ToUpper().Contains((_SearchRecSensorsTxt ?? "").Trim().ToUpper()) ||
                            c._DeviceId.ToUpper().Contains((_SearchRecSensorsTxt ?? "").Trim().ToUpper()) ||
                            c._BranchName.ToUpper().Contains((_SearchRecSensorsTxt ?? "").Trim().ToUpper())));
                else
                    return new ObservableCollection<Sensor_Ex>();
            }
        }

        private string _p_SearchAllSensorsTxt;
        [XmlIngore]
        public string _SearchAllSensorsTxt
        {
            get { return _p_SearchAllSensorsTxt; }
            set { _p_SearchAllSensorsTxt = value; SendPropertyChanged("_SearchAllSensorsTxt"); SendPropertyChanged("_AllSensorsSearched"); }
        }
        private List<Sensor_Ex> _p_AllSensors;
        [XmlIngore]
        public List<Sensor_Ex> _AllSensors
        {
            get { return _p_AllSensors; }
            set { _p_AllSensors = value; SendPropertyChanged("_AllSensorsSearched"); }
        }
        /// <summary>
        /// Filters _AllSensors by _SearchAllSensorsTxt in the same way _RecSensorsSearched filters
        /// _RecSensors.
        /// </summary>
        public ObservableCollection<Sensor_Ex> _AllSensorsSearched
        {
            get
            {
                if (_AllSensors != null)
                    return (_SearchAllSensorsTxt ?? "").Trim() == "" ? new ObservableCollection<Sensor_Ex>(_AllSensors)
                        : new ObservableCollection<Sensor_Ex>((_AllSensors.ToList() ?? new List<Sensor_Ex>()).FindAll((c) =>
                            c._Name.ToUpper().Contains((_SearchAllSensorsTxt ?? "").Trim().ToUpper()) ||
                            c._DeviceId.ToUpper().Contains((_SearchAllSensorsTxt ?? "").Trim().ToUpper()) ||
                            c._BranchName.ToUpper().Contains((_SearchAllSensorsTxt ?? "").Trim().ToUpper())));
                else
                    return new ObservableCollection<Sensor_Ex>();
            }
        }

        #endregion
    }
}

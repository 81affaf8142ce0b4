/*
 * Wraps a BundleOperationsLog row with display properties and typed queries for the
 * BundleOperationsLog table. The display properties (_Running, _HasFinished, _HasFailed,
 * _ActiveTaskDescription and the timestamp strings) are recomputed on each read from _TaskState,
 * _Timestamp and _FinishTime. _MySummary deserializes the row's Json into a BoLog in the
 * background the first time it is read. Each static finder creates a prototype instance, gives it
 * the SqlFactory and filter values, and passes a BuildParams_ method and ReadReader_ALL to the
 * inherited select methods. Update and Delete run the inherited operation keyed on ID and raise a
 * before event and an after event around it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using System.Web.Caching;
using System.Xml.Serialization;
using System.Data;
using PersistentLib;
using BririLor.Helpers;
using System.Web.Script.Serialization;

namespace BririLor
{
    /// <summary>
    /// Serializable, but the properties marked XmlIgnore are left out of XML serialization, so only
    /// the inherited row fields and _MyUSer go through an XmlSerializer.
    /// </summary>
    [Serializable()]
    public class BundleOperationsLog_Ex : BundleOperationsLog
    {
        /// <summary>
        /// The groups of bundle operations (TypeGroup): store-plan jobs, content "where" jobs and the jobs
        /// that apply prices to devices.
        /// </summary>
        public enum Types : byte
        {
            /// <summary>
            /// Stored as a byte in the TypeGroup column, so callers of FindByTypeGroupActive cast
            /// one of these values to byte.
            /// </summary>
            StorePlan = 0,
            Where = 1,
            ApplyPriceToDevices = 2
        }

        /// <summary>
        /// Backing field for _Js; stays null until the getter first runs or a caller assigns a
        /// serializer.
        /// </summary>
        private JavaScriptSerializer _p_Js;

        [XmlIgnore]
        public JavaScriptSerializer _Js
        {
            set { _p_Js = value; }
            get
            {
                // Created on first use and then reused by every later summary deserialization on
                // this instance.
                if (_p_Js == null)
                    _p_Js = new JavaScriptSerializer();
                return _p_Js; 
            }
        }

        /// <summary>
        /// Plain selection flag for lists; unlike the other properties its setter raises no change
        /// notification.
        /// </summary>
        private bool _p_IsSelected;

        [XmlIgnore]
        public bool _IsSelected
        {
            set { _p_IsSelected = value; }
            get { return _p_IsSelected; }
        }

        // My user
        private PmUser_Ex _p_MyUSer;
        /// <summary>
        /// Loads the owning user on first read and caches it; the setter replaces the cached user
        /// without changing _UserID.
        /// </summary>
        public PmUser_Ex _MyUSer
        {
            set
            {
                _p_MyUSer = value;
                SendPropertyChanged("_MyUser");
            }
            get
            {
                // With no _UserID the getter returns null without a query; if Find returns null,
                // the next read queries again.
                if((_p_MyUSer == null) && (_UserID != null))
                    _p_MyUSer = PmUser_Ex.Find(SqlFactory, (Guid)_UserID);
                return _p_MyUSer;
            }
        }  

        private string _p_TypeText;

        [XmlIgnore]
        public string _TypeText
        {
            set
            {
                _p_TypeText = value;
                SendPropertyChanged("_TypeText");
            }
            get
            {
                // Rebuilt on every read from _Type, so any value set earlier is overwritten; a
                // _Type of "StorePlan" gives "StorePlan - Steps".
                _p_TypeText = _Type + " - Steps";

                return _p_TypeText;
            }
        }        

        private BoLog _p_MySummary;

        [XmlIgnore]
        public BoLog _MySummary
        {
            set
            {
                _p_MySummary = value;
                SendPropertyChanged("_MySummary");
            }
            get
            {
                // The first read starts ResolveSummaryAsync and returns the current value, which
                // is usually null; the setter's notification reports the BoLog once it is loaded.
                // Reads while loading or after loading start nothing new. The (Guid)_ID cast
                // throws if _ID is null.
                if (!_SummaryResolved)
                {
                    if ((!_ResolvingSummary))
                        ResolveSummaryAsync((Guid)_ID);
                }

                return _p_MySummary;
            }
        }

        /// <summary>
        /// The method is async void, so callers cannot await it; they learn the result through the
        /// _MySummary, _ResolvingSummary and _SummaryResolved notifications.
        /// </summary>
        public async void ResolveSummaryAsync(Guid ID)
        {
            // Runs the database lookup off the calling thread and reloads this object's row to get
            // its Json column. Any exception in the lookup is swallowed and gives null.
            var task = Task<string>.Factory.StartNew(() =>
            {
                string x = null;

                try
                {
                    var blog = BundleOperationsLog_Ex.Find(SqlFactory, (Guid)_ID);

                    if (blog != null)
                        if (blog._Json != null)
                            x = blog._Json;

                    return x;
                }
                catch
                {
                    return x;
                }
            });

            // Set before the first await, so it is already true when _MySummary's getter returns,
            // and a second read in the meantime does not start a second load.
            _ResolvingSummary = true;

            try
            {
                // The code after this await runs on the context that called the method, so the
                // property setters below raise their notifications there.
                string x = await task;

                // A null result (no row, no Json, or a failed lookup) leaves _MySummary unchanged
                // but still marks the summary resolved, so the lookup is not tried again.
                if (x != null)
                {
                    _Json = x;
                    // Overwrites this object's _Json with the freshly read text. If Deserialize
                    // throws, _SummaryResolved stays false, so a later read of _MySummary retries.
                    // The exception leaves the async void method.
                    _MySummary = _Js.Deserialize<BoLog>(_Json);
                }

                _SummaryResolved = true;


            }
            finally
            {
                // Cleared whether the load succeeded or threw, so a failed load does not block a
                // retry.
                _ResolvingSummary = false;
            }
        }

        /// <summary>
        /// True only while ResolveSummaryAsync is waiting for its lookup.
        /// </summary>
        private bool _p_ResolvingSummary;

        [XmlIgnore]
        public bool _ResolvingSummary
        {
            set
            {
                _p_ResolvingSummary = value;
                SendPropertyChanged("_ResolvingSummary");
            }
            get
            {
                return _p_ResolvingSummary;
            }
        }

        /// <summary>
        /// Once true, _MySummary never starts another load on this instance.
        /// </summary>
        private bool _p_SummaryResolved;
        [XmlIgnore]
        public bool _SummaryResolved
        {
            set
            {
                _p_SummaryResolved = value;
                SendPropertyChanged("_SummaryResolved");
            }
            get
            {
                return _p_SummaryResolved;
            }
        }

        private string _p_MyTimestamp;

        [XmlIgnore]
        public string _MyTimestamp
        {
            set
            {
                _p_MyTimestamp = value;
                SendPropertyChanged("_MyTimestamp");
            }
            get
            {
                // Converted to local time and formatted with the current culture. The cast throws
                // if _Timestamp is null.
                _p_MyTimestamp = ((DateTime)_Timestamp).ToLocalTime().ToString();


                return _p_MyTimestamp;
            }
        }

        private bool _p_Running;

        [XmlIgnore]
        public bool _Running
        {
            set
            {
                _p_Running = value;
                SendPropertyChanged("_Running");
            }
            get
            {
                // Derived from the stored state text, which must equal the enum member's name such
                // as "Running"; a value assigned through the setter lasts only until the next
                // read.
                if (this._TaskState == PmHelper.TaskState.Running.ToString())
                    _p_Running = true;
                else
                    _p_Running = false;
                
                return _p_Running;
            }
        }

        private bool _p_HasFinished;

        [XmlIgnore]
        public bool _HasFinished
        {
            set
            {
                _p_HasFinished = value;
                SendPropertyChanged("_HasFinished");
            }
            get
            {
                // Same rule as _Running, matched against the name of TaskState.Finished.
                if (this._TaskState == PmHelper.TaskState.Finished.ToString())
                    _p_HasFinished = true;
                else
                    _p_HasFinished = false;

                return _p_HasFinished;
            }
        }

        private bool _p_HasFailed;

        [XmlIgnore]
        public bool _HasFailed
        {
            set
            {
                _p_HasFailed = value;
                SendPropertyChanged("_HasFailed");
            }
            get
            {
                // Same rule as _Running, matched against the name of TaskState.Failed.
                if (this._TaskState == PmHelper.TaskState.Failed.ToString())
                    _p_HasFailed = true;
                else
                    _p_HasFailed = false;

                return _p_HasFailed;
            }
        }        

        private string _p_ActiveTaskDescription;

        [XmlIgnore]
        public string _ActiveTaskDescription
        {
            set
            {
                _p_ActiveTaskDescription = value;
                SendPropertyChanged("_ActiveTaskDescription");
            }
            get
            {
                // Falls back to the current time when no finish time is stored; only the Finished
                // message uses t.
                DateTime t = DateTime.Now;
                if (this._FinishTime != null)
                {
                    t = ((DateTime)_FinishTime).ToLocalTime();
                }

                // For a state other than the three matched here, nothing is assigned, and the last
                // value set or computed is returned (null at first).
                if (this._TaskState == PmHelper.TaskState.Running.ToString())
                {
                    _p_ActiveTaskDescription = "Running task '" + _Type + "'. Started at: " + ((DateTime)_Timestamp).ToLocalTime().ToString();
                }
                else if (this._TaskState == PmHelper.TaskState.Finished.ToString())
                    _p_ActiveTaskDescription = "Successfully executed task '" + _Type + "'. Finished at: " + t.ToString();
                else if (this._TaskState == PmHelper.TaskState.Failed.ToString())
                {
                    _p_ActiveTaskDescription = "Task '" + _Type + "' started at: " + ((DateTime)_Timestamp).ToLocalTime().ToString() + " has failed.";
                }

                return _p_ActiveTaskDescription;
            }
        }

        private string _p_FinishTimestamp;

        [XmlIgnore]
        public string _FinishTimestamp
        {
            set
            {
                _p_FinishTimestamp = value;
                SendPropertyChanged("_FinishTimestamp");
            }
            get
            {
                // Returns an empty string rather than null when the task has no finish time, so
                // bound text shows blank.
                if (this._FinishTime != null)
                {
                    _p_FinishTimestamp = ((DateTime)_FinishTime).ToLocalTime().ToString();
                }
                else
                    _p_FinishTimestamp = "";

                return _p_FinishTimestamp;
            }
        }        

        /// <summary>
        /// Identifies the row by its ID.
        /// </summary>
        public override object RowID
        {
            get { return _ID; }
        }

        /// <summary>
        /// Raised by Update and Delete below: the "-ing" event before the database call, the "-ed"
        /// event after it returns.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Adds no parameters; it matches the parameterless BuildParams_.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
            ;
        }

        /// <summary>
        /// Nine columns in a fixed order; ParseRow_ALL reads by position and depends on this order.
        /// </summary>
        private static string SelectAll =
                "Select BundleOperationsLog.ID, BundleOperationsLog.UserID, BundleOperationsLog.CountryID, " +
                    "BundleOperationsLog.Type, BundleOperationsLog.Timestamp, BundleOperationsLog.Json, BundleOperationsLog.FinishTime, " +
                    "BundleOperationsLog.TaskState, BundleOperationsLog.TypeGroup " +
                "from BundleOperationsLog ";

        /// <summary>
        /// The prototype item only carries the SqlFactory; BuildParams_ adds no parameters, so
        /// every row in the table is returned.
        /// </summary>
        public static List<BundleOperationsLog_Ex> FindAll(ISqlFactory sf)
        {
            BundleOperationsLog_Ex item = new BundleOperationsLog_Ex();
            item.SqlFactory = sf;

            List<BundleOperationsLog_Ex> list = item.SelectList<BundleOperationsLog_Ex>(SelectAll, new ParamsBuilder(item.BuildParams_),
                                     new ReaderHandler(ReadReader_ALL));

            return list;
        }

        /// <summary>
        /// Reads columns 0 to 8 by position, so it suits only a result whose columns are ordered
        /// like SelectAll. The narrower queries below go through ReadReader_ALL instead.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, System.Data.DataRow row)
        { 
            (item as BundleOperationsLog_Ex)._ID = (Guid?)GetRowValue(row, (int)0);
            (item as BundleOperationsLog_Ex)._UserID = (Guid?)GetRowValue(row, (int)1);
            (item as BundleOperationsLog_Ex)._CountryID = (Guid?)GetRowValue(row, (int)2);
            (item as BundleOperationsLog_Ex)._Type = (string)GetRowValue(row, (int)3);
            (item as BundleOperationsLog_Ex)._Timestamp = (DateTime?)GetRowValue(row, (int)4);
            (item as BundleOperationsLog_Ex)._Json = (string)GetRowValue(row, (int)5);
            (item as BundleOperationsLog_Ex)._FinishTime = (DateTime?)GetRowValue(row, (int)6);
            (item as BundleOperationsLog_Ex)._TaskState = (string)GetRowValue(row, (int)7);
            (item as BundleOperationsLog_Ex)._TypeGroup = (byte?)GetRowValue(row, (int)8);
        }

        /// <summary>
        /// Used by every query here, including ones that return fewer or other columns: each
        /// column is read by its name, and a column the query does not return stays null.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        { 
            (item as BundleOperationsLog_Ex)._ID = (Guid?)reader.GetField("ID");
            (item as BundleOperationsLog_Ex)._UserID = (Guid?)reader.GetField("USERID");
            (item as BundleOperationsLog_Ex)._CountryID = (Guid?)reader.GetField("COUNTRYID");
            (item as BundleOperationsLog_Ex)._Type = (string)reader.GetField("TYPE");
            (item as BundleOperationsLog_Ex)._Timestamp = (DateTime?)reader.GetField("TIMESTAMP");
            (item as BundleOperationsLog_Ex)._Json = (string)reader.GetField("JSON");
            (item as BundleOperationsLog_Ex)._FinishTime = (DateTime?)reader.GetField("FINISHTIME");
            (item as BundleOperationsLog_Ex)._TaskState = (string)reader.GetField("TASKSTATE");
            (item as BundleOperationsLog_Ex)._TypeGroup = (byte?)reader.GetField("TYPEGROUP");
        }

        public virtual void UpdateParams__ID(PersistentLib.SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        private static string SelectBy_ID =
                "Select BundleOperationsLog.ID, BundleOperationsLog.UserID, BundleOperationsLog.CountryID, " +
                    "BundleOperationsLog.Type, BundleOperationsLog.Timestamp, BundleOperationsLog.Json, BundleOperationsLog.FinishTime, " +
                    "BundleOperationsLog.TaskState, BundleOperationsLog.TypeGroup " +
                "from BundleOperationsLog where ID = @ID ";

        /// <summary>
        /// _ID must be set on the prototype before the select, because BuildParams__ID reads it
        /// when SelectSingleRow asks for parameters.
        /// </summary>
        public static BundleOperationsLog_Ex Find(ISqlFactory sf, Guid id)
        {
            BundleOperationsLog_Ex item = new BundleOperationsLog_Ex();
            item.SqlFactory = sf;

            item._ID = id;

            BundleOperationsLog_Ex it = item.SelectSingleRow<BundleOperationsLog_Ex>(SelectBy_ID, new ParamsBuilder(item.BuildParams__ID),
                                  new ReaderHandler(ReadReader_ALL));

            return (it);
        }

        public virtual void UpdateParams__CountryID(PersistentLib.SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
        }

        /// <summary>
        /// Uses "select *": every column of the table, read by name.
        /// </summary>
        private static string SelectBy_CountryID =
                "select * from BundleOperationsLog where CountryID=@CountryID";

        /// <summary>
        /// Returns full rows including Json, so _MySummary can deserialize without the extra reload
        /// only when _Json is already set.
        /// </summary>
        public static List<BundleOperationsLog_Ex> FindByCountry(ISqlFactory sf, Guid countryid)
        {
            BundleOperationsLog_Ex item = new BundleOperationsLog_Ex();
            item.SqlFactory = sf;

            item._CountryID = countryid;

            List<BundleOperationsLog_Ex> list = item.SelectList<BundleOperationsLog_Ex>(SelectBy_CountryID, new ParamsBuilder(item.BuildParams__CountryID),
                                  new ReaderHandler(ReadReader_ALL));

            return list;
        }

        /// <summary>
        /// Leaves out Json and TypeGroup so that lists can be loaded without the summary text.
        /// </summary>
        private static string SelectBy_CountryID2 =
                "select ID, UserID, CountryID, " +
                    "Type, Timestamp, FinishTime, " +
                    "TaskState " +
                    "from BundleOperationsLog where CountryID=@CountryID";

        /// <summary>
        /// These results have a null _Json and _TypeGroup; reading _MySummary on one of them
        /// reloads the whole row by ID in the background.
        /// </summary>
        public static List<BundleOperationsLog_Ex> FindByCountryWithoutSummary(ISqlFactory sf, Guid countryid)
        {
            BundleOperationsLog_Ex item = new BundleOperationsLog_Ex();
            item.SqlFactory = sf;

            item._CountryID = countryid;

            List<BundleOperationsLog_Ex> list = item.SelectList<BundleOperationsLog_Ex>(SelectBy_CountryID2, new ParamsBuilder(item.BuildParams__CountryID),
                                  new ReaderHandler(ReadReader_ALL));

            return list;
        }

        /// <summary>
        /// Both values must be set before use; the TaskState one is used as an exclusion filter,
        /// not a match.
        /// </summary>
        public virtual void UpdateParams__UserID_TaskState(PersistentLib.SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@UserID", _UserID);
            SetParameterValue(paramlist, "@TaskState", _TaskState);
        }

        private static string SelectBy_UserID_TaskState =
                "select ID, UserID, CountryID, " +
                    "Type, Timestamp, FinishTime, " +
                    "TaskState " +
                    "from BundleOperationsLog where UserID=@UserID and TaskState!=@TaskState";

        /// <summary>
        /// Despite the parameter's name, taskstate is the state to exclude; passing "Finished"
        /// returns the user's running and failed entries.
        /// </summary>
        public static List<BundleOperationsLog_Ex> FindActiveByUser(ISqlFactory sf, Guid userid, string taskstate)
        {
            BundleOperationsLog_Ex item = new BundleOperationsLog_Ex();
            item.SqlFactory = sf;

            item._UserID = userid;
            item._TaskState = taskstate;

            List<BundleOperationsLog_Ex> list =
                                item.SelectList<BundleOperationsLog_Ex>(SelectBy_UserID_TaskState, 
                                    new ParamsBuilder(item.BuildParams__UserID_TaskState),
                                      new ReaderHandler(ReadReader_ALL));

            return list;
        }

        /// <summary>
        /// Writes the group byte and the state into the dictionary for the group query.
        /// </summary>
        public virtual void UpdateParams__TypeGroup_TaskState(PersistentLib.SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@TypeGroup", _TypeGroup);
            SetParameterValue(paramlist, "@TaskState", _TaskState);
        }

        /// <summary>
        /// Returns only the Json column; the other fields of each result stay null.
        /// </summary>
        private static string SelectBy_TypeGroup_TaskState =
                "select Json from BundleOperationsLog where TypeGroup=@TypeGroup and TaskState=@TaskState";

        /// <summary>
        /// Exact match on both filters; each result holds only _Json, so the status properties and
        /// _ID-based summary loading cannot be used on it.
        /// </summary>
        public static List<BundleOperationsLog_Ex> FindByTypeGroupActive(ISqlFactory sf, byte typegroup, string taskstate)
        {
            BundleOperationsLog_Ex item = new BundleOperationsLog_Ex();
            item.SqlFactory = sf;

            item._TypeGroup = typegroup;
            item._TaskState = taskstate;

            List<BundleOperationsLog_Ex> list =
                                item.SelectList<BundleOperationsLog_Ex>(SelectBy_TypeGroup_TaskState,
                                    new ParamsBuilder(item.BuildParams__TypeGroup_TaskState),
                                      new ReaderHandler(ReadReader_ALL));

            return list;
        }
 
        /// <summary>
        /// Empty list for the unfiltered SelectAll query.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();

            return sqlparams;
        } 

        /// <summary>
        /// Reads _ID when the select asks for parameters, so the finder must assign _ID first.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();

            IDbDataParameter param1 = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param1, _ID);
            sqlparams.Add(param1);

            return sqlparams;
        }

        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();

            // UniqueIdentifier matches the Guid country key set by the country finders.
            IDbDataParameter param1 = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param1, _CountryID);
            sqlparams.Add(param1);

            return sqlparams;
        }

        public virtual List<IDbDataParameter> BuildParams__UserID_TaskState()
        {
            List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();

            IDbDataParameter param1 = SqlFactory.CreateParam("@UserID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param1, _UserID);
            sqlparams.Add(param1);

            // The state is sent as NVarChar text, the same string form the status properties
            // compare against.
            IDbDataParameter param2 = SqlFactory.CreateParam("@TaskState", SqlDbType.NVarChar);
            SetParameterValue(param2, _TaskState);
            sqlparams.Add(param2);

            return sqlparams;
        }

        public virtual List<IDbDataParameter> BuildParams__TypeGroup_TaskState()
        {
            List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();

            // TinyInt matches the byte values of the Types enum.
            IDbDataParameter param1 = SqlFactory.CreateParam("@TypeGroup", SqlDbType.TinyInt);
            SetParameterValue(param1, _TypeGroup);
            sqlparams.Add(param1);

            IDbDataParameter param2 = SqlFactory.CreateParam("@TaskState", SqlDbType.NVarChar);
            SetParameterValue(param2, _TaskState);
            sqlparams.Add(param2);

            return sqlparams;
        }

        private static string pk = "ID = @ID ";

        /// <summary>
        /// Raises On_Updating, runs the inherited update keyed on ID, then raises On_Updated. If
        /// the update throws, On_Updated is not raised.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            // Returns the inherited Update's result unchanged.
            int ret = Update(null, pk);

            if (On_Updated != null)
            {
                On_Updated();
            }

            return (ret);
        }

        /// <summary>
        /// Mirrors Update: On_Deleting, the inherited delete keyed on ID, then On_Deleted, which is
        /// skipped if the delete throws.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }

            int ret = Delete(pk);

            if (On_Deleted != null)
            {
                On_Deleted();
            }

            return (ret);
        }

    }
}

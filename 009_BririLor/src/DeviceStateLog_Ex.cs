/*
 * Extends a stored device-state log row with display values computed from its base fields, a way
 * to save an operator's reason and comment edits, and its own load and save plumbing. The display
 * properties (_FinalState, _PeriodSeconds, _PeriodToShow, the four monitor flags and _HasExtras)
 * recompute from the base fields on every read, so their setters only cache a value that the next
 * read overwrites. SaveExtras compares the selected reason and the edited comment against the
 * stored values. It stamps the current user and time on whichever changed, then calls Update once.
 * The finders create a temporary instance that carries the SqlFactory and the key values. That
 * instance's BuildParams method supplies the query parameters, and ReadReader_ALL maps the 28
 * columns by position in the order of the select lists. Update and Delete wrap the base operations
 * with optional before and after events.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using System.Data;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace BririLor
{
    #region DeviceStateLog_Ex
    [Serializable]
    public partial class DeviceStateLog_Ex : DeviceStateLog
    {
        #region Custom Properties
        /// <summary>
        /// Each custom property pairs a private field with a setter that raises SendPropertyChanged
        /// under the property's own name. XmlIgnore keeps these properties out of XML
        /// serialization.
        /// </summary>
        int _p_No;
        [XmlIgnore]
        public int _No { get { return _p_No; } set { _p_No = value; SendPropertyChanged("_No"); } } // number in the list : 1,2,3 .........

        string _p_StoreName;
        [XmlIgnore]
        public string _StoreName { get { return _p_StoreName; } set { _p_StoreName = value; SendPropertyChanged("_StoreName"); } } // store name of the device

        string _p_StoreCode;
        [XmlIgnore]
        public string _StoreCode { get { return _p_StoreCode; }  set { _p_StoreCode = value; SendPropertyChanged("_StoreCode"); }} // store code of the device

        string _p_DeviceName;
        [XmlIgnore]
        public string _DeviceName { get { return _p_DeviceName; }  set { _p_DeviceName = value; SendPropertyChanged("_DeviceName"); }} // device name

        string _p_DeviceCode;
        [XmlIgnore]
        public string _DeviceCode { get { return _p_DeviceCode; }  set { _p_DeviceCode = value; SendPropertyChanged("_DeviceCode"); } } // device code


        bool _p_FinalState;
        [XmlIgnore]
        public bool _FinalState
        {
            get
            {
                // The condition reduces to _Show || _InStoreHours || _SleepFromBattery. For
                // example, Show=false, InStoreHours=false, SleepFromBattery=true gives true.
                // Because of short-circuiting, a field is cast only when the ones before it are
                // false, and casting a null bool? throws InvalidOperationException.
                _p_FinalState = false;
                if (((bool)_Show) || (!((bool)_Show) && ((bool)_InStoreHours || (bool)_SleepFromBattery)))
                    _p_FinalState = true;
                return _p_FinalState;
            }
            // A value assigned here lasts only until the next read, which recomputes it. No
            // notification fires when the underlying fields change.
            set { _p_FinalState = value; SendPropertyChanged("_FinalState"); }
        }
 

        double _p_PeriodSeconds;
        [XmlIgnore]
        public double _PeriodSeconds 
        {
            get
            {
                // Takes the difference in seconds between the two dates. For example, 10:00:00 to
                // 10:02:30 gives 150. .Value throws if either date is null, and the result is
                // negative when _ToDate is earlier than _FromDate.
                _p_PeriodSeconds = _ToDate.Value.Subtract(_FromDate.Value).TotalSeconds;
                return _p_PeriodSeconds;
            }
            set { _p_PeriodSeconds = value; SendPropertyChanged("_PeriodSeconds"); }
        }

        string _p_PeriodToShow;
        [XmlIgnore]
        public string _PeriodToShow 
        {
            get 
            {
                // The cast truncates fractional seconds toward zero, so 150.9 becomes 150.
                int TotalSeconds = (int)_PeriodSeconds;

                // Covers durations under a minute, printed as "00:00:SS". A negative duration also
                // lands in this branch.
                if (TotalSeconds < 60)
                {
                    _p_PeriodToShow = "00:00:" + TotalSeconds.ToString("D2");
                }
                else if (TotalSeconds >= 60 && TotalSeconds < 3600)
                {
                    // For example, 150 seconds gives 2 minutes and 30 seconds, printed as
                    // "00:02:30".
                    int Minutes = TotalSeconds / 60;
                    int NotUsedSeconds = TotalSeconds % 60;

                    _p_PeriodToShow = "00:" + Minutes.ToString("D2") + ":" + NotUsedSeconds.ToString("D2");
                }
                else if (TotalSeconds >= 3600)
                {
                    // For example, 3725 gives Hours 1, Left 125, Minutes 2 and seconds 5, printed
                    // as "01:02:05". D2 sets only a minimum width, so 360000 seconds prints as
                    // "100:00:00".
                    int Hours = TotalSeconds / 3600;
                    int Left = TotalSeconds - (Hours * 3600);
                    int Minutes = Left / 60;
                    int NotUsedSeconds = Left % 60;
                    _p_PeriodToShow = Hours.ToString("D2") + ":" + Minutes.ToString("D2") + ":" + NotUsedSeconds.ToString("D2");
                }

                // The three branches together cover every int value, so the field is always
                // assigned before it is returned.
                return _p_PeriodToShow;
            }
            set { _p_PeriodToShow = value; SendPropertyChanged("_PeriodToShow"); }
        }

        bool _p_MonitorOn;
        [XmlIgnore]
        public bool _MonitorOn
        {
            get
            {
                // True only when _CecStatus holds a value equal to STATUS_ON. The four monitor
                // properties follow the same pattern, each against a different named CecStates
                // member, and all four read false when _CecStatus is null.
                if (_CecStatus != null)
                {
                    if (_CecStatus == Helpers.PmHelper.CecStates.STATUS_ON)
                        _p_MonitorOn = true;
                    else
                        _p_MonitorOn = false;
                }
                else
                    _p_MonitorOn = false;
                
                return _p_MonitorOn; 
            }
            set { _p_MonitorOn = value; SendPropertyChanged("_MonitorOn"); }
        }

        bool _p_MonitorOff;
        [XmlIgnore]
        public bool _MonitorOff
        {
            get
            {
                if (_CecStatus != null)
                {
                    if (_CecStatus == Helpers.PmHelper.CecStates.STATUS_OFF)
                        _p_MonitorOff = true;
                    else
                        _p_MonitorOff = false;
                }
                else
                    _p_MonitorOff = false;

                return _p_MonitorOff; 
            }
            set { _p_MonitorOff = value; SendPropertyChanged("_MonitorOff"); }
        }

        bool _p_MonitorStatndby;
        [XmlIgnore]
        public bool _MonitorStatndby
        {
            get
            {
                if (_CecStatus != null)
                {
                    if (_CecStatus == Helpers.PmHelper.CecStates.STATUS_STANDBY)
                        _p_MonitorStatndby = true;
                    else
                        _p_MonitorStatndby = false;
                }
                else
                    _p_MonitorStatndby = false;

                return _p_MonitorStatndby; 
            }
            set { _p_MonitorStatndby = value; SendPropertyChanged("_MonitorStatndby"); }
        }

        bool _p_MonitorUnknown;
        [XmlIgnore]
        public bool _MonitorUnknown
        {
            get
            {
                if (_CecStatus != null)
                {
                    // A null _CecStatus is reported differently from an explicit UNKNOWN: this
                    // flag stays false when no status was recorded at all.
                    if (_CecStatus == Helpers.PmHelper.CecStates.UNKNOWN)
                        _p_MonitorUnknown = true;
                    else
                        _p_MonitorUnknown = false;
                }
                else
                    _p_MonitorUnknown = false;

                return _p_MonitorUnknown; 
            }
            set { _p_MonitorUnknown = value; SendPropertyChanged("_MonitorUnknown"); }
        }

        bool _p_UpdateIgnore;
        [XmlIgnore]
        public bool _UpdateIgnore
        {
            get { return _p_UpdateIgnore; }
            set { _p_UpdateIgnore = value; SendPropertyChanged("_UpdateIgnore"); }
        }


        PmUser_Ex _p_IgnoreUser;
        [XmlIgnore]
        public PmUser_Ex _IgnoreUser
        {
            get { return _p_IgnoreUser; }
            set { _p_IgnoreUser = value; SendPropertyChanged("_IgnoreUser"); }
        }


        bool _p_UpdateResolved;
        [XmlIgnore]
        public bool _UpdateResolved
        {
            get { return _p_UpdateResolved; }
            set { _p_UpdateResolved = value; SendPropertyChanged("_UpdateResolved"); }
        }


        PmUser_Ex _p_ResolvedUser;
        [XmlIgnore]
        public PmUser_Ex _ResolvedUser
        {
            get { return _p_ResolvedUser; }
            set { _p_ResolvedUser = value; SendPropertyChanged("_ResolvedUser"); }
        }

        bool _p_HasExtras;
        [XmlIgnore]
        public bool _HasExtras
        {
            get
            {
                // A non-empty comment or a non-zero state reason counts as extras, and a reason of
                // 0 is treated as no reason. For example, Comment null with StateReason 0 gives
                // false, while StateReason 3 gives true.
                if (String.IsNullOrEmpty(_Comment)==false || (_StateReason != null && _StateReason!=0))
                    _p_HasExtras = true;
                else
                    _p_HasExtras = false;

                return _p_HasExtras;
            }
            set { _p_HasExtras = value; SendPropertyChanged("_HasExtras"); }
        }


        /// <summary>
        /// These are the reasons offered for selection. SaveExtras reads
        /// _SelectedDeviceStateReason._ID directly, so a selection must be set before it is called.
        /// </summary>
        ObservableCollection<DeviceStateReason_Ex> _p_DeviceStateReasons;
        [XmlIgnore]
        public ObservableCollection<DeviceStateReason_Ex> _DeviceStateReasons
        {
            get { return _p_DeviceStateReasons; }
            set { _p_DeviceStateReasons = value; SendPropertyChanged("_DeviceStateReasons"); }
        }

        DeviceStateReason_Ex _p_SelectedDeviceStateReason;
        [XmlIgnore]
        public DeviceStateReason_Ex _SelectedDeviceStateReason
        {
            get { return _p_SelectedDeviceStateReason; }
            set { _p_SelectedDeviceStateReason = value; SendPropertyChanged("_SelectedDeviceStateReason"); }
        }

        bool _p_SavingExtras;
        [XmlIgnore]
        public bool _SavingExtras
        {
            get { return _p_SavingExtras; }
            set { _p_SavingExtras = value; SendPropertyChanged("_SavingExtras"); }
        }

        /// <summary>
        /// Holds the edited comment text. SaveExtras compares it with the stored _Comment to decide
        /// whether the comment changed.
        /// </summary>
        string _p_NewComment;
        [XmlIgnore]
        public string _NewComment
        {
            get { return _p_NewComment; }
            set { _p_NewComment = value; SendPropertyChanged("_NewComment"); }
        }
    


        /// <summary>
        /// This property raises no notification. It must be non-null when SaveExtras records a
        /// change, because its _ID is stamped on that change.
        /// </summary>
        public PmUser_Ex _CurrentUser {get;set;}



        /// <summary>
        /// Unlike the properties above, this one and _StateReasonUser carry no XmlIgnore, so
        /// XmlSerializer includes them.
        /// </summary>
        PmUser_Ex _p_CommentUser;
        public PmUser_Ex _CommentUser
        {
            get { return _p_CommentUser; }
            set { _p_CommentUser = value; SendPropertyChanged("_CommentUser"); }
        }


        PmUser_Ex _p_StateReasonUser;
        public PmUser_Ex _StateReasonUser
        {
            get { return _p_StateReasonUser; }
            set { _p_StateReasonUser = value; SendPropertyChanged("_StateReasonUser"); }
        }
        #endregion
        #region Custom Methods
        /// <summary>
        /// Returns true whenever no exception occurs, including when nothing changed. Any exception
        /// returns false, for example a null _SelectedDeviceStateReason, a null _CurrentUser or a
        /// failing Update. Fields changed before a failing Update stay changed on the object.
        /// </summary>
        public bool SaveExtras()
        {
            try
            {
                bool NeedSave = false;

                // A differing reason replaces the stored one and records who changed it and when.
                if (_SelectedDeviceStateReason._ID != _StateReason)
                {
                    _StateReason = _SelectedDeviceStateReason._ID;
                    _StateReasonUserID = _CurrentUser._ID;
                    _StateReasonTimestamp = DateTime.Now;
                    NeedSave = true;
                }

                // The comparison is by string value, so null and "" count as different. With
                // _Comment null and _NewComment "", the comment stays null, but the user and time
                // are still stamped and a save still runs.
                if (_NewComment != _Comment)
                {
                    // An empty edit is stored as null, so an empty string is never written as a
                    // comment.
                    if (String.IsNullOrEmpty(_NewComment))
                        _Comment = null;
                    else
                        _Comment = _NewComment;
                    _CommentUserID = _CurrentUser._ID;
                    _CommentTimestamp = DateTime.Now;
                    NeedSave = true;
                }

                // A single Update covers both the reason change and the comment change, so both
                // are written in one call.
                if (NeedSave == true)
                    Update();

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        #region ISqlFactory Tools
        /// <summary>
        /// Identifies the row by its _ID.
        /// </summary>
        public override object RowID { get { return this._ID; } }

        /// <summary>
        /// Update raises these two events before and after the base call. Handlers are invoked with
        /// no arguments.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Updating;
        public event PersistentLib.UpdateNotification On_Updated;

        public event PersistentLib.UpdateNotification On_Deleting;
        public event PersistentLib.UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist){}
        /// <summary>
        /// The new instance serves only to carry the SqlFactory and to supply BuildParams_, which
        /// returns an empty list because SelectAll takes no parameters. ReadReader_ALL maps each
        /// returned row.
        /// </summary>
        public static List<DeviceStateLog_Ex> FindAll(ISqlFactory sf)
        {
            DeviceStateLog_Ex item = new DeviceStateLog_Ex();
            item.SqlFactory = sf;
            List<DeviceStateLog_Ex> theList = item.SelectList<DeviceStateLog_Ex>(SelectAll,
                            new ParamsBuilder(item.BuildParams_),
                            new ReaderHandler(ReadReader_ALL));
            return theList;
        }

        /// <summary>
        /// Maps a DataRow by column positions 0 to 27, which must follow the column order of
        /// SelectAll and SelectBy_ID. Each cast unboxes to an exact type, so a column that comes
        /// back as a different CLR type fails. For example, BatteryLevel returned as an int fails
        /// the byte? cast.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((DeviceStateLog_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
            ((DeviceStateLog_Ex)item)._BranchID = (System.Guid?)GetRowValue(row, 1);
            ((DeviceStateLog_Ex)item)._DeviceID = (System.Guid?)GetRowValue(row, 2);
            ((DeviceStateLog_Ex)item)._CompanyID = (System.Guid?)GetRowValue(row, 3);
            ((DeviceStateLog_Ex)item)._FromDate = (System.DateTime?)GetRowValue(row, 4);
            ((DeviceStateLog_Ex)item)._ToDate = (System.DateTime?)GetRowValue(row, 5);
            ((DeviceStateLog_Ex)item)._Show = (System.Boolean?)GetRowValue(row, 6);
            ((DeviceStateLog_Ex)item)._HasInternet = (System.Boolean?)GetRowValue(row, 7);
            ((DeviceStateLog_Ex)item)._PowerOn = (System.Boolean?)GetRowValue(row, 8);
            ((DeviceStateLog_Ex)item)._LogRunning = (System.Boolean?)GetRowValue(row, 9);
            ((DeviceStateLog_Ex)item)._InStoreHours = (System.Boolean?)GetRowValue(row, 10);
            ((DeviceStateLog_Ex)item)._SleepFromBattery = (System.Boolean?)GetRowValue(row, 11);
            ((DeviceStateLog_Ex)item)._BatteryState = (System.Boolean?)GetRowValue(row, 12);
            ((DeviceStateLog_Ex)item)._BatteryLevel = (System.Byte?)GetRowValue(row, 13);
            ((DeviceStateLog_Ex)item)._BatteryTemp = (System.Int16?)GetRowValue(row, 14);
            ((DeviceStateLog_Ex)item)._Comment = (System.String)GetRowValue(row, 15);
            ((DeviceStateLog_Ex)item)._CommentTimestamp = (System.DateTime?)GetRowValue(row, 16);
            ((DeviceStateLog_Ex)item)._CommentUserID = (System.Guid?)GetRowValue(row, 17);
            ((DeviceStateLog_Ex)item)._StateReason = (System.Byte?)GetRowValue(row, 18);
            ((DeviceStateLog_Ex)item)._StateReasonTimestamp = (System.DateTime?)GetRowValue(row, 19);
            ((DeviceStateLog_Ex)item)._StateReasonUserID = (System.Guid?)GetRowValue(row, 20);
            ((DeviceStateLog_Ex)item)._Resolved = (System.Boolean?)GetRowValue(row, 21);
            ((DeviceStateLog_Ex)item)._ResolvedUserID = (System.Guid?)GetRowValue(row, 22);
            ((DeviceStateLog_Ex)item)._ResolvedTimestamp = (System.DateTime?)GetRowValue(row, 23);
            ((DeviceStateLog_Ex)item)._OverrideShow = (System.Boolean?)GetRowValue(row, 24);
            ((DeviceStateLog_Ex)item)._OverrideShowUserID = (System.Guid?)GetRowValue(row, 25);
            ((DeviceStateLog_Ex)item)._OverrideShowTimestamp = (System.DateTime?)GetRowValue(row, 26);
            ((DeviceStateLog_Ex)item)._CecStatus = (System.Byte?)GetRowValue(row, 27);
		}

        /// <summary>
        /// Performs the same positional mapping from a live reader. FindAll, Find and
        /// FindUniqueLogByBranchDevice all pass this method as their ReaderHandler.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((DeviceStateLog_Ex)item)._ID = (System.Guid?)reader.GetField(0);
            ((DeviceStateLog_Ex)item)._BranchID = (System.Guid?)reader.GetField(1);
            ((DeviceStateLog_Ex)item)._DeviceID = (System.Guid?)reader.GetField(2);
            ((DeviceStateLog_Ex)item)._CompanyID = (System.Guid?)reader.GetField(3);
            ((DeviceStateLog_Ex)item)._FromDate = (System.DateTime?)reader.GetField(4);
            ((DeviceStateLog_Ex)item)._ToDate = (System.DateTime?)reader.GetField(5);
            ((DeviceStateLog_Ex)item)._Show = (System.Boolean?)reader.GetField(6);
            ((DeviceStateLog_Ex)item)._HasInternet = (System.Boolean?)reader.GetField(7);
            ((DeviceStateLog_Ex)item)._PowerOn = (System.Boolean?)reader.GetField(8);
            ((DeviceStateLog_Ex)item)._LogRunning = (System.Boolean?)reader.GetField(9);
            ((DeviceStateLog_Ex)item)._InStoreHours = (System.Boolean?)reader.GetField(10);
            ((DeviceStateLog_Ex)item)._SleepFromBattery = (System.Boolean?)reader.GetField(11);
            ((DeviceStateLog_Ex)item)._BatteryState = (System.Boolean?)reader.GetField(12);
            ((DeviceStateLog_Ex)item)._BatteryLevel = (System.Byte?)reader.GetField(13);
            ((DeviceStateLog_Ex)item)._BatteryTemp = (System.Int16?)reader.GetField(14);
            ((DeviceStateLog_Ex)item)._Comment = (System.String)reader.GetField(15);
            ((DeviceStateLog_Ex)item)._CommentTimestamp = (System.DateTime?)reader.GetField(16);
            ((DeviceStateLog_Ex)item)._CommentUserID = (System.Guid?)reader.GetField(17);
            ((DeviceStateLog_Ex)item)._StateReason = (System.Byte?)reader.GetField(18);
            ((DeviceStateLog_Ex)item)._StateReasonTimestamp = (System.DateTime?)reader.GetField(19);
            ((DeviceStateLog_Ex)item)._StateReasonUserID = (System.Guid?)reader.GetField(20);
            ((DeviceStateLog_Ex)item)._Resolved = (System.Boolean?)reader.GetField(21);
            ((DeviceStateLog_Ex)item)._ResolvedUserID = (System.Guid?)reader.GetField(22);
            ((DeviceStateLog_Ex)item)._ResolvedTimestamp = (System.DateTime?)reader.GetField(23);
            ((DeviceStateLog_Ex)item)._OverrideShow = (System.Boolean?)reader.GetField(24);
            ((DeviceStateLog_Ex)item)._OverrideShowUserID = (System.Guid?)reader.GetField(25);
            ((DeviceStateLog_Ex)item)._OverrideShowTimestamp = (System.DateTime?)reader.GetField(26);
            ((DeviceStateLog_Ex)item)._CecStatus = (System.Byte?)reader.GetField(27);
		}
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", this._ID);
        }
        /// <summary>
        /// Sets only _ID on a temporary instance so that BuildParams__ID can bind it for
        /// SelectBy_ID.
        /// </summary>
        public static DeviceStateLog_Ex Find(ISqlFactory sf, System.Guid id)
        {
            DeviceStateLog_Ex item = new DeviceStateLog_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            DeviceStateLog_Ex theItem = item.SelectSingleRow<DeviceStateLog_Ex>(SelectBy_ID,
                            new ParamsBuilder(item.BuildParams__ID),
                            new ReaderHandler(ReadReader_ALL));
            return theItem;
        }

        /// <summary>
        /// Fills the same four values that BuildParams__BranchID_DeviceID_FromDate_ToDate binds.
        /// </summary>
        public virtual void UpdateParams__BranchID_DeviceID_FromDate_ToDate(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", this._BranchID);
            SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
            SetParameterValue(paramlist, "@FromDate", this._FromDate);
            SetParameterValue(paramlist, "@ToDate", this._ToDate);
        }
        /// <summary>
        /// Looks up a log row by an exact match on branch, device and both dates. Its query uses
        /// SELECT *, so ReadReader_ALL depends on the table's own column order matching the
        /// positions 0 to 27.
        /// </summary>
        public static DeviceStateLog_Ex FindUniqueLogByBranchDevice(ISqlFactory sf, System.Guid branchid, System.Guid deviceid, System.DateTime fromdate, System.DateTime todate)
        {
            DeviceStateLog_Ex item = new DeviceStateLog_Ex();
            item.SqlFactory = sf;
            item._BranchID = branchid;
            item._DeviceID = deviceid;
            item._FromDate = fromdate;
            item._ToDate = todate;
            DeviceStateLog_Ex theItem = item.SelectSingleRow<DeviceStateLog_Ex>(SelectBy_BranchID_DeviceID_FromDate_ToDate,
                            new ParamsBuilder(item.BuildParams__BranchID_DeviceID_FromDate_ToDate),
                            new ReaderHandler(ReadReader_ALL));
            return theItem;
        }
        /// <summary>
        /// Returns an empty list, since the unfiltered query binds nothing.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // Sends the key as a UniqueIdentifier parameter named @ID, matching the placeholder in
            // SelectBy_ID.
            IDbDataParameter param_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_ID, this._ID);
            paramlist.Add(param_ID);
			return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID_FromDate_ToDate()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // Each of the four values is bound under the placeholder name used in
            // SelectBy_BranchID_DeviceID_FromDate_ToDate. The GUIDs go as UniqueIdentifier and the
            // dates as DateTime.
            IDbDataParameter param_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_BranchID, this._BranchID);
            paramlist.Add(param_BranchID);
            IDbDataParameter param_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_DeviceID, this._DeviceID);
            paramlist.Add(param_DeviceID);
            IDbDataParameter param_FromDate = SqlFactory.CreateParam("@FromDate", SqlDbType.DateTime);
            SetParameterValue(param_FromDate, this._FromDate);
            paramlist.Add(param_FromDate);
            IDbDataParameter param_ToDate = SqlFactory.CreateParam("@ToDate", SqlDbType.DateTime);
            SetParameterValue(param_ToDate, this._ToDate);
            paramlist.Add(param_ToDate);
			return paramlist;
        }

        /// <summary>
        /// The order is On_Updating, then the base update limited by pk, then On_Updated. If the
        /// base call throws, On_Updated is not raised. The null checks skip events that have no
        /// subscribers.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int ret = Update((string)null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return ret;
        }
        /// <summary>
        /// Follows the same pattern as Update: On_Deleting, then the base delete with the pk
        /// condition, then On_Deleted only if the delete returns normally.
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
            return ret;
        }
        #endregion
        #region Queries
        /// <summary>
        /// Lists the columns in the positional order that ParseRow_ALL and ReadReader_ALL expect.
        /// With no WHERE clause, it returns every row in the table.
        /// </summary>
        static string SelectAll = "Select "+
            "DeviceStateLog.ID, " +
            "DeviceStateLog.BranchID, " +
            "DeviceStateLog.DeviceID, " +
            "DeviceStateLog.CompanyID, " +
            "DeviceStateLog.FromDate, " +
            "DeviceStateLog.ToDate, " +
            "DeviceStateLog.Show, " +
            "DeviceStateLog.HasInternet, " +
            "DeviceStateLog.PowerOn, " +
            "DeviceStateLog.LogRunning, " +
            "DeviceStateLog.InStoreHours, " +
            "DeviceStateLog.SleepFromBattery, " +
            "DeviceStateLog.BatteryState, " +
            "DeviceStateLog.BatteryLevel, " +
            "DeviceStateLog.BatteryTemp, " +
            "DeviceStateLog.Comment, " +
            "DeviceStateLog.CommentTimestamp, " +
            "DeviceStateLog.CommentUserID, " +
            "DeviceStateLog.StateReason, " +
            "DeviceStateLog.StateReasonTimestamp, " +
            "DeviceStateLog.StateReasonUserID, " +
            "DeviceStateLog.Resolved, " +
            "DeviceStateLog.ResolvedUserID, " +
            "DeviceStateLog.ResolvedTimestamp, " +
            "DeviceStateLog.OverrideShow, " +
            "DeviceStateLog.OverrideShowUserID, " +
            "DeviceStateLog.OverrideShowTimestamp, " +
            "DeviceStateLog.CecStatus" +
            " from DeviceStateLog ";
        static string SelectBy_ID = "Select " +
            "DeviceStateLog.ID, " +
            "DeviceStateLog.BranchID, " +
            "DeviceStateLog.DeviceID, " +
            "DeviceStateLog.CompanyID, " +
            "DeviceStateLog.FromDate, " +
            "DeviceStateLog.ToDate, " +
            "DeviceStateLog.Show, " +
            "DeviceStateLog.HasInternet, " +
            "DeviceStateLog.PowerOn, " +
            "DeviceStateLog.LogRunning, " +
            "DeviceStateLog.InStoreHours, " +
            "DeviceStateLog.SleepFromBattery, " +
            "DeviceStateLog.BatteryState, " +
            "DeviceStateLog.BatteryLevel, " +
            "DeviceStateLog.BatteryTemp, " +
            "DeviceStateLog.Comment, " +
            "DeviceStateLog.CommentTimestamp, " +
            "DeviceStateLog.CommentUserID, " +
            "DeviceStateLog.StateReason, " +
            "DeviceStateLog.StateReasonTimestamp, " +
            "DeviceStateLog.StateReasonUserID, " +
            "DeviceStateLog.Resolved, " +
            "DeviceStateLog.ResolvedUserID, " +
            "DeviceStateLog.ResolvedTimestamp, " +
            "DeviceStateLog.OverrideShow, " +
            "DeviceStateLog.OverrideShowUserID, " +
            "DeviceStateLog.OverrideShowTimestamp, " +
            "DeviceStateLog.CecStatus" +
            " from DeviceStateLog " +
            "where ID = @ID ";
        /// <summary>
        /// Requires exact equality on both dates, so a row is found only when the stored times
        /// match the given values exactly.
        /// </summary>
        static string SelectBy_BranchID_DeviceID_FromDate_ToDate = @"SELECT * FROM DeviceStateLog WHERE BranchID=@BranchID AND DeviceID=@DeviceID AND FromDate=@FromDate and ToDate=@ToDate";

        static string pk = "ID = @ID ";
        #endregion
    }
    #endregion
}

/*
 * Extends the StoreServerStatus record with loading queries, extra paged and aggregate columns,
 * and display-ready text for a server's memory, disk, CPU, address and time since it came online.
 * The static finders each build a throwaway instance, give it the SQL factory and the filter
 * value, and hand a query string, a parameter-builder delegate and ReadReader_ALL to the base
 * SelectList or SelectSingleRow. Update and Delete wrap the base calls with this class's own
 * before and after events, using the pk clause. Most display properties rebuild their strings from
 * the loaded columns on each read, keeping the result in a backing field, while _OnlineBefore is
 * filled only by UpdateBeforeTimeColumn or a direct set.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Reflection;

using PersistentLib;

namespace BririLor {
[Serializable]
public class StoreServerStatus_Ex : StoreServerStatus {

    // ADD CUSTOM PROPERTIES HERE
    //##################################################################
	protected int? _p_startindex; 
	/// <summary>
	/// Backing fields for the extra columns StartIndex through StatusCountOffline; ParseRow and
	/// ReadReader fill them by column name, and BuildDataParams and UpdateDataParameters send them
	/// to the database.
	/// </summary>
	protected int? _p_itemslimit; 
	protected Guid? _p_branchgroupid; 
	protected string _p_statusbranchname; 
	protected int? _p_statuscount; 
	protected int? _p_statuscountonline; 
	protected int? _p_statuscountoffline; 
	/// <summary>
	/// Backing fields for the display-only properties further down; none of them is mapped to a
	/// parameter or a column.
	/// </summary>
	private string _p_OnlineBefore;
	private bool _p_Online;
	private int _p_StatusListNo;
	private bool _p_IsSynced;
	private string _p_MyIP;
	private string _p_RamMemoryUsed;
	private string _p_RamMemoryTotal;
	private string _p_RamMemory;
	private string _p_CpuUsedText;
	private string _p_SpaceUsed;
	private string _p_SpaceTotal;
	private string _p_SpaceText;
	/// <summary>
	/// Each settable extra column raises SendPropertyChanging with the incoming value before
	/// storing it and SendPropertyChanged after, so a listener on the changing call can still read
	/// the old value.
	/// </summary>
	public virtual int? _StartIndex {
	get { return _p_startindex; }
	set { SendPropertyChanging("_StartIndex", value);
		_p_startindex = value;
	
	SendPropertyChanged("_StartIndex");  
	}
	}

	public virtual int? _ItemsLimit {
	get { return _p_itemslimit; }
	set { SendPropertyChanging("_ItemsLimit", value);
		_p_itemslimit = value;
	
	SendPropertyChanged("_ItemsLimit");  
	}
	}

	public virtual Guid? _BranchGroupID {
	get { return _p_branchgroupid; }
	set { SendPropertyChanging("_BranchGroupID", value);
		_p_branchgroupid = value;
	
	SendPropertyChanged("_BranchGroupID");  
	}
	}

	public virtual string _StatusBranchName {
	get { return _p_statusbranchname; }
	set { SendPropertyChanging("_StatusBranchName", value);
		_p_statusbranchname = value;
	
	SendPropertyChanged("_StatusBranchName");  
	}
	}

	/// <summary>
	/// Nothing in this class computes the three counts; they come only from a result set column or
	/// from a caller.
	/// </summary>
	public virtual int? _StatusCount {
	get { return _p_statuscount; }
	set { SendPropertyChanging("_StatusCount", value);
		_p_statuscount = value;
	
	SendPropertyChanged("_StatusCount");  
	}
	}

	public virtual int? _StatusCountOnline {
	get { return _p_statuscountonline; }
	set { SendPropertyChanging("_StatusCountOnline", value);
		_p_statuscountonline = value;
	
	SendPropertyChanged("_StatusCountOnline");  
	}
	}

	public virtual int? _StatusCountOffline {
	get { return _p_statuscountoffline; }
	set { SendPropertyChanging("_StatusCountOffline", value);
		_p_statuscountoffline = value;
	
	SendPropertyChanged("_StatusCountOffline");  
	}
	}


    // END CUSTOM PROPERTIES
    //##################################################################
public override object RowID { get { return _ID; } }

    /// <summary>
    /// These events are declared with new, so they hide the base events of the same names: handlers
    /// attached through a StoreServerStatus-typed reference go to the base events, and Update and
    /// Delete below raise only handlers attached through this type.
    /// </summary>
    new public event UpdateNotification On_Updating;
    new public event UpdateNotification On_Updated;
    new public event UpdateNotification On_Deleting;
    new public event UpdateNotification On_Deleted;

    /// <summary>
    /// Empty hook with the same shape as the UpdateParams__ methods; it adds nothing to the
    /// dictionary.
    /// </summary>
    virtual public void UpdateParams_(SqlParamDictionary paramlist) {
    }

    /// <summary>
    /// Returns every row of the table; BuildParams_ supplies an empty parameter list because
    /// SelectAll has no filter.
    /// </summary>
    public static List<StoreServerStatus_Ex> FindAll(ISqlFactory sf) {
        StoreServerStatus_Ex thisObj = new StoreServerStatus_Ex();
        thisObj.SqlFactory = sf;
        List<StoreServerStatus_Ex> list = thisObj.SelectList<StoreServerStatus_Ex>(
            SelectAll, 
            new ParamsBuilder(thisObj.BuildParams_), 
            new ReaderHandler(ReadReader_ALL));
        return list;
    }

    /// <summary>
    /// DataRow counterpart of ReadReader_ALL: it reads the same fourteen columns by position 0 to
    /// 13, in the order SelectAll lists them, and casts each to its property's nullable type, so a
    /// column of another type makes the cast throw.
    /// </summary>
    private static void ParseRow_ALL(PersistentObject item, DataRow row) {
		((StoreServerStatus_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
		((StoreServerStatus_Ex)item)._BranchID = (Guid?)GetRowValue(row, 1);
		((StoreServerStatus_Ex)item)._CountryID = (Guid?)GetRowValue(row, 2);
		((StoreServerStatus_Ex)item)._Timestamp = (DateTime?)GetRowValue(row, 3);
		((StoreServerStatus_Ex)item)._TotalMemory = (long?)GetRowValue(row, 4);
		((StoreServerStatus_Ex)item)._FreeMemory = (long?)GetRowValue(row, 5);
		((StoreServerStatus_Ex)item)._CpuUsedPercentage = (byte?)GetRowValue(row, 6);
		((StoreServerStatus_Ex)item)._CpuDescription = (string)GetRowValue(row, 7);
		((StoreServerStatus_Ex)item)._UsableSpace = (long?)GetRowValue(row, 8);
		((StoreServerStatus_Ex)item)._TotalSpace = (long?)GetRowValue(row, 9);
		((StoreServerStatus_Ex)item)._IP = (string)GetRowValue(row, 10);
		((StoreServerStatus_Ex)item)._AppUpdated = (bool?)GetRowValue(row, 11);
		((StoreServerStatus_Ex)item)._Synced = (bool?)GetRowValue(row, 12);
		((StoreServerStatus_Ex)item)._CurrentVersion = (string)GetRowValue(row, 13);
    }

    // BEGIN ALL READ_READER
    private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
		((StoreServerStatus_Ex)item)._ID = (Guid?)reader.GetField(0);
		((StoreServerStatus_Ex)item)._BranchID = (Guid?)reader.GetField(1);
		((StoreServerStatus_Ex)item)._CountryID = (Guid?)reader.GetField(2);
		((StoreServerStatus_Ex)item)._Timestamp = (DateTime?)reader.GetField(3);
		((StoreServerStatus_Ex)item)._TotalMemory = (long?)reader.GetField(4);
		((StoreServerStatus_Ex)item)._FreeMemory = (long?)reader.GetField(5);
		((StoreServerStatus_Ex)item)._CpuUsedPercentage = (byte?)reader.GetField(6);
		((StoreServerStatus_Ex)item)._CpuDescription = (string)reader.GetField(7);
		((StoreServerStatus_Ex)item)._UsableSpace = (long?)reader.GetField(8);
		((StoreServerStatus_Ex)item)._TotalSpace = (long?)reader.GetField(9);
		((StoreServerStatus_Ex)item)._IP = (string)reader.GetField(10);
		((StoreServerStatus_Ex)item)._AppUpdated = (bool?)reader.GetField(11);
		((StoreServerStatus_Ex)item)._Synced = (bool?)reader.GetField(12);
		((StoreServerStatus_Ex)item)._CurrentVersion = (string)reader.GetField(13);
    } // END ALL READ_READER

    virtual public void UpdateParams__ID(SqlParamDictionary paramlist) {
		SetParameterValue(paramlist, "@ID", _ID);
    }

    /// <summary>
    /// _ID is set on the fresh instance first because BuildParams__ID reads the key from that
    /// instance when SelectSingleRow invokes it; what comes back when no row matches is decided by
    /// SelectSingleRow.
    /// </summary>
    public static StoreServerStatus_Ex Find(ISqlFactory sf, Guid id) {
        StoreServerStatus_Ex thisObj = new StoreServerStatus_Ex();
        thisObj.SqlFactory = sf;
		thisObj._ID = (Guid?)id; // primary key is set
        StoreServerStatus_Ex thisRow = thisObj.SelectSingleRow<StoreServerStatus_Ex>(
            SelectBy_ID, 
            new ParamsBuilder(thisObj.BuildParams__ID), 
            new ReaderHandler(ReadReader_ALL));
        return thisRow;
    }

    virtual public void UpdateParams__CountryID(SqlParamDictionary paramlist) {
		SetParameterValue(paramlist, "@CountryID", _CountryID);
    }

    /// <summary>
    /// Uses "select *", so ReadReader_ALL's positional reads take the table's own column order,
    /// which has to line up with the fourteen positions SelectAll names.
    /// </summary>
    public static List<StoreServerStatus_Ex> FindByCountry(ISqlFactory sf, Guid countryid) {
        StoreServerStatus_Ex thisObj = new StoreServerStatus_Ex();
        thisObj.SqlFactory = sf;
		thisObj._CountryID = (Guid?)countryid; // set param
        List<StoreServerStatus_Ex> list = thisObj.SelectList<StoreServerStatus_Ex>(
            SelectBy_CountryID, 
            new ParamsBuilder(thisObj.BuildParams__CountryID), 
            new ReaderHandler(ReadReader_ALL));
        return list;
    }

    virtual public void UpdateParams__BranchID(SqlParamDictionary paramlist) {
		SetParameterValue(paramlist, "@BranchID", _BranchID);
    }

    /// <summary>
    /// Same pattern as Find, keyed on BranchID, and like FindByCountry it depends on the table's
    /// column order for the positional reads.
    /// </summary>
    public static StoreServerStatus_Ex FindByBranch(ISqlFactory sf, Guid branchid) {
        StoreServerStatus_Ex thisObj = new StoreServerStatus_Ex();
        thisObj.SqlFactory = sf;
		thisObj._BranchID = (Guid?)branchid; // set param
        StoreServerStatus_Ex thisRow = thisObj.SelectSingleRow<StoreServerStatus_Ex>(
            SelectBy_BranchID, 
            new ParamsBuilder(thisObj.BuildParams__BranchID), 
            new ReaderHandler(ReadReader_ALL));
        return thisRow;
    }

    /// <summary>
    /// Calls the base first so the table's own parameters exist, then registers one typed parameter
    /// per extra column under its "@" name with SourceColumn naming the column; these names must
    /// match those used in UpdateDataParameters.
    /// </summary>
    override public void BuildDataParams() {
		base.BuildDataParams();
    	IDbDataParameter pStartIndex = SqlFactory.CreateParam("@StartIndex", SqlDbType.Int);
		pStartIndex.SourceColumn = "StartIndex";
		DataParams.Add("@StartIndex", pStartIndex);
    	IDbDataParameter pItemsLimit = SqlFactory.CreateParam("@ItemsLimit", SqlDbType.Int);
		pItemsLimit.SourceColumn = "ItemsLimit";
		DataParams.Add("@ItemsLimit", pItemsLimit);
    	IDbDataParameter pBranchGroupID = SqlFactory.CreateParam("@BranchGroupID", SqlDbType.UniqueIdentifier);
		pBranchGroupID.SourceColumn = "BranchGroupID";
		DataParams.Add("@BranchGroupID", pBranchGroupID);
    	// @StatusBranchName is created as NVarChar with no size set here.
    	IDbDataParameter pStatusBranchName = SqlFactory.CreateParam("@StatusBranchName", SqlDbType.NVarChar);
		pStatusBranchName.SourceColumn = "StatusBranchName";
		DataParams.Add("@StatusBranchName", pStatusBranchName);
    	IDbDataParameter pStatusCount = SqlFactory.CreateParam("@StatusCount", SqlDbType.Int);
		pStatusCount.SourceColumn = "StatusCount";
		DataParams.Add("@StatusCount", pStatusCount);
    	IDbDataParameter pStatusCountOnline = SqlFactory.CreateParam("@StatusCountOnline", SqlDbType.Int);
		pStatusCountOnline.SourceColumn = "StatusCountOnline";
		DataParams.Add("@StatusCountOnline", pStatusCountOnline);
    	IDbDataParameter pStatusCountOffline = SqlFactory.CreateParam("@StatusCountOffline", SqlDbType.Int);
		pStatusCountOffline.SourceColumn = "StatusCountOffline";
		DataParams.Add("@StatusCountOffline", pStatusCountOffline);
    } // END BuildDataParams
    
    /// <summary>
    /// Values are filled after the base has filled the table columns; null properties go to
    /// SetParameterValue as they are.
    /// </summary>
    override public void UpdateDataParameters(SqlParamDictionary paramlist) {
		base.UpdateDataParameters(paramlist);
		SetParameterValue(paramlist,"@StartIndex", _StartIndex);
		SetParameterValue(paramlist,"@ItemsLimit", _ItemsLimit);
		SetParameterValue(paramlist,"@BranchGroupID", _BranchGroupID);
		SetParameterValue(paramlist,"@StatusBranchName", _StatusBranchName);
		SetParameterValue(paramlist,"@StatusCount", _StatusCount);
		SetParameterValue(paramlist,"@StatusCountOnline", _StatusCountOnline);
		SetParameterValue(paramlist,"@StatusCountOffline", _StatusCountOffline);
    }
    
    /// <summary>
    /// Extra columns are read by name rather than position, so their place in the result set does
    /// not matter, and each assignment goes through the property setter and raises change
    /// notifications.
    /// </summary>
    override public void ParseRow(DataRow row) {
        base.ParseRow(row);
		_StartIndex = (int?)GetRowValue(row, "StartIndex");	
		_ItemsLimit = (int?)GetRowValue(row, "ItemsLimit");	
		_BranchGroupID = (Guid?)GetRowValue(row, "BranchGroupID");	
		_StatusBranchName = (string)GetRowValue(row, "StatusBranchName");	
		_StatusCount = (int?)GetRowValue(row, "StatusCount");	
		_StatusCountOnline = (int?)GetRowValue(row, "StatusCountOnline");	
		_StatusCountOffline = (int?)GetRowValue(row, "StatusCountOffline");	
    }

    // BEGIN ALL READ_READER
    override public void ReadReader(PersistentObject item, ReaderWrapper reader) {
        // The base fills the table columns first; the extra columns are then read by upper-case
        // names, and each cast throws if the field holds another type.
        base.ReadReader(item, reader);
		((StoreServerStatus_Ex)item)._StartIndex = (int?)reader.GetField("STARTINDEX");
		((StoreServerStatus_Ex)item)._ItemsLimit = (int?)reader.GetField("ITEMSLIMIT");
		((StoreServerStatus_Ex)item)._BranchGroupID = (Guid?)reader.GetField("BRANCHGROUPID");
		((StoreServerStatus_Ex)item)._StatusBranchName = (string)reader.GetField("STATUSBRANCHNAME");
		((StoreServerStatus_Ex)item)._StatusCount = (int?)reader.GetField("STATUSCOUNT");
		((StoreServerStatus_Ex)item)._StatusCountOnline = (int?)reader.GetField("STATUSCOUNTONLINE");
		((StoreServerStatus_Ex)item)._StatusCountOffline = (int?)reader.GetField("STATUSCOUNTOFFLINE");
    } // END ALL READ_READER

    /// <summary>
    /// Empty list because SelectAll takes no parameters.
    /// </summary>
    virtual public List<IDbDataParameter> BuildParams_() {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        return paramlist;
    }

    /// <summary>
    /// Reads _ID at call time, so it depends on Find having set the key on the instance; a null _ID
    /// is passed through to SetParameterValue.
    /// </summary>
    virtual public List<IDbDataParameter> BuildParams__ID() {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
	        IDbDataParameter paramID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
	        SetParameterValue(paramID, (Guid?)_ID);  
	        paramlist.Add(paramID);
        return paramlist;
    }

    virtual public List<IDbDataParameter> BuildParams__CountryID() {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
	        IDbDataParameter paramCountryID = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
	        SetParameterValue(paramCountryID, (Guid?)_CountryID);  
	        paramlist.Add(paramCountryID);
        return paramlist;
    }

    virtual public List<IDbDataParameter> BuildParams__BranchID() {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
	        IDbDataParameter paramBranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
	        SetParameterValue(paramBranchID, (Guid?)_BranchID);  
	        paramlist.Add(paramBranchID);
        return paramlist;
    }

    //==============================================================
    // UPDATE DATABASE
    //==============================================================

    override public int Update() {
        // The two events bracket the base Update, which gets pk as its row condition; if the base
        // call throws, On_Updated is not raised.
        if (On_Updating != null) On_Updating();
        int ret = Update(null, pk);
        if (On_Updated != null) On_Updated();
        return ret;
    }


    /// <summary>
    /// Same bracketing for Delete: On_Deleted fires only when Delete(pk) returns.
    /// </summary>
    override public int Delete() {
        if (On_Deleting != null) On_Deleting();
		int ret = Delete(pk);
        if (On_Deleted != null) On_Deleted();
        return ret;
    }



       /// <summary>
       /// Sets _OnlineBefore to the gap between an expiry moment and the stored timestamp. interval
       /// is parsed with the current culture as milliseconds and doubled, so "30000" adds 60
       /// seconds to time; a non-numeric string makes double.Parse throw, and a null _Timestamp
       /// makes .Value throw.
       /// </summary>
       public void UpdateBeforeTimeColumn(DateTime time, String interval)
        {
            double intervalDouble = double.Parse(interval) * 2;
            DateTime expireTimeUtc = time.AddMilliseconds(intervalDouble);

            // The timestamp is converted to UTC before subtracting, while time is used as given.
            // Example: time 12:00:00 with interval "30000" gives 12:01:00, and a timestamp of
            // 10:58:55 UTC leaves 2:02:05.
            TimeSpan ts = expireTimeUtc.Subtract(_Timestamp.Value.ToUniversalTime());
            // Each component is made positive on its own, so a timestamp later than the expiry
            // shows the same digits as one earlier by the same amount; fractions of a second are
            // dropped.
            int seconds = Math.Abs(ts.Seconds);
            int minutes = Math.Abs(ts.Minutes);
            int hours = Math.Abs(ts.Hours);
            int days = Math.Abs(ts.Days);

            String sz = seconds.ToString();
            String mz = minutes.ToString();
            String hz = hours.ToString();
            String dz = days.ToString();
            // Seconds, minutes and hours are padded to two digits; days are not.
            if (seconds < 10)
                sz = "0" + sz;
            if (minutes < 10)
                mz = "0" + mz;
            if (hours < 10)
                hz = "0" + hz;

            // Picks the largest non-zero unit: 1 day 3 h 4 min 5 s gives "1d 03:04:05", the
            // 2:02:05 example gives "02:02:05", and 5 min 7 s gives "00:05:07". A gap under a
            // minute gives "a moment ago", and a gap of zero whole seconds matches no branch and
            // leaves _OnlineBefore unchanged.
            if (days > 0)
            {
                
                _OnlineBefore = dz + "d " + hz + ":" + mz + ":" + sz;
            }
            else if (hours > 0)
            {
                _OnlineBefore = hz + ":" + mz + ":" + sz;
            }
            else if (minutes > 0)
            {
                _OnlineBefore = hz + ":" + mz + ":" + sz;
            }
            else if (seconds > 0)
            {
                _OnlineBefore = "a moment ago";
            }
        } 

        //this is not part of the server table but is used to hold "OnlineBefore" which is 
        //how long ago the server went online
        [XmlIgnore]
        public String _OnlineBefore
        {
            // Holds only what UpdateBeforeTimeColumn or a caller set; no column loads it.
            get { return _p_OnlineBefore; }
            set { _p_OnlineBefore = value; SendPropertyChanged("_OnlineBefore"); }
        }

        /// <summary>
        /// XmlIgnore keeps this and the other display properties out of XmlSerializer output.
        /// </summary>
        [XmlIgnore]
        public bool _Online
        {
            // _Online, _StatusListNo and _IsSynced are plain stored values that nothing in this
            // class sets; their setters raise only SendPropertyChanged.
            get { return _p_Online; }
            set { _p_Online = value; SendPropertyChanged("_Online"); }
        }

        [XmlIgnore]
        public int _StatusListNo
        {
            get { return _p_StatusListNo; }
            set { _p_StatusListNo = value; SendPropertyChanged("_StatusListNo"); }
        }

        [XmlIgnore]
        public bool _IsSynced
        {
            get { return _p_IsSynced; }
            set { _p_IsSynced = value; SendPropertyChanged("_IsSynced"); }
        }


        [XmlIgnore]
        public String _MyIP
        {
            get {
                if (_p_MyIP == null && !String.IsNullOrEmpty(_IP)){

                    String[] ip = _IP.Split(':');
                    _p_MyIP = ip[1].Remove(0,2);
                }
                return _p_MyIP; }
            set { _p_MyIP = value; SendPropertyChanged("_MyIP"); }
        }

      [XmlIgnore]
        public String _RamMemoryUsed
        {
            get {
                // Recomputed on every read while both values are present; if either is null the
                // last stored or set value is returned. Example: 8589934592 total and 2147483648
                // free leave 6442450944 bytes, shown as "6.0 GB".
                if(_TotalMemory != null && _FreeMemory != null){
                    long used = _TotalMemory.Value-_FreeMemory.Value;
                    _p_RamMemoryUsed = SizeSuffix(used);
                }
                return _p_RamMemoryUsed; 
        }
            // Stores without change notification, and the next read overwrites it whenever both
            // memory values are present.
            set { _p_RamMemoryUsed = value; }
        }

          [XmlIgnore]
        public String _RamMemoryTotal
        {
            get {
                              
                // 8589934592 gives "8.0 GB"; a null total returns the previous value.
                if(_TotalMemory != null ){
                     _p_RamMemoryTotal = SizeSuffix((long)_TotalMemory.Value);
                }
                return _p_RamMemoryTotal; }
            set { _p_RamMemoryTotal = value; }
        }

        [XmlIgnore]
        public String _RamMemory
        {
            get {
              
                     // Rebuilt on every read from the two properties above, so the example gives
                     // "6.0 GB/8.0 GB"; a part that is still null contributes nothing, giving for
                     // instance "/8.0 GB".
                     _p_RamMemory = _RamMemoryUsed + "/" + _RamMemoryTotal;                              
                return _p_RamMemory;
            }
            set { _p_RamMemory = value; SendPropertyChanged("_RamMemory"); }
        }


        [XmlIgnore]
        public String _CpuUsedText
        {
            get {

                // A null _CpuUsedPercentage concatenates as an empty string, giving just "%"; 37
                // gives "37%".
                _p_CpuUsedText = _CpuUsedPercentage + "%";
                return _p_CpuUsedText; 
            }
            set { _p_CpuUsedText = value; SendPropertyChanged("_CpuUsedText"); }
        }

      [XmlIgnore]
        public String _SpaceUsed
        {
            get {
                // Same pattern as the memory properties, using total minus usable space; the
                // cached value is returned unchanged when either size is null.
                if(_TotalSpace != null && _UsableSpace != null){
                    long used = _TotalSpace.Value-_UsableSpace.Value;
                    _p_SpaceUsed = SizeSuffix(used);
                }
                return _p_SpaceUsed; 
        }
            set { _p_SpaceUsed = value; }
        }

          [XmlIgnore]
        public String _SpaceTotal
        {
            get {
                              
                if(_TotalSpace != null ){
                     _p_SpaceTotal = SizeSuffix((long)_TotalSpace.Value);
                }
                return _p_SpaceTotal; }
            set { _p_SpaceTotal = value; }
        }

        [XmlIgnore]
        public String _SpaceText
        {
            get {
              
                // Rebuilt from _SpaceUsed and _SpaceTotal on each read, in the same used/total
                // form as _RamMemory.
                _p_SpaceText = _SpaceUsed + "/" + _SpaceTotal;                              
                return _p_SpaceText;
            }
            set { _p_RamMemory = value; SendPropertyChanged("_SpaceText"); }
        }


        /// <summary>
        /// The index is the power of 1024, so position 3 is GB; a long cannot exceed about 8 EB, so
        /// index 6 is the highest reached.
        /// </summary>
        static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
        static string SizeSuffix(long value)
        {
            // Negative values are formatted by magnitude with a leading minus, which happens when
            // free exceeds total; zero returns directly because Math.Log(0) is negative infinity.
            if (value < 0) { return "-" + SizeSuffix(-value); }
            if (value == 0) { return "0.0 bytes"; }

            // mag is the floor of the base-1024 logarithm, and 1L << (mag * 10) is 1024 to that
            // power. Example: 1536 gives a log of about 1.06, mag 1, 1536 / 1024 = 1.5, "1.5 KB";
            // 512 gives mag 0 and "512.0 bytes". The n1 format uses the current culture's
            // separators.
            int mag = (int)Math.Log(value, 1024);
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));

            return string.Format("{0:n1} {1}", adjustedSize, SizeSuffixes[mag]);
        }

    /// <summary>
    /// This column order defines positions 0 to 13 read by ReadReader_ALL and ParseRow_ALL, so
    /// reordering it means changing both.
    /// </summary>
    private static string SelectAll = "Select StoreServerStatus.ID, StoreServerStatus.BranchID, StoreServerStatus.CountryID, StoreServerStatus.Timestamp, StoreServerStatus.TotalMemory, StoreServerStatus.FreeMemory, StoreServerStatus.CpuUsedPercentage, StoreServerStatus.CpuDescription, StoreServerStatus.UsableSpace, StoreServerStatus.TotalSpace, StoreServerStatus.IP, StoreServerStatus.AppUpdated, StoreServerStatus.Synced, StoreServerStatus.CurrentVersion from StoreServerStatus ";
    private static string SelectBy_ID = "Select StoreServerStatus.ID, StoreServerStatus.BranchID, StoreServerStatus.CountryID, StoreServerStatus.Timestamp, StoreServerStatus.TotalMemory, StoreServerStatus.FreeMemory, StoreServerStatus.CpuUsedPercentage, StoreServerStatus.CpuDescription, StoreServerStatus.UsableSpace, StoreServerStatus.TotalSpace, StoreServerStatus.IP, StoreServerStatus.AppUpdated, StoreServerStatus.Synced, StoreServerStatus.CurrentVersion from StoreServerStatus where ID = @ID ";
    private static string SelectBy_CountryID = "select * from StoreServerStatus where CountryID=@CountryID";
    private static string SelectBy_BranchID = "select * from StoreServerStatus where BranchID=@BranchID";
    /// <summary>
    /// Row condition passed to the base Update and Delete calls above.
    /// </summary>
    private static string pk = "ID = @ID ";

}
//###################################################################
} // namespace

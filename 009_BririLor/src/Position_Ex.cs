/*
 * Extends Position with extra query-only fields, lazily loaded related objects and many
 * change-notifying display properties derived from the mode, battery, signal and monitor columns.
 * Each static finder follows one pattern. It creates a throwaway Position_Ex, attaches the
 * ISqlFactory and sets the key properties. It then passes a SQL string, a BuildParams__ method
 * that binds those properties, and a reader handler that copies result columns into new instances.
 * Some of these strings are UPDATE or ALTER TABLE commands sent through the same select path. Key
 * setters drop cached related objects, so the next read loads them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// The three flag-guarded navigation properties carry XmlIgnore and JsonIgnore, so XML and
    /// Newtonsoft JSON output holds the row values and extension fields without following related
    /// objects through the database.
    /// </summary>
    [Serializable]
    public class Position_Ex : Position
    {
        /// <summary>
        /// Cache behind _MyStore. It is valid only while _MyStoreResolved is true; otherwise the
        /// getter replaces it with a fresh lookup once SqlFactory is available.
        /// </summary>
        protected Branch_Ex _p_MyStore;
        protected Spot_Ex _p_MySpot;
        protected SyncStatus_Ex _p_MySyncStatus;
        /// <summary>
        /// Backing fields for properties without Column attributes. BuildDataParams,
        /// UpdateDataParameters, ParseRow and ReadReader carry them by name, and several finders
        /// use them as query inputs or count outputs.
        /// </summary>
        protected int? _p_videowallid;
        protected string _p_myparams;
        protected Guid? _p_companyid;
        protected int? _p_startindex;
        protected int? _p_itemslimit;
        protected Guid? _p_branchgroupid;
        protected Guid? _p_devicegroupid;
        protected bool? _p_updated;
        protected string _p_branchidsparam;
        protected Guid? _p_mycampaignid;
        protected int? _p_statuscount;
        protected int? _p_statuscountonline;
        protected int? _p_statuscountoffline;
        protected string _p_statusbranchname;
        protected string _p_statusdevicename;
        protected long? _p_maxlastchangetimestamp;
        protected int? _p_runningappversion;
        protected int? _p_runningappcode;
        protected int? _p_maxversion;
        protected int? _p_myposcount;
        protected int? _p_totalpositionsbystore;
        protected int? _p_totalpositionswithdevicebystore;
        protected bool? _p_chargeralarmenabled;
        protected bool? _p_earphonesalarmenabled;
        protected bool? _p_simcardalarmenabled;
        protected int? _p_deviceappcode;

        /// <summary>
        /// Per-instance display state that no SQL in this class reads or writes. Many of these
        /// fields are overwritten by their own property getters on every read.
        /// </summary>
        private Position_Ex _p_PairedPosition;
        private bool _p_Has2ShowPair;
        private bool _p_HasPairedDeviceID;
        private string _p_StoreName;
        private string _p_DeviceCode;
        private string _p_DeviceName;
        private bool _p_Online;
        private string _p_SpotName;
        private string _p_BatteryLevelPerc;
        private bool _p_SyncingPos;
        private bool _p_ChangingDevice;
        /// <summary>
        /// Cache for _MyDevice. It is filled on the first read while _DeviceID has a value.
        /// </summary>
        private Device_Ex _p_MyDevice;
        private string _p_OnlineBefore;
        private bool _p_Closed;
        private bool _p_Unlocked;
        private bool _p_Show;
        private bool _p_Protection;
        private bool _p_Sleeping;
        private bool _p_Alarming;
        private bool _p_Charging;
        private int _p_StoreStatusListNo;
        private string _p_MyBatteryTemp;
        private string _p_BatteryTempColor;
        private bool _p_IsSynced;
        private bool _p_HasWiFiConnection;
        private bool _p_Has2GConnection;
        private bool _p_Has3GConnection;
        private bool _p_Has4GConnection;
        private bool _p_HasEthernetConnection;
        private string _p_AppVersion;
        private bool _p_MonitorOn;
        private bool _p_MonitorOff;
        private bool _p_MonitorStatndby;
        private bool _p_MonitorUnknown;
        private DateTime? _P_MyTimestamp;
        private bool _p_HasComment;

        /// <summary>
        /// The resolution flags start true, so a new instance issues no lookup until a key setter
        /// flips them to false. A key assigned the value it already holds leaves its flag as it is.
        /// </summary>
        private bool _MyStoreResolved = true;
        private bool _MySpotResolved = true;
        private bool _MySyncStatusResolved = true;
        /// <summary>
        /// These flags and _HasChanged start false and change only through their setters.
        /// </summary>
        private bool _p_RefreshingState = false;
        private bool _p_HasChanged = false;
        private bool _p_IsHovered = false;
        private bool _p_IsSyncing = false;
        private bool _p_IsStorePlanSelected = false;

        /// <summary>
        /// Leaves SqlFactory unset. The finders assign it right after construction, and every
        /// lookup and parameter builder in this class goes through it.
        /// </summary>
        public Position_Ex()
        {
        }

        /// <summary>
        /// Lazily resolves the Branch_Ex for _BranchID. Without a branch ID the result is null
        /// whatever is cached. With one, a pending lookup runs once through Branch_Ex.Find and is
        /// then cached until _BranchID changes or null is assigned. If SqlFactory is null, the
        /// lookup stays pending and the cached value, possibly null, is returned.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public virtual Branch_Ex _MyStore
        {
            get
            {
                if (!_BranchID.HasValue)
                    return null;
                // Both conditions matter. An object without a factory keeps the lookup pending.
                // The flag also stops repeated queries after a lookup that found no branch, which
                // leaves the cache null but resolved.
                if (!_MyStoreResolved && SqlFactory != null)
                {
                    _p_MyStore = Branch_Ex.Find(SqlFactory, _BranchID.Value);
                    _MyStoreResolved = true;
                    // Raised after the flag is set, so a handler that reads _MyStore gets the
                    // cached value instead of starting another lookup.
                    SendPropertyResolved("_MyStore");
                }
                return _p_MyStore;
            }
            // Assigning a store marks it resolved, so it is returned as given even if its ID
            // differs from _BranchID. Assigning null marks the link pending, so the next read
            // queries again. Assigning the same reference does nothing and raises no
            // notifications.
            set
            {
                if (value != _p_MyStore)
                {
                    SendPropertyChanging("_MyStore");
                    _MyStoreResolved = value != null;
                    _p_MyStore = value;
                    SendPropertyChanged("_MyStore");
                }
            }
        }

        /// <summary>
        /// Same lazy pattern as _MyStore, keyed on _SpotID and loaded with Spot_Ex.Find. Assigning
        /// null likewise makes the next read query again.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public virtual Spot_Ex _MySpot
        {
            get
            {
                if (!_SpotID.HasValue)
                    return null;
                if (!_MySpotResolved && SqlFactory != null)
                {
                    _p_MySpot = Spot_Ex.Find(SqlFactory, _SpotID.Value);
                    _MySpotResolved = true;
                    SendPropertyResolved("_MySpot");
                }
                return _p_MySpot;
            }
            set
            {
                if (value != _p_MySpot)
                {
                    SendPropertyChanging("_MySpot");
                    _MySpotResolved = value != null;
                    _p_MySpot = value;
                    SendPropertyChanged("_MySpot");
                }
            }
        }

        /// <summary>
        /// Same lazy pattern, keyed on this position's own _ID and loaded through
        /// SyncStatus_Ex.FindByPosition. A position without an ID returns null here even after a
        /// sync status has been assigned, because the ID check runs first.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public virtual SyncStatus_Ex _MySyncStatus
        {
            get
            {
                if (!_ID.HasValue)
                    return null;
                if (!_MySyncStatusResolved && SqlFactory != null)
                {
                    _p_MySyncStatus = SyncStatus_Ex.FindByPosition(SqlFactory, _ID.Value);
                    _MySyncStatusResolved = true;
                    SendPropertyResolved("_MySyncStatus");
                }
                return _p_MySyncStatus;
            }
            set
            {
                if (value != _p_MySyncStatus)
                {
                    SendPropertyChanging("_MySyncStatus");
                    _MySyncStatusResolved = value != null;
                    _p_MySyncStatus = value;
                    SendPropertyChanged("_MySyncStatus");
                }
            }
        }

        /// <summary>
        /// Overrides the base column so that changing the branch invalidates the cached store. Only
        /// a real change reaches the body; assigning the current value keeps the cache and raises
        /// nothing.
        /// </summary>
        [Column("BranchID", typeof(Guid?), false)]
        [Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
        public override Guid? _BranchID
        {
            get { return base._BranchID; }
            set
            {
                if (base._BranchID != value)
                {
                    // The flag is cleared before _MyStore = null because that setter does nothing
                    // when the cache is already null. The explicit flag is what makes the next
                    // read query the new branch.
                    _MyStoreResolved = false;
                    base._BranchID = value;
                    _MyStore = null;
                    // Raised here too because the _MyStore setter raises nothing when the cache
                    // was already null, yet the store behind the new ID may differ.
                    SendPropertyChanged("_MyStore");
                }
            }
        }

        /// <summary>
        /// Same invalidation as _BranchID, applied to the cached spot. The flag is again cleared
        /// first because the _MySpot setter skips a null-to-null assignment.
        /// </summary>
        [Column("SpotID", typeof(Guid?), false)]
        [Parameter("@SpotID", SqlDbType.UniqueIdentifier, "SpotID")]
        public override Guid? _SpotID
        {
            get { return base._SpotID; }
            set
            {
                if (base._SpotID != value)
                {
                    _MySpotResolved = false;
                    base._SpotID = value;
                    _MySpot = null;
                    SendPropertyChanged("_MySpot");
                }
            }
        }

        /// <summary>
        /// Changing the ID invalidates the cached sync status. Finders that assign _ID on their
        /// throwaway instance flip this flag, but nothing is loaded until _MySyncStatus is read.
        /// </summary>
        [Column("ID", typeof(Guid?), false)]
        [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public override Guid? _ID
        {
            get { return base._ID; }
            set
            {
                if (base._ID != value)
                {
                    _MySyncStatusResolved = false;
                    base._ID = value;
                    _MySyncStatus = null;
                    SendPropertyChanged("_MySyncStatus");
                }
            }
        }

        /// <summary>
        /// Unlike the key overrides, these plain properties have no equality check. Every
        /// assignment raises a changing notification with the new value and then a changed
        /// notification. _VideoWallID is the wall filter for the tile timestamp update.
        /// </summary>
        public virtual int? _VideoWallID
        {
            get { return _p_videowallid; }
            set
            {
                SendPropertyChanging("_VideoWallID", value);
                _p_videowallid = value;
                SendPropertyChanged("_VideoWallID");
            }
        }

        public virtual string _MyParams
        {
            get { return _p_myparams; }
            set
            {
                SendPropertyChanging("_MyParams", value);
                _p_myparams = value;
                SendPropertyChanged("_MyParams");
            }
        }

        public virtual Guid? _CompanyID
        {
            get { return _p_companyid; }
            set
            {
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }

        public virtual int? _StartIndex
        {
            get { return _p_startindex; }
            set
            {
                SendPropertyChanging("_StartIndex", value);
                _p_startindex = value;
                SendPropertyChanged("_StartIndex");
            }
        }

        public virtual int? _ItemsLimit
        {
            get { return _p_itemslimit; }
            set
            {
                SendPropertyChanging("_ItemsLimit", value);
                _p_itemslimit = value;
                SendPropertyChanged("_ItemsLimit");
            }
        }

        public virtual Guid? _BranchGroupID
        {
            get { return _p_branchgroupid; }
            set
            {
                SendPropertyChanging("_BranchGroupID", value);
                _p_branchgroupid = value;
                SendPropertyChanged("_BranchGroupID");
            }
        }

        public virtual Guid? _DeviceGroupID
        {
            get { return _p_devicegroupid; }
            set
            {
                SendPropertyChanging("_DeviceGroupID", value);
                _p_devicegroupid = value;
                SendPropertyChanged("_DeviceGroupID");
            }
        }

        /// <summary>
        /// Filter for FindByCountrySync, bound as Bit. That finder writes the value back onto every
        /// result because the query does not return it.
        /// </summary>
        public virtual bool? _Updated
        {
            get { return _p_updated; }
            set
            {
                SendPropertyChanging("_Updated", value);
                _p_updated = value;
                SendPropertyChanged("_Updated");
            }
        }

        /// <summary>
        /// Holds the text that FindByMultipleBranch searches. It is bound as a single NVarChar, so
        /// one parameter can carry any number of branch IDs.
        /// </summary>
        public virtual string _BranchIDsParam
        {
            get { return _p_branchidsparam; }
            set
            {
                SendPropertyChanging("_BranchIDsParam", value);
                _p_branchidsparam = value;
                SendPropertyChanged("_BranchIDsParam");
            }
        }

        /// <summary>
        /// Filter for FindByContentWhere. It is matched against devicecampaign.campaignid rather
        /// than any Position column.
        /// </summary>
        public virtual Guid? _MyCampaignID
        {
            get { return _p_mycampaignid; }
            set
            {
                SendPropertyChanging("_MyCampaignID", value);
                _p_mycampaignid = value;
                SendPropertyChanged("_MyCampaignID");
            }
        }

        public virtual int? _StatusCount
        {
            get { return _p_statuscount; }
            set
            {
                SendPropertyChanging("_StatusCount", value);
                _p_statuscount = value;
                SendPropertyChanged("_StatusCount");
            }
        }

        public virtual int? _StatusCountOnline
        {
            get { return _p_statuscountonline; }
            set
            {
                SendPropertyChanging("_StatusCountOnline", value);
                _p_statuscountonline = value;
                SendPropertyChanged("_StatusCountOnline");
            }
        }

        public virtual int? _StatusCountOffline
        {
            get { return _p_statuscountoffline; }
            set
            {
                SendPropertyChanging("_StatusCountOffline", value);
                _p_statuscountoffline = value;
                SendPropertyChanged("_StatusCountOffline");
            }
        }

        public virtual string _StatusBranchName
        {
            get { return _p_statusbranchname; }
            set
            {
                SendPropertyChanging("_StatusBranchName", value);
                _p_statusbranchname = value;
                SendPropertyChanged("_StatusBranchName");
            }
        }

        public virtual string _StatusDeviceName
        {
            get { return _p_statusdevicename; }
            set
            {
                SendPropertyChanging("_StatusDeviceName", value);
                _p_statusdevicename = value;
                SendPropertyChanged("_StatusDeviceName");
            }
        }

        /// <summary>
        /// Bound as BigInt in BuildDataParams, matching the long type used by the timestamp
        /// columns.
        /// </summary>
        public virtual long? _MaxLastChangeTimestamp
        {
            get { return _p_maxlastchangetimestamp; }
            set
            {
                SendPropertyChanging("_MaxLastChangeTimestamp", value);
                _p_maxlastchangetimestamp = value;
                SendPropertyChanged("_MaxLastChangeTimestamp");
            }
        }

        public virtual int? _RunningAppVersion
        {
            get { return _p_runningappversion; }
            set
            {
                SendPropertyChanging("_RunningAppVersion", value);
                _p_runningappversion = value;
                SendPropertyChanged("_RunningAppVersion");
            }
        }

        public virtual int? _RunningAppCode
        {
            get { return _p_runningappcode; }
            set
            {
                SendPropertyChanging("_RunningAppCode", value);
                _p_runningappcode = value;
                SendPropertyChanged("_RunningAppCode");
            }
        }

        public virtual int? _MaxVersion
        {
            get { return _p_maxversion; }
            set
            {
                SendPropertyChanging("_MaxVersion", value);
                _p_maxversion = value;
                SendPropertyChanged("_MaxVersion");
            }
        }

        /// <summary>
        /// Named to match the myPosCount alias of the distinct-code count query. The casing is kept
        /// because ParseRow and BuildDataParams use this exact name.
        /// </summary>
        public virtual int? _myPosCount
        {
            get { return _p_myposcount; }
            set
            {
                SendPropertyChanging("_myPosCount", value);
                _p_myposcount = value;
                SendPropertyChanged("_myPosCount");
            }
        }

        /// <summary>
        /// Output of FindTotalPositionsByStore, read from ordinal 0 of its count query. It comes
        /// back 0, not null, for a branch without positions because count(*) always returns a row.
        /// </summary>
        public virtual int? _TotalPositionsByStore
        {
            get { return _p_totalpositionsbystore; }
            set
            {
                SendPropertyChanging("_TotalPositionsByStore", value);
                _p_totalpositionsbystore = value;
                SendPropertyChanged("_TotalPositionsByStore");
            }
        }

        /// <summary>
        /// Output of FindTotalPositionsWithDeviceByStore, filled the same way from its own count
        /// query.
        /// </summary>
        public virtual int? _TotalPositionsWithDeviceByStore
        {
            get { return _p_totalpositionswithdevicebystore; }
            set
            {
                SendPropertyChanging("_TotalPositionsWithDeviceByStore", value);
                _p_totalpositionswithdevicebystore = value;
                SendPropertyChanged("_TotalPositionsWithDeviceByStore");
            }
        }

        public virtual bool? _ChargerAlarmEnabled
        {
            get { return _p_chargeralarmenabled; }
            set
            {
                SendPropertyChanging("_ChargerAlarmEnabled", value);
                _p_chargeralarmenabled = value;
                SendPropertyChanged("_ChargerAlarmEnabled");
            }
        }

        public virtual bool? _EarphonesAlarmEnabled
        {
            get { return _p_earphonesalarmenabled; }
            set
            {
                SendPropertyChanging("_EarphonesAlarmEnabled", value);
                _p_earphonesalarmenabled = value;
                SendPropertyChanged("_EarphonesAlarmEnabled");
            }
        }

        public virtual bool? _SimCardAlarmEnabled
        {
            get { return _p_simcardalarmenabled; }
            set
            {
                SendPropertyChanging("_SimCardAlarmEnabled", value);
                _p_simcardalarmenabled = value;
                SendPropertyChanged("_SimCardAlarmEnabled");
            }
        }

        public virtual int? _DeviceAppCode
        {
            get { return _p_deviceappcode; }
            set
            {
                SendPropertyChanging("_DeviceAppCode", value);
                _p_deviceappcode = value;
                SendPropertyChanged("_DeviceAppCode");
            }
        }

        /// <summary>
        /// Identifies the row to the persistence base by _ID, the same key used by the pk where
        /// clause.
        /// </summary>
        public override object RowID
        {
            get { return _ID; }
        }

        /// <summary>
        /// Parameterless events raised around Update and Delete. Each raise is guarded by a null
        /// check, so no subscriber is required.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// No-parameter counterpart of the UpdateParams__ methods, for statements that bind
        /// nothing.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// Reads every Position row through SelectAll with no parameters. Each row is mapped by
        /// ordinal through ReadReader_ALL.
        /// </summary>
        public static List<Position_Ex> FindAll(ISqlFactory sf)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectAll, new ParamsBuilder(finder.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        /// <summary>
        /// DataRow counterpart of ReadReader_ALL with the same ordinal layout: 0 for ID through 26
        /// for TvAdvisorLicenseID, matching the column order of SelectAll.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            Position_Ex position = (Position_Ex)item;
            position._ID = (Guid?)GetRowValue(row, 0);
            position._Code = (int?)GetRowValue(row, 1);
            position._SpotID = (Guid?)GetRowValue(row, 2);
            position._BranchID = (Guid?)GetRowValue(row, 3);
            position._DeviceID = (Guid?)GetRowValue(row, 4);
            position._ComID = (string)GetRowValue(row, 5);
            position._Imei = (string)GetRowValue(row, 6);
            position._BatteryLevel = (int?)GetRowValue(row, 7);
            position._BatteryState = (int?)GetRowValue(row, 8);
            position._PosChanged = (bool?)GetRowValue(row, 9);
            position._Mode = (int?)GetRowValue(row, 10);
            position._ServerTimestamp = (DateTime?)GetRowValue(row, 11);
            position._CountryID = (Guid?)GetRowValue(row, 12);
            position._BatteryTemp = (int?)GetRowValue(row, 13);
            position._UpTime = (string)GetRowValue(row, 14);
            position._Latitude = (decimal?)GetRowValue(row, 15);
            position._Longitude = (decimal?)GetRowValue(row, 16);
            position._LastSyncedTimestamp = (long?)GetRowValue(row, 17);
            position._LastChangeTimestamp = (long?)GetRowValue(row, 18);
            position._AppUpdated = (bool?)GetRowValue(row, 19);
            position._SignalStrength = (byte?)GetRowValue(row, 20);
            position._SignalType = (byte?)GetRowValue(row, 21);
            position._IsPaired = (bool?)GetRowValue(row, 22);
            position._PairPositionID = (Guid?)GetRowValue(row, 23);
            position._CecStatus = (byte?)GetRowValue(row, 24);
            position._DeviceTime = (long?)GetRowValue(row, 25);
            position._TvAdvisorLicenseID = (string)GetRowValue(row, 26);
        }

        /// <summary>
        /// Result mapper for every finder that returns full rows. It reads by position, so the
        /// Select * statements rely on the Position table's columns being in this order. The join
        /// queries select Position.* so joined columns do not shift the ordinals. Each cast must
        /// match the column's type, for example SignalStrength as byte?.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            Position_Ex position = (Position_Ex)item;
            // Assigning _ID, _SpotID and _BranchID through their overrides marks the related
            // objects pending, so each loaded row fetches its sync status, spot and store lazily
            // on first read.
            position._ID = (Guid?)reader.GetField(0);
            position._Code = (int?)reader.GetField(1);
            position._SpotID = (Guid?)reader.GetField(2);
            position._BranchID = (Guid?)reader.GetField(3);
            position._DeviceID = (Guid?)reader.GetField(4);
            position._ComID = (string)reader.GetField(5);
            position._Imei = (string)reader.GetField(6);
            position._BatteryLevel = (int?)reader.GetField(7);
            position._BatteryState = (int?)reader.GetField(8);
            position._PosChanged = (bool?)reader.GetField(9);
            position._Mode = (int?)reader.GetField(10);
            position._ServerTimestamp = (DateTime?)reader.GetField(11);
            position._CountryID = (Guid?)reader.GetField(12);
            position._BatteryTemp = (int?)reader.GetField(13);
            position._UpTime = (string)reader.GetField(14);
            position._Latitude = (decimal?)reader.GetField(15);
            position._Longitude = (decimal?)reader.GetField(16);
            position._LastSyncedTimestamp = (long?)reader.GetField(17);
            position._LastChangeTimestamp = (long?)reader.GetField(18);
            position._AppUpdated = (bool?)reader.GetField(19);
            position._SignalStrength = (byte?)reader.GetField(20);
            position._SignalType = (byte?)reader.GetField(21);
            position._IsPaired = (bool?)reader.GetField(22);
            position._PairPositionID = (Guid?)reader.GetField(23);
            position._CecStatus = (byte?)reader.GetField(24);
            position._DeviceTime = (long?)reader.GetField(25);
            position._TvAdvisorLicenseID = (string)reader.GetField(26);
        }

        /// <summary>
        /// Writes the current _ID into an existing parameter dictionary by name. BuildParams__ID
        /// builds fresh parameters for the same key instead.
        /// </summary>
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// Fetches one position by primary key. The delegate is created on the finder after _ID is
        /// set, so BuildParams__ID binds the requested ID when the query runs.
        /// </summary>
        public static Position_Ex Find(ISqlFactory sf, Guid id)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._ID = id;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_ID, new ParamsBuilder(finder.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__LastChangeTimestamp_BranchID_VideoWallID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@LastChangeTimestamp", _LastChangeTimestamp);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
        }

        /// <summary>
        /// A single UPDATE stamps LastChangeTimestamp on every position of the branch whose
        /// DeviceID is listed in VideoWallTile for that wall. Positions in the same branch with
        /// other devices keep their timestamp. The command is sent through the single-row select
        /// path with ReadReader_ALL.
        /// </summary>
        public static Position_Ex UpdateTileDevicesLastChangeTimestamp(ISqlFactory sf, long lastchangetimestamp, Guid branchid, int videowallid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._LastChangeTimestamp = lastchangetimestamp;
            finder._BranchID = branchid;
            finder._VideoWallID = videowallid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_LastChangeTimestamp_BranchID_VideoWallID, new ParamsBuilder(finder.BuildParams__LastChangeTimestamp_BranchID_VideoWallID), new ReaderHandler(ReadReader_ALL));
            // VideoWallID is not among the ordinals ReadReader_ALL reads, so the caller's wall ID
            // is written back onto a returned object.
            if (result != null)
            {
                result._VideoWallID = videowallid;
            }
            return result;
        }

        /// <summary>
        /// Sends an ALTER TABLE that drops the UC_Position constraint. It takes no parameters and
        /// acts on the schema, not on any position row.
        /// </summary>
        public static Position_Ex DropUniqueConstraint(ISqlFactory sf)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectAll2, new ParamsBuilder(finder.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        /// <summary>
        /// Re-adds UC_Position over BranchID, SpotID, Code and IsPaired. SQL Server rejects the
        /// ALTER while existing rows duplicate that combination, so rows that became duplicates
        /// while the constraint was dropped block this call.
        /// </summary>
        public static Position_Ex CreateUniqueConstraint(ISqlFactory sf)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectAll3, new ParamsBuilder(finder.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__BranchID_DeviceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// Looks up a position by branch and device. Both IDs are bound as UniqueIdentifier
        /// parameters, and both must match in the same row.
        /// </summary>
        public static Position_Ex FindByBranchDevice(ISqlFactory sf, Guid branchid, Guid deviceid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            finder._DeviceID = deviceid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_BranchID_DeviceID, new ParamsBuilder(finder.BuildParams__BranchID_DeviceID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__BranchID_PairPositionID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@PairPositionID", _PairPositionID);
        }

        /// <summary>
        /// Looks up the position in the branch whose PairPositionID column equals the given ID.
        /// </summary>
        public static Position_Ex FindByBranchPaired(ISqlFactory sf, Guid branchid, Guid pairpositionid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            finder._PairPositionID = pairpositionid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_BranchID_PairPositionID, new ParamsBuilder(finder.BuildParams__BranchID_PairPositionID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__BranchID_SpotID_Code(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@SpotID", _SpotID);
            SetParameterValue(paramlist, "@Code", _Code);
        }

        /// <summary>
        /// While UC_Position exists, rows sharing branch, spot and code can differ only in
        /// IsPaired. That is why this lookup returns a list rather than a single row.
        /// </summary>
        public static List<Position_Ex> FindByBranchSpotCode(ISqlFactory sf, Guid branchid, Guid spotid, int code)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            finder._SpotID = spotid;
            finder._Code = code;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_BranchID_SpotID_Code, new ParamsBuilder(finder.BuildParams__BranchID_SpotID_Code), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__CountryID_DeviceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// Filters on the Branch table's CountryID through the join, not on Position.CountryID. A
        /// position whose own CountryID differs from its branch's is therefore selected by its
        /// branch's country.
        /// </summary>
        public static List<Position_Ex> FindByCountryDevice(ISqlFactory sf, Guid countryid, Guid deviceid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._CountryID = countryid;
            finder._DeviceID = deviceid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_CountryID_DeviceID, new ParamsBuilder(finder.BuildParams__CountryID_DeviceID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__DeviceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// Returns every position holding the device, across all branches and countries.
        /// </summary>
        public static List<Position_Ex> FindByDevice(ISqlFactory sf, Guid deviceid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._DeviceID = deviceid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_DeviceID, new ParamsBuilder(finder.BuildParams__DeviceID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__LastChangeTimestamp_BranchID_DeviceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@LastChangeTimestamp", _LastChangeTimestamp);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// Writes the timestamp to every row that matches both branch and device. The command is an
        /// UPDATE sent through the single-row select path.
        /// </summary>
        public static Position_Ex UpdateLastChangeTimestamp(ISqlFactory sf, long lastchangetimestamp, Guid branchid, Guid deviceid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._LastChangeTimestamp = lastchangetimestamp;
            finder._BranchID = branchid;
            finder._DeviceID = deviceid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_LastChangeTimestamp_BranchID_DeviceID, new ParamsBuilder(finder.BuildParams__LastChangeTimestamp_BranchID_DeviceID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__LastSyncedTimestamp_BranchID_DeviceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@LastSyncedTimestamp", _LastSyncedTimestamp);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// Same shape as UpdateLastChangeTimestamp but for LastSyncedTimestamp; LastChangeTimestamp
        /// is left untouched.
        /// </summary>
        public static Position_Ex UpdateLastSyncedTimestamp(ISqlFactory sf, long lastsyncedtimestamp, Guid branchid, Guid deviceid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._LastSyncedTimestamp = lastsyncedtimestamp;
            finder._BranchID = branchid;
            finder._DeviceID = deviceid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_LastSyncedTimestamp_BranchID_DeviceID, new ParamsBuilder(finder.BuildParams__LastSyncedTimestamp_BranchID_DeviceID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__SpotID_BranchID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@SpotID", _SpotID);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        /// <summary>
        /// Returns all positions of one spot within one branch; both IDs must match.
        /// </summary>
        public static List<Position_Ex> FindBySpotBranch(ISqlFactory sf, Guid spotid, Guid branchid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._SpotID = spotid;
            finder._BranchID = branchid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_SpotID_BranchID, new ParamsBuilder(finder.BuildParams__SpotID_BranchID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        /// <summary>
        /// The query counts distinct Code values among the positions of this spot and branch. Two
        /// rows with code 1 and one with code 2 count as 2. The count is returned in a column
        /// aliased myPosCount.
        /// </summary>
        public static Position_Ex CountPosBySpotBranch(ISqlFactory sf, Guid spotid, Guid branchid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._SpotID = spotid;
            finder._BranchID = branchid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_SpotID_BranchID2, new ParamsBuilder(finder.BuildParams__SpotID_BranchID), new ReaderHandler(ReadReader_INCLUDE));
            return result;
        }

        private static void ParseRow_INCLUDE(PersistentObject item, DataRow row)
        {
        }

        private static void ReadReader_INCLUDE(PersistentObject item, ReaderWrapper reader)
        {
        }

        public virtual void UpdateParams__BranchID_PosChanged(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@PosChanged", _PosChanged);
        }

        /// <summary>
        /// PosChanged is bound as Bit, so true matches stored 1 and false matches stored 0. Rows
        /// whose PosChanged is NULL match neither.
        /// </summary>
        public static List<Position_Ex> FindByBranchSpChanged(ISqlFactory sf, Guid branchid, bool poschanged)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            finder._PosChanged = poschanged;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_BranchID_PosChanged, new ParamsBuilder(finder.BuildParams__BranchID_PosChanged), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__SpotID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@SpotID", _SpotID);
        }

        /// <summary>
        /// Returns every position in the spot, regardless of branch.
        /// </summary>
        public static List<Position_Ex> FindBySpot(ISqlFactory sf, Guid spotid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._SpotID = spotid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_SpotID, new ParamsBuilder(finder.BuildParams__SpotID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        /// <summary>
        /// Returns every position in the branch, whether or not it holds a device.
        /// </summary>
        public static List<Position_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_BranchID, new ParamsBuilder(finder.BuildParams__BranchID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
        }

        /// <summary>
        /// Unlike FindByCountryDevice, this filters on Position's own CountryID column.
        /// </summary>
        public static List<Position_Ex> FindByCountry(ISqlFactory sf, Guid countryid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._CountryID = countryid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_CountryID, new ParamsBuilder(finder.BuildParams__CountryID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        public virtual void UpdateParams__CountryID_Updated(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
            SetParameterValue(paramlist, "@Updated", _Updated);
        }

        /// <summary>
        /// Returns positions that have a device and whose SyncStatus row for the country carries
        /// the given Updated flag; the country test is on SyncStatus.CountryID. Because of the
        /// inner join, a position with several matching SyncStatus rows appears once per row.
        /// </summary>
        public static List<Position_Ex> FindByCountrySync(ISqlFactory sf, Guid countryid, bool updated)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._CountryID = countryid;
            finder._Updated = updated;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_CountryID_Updated, new ParamsBuilder(finder.BuildParams__CountryID_Updated), new ReaderHandler(ReadReader_ALL));
            // Updated is a SyncStatus column and is not read by ReadReader_ALL, so each result is
            // stamped with the flag it was selected by.
            foreach (Position_Ex item in result)
            {
                item._Updated = updated;
            }
            return result;
        }

        /// <summary>
        /// Returns a Position_Ex used only as a carrier. Its _TotalPositionsByStore holds the
        /// number of positions in the branch, and the row columns stay unset. A branch with no
        /// positions gives 0.
        /// </summary>
        public static Position_Ex FindTotalPositionsByStore(ISqlFactory sf, Guid branchid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_BranchID2, new ParamsBuilder(finder.BuildParams__BranchID), new ReaderHandler(ReadReader_INCLUDE_TotalPositionsByStore));
            return result;
        }

        private static void ParseRow_INCLUDE_TotalPositionsByStore(PersistentObject item, DataRow row)
        {
            ((Position_Ex)item)._TotalPositionsByStore = (int?)GetRowValue(row, 0);
        }

        /// <summary>
        /// Reads ordinal 0 because the count query returns that single column.
        /// </summary>
        private static void ReadReader_INCLUDE_TotalPositionsByStore(PersistentObject item, ReaderWrapper reader)
        {
            ((Position_Ex)item)._TotalPositionsByStore = (int?)reader.GetField(0);
        }

        /// <summary>
        /// Same carrier pattern, counting only positions whose DeviceID is not null. Subtracting
        /// this count from FindTotalPositionsByStore gives the positions without a device: for
        /// example, 10 total and 7 with a device leaves 3.
        /// </summary>
        public static Position_Ex FindTotalPositionsWithDeviceByStore(ISqlFactory sf, Guid branchid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            Position_Ex result = finder.SelectSingleRow<Position_Ex>(SelectBy_BranchID3, new ParamsBuilder(finder.BuildParams__BranchID), new ReaderHandler(ReadReader_INCLUDE_TotalPositionsWithDeviceByStore));
            return result;
        }

        private static void ParseRow_INCLUDE_TotalPositionsWithDeviceByStore(PersistentObject item, DataRow row)
        {
            ((Position_Ex)item)._TotalPositionsWithDeviceByStore = (int?)GetRowValue(row, 0);
        }

        private static void ReadReader_INCLUDE_TotalPositionsWithDeviceByStore(PersistentObject item, ReaderWrapper reader)
        {
            ((Position_Ex)item)._TotalPositionsWithDeviceByStore = (int?)reader.GetField(0);
        }

        public virtual void UpdateParams__BranchIDsParam(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchIDsParam", _BranchIDsParam);
        }

        /// <summary>
        /// The branchidsparam string is bound as one NVarChar parameter, and each branch ID is matched within it.
        /// Each result is stamped with that string because it is not a table column.
        /// </summary>
        public static List<Position_Ex> FindByMultipleBranch(ISqlFactory sf, string branchidsparam)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchIDsParam = branchidsparam;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_BranchIDsParam, new ParamsBuilder(finder.BuildParams__BranchIDsParam), new ReaderHandler(ReadReader_ALL));
            foreach (Position_Ex item in result)
            {
                item._BranchIDsParam = branchidsparam;
            }
            return result;
        }

        public virtual void UpdateParams__MyCampaignID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@MyCampaignID", _MyCampaignID);
        }

        /// <summary>
        /// Joins devicecampaign on both branch and device, so a position matches only when its own
        /// branch and device pair is linked to the campaign. The same device linked in another
        /// branch does not pull this position in. A position appears once per matching
        /// devicecampaign row.
        /// </summary>
        public static List<Position_Ex> FindByContentWhere(ISqlFactory sf, Guid mycampaignid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._MyCampaignID = mycampaignid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_MyCampaignID, new ParamsBuilder(finder.BuildParams__MyCampaignID), new ReaderHandler(ReadReader_ALL));
            // MyCampaignID is not a Position column, so the filter value is copied onto each
            // result.
            foreach (Position_Ex item in result)
            {
                item._MyCampaignID = mycampaignid;
            }
            return result;
        }

        /// <summary>
        /// Returns positions of the branch that have a device and no PairPositionID; positions that
        /// point at a pair are left out.
        /// </summary>
        public static List<Position_Ex> FindByStoreProducts(ISqlFactory sf, Guid branchid)
        {
            Position_Ex finder = new Position_Ex();
            finder.SqlFactory = sf;
            finder._BranchID = branchid;
            List<Position_Ex> result = finder.SelectList<Position_Ex>(SelectBy_BranchID4, new ParamsBuilder(finder.BuildParams__BranchID), new ReaderHandler(ReadReader_ALL));
            return result;
        }

        /// <summary>
        /// Extends the base data parameter set with one parameter per extension property. The base
        /// runs first so the column parameters already exist. Names, types and source columns here
        /// must stay in step with UpdateDataParameters and ParseRow.
        /// </summary>
        public override void BuildDataParams()
        {
            base.BuildDataParams();
            AddDataParam("@VideoWallID", SqlDbType.Int, "VideoWallID");
            AddDataParam("@MyParams", SqlDbType.NVarChar, "MyParams");
            AddDataParam("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID");
            AddDataParam("@StartIndex", SqlDbType.Int, "StartIndex");
            AddDataParam("@ItemsLimit", SqlDbType.Int, "ItemsLimit");
            AddDataParam("@BranchGroupID", SqlDbType.UniqueIdentifier, "BranchGroupID");
            AddDataParam("@DeviceGroupID", SqlDbType.UniqueIdentifier, "DeviceGroupID");
            AddDataParam("@Updated", SqlDbType.Bit, "Updated");
            AddDataParam("@BranchIDsParam", SqlDbType.NVarChar, "BranchIDsParam");
            AddDataParam("@MyCampaignID", SqlDbType.UniqueIdentifier, "MyCampaignID");
            AddDataParam("@StatusCount", SqlDbType.Int, "StatusCount");
            AddDataParam("@StatusCountOnline", SqlDbType.Int, "StatusCountOnline");
            AddDataParam("@StatusCountOffline", SqlDbType.Int, "StatusCountOffline");
            AddDataParam("@StatusBranchName", SqlDbType.NVarChar, "StatusBranchName");
            AddDataParam("@StatusDeviceName", SqlDbType.NVarChar, "StatusDeviceName");
            AddDataParam("@MaxLastChangeTimestamp", SqlDbType.BigInt, "MaxLastChangeTimestamp");
            AddDataParam("@RunningAppVersion", SqlDbType.Int, "RunningAppVersion");
            AddDataParam("@RunningAppCode", SqlDbType.Int, "RunningAppCode");
            AddDataParam("@MaxVersion", SqlDbType.Int, "MaxVersion");
            AddDataParam("@myPosCount", SqlDbType.Int, "myPosCount");
            AddDataParam("@TotalPositionsByStore", SqlDbType.Int, "TotalPositionsByStore");
            AddDataParam("@TotalPositionsWithDeviceByStore", SqlDbType.Int, "TotalPositionsWithDeviceByStore");
            AddDataParam("@ChargerAlarmEnabled", SqlDbType.Bit, "ChargerAlarmEnabled");
            AddDataParam("@EarphonesAlarmEnabled", SqlDbType.Bit, "EarphonesAlarmEnabled");
            AddDataParam("@SimCardAlarmEnabled", SqlDbType.Bit, "SimCardAlarmEnabled");
            AddDataParam("@DeviceAppCode", SqlDbType.Int, "DeviceAppCode");
        }

        /// <summary>
        /// Creates the parameter through SqlFactory, so SqlFactory must be set before
        /// BuildDataParams runs. SourceColumn ties the parameter to the DataRow column of that name
        /// for ADO.NET row-based updates. DataParams is keyed by the parameter name.
        /// </summary>
        private void AddDataParam(string name, SqlDbType type, string sourceColumn)
        {
            IDbDataParameter param = SqlFactory.CreateParam(name, type);
            param.SourceColumn = sourceColumn;
            DataParams.Add(name, param);
        }

        /// <summary>
        /// Copies current property values into the parameters built by BuildDataParams, matching
        /// them by name; the base fills the column parameters first.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);
            SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
            SetParameterValue(paramlist, "@MyParams", _MyParams);
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@StartIndex", _StartIndex);
            SetParameterValue(paramlist, "@ItemsLimit", _ItemsLimit);
            SetParameterValue(paramlist, "@BranchGroupID", _BranchGroupID);
            SetParameterValue(paramlist, "@DeviceGroupID", _DeviceGroupID);
            SetParameterValue(paramlist, "@Updated", _Updated);
            SetParameterValue(paramlist, "@BranchIDsParam", _BranchIDsParam);
            SetParameterValue(paramlist, "@MyCampaignID", _MyCampaignID);
            SetParameterValue(paramlist, "@StatusCount", _StatusCount);
            SetParameterValue(paramlist, "@StatusCountOnline", _StatusCountOnline);
            SetParameterValue(paramlist, "@StatusCountOffline", _StatusCountOffline);
            SetParameterValue(paramlist, "@StatusBranchName", _StatusBranchName);
            SetParameterValue(paramlist, "@StatusDeviceName", _StatusDeviceName);
            SetParameterValue(paramlist, "@MaxLastChangeTimestamp", _MaxLastChangeTimestamp);
            SetParameterValue(paramlist, "@RunningAppVersion", _RunningAppVersion);
            SetParameterValue(paramlist, "@RunningAppCode", _RunningAppCode);
            SetParameterValue(paramlist, "@MaxVersion", _MaxVersion);
            SetParameterValue(paramlist, "@myPosCount", _myPosCount);
            SetParameterValue(paramlist, "@TotalPositionsByStore", _TotalPositionsByStore);
            SetParameterValue(paramlist, "@TotalPositionsWithDeviceByStore", _TotalPositionsWithDeviceByStore);
            SetParameterValue(paramlist, "@ChargerAlarmEnabled", _ChargerAlarmEnabled);
            SetParameterValue(paramlist, "@EarphonesAlarmEnabled", _EarphonesAlarmEnabled);
            SetParameterValue(paramlist, "@SimCardAlarmEnabled", _SimCardAlarmEnabled);
            SetParameterValue(paramlist, "@DeviceAppCode", _DeviceAppCode);
        }

        /// <summary>
        /// Unlike the ordinal mappers, this reads the extension values by column name. Each
        /// assignment goes through a notifying setter, so parsing raises a changing and a changed
        /// notification per property.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            _VideoWallID = (int?)GetRowValue(row, "VideoWallID");
            _MyParams = (string)GetRowValue(row, "MyParams");
            _CompanyID = (Guid?)GetRowValue(row, "CompanyID");
            _StartIndex = (int?)GetRowValue(row, "StartIndex");
            _ItemsLimit = (int?)GetRowValue(row, "ItemsLimit");
            _BranchGroupID = (Guid?)GetRowValue(row, "BranchGroupID");
            _DeviceGroupID = (Guid?)GetRowValue(row, "DeviceGroupID");
            _Updated = (bool?)GetRowValue(row, "Updated");
            _BranchIDsParam = (string)GetRowValue(row, "BranchIDsParam");
            _MyCampaignID = (Guid?)GetRowValue(row, "MyCampaignID");
            _StatusCount = (int?)GetRowValue(row, "StatusCount");
            _StatusCountOnline = (int?)GetRowValue(row, "StatusCountOnline");
            _StatusCountOffline = (int?)GetRowValue(row, "StatusCountOffline");
            _StatusBranchName = (string)GetRowValue(row, "StatusBranchName");
            _StatusDeviceName = (string)GetRowValue(row, "StatusDeviceName");
            _MaxLastChangeTimestamp = (long?)GetRowValue(row, "MaxLastChangeTimestamp");
            _RunningAppVersion = (int?)GetRowValue(row, "RunningAppVersion");
            _RunningAppCode = (int?)GetRowValue(row, "RunningAppCode");
            _MaxVersion = (int?)GetRowValue(row, "MaxVersion");
            _myPosCount = (int?)GetRowValue(row, "myPosCount");
            _TotalPositionsByStore = (int?)GetRowValue(row, "TotalPositionsByStore");
            _TotalPositionsWithDeviceByStore = (int?)GetRowValue(row, "TotalPositionsWithDeviceByStore");
            _ChargerAlarmEnabled = (bool?)GetRowValue(row, "ChargerAlarmEnabled");
            _EarphonesAlarmEnabled = (bool?)GetRowValue(row, "EarphonesAlarmEnabled");
            _SimCardAlarmEnabled = (bool?)GetRowValue(row, "SimCardAlarmEnabled");
            _DeviceAppCode = (int?)GetRowValue(row, "DeviceAppCode");
        }

        /// <summary>
        /// Reader counterpart of ParseRow, using upper-case column names. The base copy runs first,
        /// then the extension fields are set on the item passed in, not on this instance.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            Position_Ex position = (Position_Ex)item;
            position._VideoWallID = (int?)reader.GetField("VIDEOWALLID");
            position._MyParams = (string)reader.GetField("MYPARAMS");
            position._CompanyID = (Guid?)reader.GetField("COMPANYID");
            position._StartIndex = (int?)reader.GetField("STARTINDEX");
            position._ItemsLimit = (int?)reader.GetField("ITEMSLIMIT");
            position._BranchGroupID = (Guid?)reader.GetField("BRANCHGROUPID");
            position._DeviceGroupID = (Guid?)reader.GetField("DEVICEGROUPID");
            position._Updated = (bool?)reader.GetField("UPDATED");
            position._BranchIDsParam = (string)reader.GetField("BRANCHIDSPARAM");
            position._MyCampaignID = (Guid?)reader.GetField("MYCAMPAIGNID");
            position._StatusCount = (int?)reader.GetField("STATUSCOUNT");
            position._StatusCountOnline = (int?)reader.GetField("STATUSCOUNTONLINE");
            position._StatusCountOffline = (int?)reader.GetField("STATUSCOUNTOFFLINE");
            position._StatusBranchName = (string)reader.GetField("STATUSBRANCHNAME");
            position._StatusDeviceName = (string)reader.GetField("STATUSDEVICENAME");
            position._MaxLastChangeTimestamp = (long?)reader.GetField("MAXLASTCHANGETIMESTAMP");
            position._RunningAppVersion = (int?)reader.GetField("RUNNINGAPPVERSION");
            position._RunningAppCode = (int?)reader.GetField("RUNNINGAPPCODE");
            position._MaxVersion = (int?)reader.GetField("MAXVERSION");
            position._myPosCount = (int?)reader.GetField("MYPOSCOUNT");
            position._TotalPositionsByStore = (int?)reader.GetField("TOTALPOSITIONSBYSTORE");
            position._TotalPositionsWithDeviceByStore = (int?)reader.GetField("TOTALPOSITIONSWITHDEVICEBYSTORE");
            position._ChargerAlarmEnabled = (bool?)reader.GetField("CHARGERALARMENABLED");
            position._EarphonesAlarmEnabled = (bool?)reader.GetField("EARPHONESALARMENABLED");
            position._SimCardAlarmEnabled = (bool?)reader.GetField("SIMCARDALARMENABLED");
            position._DeviceAppCode = (int?)reader.GetField("DEVICEAPPCODE");
        }

        /// <summary>
        /// Shared by every BuildParams__ method. It creates a typed parameter from SqlFactory and
        /// hands the value, null included, to SetParameterValue.
        /// </summary>
        private IDbDataParameter CreateBoundParam(string name, SqlDbType type, object value)
        {
            IDbDataParameter param = SqlFactory.CreateParam(name, type);
            SetParameterValue(param, value);
            return param;
        }

        /// <summary>
        /// Empty list for statements with no placeholders: SelectAll and the two ALTER TABLE
        /// commands.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@ID", SqlDbType.UniqueIdentifier, _ID));
            return parameters;
        }

        /// <summary>
        /// Binds the three values the tile timestamp UPDATE needs, with LastChangeTimestamp as
        /// BigInt to hold a long.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__LastChangeTimestamp_BranchID_VideoWallID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@LastChangeTimestamp", SqlDbType.BigInt, _LastChangeTimestamp));
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            parameters.Add(CreateBoundParam("@VideoWallID", SqlDbType.Int, _VideoWallID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            parameters.Add(CreateBoundParam("@DeviceID", SqlDbType.UniqueIdentifier, _DeviceID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__BranchID_PairPositionID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            parameters.Add(CreateBoundParam("@PairPositionID", SqlDbType.UniqueIdentifier, _PairPositionID));
            return parameters;
        }

        /// <summary>
        /// Code is bound as Int to match the int? property and the Code column in the unique
        /// constraint.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID_SpotID_Code()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            parameters.Add(CreateBoundParam("@SpotID", SqlDbType.UniqueIdentifier, _SpotID));
            parameters.Add(CreateBoundParam("@Code", SqlDbType.Int, _Code));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__CountryID_DeviceID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@CountryID", SqlDbType.UniqueIdentifier, _CountryID));
            parameters.Add(CreateBoundParam("@DeviceID", SqlDbType.UniqueIdentifier, _DeviceID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__DeviceID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@DeviceID", SqlDbType.UniqueIdentifier, _DeviceID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__LastChangeTimestamp_BranchID_DeviceID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@LastChangeTimestamp", SqlDbType.BigInt, _LastChangeTimestamp));
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            parameters.Add(CreateBoundParam("@DeviceID", SqlDbType.UniqueIdentifier, _DeviceID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__LastSyncedTimestamp_BranchID_DeviceID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@LastSyncedTimestamp", SqlDbType.BigInt, _LastSyncedTimestamp));
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            parameters.Add(CreateBoundParam("@DeviceID", SqlDbType.UniqueIdentifier, _DeviceID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__SpotID_BranchID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@SpotID", SqlDbType.UniqueIdentifier, _SpotID));
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__BranchID_PosChanged()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            parameters.Add(CreateBoundParam("@PosChanged", SqlDbType.Bit, _PosChanged));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__SpotID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@SpotID", SqlDbType.UniqueIdentifier, _SpotID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@BranchID", SqlDbType.UniqueIdentifier, _BranchID));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@CountryID", SqlDbType.UniqueIdentifier, _CountryID));
            return parameters;
        }

        /// <summary>
        /// Updated is bound as Bit to match the SyncStatus.Updated comparison in the joined query.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CountryID_Updated()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@CountryID", SqlDbType.UniqueIdentifier, _CountryID));
            parameters.Add(CreateBoundParam("@Updated", SqlDbType.Bit, _Updated));
            return parameters;
        }

        /// <summary>
        /// Binds the whole ID list as a single NVarChar, which the query then searches as text.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchIDsParam()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@BranchIDsParam", SqlDbType.NVarChar, _BranchIDsParam));
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__MyCampaignID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            parameters.Add(CreateBoundParam("@MyCampaignID", SqlDbType.UniqueIdentifier, _MyCampaignID));
            return parameters;
        }

        public override int Update()
        {
            if (On_Updating != null)
                On_Updating();
            int result = Update(null, pk);
            if (On_Updated != null)
                On_Updated();
            return result;
        }

        /// <summary>
        /// Same wrapping for deletion, keyed on the same pk clause, so _ID must be set. If the base
        /// Delete throws, On_Deleted is not raised.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();
            int result = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return result;
        }

        /// <summary>
        /// Setting the partner also announces _Has2ShowPair, whose getter derives from this field.
        /// There is no equality check, so each assignment notifies.
        /// </summary>
        [XmlIgnore]
        public Position_Ex _PairedPosition
        {
            get { return _p_PairedPosition; }
            set
            {
                _p_PairedPosition = value;
                SendPropertyChanged("_PairedPosition");
                SendPropertyChanged("_Has2ShowPair");
            }
        }

        /// <summary>
        /// The getter recomputes from _PairedPosition on every read, so a value assigned through
        /// the setter lasts only until the next read. The setter serves to raise the notification.
        /// </summary>
        [XmlIgnore]
        public bool _Has2ShowPair
        {
            get
            {
                _p_Has2ShowPair = _PairedPosition != null;
                return _p_Has2ShowPair;
            }
            set
            {
                _p_Has2ShowPair = value;
                SendPropertyChanged("_Has2ShowPair");
            }
        }

        /// <summary>
        /// True only when a paired position exists and has a non-empty device ID; Guid.Empty counts
        /// the same as no device.
        /// </summary>
        [XmlIgnore]
        public bool _HasPairedDeviceID
        {
            get
            {
                _p_HasPairedDeviceID = _PairedPosition != null
                    && _PairedPosition._DeviceID.HasValue
                    && _PairedPosition._DeviceID.Value != Guid.Empty;
                return _p_HasPairedDeviceID;
            }
            set
            {
                _p_HasPairedDeviceID = value;
                SendPropertyChanged("_HasPairedDeviceID");
            }
        }

        [XmlIgnore]
        public string _StoreName
        {
            get { return _p_StoreName; }
            set
            {
                _p_StoreName = value;
                SendPropertyChanged("_StoreName");
            }
        }

        [XmlIgnore]
        public string _DeviceCode
        {
            get { return _p_DeviceCode; }
            set
            {
                _p_DeviceCode = value;
                SendPropertyChanged("_DeviceCode");
            }
        }

        [XmlIgnore]
        public string _DeviceName
        {
            get { return _p_DeviceName; }
            set
            {
                _p_DeviceName = value;
                SendPropertyChanged("_DeviceName");
            }
        }

        [XmlIgnore]
        public bool _Online
        {
            get { return _p_Online; }
            set
            {
                _p_Online = value;
                SendPropertyChanged("_Online");
            }
        }

        [XmlIgnore]
        public string _SpotName
        {
            get { return _p_SpotName; }
            set
            {
                _p_SpotName = value;
                SendPropertyChanged("_SpotName");
            }
        }

        [XmlIgnore]
        public bool _RefreshingState
        {
            get { return _p_RefreshingState; }
            set
            {
                _p_RefreshingState = value;
                SendPropertyChanged("_RefreshingState");
            }
        }

        /// <summary>
        /// Built from _BatteryLevel on each read: 85 gives "85 %" and null gives an empty string.
        /// The backing field written by the setter is never returned.
        /// </summary>
        [XmlIgnore]
        public string _BatteryLevelPerc
        {
            get
            {
                if (_BatteryLevel.HasValue)
                    return _BatteryLevel.ToString() + " %";
                return "";
            }
            set
            {
                _p_BatteryLevelPerc = value;
                SendPropertyChanged("_BatteryLevelPerc");
            }
        }

        /// <summary>
        /// Plain flag without a change notification, unlike the properties around it.
        /// </summary>
        [XmlIgnore]
        public bool _HasChanged
        {
            get { return _p_HasChanged; }
            set { _p_HasChanged = value; }
        }

        [XmlIgnore]
        public bool _IsHovered
        {
            get { return _p_IsHovered; }
            set
            {
                _p_IsHovered = value;
                SendPropertyChanged("_IsHovered");
            }
        }

        /// <summary>
        /// Read-only text derived from _Imei: an IMEI of 123 gives "Copy imei : 123", and a null
        /// IMEI gives an empty string. It raises no notification of its own.
        /// </summary>
        [XmlIgnore]
        public string _ImeiCopyTooltip
        {
            get
            {
                if (_Imei != null)
                    return "Copy imei : " + _Imei;
                return "";
            }
        }

        [XmlIgnore]
        public bool _IsSyncing
        {
            get { return _p_IsSyncing; }
            set
            {
                _p_IsSyncing = value;
                SendPropertyChanged("_IsSyncing");
            }
        }

        [XmlIgnore]
        public bool _IsStorePlanSelected
        {
            get { return _p_IsStorePlanSelected; }
            set
            {
                _p_IsStorePlanSelected = value;
                SendPropertyChanged("_IsStorePlanSelected");
            }
        }

        [XmlIgnore]
        public bool _SyncingPos
        {
            get { return _p_SyncingPos; }
            set
            {
                _p_SyncingPos = value;
                SendPropertyChanged("_SyncingPos");
            }
        }

        [XmlIgnore]
        public bool _ChangingDevice
        {
            get { return _p_ChangingDevice; }
            set
            {
                _p_ChangingDevice = value;
                SendPropertyChanged("_ChangingDevice");
            }
        }

        /// <summary>
        /// Unlike the flag-guarded lookups, this cache counts as empty whenever the field is null.
        /// Assigning null therefore makes the next read load the device again through
        /// Device_Ex.Find. It carries no ignore attribute, so serializers that read public
        /// properties reach this getter.
        /// </summary>
        public Device_Ex _MyDevice
        {
            get
            {
                if (_p_MyDevice == null && _DeviceID.HasValue)
                {
                    _p_MyDevice = Device_Ex.Find(SqlFactory, _DeviceID.Value);
                }
                return _p_MyDevice;
            }
            set
            {
                _p_MyDevice = value;
                SendPropertyChanged("_MyDevice");
            }
        }

        /// <summary>
        /// Formats the time elapsed between a reference time, pushed forward by twice the interval,
        /// and _ServerTimestamp. The text is stored in _OnlineBefore, which notifies.
        /// </summary>
        public void UpdateBeforeTimeColumn(DateTime time, string interval)
        {
            // interval is parsed as a number and doubled into milliseconds, so "500" moves the
            // reference time forward by 1000 ms. double.Parse uses the current culture and throws
            // on text that is not a number.
            double offset = double.Parse(interval) * 2d;
            DateTime adjusted = time.AddMilliseconds(offset);
            // Requires _ServerTimestamp to have a value; otherwise .Value throws
            // InvalidOperationException. The server time is converted to UTC, and a Kind of
            // Unspecified is treated as local by ToUniversalTime, so time is compared as UTC.
            TimeSpan elapsed = adjusted.Subtract(_ServerTimestamp.Value.ToUniversalTime());
            // Components of a negative TimeSpan are negative, so Math.Abs makes a server time
            // ahead of the reference read the same as one behind it. Milliseconds are dropped, so
            // 0.4 s ends up as "a moment ago".
            int seconds = Math.Abs(elapsed.Seconds);
            int minutes = Math.Abs(elapsed.Minutes);
            int hours = Math.Abs(elapsed.Hours);
            int days = Math.Abs(elapsed.Days);
            string secondsText = seconds.ToString();
            string minutesText = minutes.ToString();
            string hoursText = hours.ToString();
            string daysText = days.ToString();
            // Pads seconds, minutes and hours to two digits. Days stay unpadded, so 1 day 2 h 3
            // min 4 s gives "1d 02:03:04".
            if (seconds < 10) secondsText = "0" + secondsText;
            if (minutes < 10) minutesText = "0" + minutesText;
            if (hours < 10) hoursText = "0" + hoursText;
            // With no days, any non-zero hour, minute or second gives hh:mm:ss, so 5 min 7 s gives
            // "00:05:07". Only an elapsed time under one second gives "a moment ago".
            if (days > 0)
            {
                _OnlineBefore = daysText + "d " + hoursText + ":" + minutesText + ":" + secondsText;
            }
            else if (hours > 0)
            {
                _OnlineBefore = hoursText + ":" + minutesText + ":" + secondsText;
            }
            else if (minutes > 0)
            {
                _OnlineBefore = hoursText + ":" + minutesText + ":" + secondsText;
            }
            else if (seconds > 0)
            {
                _OnlineBefore = hoursText + ":" + minutesText + ":" + secondsText;
            }
            else
            {
                _OnlineBefore = "a moment ago";
            }
        }

        /// <summary>
        /// Written by UpdateBeforeTimeColumn through this setter, so each refresh raises a change
        /// notification.
        /// </summary>
        [XmlIgnore]
        public string _OnlineBefore
        {
            get { return _p_OnlineBefore; }
            set
            {
                _p_OnlineBefore = value;
                SendPropertyChanged("_OnlineBefore");
            }
        }

        /// <summary>
        /// Recomputed from _Mode against MyGlobal.DeviceMode on each read. A null _Mode makes this
        /// flag and the other mode flags false. Assigning the property only notifies, because the
        /// next read overwrites the field.
        /// </summary>
        [XmlIgnore]
        public bool _Closed
        {
            get
            {
                _p_Closed = _Mode == (int)MyGlobal.DeviceMode.Closed;
                return _p_Closed;
            }
            set
            {
                _p_Closed = value;
                SendPropertyChanged("_Closed");
            }
        }

        [XmlIgnore]
        public bool _Unlocked
        {
            get
            {
                _p_Unlocked = _Mode == (int)MyGlobal.DeviceMode.Unlocked;
                return _p_Unlocked;
            }
            set
            {
                _p_Unlocked = value;
                SendPropertyChanged("_Unlocked");
            }
        }

        [XmlIgnore]
        public bool _Show
        {
            get
            {
                _p_Show = _Mode == (int)MyGlobal.DeviceMode.Show;
                return _p_Show;
            }
            set
            {
                _p_Show = value;
                SendPropertyChanged("_Show");
            }
        }

        [XmlIgnore]
        public bool _Protection
        {
            get
            {
                _p_Protection = _Mode == (int)MyGlobal.DeviceMode.Protection;
                return _p_Protection;
            }
            set
            {
                _p_Protection = value;
                SendPropertyChanged("_Protection");
            }
        }

        [XmlIgnore]
        public bool _Sleeping
        {
            get
            {
                _p_Sleeping = _Mode == (int)MyGlobal.DeviceMode.Sleeping;
                return _p_Sleeping;
            }
            set
            {
                _p_Sleeping = value;
                SendPropertyChanged("_Sleeping");
            }
        }

        [XmlIgnore]
        public bool _Alarming
        {
            get
            {
                _p_Alarming = _Mode == (int)MyGlobal.DeviceMode.Alarming;
                return _p_Alarming;
            }
            set
            {
                _p_Alarming = value;
                SendPropertyChanged("_Alarming");
            }
        }

        /// <summary>
        /// A _BatteryState of 1 counts as charging; any other value or null gives false.
        /// </summary>
        [XmlIgnore]
        public bool _Charging
        {
            get
            {
                _p_Charging = _BatteryState == 1;
                return _p_Charging;
            }
            set
            {
                _p_Charging = value;
                SendPropertyChanged("_Charging");
            }
        }

        [XmlIgnore]
        public int _StoreStatusListNo
        {
            get { return _p_StoreStatusListNo; }
            set
            {
                _p_StoreStatusListNo = value;
                SendPropertyChanged("_StoreStatusListNo");
            }
        }

        /// <summary>
        /// When a temperature is present, the field is refreshed, so 42 gives "42*C". When
        /// _BatteryTemp is null, the last stored text is returned unchanged, whether it came from
        /// an earlier read or from the setter.
        /// </summary>
        [XmlIgnore]
        public string _MyBatteryTemp
        {
            get
            {
                if (_BatteryTemp.HasValue)
                {
                    _p_MyBatteryTemp = _BatteryTemp.ToString() + "*C";
                }
                return _p_MyBatteryTemp;
            }
            set
            {
                _p_MyBatteryTemp = value;
                SendPropertyChanged("_MyBatteryTemp");
            }
        }

        /// <summary>
        /// Starts from the default color string on each read. It switches to the overheat color
        /// only when MyGlobal._PmConfigOverHeatTemp is positive and reached: with a threshold of
        /// 45, a reading of 45 switches and 44 does not. A threshold of 0 or below disables the
        /// check.
        /// </summary>
        [XmlIgnore]
        public string _BatteryTempColor
        {
            get
            {
                _p_BatteryTempColor = "#000000";
                if (_BatteryTemp.HasValue && MyGlobal._PmConfigOverHeatTemp != 0 && MyGlobal._PmConfigOverHeatTemp > 0)
                {
                    if (_BatteryTemp >= MyGlobal._PmConfigOverHeatTemp)
                    {
                        _p_BatteryTempColor = "#FFE66859";
                    }
                }
                return _p_BatteryTempColor;
            }
            set
            {
                _p_BatteryTempColor = value;
                SendPropertyChanged("_BatteryTempColor");
            }
        }

        [XmlIgnore]
        public bool _IsSynced
        {
            get { return _p_IsSynced; }
            set
            {
                _p_IsSynced = value;
                SendPropertyChanged("_IsSynced");
            }
        }

        /// <summary>
        /// _SignalType codes map to the five connection flags: 0 to 2G, 1 to 3G, 2 to 4G, 3 to WiFi
        /// and 4 to Ethernet. Any other value or null leaves all five false. Each getter
        /// recomputes, so the setters only notify.
        /// </summary>
        [XmlIgnore]
        public bool _HasWiFiConnection
        {
            get
            {
                _p_HasWiFiConnection = _SignalType == 3;
                return _p_HasWiFiConnection;
            }
            set
            {
                _p_HasWiFiConnection = value;
                SendPropertyChanged("_HasWiFiConnection");
            }
        }

        [XmlIgnore]
        public bool _Has2GConnection
        {
            get
            {
                _p_Has2GConnection = _SignalType == 0;
                return _p_Has2GConnection;
            }
            set
            {
                _p_Has2GConnection = value;
                SendPropertyChanged("_Has2GConnection");
            }
        }

        [XmlIgnore]
        public bool _Has3GConnection
        {
            get
            {
                _p_Has3GConnection = _SignalType == 1;
                return _p_Has3GConnection;
            }
            set
            {
                _p_Has3GConnection = value;
                SendPropertyChanged("_Has3GConnection");
            }
        }

        [XmlIgnore]
        public bool _Has4GConnection
        {
            get
            {
                _p_Has4GConnection = _SignalType == 2;
                return _p_Has4GConnection;
            }
            set
            {
                _p_Has4GConnection = value;
                SendPropertyChanged("_Has4GConnection");
            }
        }

        [XmlIgnore]
        public bool _HasEthernetConnection
        {
            get
            {
                _p_HasEthernetConnection = _SignalType == 4;
                return _p_HasEthernetConnection;
            }
            set
            {
                _p_HasEthernetConnection = value;
                SendPropertyChanged("_HasEthernetConnection");
            }
        }

        [XmlIgnore]
        public string _AppVersion
        {
            get { return _p_AppVersion; }
            set
            {
                _p_AppVersion = value;
                SendPropertyChanged("_AppVersion");
            }
        }

        /// <summary>
        /// The four monitor flags compare _CecStatus with the Helpers.PmHelper.CecStates values; a
        /// null status makes all four false.
        /// </summary>
        [XmlIgnore]
        public bool _MonitorOn
        {
            get
            {
                _p_MonitorOn = _CecStatus.HasValue && _CecStatus == Helpers.PmHelper.CecStates.STATUS_ON;
                return _p_MonitorOn;
            }
            set
            {
                _p_MonitorOn = value;
                SendPropertyChanged("_MonitorOn");
            }
        }

        [XmlIgnore]
        public bool _MonitorOff
        {
            get
            {
                _p_MonitorOff = _CecStatus.HasValue && _CecStatus == Helpers.PmHelper.CecStates.STATUS_OFF;
                return _p_MonitorOff;
            }
            set
            {
                _p_MonitorOff = value;
                SendPropertyChanged("_MonitorOff");
            }
        }

        [XmlIgnore]
        public bool _MonitorStatndby
        {
            get
            {
                _p_MonitorStatndby = _CecStatus.HasValue && _CecStatus == Helpers.PmHelper.CecStates.STATUS_STANDBY;
                return _p_MonitorStatndby;
            }
            set
            {
                _p_MonitorStatndby = value;
                SendPropertyChanged("_MonitorStatndby");
            }
        }

        [XmlIgnore]
        public bool _MonitorUnknown
        {
            get
            {
                _p_MonitorUnknown = _CecStatus.HasValue && _CecStatus == Helpers.PmHelper.CecStates.UNKNOWN;
                return _p_MonitorUnknown;
            }
            set
            {
                _p_MonitorUnknown = value;
                SendPropertyChanged("_MonitorUnknown");
            }
        }

        /// <summary>
        /// While _DeviceTime has a value, each read converts its milliseconds through
        /// TimeHelper.FromMilliseconds. Otherwise the last stored value, possibly null, is
        /// returned.
        /// </summary>
        [XmlIgnore]
        public DateTime? _MyTimestamp
        {
            get
            {
                if (_DeviceTime.HasValue)
                    _P_MyTimestamp = TimeHelper.FromMilliseconds(_DeviceTime.Value);
                return _P_MyTimestamp;
            }
            set
            {
                _P_MyTimestamp = value;
                SendPropertyChanged("_MyTimestamp");
            }
        }

        [XmlIgnore]
        public bool _HasComment
        {
            get { return _p_HasComment; }
            set
            {
                _p_HasComment = value;
                SendPropertyChanged("_HasComment");
            }
        }

        /// <summary>
        /// Explicit column list in the order ReadReader_ALL and ParseRow_ALL read by ordinal, from
        /// ID at 0 to TvAdvisorLicenseID at 26. Adding or reordering a column here needs the same
        /// change in both mappers.
        /// </summary>
        private static string SelectAll = "Select Position.ID, Position.Code, Position.SpotID, Position.BranchID, Position.DeviceID, Position.ComID, Position.Imei, Position.BatteryLevel, Position.BatteryState, Position.PosChanged, Position.Mode, Position.ServerTimestamp, Position.CountryID, Position.BatteryTemp, Position.UpTime, Position.Latitude, Position.Longitude, Position.LastSyncedTimestamp, Position.LastChangeTimestamp, Position.AppUpdated, Position.SignalStrength, Position.SignalType, Position.IsPaired, Position.PairPositionID, Position.CecStatus, Position.DeviceTime, Position.TvAdvisorLicenseID from Position ";
        private static string SelectBy_ID = "Select Position.ID, Position.Code, Position.SpotID, Position.BranchID, Position.DeviceID, Position.ComID, Position.Imei, Position.BatteryLevel, Position.BatteryState, Position.PosChanged, Position.Mode, Position.ServerTimestamp, Position.CountryID, Position.BatteryTemp, Position.UpTime, Position.Latitude, Position.Longitude, Position.LastSyncedTimestamp, Position.LastChangeTimestamp, Position.AppUpdated, Position.SignalStrength, Position.SignalType, Position.IsPaired, Position.PairPositionID, Position.CecStatus, Position.DeviceTime, Position.TvAdvisorLicenseID from Position where ID = @ID ";
        /// <summary>
        /// The UPDATE is limited to the branch. The subquery picks the devices tiled in the given
        /// video wall and skips tiles without a device.
        /// </summary>
        private static string SelectBy_LastChangeTimestamp_BranchID_VideoWallID = "UPDATE Position SET LastChangeTimestamp=@LastChangeTimestamp WHERE BranchID=@BranchID\r\n                        AND DeviceID IN (SELECT DeviceID FROM VideoWallTile WHERE VideoWallID=@VideoWallID AND DeviceID IS NOT NULL)";
        private static string SelectAll2 = "ALTER TABLE Position DROP CONSTRAINT [UC_Position];";
        private static string SelectAll3 = "ALTER TABLE Position ADD CONSTRAINT [UC_Position] UNIQUE ([BranchID] ASC, [SpotID] ASC, [Code] ASC, [IsPaired] ASC);";
        /// <summary>
        /// Select * returns the table's stored column order, which ReadReader_ALL reads as if it
        /// matched the SelectAll order.
        /// </summary>
        private static string SelectBy_BranchID_DeviceID = "Select * From Position Where BranchID=@BranchID and DeviceID=@DeviceID";
        private static string SelectBy_BranchID_PairPositionID = "Select * from Position Where BranchID=@BranchID and PairPositionID=@PairPositionID";
        private static string SelectBy_BranchID_SpotID_Code = "Select * From Position Where BranchID=@BranchID and SpotID=@SpotID and Code=@Code";
        /// <summary>
        /// Position.* keeps only Position's columns, so the Branch columns from the join do not
        /// shift the ordinals.
        /// </summary>
        private static string SelectBy_CountryID_DeviceID = "Select Position.* from Position inner join Branch on Position.BranchID=Branch.ID\r\n                        WHERE Branch.CountryID=@CountryID and DeviceID=@DeviceID";
        private static string SelectBy_DeviceID = "Select * from Position WHERE DeviceID=@DeviceID";
        private static string SelectBy_LastChangeTimestamp_BranchID_DeviceID = "Update Position set LastChangeTimestamp=@LastChangeTimestamp where BranchID=@BranchID and DeviceID=@DeviceID";
        private static string SelectBy_LastSyncedTimestamp_BranchID_DeviceID = "Update Position set LastSyncedTimestamp=@LastSyncedTimestamp where BranchID=@BranchID and DeviceID=@DeviceID";
        private static string SelectBy_SpotID_BranchID = "Select * from Position Where SpotID=@SpotID and BranchID=@BranchID";
        /// <summary>
        /// The inner query removes duplicate codes before the outer count, so the result is the
        /// number of distinct codes rather than rows.
        /// </summary>
        private static string SelectBy_SpotID_BranchID2 = "select count(*) as myPosCount from\r\n                        (select distinct code from Position Where SpotID=@SpotID and BranchID=@BranchID)\r\n                        as x";
        private static string SelectBy_BranchID_PosChanged = "Select * from Position Where BranchID=@BranchID and PosChanged=@PosChanged";
        private static string SelectBy_SpotID = "Select * from Position Where SpotID=@SpotID";
        private static string SelectBy_BranchID = "Select * from Position Where BranchID=@BranchID";
        private static string SelectBy_CountryID = "Select * from Position Where CountryID=@CountryID";
        /// <summary>
        /// The inner join keeps only positions that have a SyncStatus row, and the DeviceID test
        /// drops positions without a device.
        /// </summary>
        private static string SelectBy_CountryID_Updated = "Select Position.* from Position INNER JOIN SyncStatus ON Position.ID=SyncStatus.PositionID WHERE Position.DeviceID is not null and SyncStatus.CountryID=@CountryID AND SyncStatus.Updated = @Updated";
        private static string SelectBy_BranchID2 = "select count(*) as TotalPositionsByStore from Position where BranchID=@BranchID";
        private static string SelectBy_BranchID3 = "select count(*) as TotalPositionsWithDeviceByStore from Position where BranchID=@BranchID and DeviceID is not null";
        /// <summary>
        /// convert(nvarchar(36), branchid) gives the 36-character upper-case text of the GUID, and
        /// upper() on the parameter lets lower-case IDs in the list match. Any separator works,
        /// because charindex performs a substring search.
        /// </summary>
        private static string SelectBy_BranchIDsParam = "select * from position where charindex(convert(nvarchar(36), branchid), upper(@BranchIDsParam)) > 0";
        private static string SelectBy_MyCampaignID = "select position.* from position\r\n                        inner join devicecampaign on position.branchid=devicecampaign.branchid\r\n                        and position.deviceid=devicecampaign.deviceid where devicecampaign.campaignid=@MyCampaignID";
        /// <summary>
        /// Selects only positions that have a device and no PairPositionID.
        /// </summary>
        private static string SelectBy_BranchID4 = "SELECT * FROM POSITION WHERE BranchID=@BranchID AND DeviceID IS NOT NULL AND PairPositionID IS NULL";
        private static string pk = "ID = @ID ";
    }
}

/*
 * Maps one row of the Position table onto an object with 27 nullable columns, and moves those
 * values between the object, ADO.NET DataRows, a reader wrapper and SQL command parameters. Each
 * column has a protected backing field and a virtual property whose setter brackets the assignment
 * with SendPropertyChanging and SendPropertyChanged. Values come in through ParseRow, ReadReader
 * or the Copy family. They go out through ToRow, or for commands through BuildDataParams followed
 * by UpdateDataParameters, whose parameter names match the placeholders in the insert and update
 * texts. The column list is repeated in the same order in every one of these methods, so adding or
 * renaming a column means editing each of them.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Maps the class to the table named Position; the same name is returned by PhysicalTableName
	/// and written into both command texts, so a rename must change all three places. The
	/// Serializable attribute lets binary serialization include the protected backing fields below.
	/// </summary>
	[PersistentLib.Table("Position")]
	[Serializable()]
	public class Position : PersistentTable, IPosition
	{
		/// <summary>
		/// Backing fields, one per column. Every value-typed column uses a nullable type, so a
		/// missing value is held as null rather than a default such as 0 or false. Writing a field
		/// directly, as InternalCopy does, bypasses the change notifications that the properties
		/// raise.
		/// </summary>
		protected Guid? _p_id;
		protected int? _p_code;
		protected Guid? _p_spotid;
		protected Guid? _p_branchid;
		protected Guid? _p_deviceid;
		protected string _p_comid;
		protected string _p_imei;
		protected int? _p_batterylevel;
		protected int? _p_batterystate;
		protected bool? _p_poschanged;
		protected int? _p_mode;
		protected DateTime? _p_servertimestamp;
		protected Guid? _p_countryid;
		protected int? _p_batterytemp;
		protected string _p_uptime;
		/// <summary>
		/// Latitude and longitude are decimal, which keeps digits exactly and whose equality
		/// ignores trailing zeros, so 12.50 and 12.5 count as equal in IsEqual.
		/// </summary>
		protected decimal? _p_latitude;
		protected decimal? _p_longitude;
		/// <summary>
		/// Timestamps are held as plain 64-bit numbers and sent as BigInt; this class does no
		/// conversion on them.
		/// </summary>
		protected long? _p_lastsyncedtimestamp;
		protected long? _p_lastchangetimestamp;
		protected bool? _p_appupdated;
		/// <summary>
		/// Byte columns map to TinyInt and hold 0 through 255, the range the SQL type and byte
		/// share.
		/// </summary>
		protected byte? _p_signalstrength;
		protected byte? _p_signaltype;
		protected bool? _p_ispaired;
		protected Guid? _p_pairpositionid;
		protected byte? _p_cecstatus;
		protected long? _p_devicetime;
		protected string _p_tvadvisorlicenseid;

		/// <summary>
		/// First calls InitializeObject with the source viewed as PersistentObject, then copies the
		/// 27 column values through the property setters.
		/// </summary>
		public virtual void Copy( Position existingobject )
		{
			this.InitializeObject( existingobject as PersistentObject );

			// The cast selects the interface overload; without it overload resolution would pick
			// this same method again and recurse until the stack overflows. A null source copies
			// no columns because the interface overload returns early on null.
			Copy(existingobject as IPosition);
		}

		/// <summary>
		/// Returns a new Position filled by Copy(Position), so the copy gets both the
		/// InitializeObject step and all column values. Strings are shared by reference, which is
		/// harmless because strings are immutable.
		/// </summary>
		public virtual Position Copy()
		{
			var copy = new Position();
			copy.Copy( this );
			return copy;
		}
		
		/// <summary>
		/// Generic form for subclasses: T must derive from Position and have a parameterless
		/// constructor. copy.Copy(this) binds to Copy(Position) because this is typed Position, so
		/// unless T overrides that method only the Position columns are copied and any fields T
		/// adds keep their defaults.
		/// </summary>
		public virtual T Copy<T>() 
			where T : Position, new()
		{
			var copy = new T();
			copy.Copy( this );
			return copy;
		}

		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(Position)); 
		}

		/// <summary>
		/// Base-class entry point for copying values. The cast selects Copy(IPosition), so unlike
		/// Copy(Position) no InitializeObject call happens and only the 27 column values move. An
		/// argument that does not implement IPosition throws InvalidCastException, while null casts
		/// fine and leaves this object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IPosition)existing);
		}

		/// <summary>
		/// Builds a fresh Position, runs InitializeObject on it with this object, then calls
		/// Copy(this). That call binds to Copy(Position), so the column values arrive through the
		/// new object's setters. The result is typed PersistentObject for callers of the base API.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			var copy = new Position();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

        /// <summary>
        /// Base-class equality hook; the cast selects the interface overload. Null reaches
        /// IsEqual(IPosition) and returns false, but an argument that does not implement IPosition
        /// throws InvalidCastException instead of returning false.
        /// </summary>
        public override bool IsEqual( PersistentObject copy)
		{
			return this.IsEqual((IPosition)copy);
		}

        /// <summary>
        /// Leaves every column null. Copy(), GetCopy and the new() constraint of Copy&lt;T&gt; all
        /// rely on this constructor.
        /// </summary>
        public Position()
        { }

        #region Table Properties and Members

        /// <summary>
        /// Every column property follows this pattern: Column names the table column and its CLR
        /// type, and Parameter names the SQL placeholder, its SqlDbType and the source column. The
        /// setter calls SendPropertyChanging with the new value before storing it and
        /// SendPropertyChanged after. There is no equality check, so setting _ID to the value it
        /// already holds still raises both calls.
        /// </summary>
        [Column("ID", typeof(Guid?), false)]
		[Parameter( "@ID", SqlDbType.UniqueIdentifier, "ID" )]
		public virtual Guid? _ID
		{
			get { return _p_id; }
			set
			{
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		
        /// <summary>
        /// Nullable int sent as SqlDbType.Int; an absent code is null rather than 0, and IsEqual
        /// treats null and 0 as different.
        /// </summary>
        [Column("Code", typeof(int?), false)]
		[Parameter( "@Code", SqlDbType.Int, "Code" )]
		public virtual int? _Code
		{
			get { return _p_code; }
			set
			{
				this.SendPropertyChanging("_Code", value);
				_p_code = value;
				this.SendPropertyChanged("_Code");
			}
		}
		
        /// <summary>
        /// Guid columns map to SqlDbType.UniqueIdentifier; the setter accepts any Guid or null
        /// without looking anything up.
        /// </summary>
        [Column("SpotID", typeof(Guid?), false)]
		[Parameter( "@SpotID", SqlDbType.UniqueIdentifier, "SpotID" )]
		public virtual Guid? _SpotID
		{
			get { return _p_spotid; }
			set
			{
				this.SendPropertyChanging("_SpotID", value);
				_p_spotid = value;
				this.SendPropertyChanged("_SpotID");
			}
		}
		
        [Column("BranchID", typeof(Guid?), false)]
		[Parameter( "@BranchID", SqlDbType.UniqueIdentifier, "BranchID" )]
		public virtual Guid? _BranchID
		{
			get { return _p_branchid; }
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}
		
        [Column("DeviceID", typeof(Guid?), false)]
		[Parameter( "@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID" )]
		public virtual Guid? _DeviceID
		{
			get { return _p_deviceid; }
			set
			{
				this.SendPropertyChanging("_DeviceID", value);
				_p_deviceid = value;
				this.SendPropertyChanged("_DeviceID");
			}
		}
		
        /// <summary>
        /// String columns carry a length in both attributes, 500 here. The two lengths agree for
        /// every string column (ComID and Imei 500, UpTime 50, TvAdvisorLicenseID 100) and should
        /// be changed together.
        /// </summary>
        [Column("ComID", typeof(string), 500)]
		[Parameter( "@ComID", SqlDbType.NVarChar, 500, "ComID" )]
		public virtual string _ComID
		{
			get { return _p_comid; }
			set
			{
				this.SendPropertyChanging("_ComID", value);
				_p_comid = value;
				this.SendPropertyChanged("_ComID");
			}
		}
		
        [Column("Imei", typeof(string), 500)]
		[Parameter( "@Imei", SqlDbType.NVarChar, 500, "Imei" )]
		public virtual string _Imei
		{
			get { return _p_imei; }
			set
			{
				this.SendPropertyChanging("_Imei", value);
				_p_imei = value;
				this.SendPropertyChanged("_Imei");
			}
		}
		
        /// <summary>
        /// The setter does no range check, so a value such as -1 or 150 is stored and sent
        /// unchanged.
        /// </summary>
        [Column("BatteryLevel", typeof(int?), false)]
		[Parameter( "@BatteryLevel", SqlDbType.Int, "BatteryLevel" )]
		public virtual int? _BatteryLevel
		{
			get { return _p_batterylevel; }
			set
			{
				this.SendPropertyChanging("_BatteryLevel", value);
				_p_batterylevel = value;
				this.SendPropertyChanged("_BatteryLevel");
			}
		}
		
        [Column("BatteryState", typeof(int?), false)]
		[Parameter( "@BatteryState", SqlDbType.Int, "BatteryState" )]
		public virtual int? _BatteryState
		{
			get { return _p_batterystate; }
			set
			{
				this.SendPropertyChanging("_BatteryState", value);
				_p_batterystate = value;
				this.SendPropertyChanged("_BatteryState");
			}
		}
		
        /// <summary>
        /// Nullable bool columns map to SqlDbType.Bit; null, true and false are three distinct
        /// states, and IsEqual distinguishes all of them.
        /// </summary>
        [Column("PosChanged", typeof(bool?), false)]
		[Parameter( "@PosChanged", SqlDbType.Bit, "PosChanged" )]
		public virtual bool? _PosChanged
		{
			get { return _p_poschanged; }
			set
			{
				this.SendPropertyChanging("_PosChanged", value);
				_p_poschanged = value;
				this.SendPropertyChanged("_PosChanged");
			}
		}
		
        [Column("Mode", typeof(int?), false)]
		[Parameter( "@Mode", SqlDbType.Int, "Mode" )]
		public virtual int? _Mode
		{
			get { return _p_mode; }
			set
			{
				this.SendPropertyChanging("_Mode", value);
				_p_mode = value;
				this.SendPropertyChanged("_Mode");
			}
		}
		
        /// <summary>
        /// Maps to SqlDbType.DateTime; the value is stored as given, with no conversion of kind or
        /// time zone in this class.
        /// </summary>
        [Column("ServerTimestamp", typeof(DateTime?), false)]
		[Parameter( "@ServerTimestamp", SqlDbType.DateTime, "ServerTimestamp" )]
		public virtual DateTime? _ServerTimestamp
		{
			get { return _p_servertimestamp; }
			set
			{
				this.SendPropertyChanging("_ServerTimestamp", value);
				_p_servertimestamp = value;
				this.SendPropertyChanged("_ServerTimestamp");
			}
		}
		
        [Column("CountryID", typeof(Guid?), false)]
		[Parameter( "@CountryID", SqlDbType.UniqueIdentifier, "CountryID" )]
		public virtual Guid? _CountryID
		{
			get { return _p_countryid; }
			set
			{
				this.SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				this.SendPropertyChanged("_CountryID");
			}
		}
		
        [Column("BatteryTemp", typeof(int?), false)]
		[Parameter( "@BatteryTemp", SqlDbType.Int, "BatteryTemp" )]
		public virtual int? _BatteryTemp
		{
			get { return _p_batterytemp; }
			set
			{
				this.SendPropertyChanging("_BatteryTemp", value);
				_p_batterytemp = value;
				this.SendPropertyChanged("_BatteryTemp");
			}
		}
		
        /// <summary>
        /// Up time is held as text, not as a number, limited to 50 characters by both attributes,
        /// and IsEqual compares it as a string.
        /// </summary>
        [Column("UpTime", typeof(string), 50)]
		[Parameter( "@UpTime", SqlDbType.NVarChar, 50, "UpTime" )]
		public virtual string _UpTime
		{
			get { return _p_uptime; }
			set
			{
				this.SendPropertyChanging("_UpTime", value);
				_p_uptime = value;
				this.SendPropertyChanged("_UpTime");
			}
		}
		
        /// <summary>
        /// Latitude and Longitude map to SqlDbType.Decimal, and the attributes give no precision or
        /// scale.
        /// </summary>
        [Column("Latitude", typeof(decimal?), false)]
		[Parameter( "@Latitude", SqlDbType.Decimal, "Latitude" )]
		public virtual decimal? _Latitude
		{
			get { return _p_latitude; }
			set
			{
				this.SendPropertyChanging("_Latitude", value);
				_p_latitude = value;
				this.SendPropertyChanged("_Latitude");
			}
		}
		
        [Column("Longitude", typeof(decimal?), false)]
		[Parameter( "@Longitude", SqlDbType.Decimal, "Longitude" )]
		public virtual decimal? _Longitude
		{
			get { return _p_longitude; }
			set
			{
				this.SendPropertyChanging("_Longitude", value);
				_p_longitude = value;
				this.SendPropertyChanged("_Longitude");
			}
		}
		
        /// <summary>
        /// Stored as a 64-bit number and sent as BigInt; this class does no conversion between it
        /// and the DateTime in _ServerTimestamp.
        /// </summary>
        [Column("LastSyncedTimestamp", typeof(long?), false)]
		[Parameter( "@LastSyncedTimestamp", SqlDbType.BigInt, "LastSyncedTimestamp" )]
		public virtual long? _LastSyncedTimestamp
		{
			get { return _p_lastsyncedtimestamp; }
			set
			{
				this.SendPropertyChanging("_LastSyncedTimestamp", value);
				_p_lastsyncedtimestamp = value;
				this.SendPropertyChanged("_LastSyncedTimestamp");
			}
		}
		
        [Column("LastChangeTimestamp", typeof(long?), false)]
		[Parameter( "@LastChangeTimestamp", SqlDbType.BigInt, "LastChangeTimestamp" )]
		public virtual long? _LastChangeTimestamp
		{
			get { return _p_lastchangetimestamp; }
			set
			{
				this.SendPropertyChanging("_LastChangeTimestamp", value);
				_p_lastchangetimestamp = value;
				this.SendPropertyChanged("_LastChangeTimestamp");
			}
		}
		
        [Column("AppUpdated", typeof(bool?), false)]
		[Parameter( "@AppUpdated", SqlDbType.Bit, "AppUpdated" )]
		public virtual bool? _AppUpdated
		{
			get { return _p_appupdated; }
			set
			{
				this.SendPropertyChanging("_AppUpdated", value);
				_p_appupdated = value;
				this.SendPropertyChanged("_AppUpdated");
			}
		}
		
        [Column("SignalStrength", typeof(byte?), false)]
		[Parameter( "@SignalStrength", SqlDbType.TinyInt, "SignalStrength" )]
		public virtual byte? _SignalStrength
		{
			get { return _p_signalstrength; }
			set
			{
				this.SendPropertyChanging("_SignalStrength", value);
				_p_signalstrength = value;
				this.SendPropertyChanged("_SignalStrength");
			}
		}
		
        /// <summary>
        /// Like _SignalStrength, a byte sent as TinyInt and stored without a check on its value.
        /// </summary>
        [Column("SignalType", typeof(byte?), false)]
		[Parameter( "@SignalType", SqlDbType.TinyInt, "SignalType" )]
		public virtual byte? _SignalType
		{
			get { return _p_signaltype; }
			set
			{
				this.SendPropertyChanging("_SignalType", value);
				_p_signaltype = value;
				this.SendPropertyChanged("_SignalType");
			}
		}
		
        [Column("IsPaired", typeof(bool?), false)]
		[Parameter( "@IsPaired", SqlDbType.Bit, "IsPaired" )]
		public virtual bool? _IsPaired
		{
			get { return _p_ispaired; }
			set
			{
				this.SendPropertyChanging("_IsPaired", value);
				_p_ispaired = value;
				this.SendPropertyChanged("_IsPaired");
			}
		}
		
        /// <summary>
        /// Same type as _ID; this class only stores the value and does not check that it refers to
        /// any row.
        /// </summary>
        [Column("PairPositionID", typeof(Guid?), false)]
		[Parameter( "@PairPositionID", SqlDbType.UniqueIdentifier, "PairPositionID" )]
		public virtual Guid? _PairPositionID
		{
			get { return _p_pairpositionid; }
			set
			{
				this.SendPropertyChanging("_PairPositionID", value);
				_p_pairpositionid = value;
				this.SendPropertyChanged("_PairPositionID");
			}
		}
		
        /// <summary>
        /// A byte sent as TinyInt and stored as given.
        /// </summary>
        [Column("CecStatus", typeof(byte?), false)]
		[Parameter( "@CecStatus", SqlDbType.TinyInt, "CecStatus" )]
		public virtual byte? _CecStatus
		{
			get { return _p_cecstatus; }
			set
			{
				this.SendPropertyChanging("_CecStatus", value);
				_p_cecstatus = value;
				this.SendPropertyChanged("_CecStatus");
			}
		}
		
        /// <summary>
        /// Like the two timestamps above, a 64-bit number sent as BigInt.
        /// </summary>
        [Column("DeviceTime", typeof(long?), false)]
		[Parameter( "@DeviceTime", SqlDbType.BigInt, "DeviceTime" )]
		public virtual long? _DeviceTime
		{
			get { return _p_devicetime; }
			set
			{
				this.SendPropertyChanging("_DeviceTime", value);
				_p_devicetime = value;
				this.SendPropertyChanged("_DeviceTime");
			}
		}
		
        /// <summary>
        /// The last column; it ends every column list in this class, including the Fields enum at
        /// ordinal 26.
        /// </summary>
        [Column("TvAdvisorLicenseID", typeof(string), 100)]
		[Parameter( "@TvAdvisorLicenseID", SqlDbType.NVarChar, 100, "TvAdvisorLicenseID" )]
		public virtual string _TvAdvisorLicenseID
		{
			get { return _p_tvadvisorlicenseid; }
			set
			{
				this.SendPropertyChanging("_TvAdvisorLicenseID", value);
				_p_tvadvisorlicenseid = value;
				this.SendPropertyChanged("_TvAdvisorLicenseID");
			}
		}
		
		/// <summary>
		/// Ordinals 0 to 26 follow the declaration order of the properties and the column order in
		/// DefaultInsertQuery, so each value is the member's position in that list. For example,
		/// _Latitude is 15, the sixteenth column. Inserting a column in the middle shifts every
		/// later ordinal.
		/// </summary>
		public enum Fields
		{
			_ID = 0,
			_Code = 1,
			_SpotID = 2,
			_BranchID = 3,
			_DeviceID = 4,
			_ComID = 5,
			_Imei = 6,
			_BatteryLevel = 7,
			_BatteryState = 8,
			_PosChanged = 9,
			_Mode = 10,
			_ServerTimestamp = 11,
			_CountryID = 12,
			_BatteryTemp = 13,
			_UpTime = 14,
			_Latitude = 15,
			_Longitude = 16,
			_LastSyncedTimestamp = 17,
			_LastChangeTimestamp = 18,
			_AppUpdated = 19,
			_SignalStrength = 20,
			_SignalType = 21,
			_IsPaired = 22,
			_PairPositionID = 23,
			_CecStatus = 24,
			_DeviceTime = 25,
			_TvAdvisorLicenseID = 26
		}

        /// <summary>
        /// Lists the 27 columns and their @ placeholders in the same order. Each placeholder has a
        /// matching key added by BuildDataParams and filled by UpdateDataParameters.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into Position ( ID, Code, SpotID, BranchID, DeviceID, ComID, Imei, BatteryLevel, BatteryState, PosChanged, Mode, ServerTimestamp, CountryID, BatteryTemp, UpTime, Latitude, Longitude, LastSyncedTimestamp, LastChangeTimestamp, AppUpdated, SignalStrength, SignalType, IsPaired, PairPositionID, CecStatus, DeviceTime, TvAdvisorLicenseID) Values ( @ID, @Code, @SpotID, @BranchID, @DeviceID, @ComID, @Imei, @BatteryLevel, @BatteryState, @PosChanged, @Mode, @ServerTimestamp, @CountryID, @BatteryTemp, @UpTime, @Latitude, @Longitude, @LastSyncedTimestamp, @LastChangeTimestamp, @AppUpdated, @SignalStrength, @SignalType, @IsPaired, @PairPositionID, @CecStatus, @DeviceTime, @TvAdvisorLicenseID )";
        protected static string DefaultUpdateSetQuery = "ID = @ID, Code = @Code, SpotID = @SpotID, BranchID = @BranchID, DeviceID = @DeviceID, ComID = @ComID, Imei = @Imei, BatteryLevel = @BatteryLevel, BatteryState = @BatteryState, PosChanged = @PosChanged, Mode = @Mode, ServerTimestamp = @ServerTimestamp, CountryID = @CountryID, BatteryTemp = @BatteryTemp, UpTime = @UpTime, Latitude = @Latitude, Longitude = @Longitude, LastSyncedTimestamp = @LastSyncedTimestamp, LastChangeTimestamp = @LastChangeTimestamp, AppUpdated = @AppUpdated, SignalStrength = @SignalStrength, SignalType = @SignalType, IsPaired = @IsPaired, PairPositionID = @PairPositionID, CecStatus = @CecStatus, DeviceTime = @DeviceTime, TvAdvisorLicenseID = @TvAdvisorLicenseID";

        public override string PhysicalTableName
        {
            get
            {
                return "Position";
            }
        }
        /// <summary>
        /// The command texts are protected static fields, so assigning one from a subclass changes
        /// it for every Position instance, not just one object.
        /// </summary>
        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }
        public override string UpdateCommandSetText
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }

		/// <summary>
		/// Copies field by field from another Position, writing the backing fields directly. Unlike
		/// Copy(IPosition), this raises no SendPropertyChanging or SendPropertyChanged calls and
		/// does not involve InitializeObject. C# allows it to read the other object's protected
		/// fields because the argument is typed Position.
		/// </summary>
		protected virtual void InternalCopy( Position existingobject )
		{
			// A null source leaves this object unchanged.
			if ( existingobject == null )
				return;
			
			this._p_id 					= existingobject._p_id;
			this._p_code 					= existingobject._p_code;
			this._p_spotid 					= existingobject._p_spotid;
			this._p_branchid 					= existingobject._p_branchid;
			this._p_deviceid 					= existingobject._p_deviceid;
			this._p_comid 					= existingobject._p_comid;
			this._p_imei 					= existingobject._p_imei;
			this._p_batterylevel 					= existingobject._p_batterylevel;
			this._p_batterystate 					= existingobject._p_batterystate;
			this._p_poschanged 					= existingobject._p_poschanged;
			this._p_mode 					= existingobject._p_mode;
			this._p_servertimestamp 					= existingobject._p_servertimestamp;
			this._p_countryid 					= existingobject._p_countryid;
			this._p_batterytemp 					= existingobject._p_batterytemp;
			this._p_uptime 					= existingobject._p_uptime;
			this._p_latitude 					= existingobject._p_latitude;
			this._p_longitude 					= existingobject._p_longitude;
			this._p_lastsyncedtimestamp 					= existingobject._p_lastsyncedtimestamp;
			this._p_lastchangetimestamp 					= existingobject._p_lastchangetimestamp;
			this._p_appupdated 					= existingobject._p_appupdated;
			this._p_signalstrength 					= existingobject._p_signalstrength;
			this._p_signaltype 					= existingobject._p_signaltype;
			this._p_ispaired 					= existingobject._p_ispaired;
			this._p_pairpositionid 					= existingobject._p_pairpositionid;
			this._p_cecstatus 					= existingobject._p_cecstatus;
			this._p_devicetime 					= existingobject._p_devicetime;
			this._p_tvadvisorlicenseid 					= existingobject._p_tvadvisorlicenseid;
		}

		/// <summary>
		/// Copies through the properties of both objects: each source getter, then each target
		/// setter. That raises 27 changing/changed pairs, even for values that already match. Works
		/// with any IPosition implementation, not only Position.
		/// </summary>
		public virtual void Copy( IPosition existingobject )
		{
			// Null returns early with nothing changed and no notifications raised.
			if ( existingobject == null )
				return;

			// Assignment order does not affect the final values, but it fixes the order in which
			// the change notifications arrive.
			this._ID 					= existingobject._ID;
			this._Code 					= existingobject._Code;
			this._SpotID 					= existingobject._SpotID;
			this._BranchID 					= existingobject._BranchID;
			this._DeviceID 					= existingobject._DeviceID;
			this._ComID 					= existingobject._ComID;
			this._Imei 					= existingobject._Imei;
			this._BatteryLevel 					= existingobject._BatteryLevel;
			this._BatteryState 					= existingobject._BatteryState;
			this._PosChanged 					= existingobject._PosChanged;
			this._Mode 					= existingobject._Mode;
			this._ServerTimestamp 					= existingobject._ServerTimestamp;
			this._CountryID 					= existingobject._CountryID;
			this._BatteryTemp 					= existingobject._BatteryTemp;
			this._UpTime 					= existingobject._UpTime;
			this._Latitude 					= existingobject._Latitude;
			this._Longitude 					= existingobject._Longitude;
			this._LastSyncedTimestamp 					= existingobject._LastSyncedTimestamp;
			this._LastChangeTimestamp 					= existingobject._LastChangeTimestamp;
			this._AppUpdated 					= existingobject._AppUpdated;
			this._SignalStrength 					= existingobject._SignalStrength;
			this._SignalType 					= existingobject._SignalType;
			this._IsPaired 					= existingobject._IsPaired;
			this._PairPositionID 					= existingobject._PairPositionID;
			this._CecStatus 					= existingobject._CecStatus;
			this._DeviceTime 					= existingobject._DeviceTime;
			this._TvAdvisorLicenseID 					= existingobject._TvAdvisorLicenseID;
		}

        /// <summary>
        /// Compares column by column and stops at the first difference. Nullable comparisons use
        /// lifted operators: two nulls are equal, and null against a value is unequal, so
        /// _BatteryLevel null versus 0 returns false. Guids compare by value and decimals by
        /// numeric value. Nothing outside the 27 columns takes part.
        /// </summary>
        public virtual bool IsEqual(IPosition existingobject)
		{
			// Null is never equal, and is rejected before any property is read.
			if ( existingobject == null )
				return false;

			if ( this._ID != existingobject._ID )
				return false;
			if ( this._Code != existingobject._Code )
				return false;
			if ( this._SpotID != existingobject._SpotID )
				return false;
			if ( this._BranchID != existingobject._BranchID )
				return false;
			if ( this._DeviceID != existingobject._DeviceID )
				return false;
			// String inequality is ordinal and case-sensitive, so "abc" and "ABC" differ, while
			// two null strings are equal.
			if ( this._ComID != existingobject._ComID )
				return false;
			if ( this._Imei != existingobject._Imei )
				return false;
			if ( this._BatteryLevel != existingobject._BatteryLevel )
				return false;
			if ( this._BatteryState != existingobject._BatteryState )
				return false;
			if ( this._PosChanged != existingobject._PosChanged )
				return false;
			if ( this._Mode != existingobject._Mode )
				return false;
			if ( this._ServerTimestamp != existingobject._ServerTimestamp )
				return false;
			if ( this._CountryID != existingobject._CountryID )
				return false;
			if ( this._BatteryTemp != existingobject._BatteryTemp )
				return false;
			if ( this._UpTime != existingobject._UpTime )
				return false;
			if ( this._Latitude != existingobject._Latitude )
				return false;
			if ( this._Longitude != existingobject._Longitude )
				return false;
			if ( this._LastSyncedTimestamp != existingobject._LastSyncedTimestamp )
				return false;
			if ( this._LastChangeTimestamp != existingobject._LastChangeTimestamp )
				return false;
			if ( this._AppUpdated != existingobject._AppUpdated )
				return false;
			if ( this._SignalStrength != existingobject._SignalStrength )
				return false;
			if ( this._SignalType != existingobject._SignalType )
				return false;
			if ( this._IsPaired != existingobject._IsPaired )
				return false;
			if ( this._PairPositionID != existingobject._PairPositionID )
				return false;
			if ( this._CecStatus != existingobject._CecStatus )
				return false;
			if ( this._DeviceTime != existingobject._DeviceTime )
				return false;
			if ( this._TvAdvisorLicenseID != existingobject._TvAdvisorLicenseID )
				return false;
			
			return true;
		}

		/// <summary>
		/// Reads each column by its table name through GetRowValue and assigns it through the
		/// setter, so notifications fire for every column. The casts unbox: a null result becomes
		/// null, but a boxed value of a different type, such as a long in the Code column, throws
		/// InvalidCastException because unboxing needs the exact type.
		/// </summary>
		public override void ParseRow( DataRow row )
		{
			this._ID 					= (Guid?)PersistentObject.GetRowValue( row, "ID" );
			this._Code 					= (int?)PersistentObject.GetRowValue( row, "Code" );
			this._SpotID 					= (Guid?)PersistentObject.GetRowValue( row, "SpotID" );
			this._BranchID 					= (Guid?)PersistentObject.GetRowValue( row, "BranchID" );
			this._DeviceID 					= (Guid?)PersistentObject.GetRowValue( row, "DeviceID" );
			this._ComID 					= (string)PersistentObject.GetRowValue( row, "ComID" );
			this._Imei 					= (string)PersistentObject.GetRowValue( row, "Imei" );
			this._BatteryLevel 					= (int?)PersistentObject.GetRowValue( row, "BatteryLevel" );
			this._BatteryState 					= (int?)PersistentObject.GetRowValue( row, "BatteryState" );
			this._PosChanged 					= (bool?)PersistentObject.GetRowValue( row, "PosChanged" );
			this._Mode 					= (int?)PersistentObject.GetRowValue( row, "Mode" );
			this._ServerTimestamp 					= (DateTime?)PersistentObject.GetRowValue( row, "ServerTimestamp" );
			this._CountryID 					= (Guid?)PersistentObject.GetRowValue( row, "CountryID" );
			this._BatteryTemp 					= (int?)PersistentObject.GetRowValue( row, "BatteryTemp" );
			this._UpTime 					= (string)PersistentObject.GetRowValue( row, "UpTime" );
			this._Latitude 					= (decimal?)PersistentObject.GetRowValue( row, "Latitude" );
			this._Longitude 					= (decimal?)PersistentObject.GetRowValue( row, "Longitude" );
			this._LastSyncedTimestamp 					= (long?)PersistentObject.GetRowValue( row, "LastSyncedTimestamp" );
			this._LastChangeTimestamp 					= (long?)PersistentObject.GetRowValue( row, "LastChangeTimestamp" );
			this._AppUpdated 					= (bool?)PersistentObject.GetRowValue( row, "AppUpdated" );
			this._SignalStrength 					= (byte?)PersistentObject.GetRowValue( row, "SignalStrength" );
			this._SignalType 					= (byte?)PersistentObject.GetRowValue( row, "SignalType" );
			this._IsPaired 					= (bool?)PersistentObject.GetRowValue( row, "IsPaired" );
			this._PairPositionID 					= (Guid?)PersistentObject.GetRowValue( row, "PairPositionID" );
			this._CecStatus 					= (byte?)PersistentObject.GetRowValue( row, "CecStatus" );
			this._DeviceTime 					= (long?)PersistentObject.GetRowValue( row, "DeviceTime" );
			this._TvAdvisorLicenseID 					= (string)PersistentObject.GetRowValue( row, "TvAdvisorLicenseID" );
		}

        /// <summary>
        /// Fills the passed item rather than this, so any Position can populate another. If item is
        /// not a Position, the cast on the first assignment throws InvalidCastException. The lookup
        /// names here are upper-case forms of the column names, unlike the mixed case used in
        /// ParseRow and ToRow. The same exact-type unboxing rule applies to each value.
        /// </summary>
        public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((Position)item)._ID 					= (Guid?)reader.GetField( "ID" );
			((Position)item)._Code 					= (int?)reader.GetField( "CODE" );
			((Position)item)._SpotID 					= (Guid?)reader.GetField( "SPOTID" );
			((Position)item)._BranchID 					= (Guid?)reader.GetField( "BRANCHID" );
			((Position)item)._DeviceID 					= (Guid?)reader.GetField( "DEVICEID" );
			((Position)item)._ComID 					= (string)reader.GetField( "COMID" );
			((Position)item)._Imei 					= (string)reader.GetField( "IMEI" );
			((Position)item)._BatteryLevel 					= (int?)reader.GetField( "BATTERYLEVEL" );
			((Position)item)._BatteryState 					= (int?)reader.GetField( "BATTERYSTATE" );
			((Position)item)._PosChanged 					= (bool?)reader.GetField( "POSCHANGED" );
			((Position)item)._Mode 					= (int?)reader.GetField( "MODE" );
			((Position)item)._ServerTimestamp 					= (DateTime?)reader.GetField( "SERVERTIMESTAMP" );
			((Position)item)._CountryID 					= (Guid?)reader.GetField( "COUNTRYID" );
			((Position)item)._BatteryTemp 					= (int?)reader.GetField( "BATTERYTEMP" );
			((Position)item)._UpTime 					= (string)reader.GetField( "UPTIME" );
			((Position)item)._Latitude 					= (decimal?)reader.GetField( "LATITUDE" );
			((Position)item)._Longitude 					= (decimal?)reader.GetField( "LONGITUDE" );
			((Position)item)._LastSyncedTimestamp 					= (long?)reader.GetField( "LASTSYNCEDTIMESTAMP" );
			((Position)item)._LastChangeTimestamp 					= (long?)reader.GetField( "LASTCHANGETIMESTAMP" );
			((Position)item)._AppUpdated 					= (bool?)reader.GetField( "APPUPDATED" );
			((Position)item)._SignalStrength 					= (byte?)reader.GetField( "SIGNALSTRENGTH" );
			((Position)item)._SignalType 					= (byte?)reader.GetField( "SIGNALTYPE" );
			((Position)item)._IsPaired 					= (bool?)reader.GetField( "ISPAIRED" );
			((Position)item)._PairPositionID 					= (Guid?)reader.GetField( "PAIRPOSITIONID" );
			((Position)item)._CecStatus 					= (byte?)reader.GetField( "CECSTATUS" );
			((Position)item)._DeviceTime 					= (long?)reader.GetField( "DEVICETIME" );
			((Position)item)._TvAdvisorLicenseID 					= (string)reader.GetField( "TVADVISORLICENSEID" );
		}

		/// <summary>
		/// Writes every column into row between BeforeToRow and AfterToRow, so BeforeToRow runs
		/// before the first column is written and AfterToRow after the last. It returns the same
		/// row instance it was given, which lets callers chain calls.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			base.BeforeToRow(row);
			PersistentObject.SetRowValue( row, "ID", this._ID );
			PersistentObject.SetRowValue( row, "Code", this._Code );
			PersistentObject.SetRowValue( row, "SpotID", this._SpotID );
			PersistentObject.SetRowValue( row, "BranchID", this._BranchID );
			PersistentObject.SetRowValue( row, "DeviceID", this._DeviceID );
			PersistentObject.SetRowValue( row, "ComID", this._ComID );
			PersistentObject.SetRowValue( row, "Imei", this._Imei );
			PersistentObject.SetRowValue( row, "BatteryLevel", this._BatteryLevel );
			PersistentObject.SetRowValue( row, "BatteryState", this._BatteryState );
			PersistentObject.SetRowValue( row, "PosChanged", this._PosChanged );
			PersistentObject.SetRowValue( row, "Mode", this._Mode );
			PersistentObject.SetRowValue( row, "ServerTimestamp", this._ServerTimestamp );
			PersistentObject.SetRowValue( row, "CountryID", this._CountryID );
			PersistentObject.SetRowValue( row, "BatteryTemp", this._BatteryTemp );
			PersistentObject.SetRowValue( row, "UpTime", this._UpTime );
			PersistentObject.SetRowValue( row, "Latitude", this._Latitude );
			PersistentObject.SetRowValue( row, "Longitude", this._Longitude );
			PersistentObject.SetRowValue( row, "LastSyncedTimestamp", this._LastSyncedTimestamp );
			PersistentObject.SetRowValue( row, "LastChangeTimestamp", this._LastChangeTimestamp );
			PersistentObject.SetRowValue( row, "AppUpdated", this._AppUpdated );
			PersistentObject.SetRowValue( row, "SignalStrength", this._SignalStrength );
			PersistentObject.SetRowValue( row, "SignalType", this._SignalType );
			PersistentObject.SetRowValue( row, "IsPaired", this._IsPaired );
			PersistentObject.SetRowValue( row, "PairPositionID", this._PairPositionID );
			PersistentObject.SetRowValue( row, "CecStatus", this._CecStatus );
			PersistentObject.SetRowValue( row, "DeviceTime", this._DeviceTime );
			PersistentObject.SetRowValue( row, "TvAdvisorLicenseID", this._TvAdvisorLicenseID );
			base.AfterToRow(row);

			return row;
		}


        /// <summary>
        /// Discards any previous DataParams and creates a new dictionary with 27 parameters, one
        /// per column, keyed by the same @ names used in the command texts. Each parameter's
        /// SourceColumn names the matching DataRow column, which is how ADO.NET links a parameter
        /// to a row value. No values are set here; UpdateDataParameters does that, so this must run
        /// first.
        /// </summary>
        public override void BuildDataParams()
		{
			this.DataParams = new SqlParamDictionary();

			// Local variable names have no effect; only the dictionary key, the parameter name and
			// SourceColumn must match the column.
			IDbDataParameter id = this.SqlFactory.CreateParam( "@ID", SqlDbType.UniqueIdentifier );
				id.SourceColumn = "ID";
			this.DataParams.Add(  "@ID", id );
			IDbDataParameter Code = this.SqlFactory.CreateParam( "@Code", SqlDbType.Int );
				Code.SourceColumn = "Code";
			this.DataParams.Add(  "@Code", Code );
			IDbDataParameter SpotID = this.SqlFactory.CreateParam( "@SpotID", SqlDbType.UniqueIdentifier );
				SpotID.SourceColumn = "SpotID";
			this.DataParams.Add(  "@SpotID", SpotID );
			IDbDataParameter BranchID = this.SqlFactory.CreateParam( "@BranchID", SqlDbType.UniqueIdentifier );
				BranchID.SourceColumn = "BranchID";
			this.DataParams.Add(  "@BranchID", BranchID );
			IDbDataParameter DeviceID = this.SqlFactory.CreateParam( "@DeviceID", SqlDbType.UniqueIdentifier );
				DeviceID.SourceColumn = "DeviceID";
			this.DataParams.Add(  "@DeviceID", DeviceID );
			IDbDataParameter ComID = this.SqlFactory.CreateParam( "@ComID", SqlDbType.NVarChar );
				ComID.SourceColumn = "ComID";
			this.DataParams.Add(  "@ComID", ComID );
			IDbDataParameter Imei = this.SqlFactory.CreateParam( "@Imei", SqlDbType.NVarChar );
				Imei.SourceColumn = "Imei";
			this.DataParams.Add(  "@Imei", Imei );
			IDbDataParameter BatteryLevel = this.SqlFactory.CreateParam( "@BatteryLevel", SqlDbType.Int );
				BatteryLevel.SourceColumn = "BatteryLevel";
			this.DataParams.Add(  "@BatteryLevel", BatteryLevel );
			IDbDataParameter BatteryState = this.SqlFactory.CreateParam( "@BatteryState", SqlDbType.Int );
				BatteryState.SourceColumn = "BatteryState";
			this.DataParams.Add(  "@BatteryState", BatteryState );
			IDbDataParameter PosChanged = this.SqlFactory.CreateParam( "@PosChanged", SqlDbType.Bit );
				PosChanged.SourceColumn = "PosChanged";
			this.DataParams.Add(  "@PosChanged", PosChanged );
			IDbDataParameter Mode = this.SqlFactory.CreateParam( "@Mode", SqlDbType.Int );
				Mode.SourceColumn = "Mode";
			this.DataParams.Add(  "@Mode", Mode );
			IDbDataParameter ServerTimestamp = this.SqlFactory.CreateParam( "@ServerTimestamp", SqlDbType.DateTime );
				ServerTimestamp.SourceColumn = "ServerTimestamp";
			this.DataParams.Add(  "@ServerTimestamp", ServerTimestamp );
			IDbDataParameter CountryID = this.SqlFactory.CreateParam( "@CountryID", SqlDbType.UniqueIdentifier );
				CountryID.SourceColumn = "CountryID";
			this.DataParams.Add(  "@CountryID", CountryID );
			IDbDataParameter BatteryTemp = this.SqlFactory.CreateParam( "@BatteryTemp", SqlDbType.Int );
				BatteryTemp.SourceColumn = "BatteryTemp";
			this.DataParams.Add(  "@BatteryTemp", BatteryTemp );
			IDbDataParameter UpTime = this.SqlFactory.CreateParam( "@UpTime", SqlDbType.NVarChar );
				UpTime.SourceColumn = "UpTime";
			this.DataParams.Add(  "@UpTime", UpTime );
			IDbDataParameter Latitude = this.SqlFactory.CreateParam( "@Latitude", SqlDbType.Decimal );
				Latitude.SourceColumn = "Latitude";
			this.DataParams.Add(  "@Latitude", Latitude );
			IDbDataParameter Longitude = this.SqlFactory.CreateParam( "@Longitude", SqlDbType.Decimal );
				Longitude.SourceColumn = "Longitude";
			this.DataParams.Add(  "@Longitude", Longitude );
			IDbDataParameter LastSyncedTimestamp = this.SqlFactory.CreateParam( "@LastSyncedTimestamp", SqlDbType.BigInt );
				LastSyncedTimestamp.SourceColumn = "LastSyncedTimestamp";
			this.DataParams.Add(  "@LastSyncedTimestamp", LastSyncedTimestamp );
			IDbDataParameter LastChangeTimestamp = this.SqlFactory.CreateParam( "@LastChangeTimestamp", SqlDbType.BigInt );
				LastChangeTimestamp.SourceColumn = "LastChangeTimestamp";
			this.DataParams.Add(  "@LastChangeTimestamp", LastChangeTimestamp );
			IDbDataParameter AppUpdated = this.SqlFactory.CreateParam( "@AppUpdated", SqlDbType.Bit );
				AppUpdated.SourceColumn = "AppUpdated";
			this.DataParams.Add(  "@AppUpdated", AppUpdated );
			IDbDataParameter SignalStrength = this.SqlFactory.CreateParam( "@SignalStrength", SqlDbType.TinyInt );
				SignalStrength.SourceColumn = "SignalStrength";
			this.DataParams.Add(  "@SignalStrength", SignalStrength );
			IDbDataParameter SignalType = this.SqlFactory.CreateParam( "@SignalType", SqlDbType.TinyInt );
				SignalType.SourceColumn = "SignalType";
			this.DataParams.Add(  "@SignalType", SignalType );
			IDbDataParameter IsPaired = this.SqlFactory.CreateParam( "@IsPaired", SqlDbType.Bit );
				IsPaired.SourceColumn = "IsPaired";
			this.DataParams.Add(  "@IsPaired", IsPaired );
			IDbDataParameter PairPositionID = this.SqlFactory.CreateParam( "@PairPositionID", SqlDbType.UniqueIdentifier );
				PairPositionID.SourceColumn = "PairPositionID";
			this.DataParams.Add(  "@PairPositionID", PairPositionID );
			IDbDataParameter CecStatus = this.SqlFactory.CreateParam( "@CecStatus", SqlDbType.TinyInt );
				CecStatus.SourceColumn = "CecStatus";
			this.DataParams.Add(  "@CecStatus", CecStatus );
			IDbDataParameter DeviceTime = this.SqlFactory.CreateParam( "@DeviceTime", SqlDbType.BigInt );
				DeviceTime.SourceColumn = "DeviceTime";
			this.DataParams.Add(  "@DeviceTime", DeviceTime );
			IDbDataParameter TvAdvisorLicenseID = this.SqlFactory.CreateParam( "@TvAdvisorLicenseID", SqlDbType.NVarChar );
				TvAdvisorLicenseID.SourceColumn = "TvAdvisorLicenseID";
			this.DataParams.Add(  "@TvAdvisorLicenseID", TvAdvisorLicenseID );
			}



        /// <summary>
        /// Writes the current property values into paramlist by @ name. The names match the keys
        /// BuildDataParams adds, so passing the dictionary it built fills every parameter. Null
        /// values are passed as they stand to SetParameterValue.
        /// </summary>
        public override void UpdateDataParameters( SqlParamDictionary paramlist )
		{
			PersistentObject.SetParameterValue( paramlist, "@ID", this._ID );
			PersistentObject.SetParameterValue( paramlist, "@Code", this._Code );
			PersistentObject.SetParameterValue( paramlist, "@SpotID", this._SpotID );
			PersistentObject.SetParameterValue( paramlist, "@BranchID", this._BranchID );
			PersistentObject.SetParameterValue( paramlist, "@DeviceID", this._DeviceID );
			PersistentObject.SetParameterValue( paramlist, "@ComID", this._ComID );
			PersistentObject.SetParameterValue( paramlist, "@Imei", this._Imei );
			PersistentObject.SetParameterValue( paramlist, "@BatteryLevel", this._BatteryLevel );
			PersistentObject.SetParameterValue( paramlist, "@BatteryState", this._BatteryState );
			PersistentObject.SetParameterValue( paramlist, "@PosChanged", this._PosChanged );
			PersistentObject.SetParameterValue( paramlist, "@Mode", this._Mode );
			PersistentObject.SetParameterValue( paramlist, "@ServerTimestamp", this._ServerTimestamp );
			PersistentObject.SetParameterValue( paramlist, "@CountryID", this._CountryID );
			PersistentObject.SetParameterValue( paramlist, "@BatteryTemp", this._BatteryTemp );
			PersistentObject.SetParameterValue( paramlist, "@UpTime", this._UpTime );
			PersistentObject.SetParameterValue( paramlist, "@Latitude", this._Latitude );
			PersistentObject.SetParameterValue( paramlist, "@Longitude", this._Longitude );
			PersistentObject.SetParameterValue( paramlist, "@LastSyncedTimestamp", this._LastSyncedTimestamp );
			PersistentObject.SetParameterValue( paramlist, "@LastChangeTimestamp", this._LastChangeTimestamp );
			PersistentObject.SetParameterValue( paramlist, "@AppUpdated", this._AppUpdated );
			PersistentObject.SetParameterValue( paramlist, "@SignalStrength", this._SignalStrength );
			PersistentObject.SetParameterValue( paramlist, "@SignalType", this._SignalType );
			PersistentObject.SetParameterValue( paramlist, "@IsPaired", this._IsPaired );
			PersistentObject.SetParameterValue( paramlist, "@PairPositionID", this._PairPositionID );
			PersistentObject.SetParameterValue( paramlist, "@CecStatus", this._CecStatus );
			PersistentObject.SetParameterValue( paramlist, "@DeviceTime", this._DeviceTime );
			PersistentObject.SetParameterValue( paramlist, "@TvAdvisorLicenseID", this._TvAdvisorLicenseID );
		}

        #endregion
	}
}

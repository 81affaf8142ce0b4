/*
 * Maps one row of the PositionNew table to an object and moves it between that table, ADO.NET
 * DataRows, data readers and SQL parameters, through overrides of members of
 * PersistentLib.PersistentTable. Each of the seventeen columns has a nullable backing field and a
 * property whose setter brackets the write with SendPropertyChanging and SendPropertyChanged.
 * ParseRow, ReadReader and Copy write through these setters, while InternalCopy assigns the fields
 * directly. For writing, BuildDataParams creates the typed parameter set and UpdateDataParameters
 * fills it from the current property values. The static insert text and update SET list name the
 * same @-placeholders, so all three must stay in step when a column is added.
 */
namespace BririLor
{
	#region Class PositionNew
	/// <summary>
	/// Marked serializable and tagged with the table name. It also implements IPositionNew, the
	/// type that Copy and IsEqual accept, so any IPositionNew implementation can be copied into or
	/// compared with this class.
	/// </summary>
	[System.Serializable()]
	[PersistentLib.TableAttribute("PositionNew")]
	public class PositionNew : PersistentLib.PersistentTable, BririLor.IPositionNew
	{
		#region Constructor

		/// <summary>
		/// Leaves every field null; an empty instance is what Copy() and GetCopy() create before
		/// filling it.
		/// </summary>
		public PositionNew()
		{
		}

		#endregion

		/// <summary>
		/// Backing fields, one per column, all starting at null so an unset column stays distinct
		/// from a zero or false value. They are protected, so subclasses and InternalCopy can read
		/// and write them without going through the property setters.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id = null;
		protected System.Nullable<int> _p_code = null;
		protected System.Nullable<System.Guid> _p_spotid = null;
		protected System.Nullable<System.Guid> _p_branchid = null;
		protected System.Nullable<System.Guid> _p_deviceid = null;
		protected string _p_comid = null;
		protected string _p_imei = null;
		protected System.Nullable<int> _p_batterylevel = null;
		protected System.Nullable<int> _p_batterystate = null;
		protected System.Nullable<bool> _p_poschanged = null;
		protected System.Nullable<int> _p_mode = null;
		protected System.Nullable<System.DateTime> _p_servertimestamp = null;
		protected System.Nullable<System.Guid> _p_countryid = null;
		protected System.Nullable<int> _p_batterytemp = null;
		protected string _p_uptime = null;
		protected System.Nullable<decimal> _p_latitude = null;
		protected System.Nullable<decimal> _p_longitude = null;

		#region ID property

		[PersistentLib.ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			set
			{
				SendPropertyChanging("_ID", value);

				_p_id = value;
				SendPropertyChanged("_ID");
			}
			get
			{
				return _p_id;
			}
		}
		#endregion

		#region Code property

		[PersistentLib.ColumnAttribute("Code", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@Code", System.Data.SqlDbType.Int, "Code")]
		public virtual System.Nullable<int> _Code
		{
			set
			{
				SendPropertyChanging("_Code", value);

				_p_code = value;
				SendPropertyChanged("_Code");
			}
			get
			{
				return _p_code;
			}
		}
		#endregion

		#region SpotID property

		[PersistentLib.ColumnAttribute("SpotID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@SpotID", System.Data.SqlDbType.UniqueIdentifier, "SpotID")]
		public virtual System.Nullable<System.Guid> _SpotID
		{
			set
			{
				SendPropertyChanging("_SpotID", value);

				_p_spotid = value;
				SendPropertyChanged("_SpotID");
			}
			get
			{
				return _p_spotid;
			}
		}
		#endregion

		#region BranchID property

		[PersistentLib.ColumnAttribute("BranchID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@BranchID", System.Data.SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual System.Nullable<System.Guid> _BranchID
		{
			set
			{
				SendPropertyChanging("_BranchID", value);

				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
			get
			{
				return _p_branchid;
			}
		}
		#endregion

		#region DeviceID property

		[PersistentLib.ColumnAttribute("DeviceID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@DeviceID", System.Data.SqlDbType.UniqueIdentifier, "DeviceID")]
		public virtual System.Nullable<System.Guid> _DeviceID
		{
			set
			{
				SendPropertyChanging("_DeviceID", value);

				_p_deviceid = value;
				SendPropertyChanged("_DeviceID");
			}
			get
			{
				return _p_deviceid;
			}
		}
		#endregion

		#region ComID property

		/// <summary>
		/// Text column mapped as NVarChar with a size of 500 in its parameter attribute; the setter
		/// stores whatever it is given, so null stays null.
		/// </summary>
		[PersistentLib.ColumnAttribute("ComID", typeof(string), 500)]
		[PersistentLib.ParameterAttribute("@ComID", System.Data.SqlDbType.NVarChar, 500, "ComID")]
		public virtual string _ComID
		{
			set
			{
				SendPropertyChanging("_ComID", value);

				_p_comid = value;
				SendPropertyChanged("_ComID");
			}
			get
			{
				return _p_comid;
			}
		}
		#endregion

		#region Imei property

		[PersistentLib.ColumnAttribute("Imei", typeof(string), 500)]
		[PersistentLib.ParameterAttribute("@Imei", System.Data.SqlDbType.NVarChar, 500, "Imei")]
		public virtual string _Imei
		{
			set
			{
				SendPropertyChanging("_Imei", value);

				_p_imei = value;
				SendPropertyChanged("_Imei");
			}
			get
			{
				return _p_imei;
			}
		}
		#endregion

		#region BatteryLevel property

		[PersistentLib.ColumnAttribute("BatteryLevel", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@BatteryLevel", System.Data.SqlDbType.Int, "BatteryLevel")]
		public virtual System.Nullable<int> _BatteryLevel
		{
			set
			{
				SendPropertyChanging("_BatteryLevel", value);

				_p_batterylevel = value;
				SendPropertyChanged("_BatteryLevel");
			}
			get
			{
				return _p_batterylevel;
			}
		}
		#endregion

		#region BatteryState property

		[PersistentLib.ColumnAttribute("BatteryState", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@BatteryState", System.Data.SqlDbType.Int, "BatteryState")]
		public virtual System.Nullable<int> _BatteryState
		{
			set
			{
				SendPropertyChanging("_BatteryState", value);

				_p_batterystate = value;
				SendPropertyChanged("_BatteryState");
			}
			get
			{
				return _p_batterystate;
			}
		}
		#endregion

		#region PosChanged property

		/// <summary>
		/// A nullable bool maps to a SQL Bit, so the column has three states: true, false and null.
		/// </summary>
		[PersistentLib.ColumnAttribute("PosChanged", typeof(System.Nullable<bool>), false)]
		[PersistentLib.ParameterAttribute("@PosChanged", System.Data.SqlDbType.Bit, "PosChanged")]
		public virtual System.Nullable<bool> _PosChanged
		{
			set
			{
				SendPropertyChanging("_PosChanged", value);

				_p_poschanged = value;
				SendPropertyChanged("_PosChanged");
			}
			get
			{
				return _p_poschanged;
			}
		}
		#endregion

		#region Mode property

		[PersistentLib.ColumnAttribute("Mode", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@Mode", System.Data.SqlDbType.Int, "Mode")]
		public virtual System.Nullable<int> _Mode
		{
			set
			{
				SendPropertyChanging("_Mode", value);

				_p_mode = value;
				SendPropertyChanged("_Mode");
			}
			get
			{
				return _p_mode;
			}
		}
		#endregion

		#region ServerTimestamp property

		/// <summary>
		/// Mapped to SqlDbType.DateTime; the DateTime is stored as given, with no time-zone
		/// conversion anywhere in this class.
		/// </summary>
		[PersistentLib.ColumnAttribute("ServerTimestamp", typeof(System.Nullable<System.DateTime>), false)]
		[PersistentLib.ParameterAttribute("@ServerTimestamp", System.Data.SqlDbType.DateTime, "ServerTimestamp")]
		public virtual System.Nullable<System.DateTime> _ServerTimestamp
		{
			set
			{
				SendPropertyChanging("_ServerTimestamp", value);

				_p_servertimestamp = value;
				SendPropertyChanged("_ServerTimestamp");
			}
			get
			{
				return _p_servertimestamp;
			}
		}
		#endregion

		#region CountryID property

		[PersistentLib.ColumnAttribute("CountryID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@CountryID", System.Data.SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual System.Nullable<System.Guid> _CountryID
		{
			set
			{
				SendPropertyChanging("_CountryID", value);

				_p_countryid = value;
				SendPropertyChanged("_CountryID");
			}
			get
			{
				return _p_countryid;
			}
		}
		#endregion

		#region BatteryTemp property

		[PersistentLib.ColumnAttribute("BatteryTemp", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@BatteryTemp", System.Data.SqlDbType.Int, "BatteryTemp")]
		public virtual System.Nullable<int> _BatteryTemp
		{
			set
			{
				SendPropertyChanging("_BatteryTemp", value);

				_p_batterytemp = value;
				SendPropertyChanged("_BatteryTemp");
			}
			get
			{
				return _p_batterytemp;
			}
		}
		#endregion

		#region UpTime property

		/// <summary>
		/// UpTime is kept as text (NVarChar, size 50) rather than as a number or time span, so any
		/// parsing is up to callers.
		/// </summary>
		[PersistentLib.ColumnAttribute("UpTime", typeof(string), 50)]
		[PersistentLib.ParameterAttribute("@UpTime", System.Data.SqlDbType.NVarChar, 50, "UpTime")]
		public virtual string _UpTime
		{
			set
			{
				SendPropertyChanging("_UpTime", value);

				_p_uptime = value;
				SendPropertyChanged("_UpTime");
			}
			get
			{
				return _p_uptime;
			}
		}
		#endregion

		#region Latitude property

		/// <summary>
		/// Coordinates use decimal rather than double, so values keep their exact decimal digits.
		/// IsEqual compares them numerically, so 51.5 and 51.50 count as equal.
		/// </summary>
		[PersistentLib.ColumnAttribute("Latitude", typeof(System.Nullable<decimal>), false)]
		[PersistentLib.ParameterAttribute("@Latitude", System.Data.SqlDbType.Decimal, "Latitude")]
		public virtual System.Nullable<decimal> _Latitude
		{
			set
			{
				SendPropertyChanging("_Latitude", value);

				_p_latitude = value;
				SendPropertyChanged("_Latitude");
			}
			get
			{
				return _p_latitude;
			}
		}
		#endregion

		#region Longitude property

		[PersistentLib.ColumnAttribute("Longitude", typeof(System.Nullable<decimal>), false)]
		[PersistentLib.ParameterAttribute("@Longitude", System.Data.SqlDbType.Decimal, "Longitude")]
		public virtual System.Nullable<decimal> _Longitude
		{
			set
			{
				SendPropertyChanging("_Longitude", value);

				_p_longitude = value;
				SendPropertyChanged("_Longitude");
			}
			get
			{
				return _p_longitude;
			}
		}
		#endregion

		/// <summary>
		/// Table name handed to the base class; it matches the TableAttribute on the class and the
		/// table named in DefaultInsertQuery.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "PositionNew";
			}
		}

		/// <summary>
		/// Returns the shared static insert text. Because the text is read on every call,
		/// reassigning DefaultInsertQuery changes the insert for every instance.
		/// </summary>
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}

		/// <summary>
		/// Returns only the comma-separated assignments of the update, with no table name or WHERE
		/// clause.
		/// </summary>
		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}

		/// <summary>
		/// Lists all seventeen columns and their placeholders in the same order as the fields and
		/// the Fields enum. Each placeholder must match a key that BuildDataParams adds.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into PositionNew ( ID, Code, SpotID, BranchID, DeviceID, ComID, Imei, BatteryLevel, BatteryState, PosChanged, Mode, ServerTimestamp, CountryID, BatteryTemp, UpTime, Latitude, Longitude) Values ( @ID, @Code, @SpotID, @BranchID, @DeviceID, @ComID, @Imei, @BatteryLevel, @BatteryState, @PosChanged, @Mode, @ServerTimestamp, @CountryID, @BatteryTemp, @UpTime, @Latitude, @Longitude )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, Code = @Code, SpotID = @SpotID, BranchID = @BranchID, DeviceID = @DeviceID, ComID = @ComID, Imei = @Imei, BatteryLevel = @BatteryLevel, BatteryState = @BatteryState, PosChanged = @PosChanged, Mode = @Mode, ServerTimestamp = @ServerTimestamp, CountryID = @CountryID, BatteryTemp = @BatteryTemp, UpTime = @UpTime, Latitude = @Latitude, Longitude = @Longitude";

		#region class Properties

		/// <summary>
		/// Ordinals 0 to 16 follow the declaration order of the columns, so Fields._UpTime is 14
		/// and Fields._Longitude is 16. Inserting a column in the middle would renumber every
		/// member after it.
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
		}
		#endregion

		/// <summary>
		/// Copies the seventeen backing fields straight from another PositionNew, bypassing the
		/// setters, so neither SendPropertyChanging nor SendPropertyChanged runs. A null source
		/// leaves this object unchanged. String fields end up sharing the same string instances,
		/// which is harmless because strings are immutable.
		/// </summary>
		protected virtual void InternalCopy(BririLor.PositionNew existingobject)
		{
			if ((object)existingobject == null)
				return;

			this._p_id = existingobject._p_id;
			this._p_code = existingobject._p_code;
			this._p_spotid = existingobject._p_spotid;
			this._p_branchid = existingobject._p_branchid;
			this._p_deviceid = existingobject._p_deviceid;
			this._p_comid = existingobject._p_comid;
			this._p_imei = existingobject._p_imei;
			this._p_batterylevel = existingobject._p_batterylevel;
			this._p_batterystate = existingobject._p_batterystate;
			this._p_poschanged = existingobject._p_poschanged;
			this._p_mode = existingobject._p_mode;
			this._p_servertimestamp = existingobject._p_servertimestamp;
			this._p_countryid = existingobject._p_countryid;
			this._p_batterytemp = existingobject._p_batterytemp;
			this._p_uptime = existingobject._p_uptime;
			this._p_latitude = existingobject._p_latitude;
			this._p_longitude = existingobject._p_longitude;
		}

		/// <summary>
		/// Copies through the property setters, so each of the seventeen assignments makes the
		/// changing and changed calls. Taking the interface lets the source be any IPositionNew. A
		/// null source returns without touching any field.
		/// </summary>
		public virtual void Copy(BririLor.IPositionNew existingobject)
		{
			if (existingobject == null)
				return;

			this._ID = existingobject._ID;
			this._Code = existingobject._Code;
			this._SpotID = existingobject._SpotID;
			this._BranchID = existingobject._BranchID;
			this._DeviceID = existingobject._DeviceID;
			this._ComID = existingobject._ComID;
			this._Imei = existingobject._Imei;
			this._BatteryLevel = existingobject._BatteryLevel;
			this._BatteryState = existingobject._BatteryState;
			this._PosChanged = existingobject._PosChanged;
			this._Mode = existingobject._Mode;
			this._ServerTimestamp = existingobject._ServerTimestamp;
			this._CountryID = existingobject._CountryID;
			this._BatteryTemp = existingobject._BatteryTemp;
			this._UpTime = existingobject._UpTime;
			this._Latitude = existingobject._Latitude;
			this._Longitude = existingobject._Longitude;
		}

		/// <summary>
		/// Compares all seventeen properties and stops at the first difference. Nullable operands
		/// are equal when both are null or both hold equal values, so null versus 0 for _Code
		/// returns false. Strings use the string equality operator, which compares content
		/// case-sensitively. Decimals compare by value. DateTime equality compares ticks only, so
		/// the Kind is ignored. A null argument returns false.
		/// </summary>
		public virtual bool IsEqual(BririLor.IPositionNew existingobject)
		{
			if (existingobject == null)
				return false;

			if (this._ID != existingobject._ID) return false;
			if (this._Code != existingobject._Code) return false;
			if (this._SpotID != existingobject._SpotID) return false;
			if (this._BranchID != existingobject._BranchID) return false;
			if (this._DeviceID != existingobject._DeviceID) return false;
			if (this._ComID != existingobject._ComID) return false;
			if (this._Imei != existingobject._Imei) return false;
			if (this._BatteryLevel != existingobject._BatteryLevel) return false;
			if (this._BatteryState != existingobject._BatteryState) return false;
			if (this._PosChanged != existingobject._PosChanged) return false;
			if (this._Mode != existingobject._Mode) return false;
			if (this._ServerTimestamp != existingobject._ServerTimestamp) return false;
			if (this._CountryID != existingobject._CountryID) return false;
			if (this._BatteryTemp != existingobject._BatteryTemp) return false;
			if (this._UpTime != existingobject._UpTime) return false;
			if (this._Latitude != existingobject._Latitude) return false;
			if (this._Longitude != existingobject._Longitude) return false;

			return true;
		}

		/// <summary>
		/// Loads every column from a DataRow through the setters. The direct casts require
		/// GetRowValue to return either null or a boxed value of exactly the target type. For
		/// example, a boxed long in Code would make the cast to int? throw InvalidCastException,
		/// and so would a boxed double in Latitude.
		/// </summary>
		public override void ParseRow(System.Data.DataRow row)
		{
			this._ID = (System.Nullable<System.Guid>) GetRowValue(row, "ID");
			this._Code = (System.Nullable<int>) GetRowValue(row, "Code");
			this._SpotID = (System.Nullable<System.Guid>) GetRowValue(row, "SpotID");
			this._BranchID = (System.Nullable<System.Guid>) GetRowValue(row, "BranchID");
			this._DeviceID = (System.Nullable<System.Guid>) GetRowValue(row, "DeviceID");
			this._ComID = (string) GetRowValue(row, "ComID");
			this._Imei = (string) GetRowValue(row, "Imei");
			this._BatteryLevel = (System.Nullable<int>) GetRowValue(row, "BatteryLevel");
			this._BatteryState = (System.Nullable<int>) GetRowValue(row, "BatteryState");
			this._PosChanged = (System.Nullable<bool>) GetRowValue(row, "PosChanged");
			this._Mode = (System.Nullable<int>) GetRowValue(row, "Mode");
			this._ServerTimestamp = (System.Nullable<System.DateTime>) GetRowValue(row, "ServerTimestamp");
			this._CountryID = (System.Nullable<System.Guid>) GetRowValue(row, "CountryID");
			this._BatteryTemp = (System.Nullable<int>) GetRowValue(row, "BatteryTemp");
			this._UpTime = (string) GetRowValue(row, "UpTime");
			this._Latitude = (System.Nullable<decimal>) GetRowValue(row, "Latitude");
			this._Longitude = (System.Nullable<decimal>) GetRowValue(row, "Longitude");
		}

		/// <summary>
		/// Fills the item passed in, not this instance, reading each field from the reader by
		/// column name; item must be a PositionNew or the cast throws. The assignments go through
		/// the setters, so the change calls run for each column, and the exact-type casting rule
		/// from ParseRow applies to what GetField returns.
		/// </summary>
		public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((BririLor.PositionNew)item)._ID = (System.Nullable<System.Guid>) (reader.GetField("ID"));
			((BririLor.PositionNew)item)._Code = (System.Nullable<int>) (reader.GetField("CODE"));
			((BririLor.PositionNew)item)._SpotID = (System.Nullable<System.Guid>) (reader.GetField("SPOTID"));
			((BririLor.PositionNew)item)._BranchID = (System.Nullable<System.Guid>) (reader.GetField("BRANCHID"));
			((BririLor.PositionNew)item)._DeviceID = (System.Nullable<System.Guid>) (reader.GetField("DEVICEID"));
			((BririLor.PositionNew)item)._ComID = (string) (reader.GetField("COMID"));
			((BririLor.PositionNew)item)._Imei = (string) (reader.GetField("IMEI"));
			((BririLor.PositionNew)item)._BatteryLevel = (System.Nullable<int>) (reader.GetField("BATTERYLEVEL"));
			((BririLor.PositionNew)item)._BatteryState = (System.Nullable<int>) (reader.GetField("BATTERYSTATE"));
			((BririLor.PositionNew)item)._PosChanged = (System.Nullable<bool>) (reader.GetField("POSCHANGED"));
			((BririLor.PositionNew)item)._Mode = (System.Nullable<int>) (reader.GetField("MODE"));
			((BririLor.PositionNew)item)._ServerTimestamp = (System.Nullable<System.DateTime>) (reader.GetField("SERVERTIMESTAMP"));
			((BririLor.PositionNew)item)._CountryID = (System.Nullable<System.Guid>) (reader.GetField("COUNTRYID"));
			((BririLor.PositionNew)item)._BatteryTemp = (System.Nullable<int>) (reader.GetField("BATTERYTEMP"));
			((BririLor.PositionNew)item)._UpTime = (string) (reader.GetField("UPTIME"));
			((BririLor.PositionNew)item)._Latitude = (System.Nullable<decimal>) (reader.GetField("LATITUDE"));
			((BririLor.PositionNew)item)._Longitude = (System.Nullable<decimal>) (reader.GetField("LONGITUDE"));
		}

		/// <summary>
		/// Writes each property into the given row between the BeforeToRow and AfterToRow calls,
		/// then returns that same row object rather than a new one. The column names match those
		/// ParseRow reads.
		/// </summary>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "Code", _Code);
			SetRowValue(row, "SpotID", _SpotID);
			SetRowValue(row, "BranchID", _BranchID);
			SetRowValue(row, "DeviceID", _DeviceID);
			SetRowValue(row, "ComID", _ComID);
			SetRowValue(row, "Imei", _Imei);
			SetRowValue(row, "BatteryLevel", _BatteryLevel);
			SetRowValue(row, "BatteryState", _BatteryState);
			SetRowValue(row, "PosChanged", _PosChanged);
			SetRowValue(row, "Mode", _Mode);
			SetRowValue(row, "ServerTimestamp", _ServerTimestamp);
			SetRowValue(row, "CountryID", _CountryID);
			SetRowValue(row, "BatteryTemp", _BatteryTemp);
			SetRowValue(row, "UpTime", _UpTime);
			SetRowValue(row, "Latitude", _Latitude);
			SetRowValue(row, "Longitude", _Longitude);

			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams with a new dictionary on each call, so parameters from an earlier
		/// call are dropped. Each parameter gets its name, SQL type and SourceColumn but no value.
		/// UpdateDataParameters fills in the values later, looking the parameters up by the same
		/// keys.
		/// </summary>
		public override void BuildDataParams()
		{
			this.DataParams = new PersistentLib.SqlParamDictionary();
			System.Data.IDbDataParameter param;

			param = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			this.DataParams.Add("@ID", param);

			param = SqlFactory.CreateParam("@Code", System.Data.SqlDbType.Int);
			param.SourceColumn = "Code";
			this.DataParams.Add("@Code", param);

			param = SqlFactory.CreateParam("@SpotID", System.Data.SqlDbType.UniqueIdentifier);
			param.SourceColumn = "SpotID";
			this.DataParams.Add("@SpotID", param);

			param = SqlFactory.CreateParam("@BranchID", System.Data.SqlDbType.UniqueIdentifier);
			param.SourceColumn = "BranchID";
			this.DataParams.Add("@BranchID", param);

			param = SqlFactory.CreateParam("@DeviceID", System.Data.SqlDbType.UniqueIdentifier);
			param.SourceColumn = "DeviceID";
			this.DataParams.Add("@DeviceID", param);

			param = SqlFactory.CreateParam("@ComID", System.Data.SqlDbType.NVarChar);
			param.SourceColumn = "ComID";
			this.DataParams.Add("@ComID", param);

			param = SqlFactory.CreateParam("@Imei", System.Data.SqlDbType.NVarChar);
			param.SourceColumn = "Imei";
			this.DataParams.Add("@Imei", param);

			param = SqlFactory.CreateParam("@BatteryLevel", System.Data.SqlDbType.Int);
			param.SourceColumn = "BatteryLevel";
			this.DataParams.Add("@BatteryLevel", param);

			param = SqlFactory.CreateParam("@BatteryState", System.Data.SqlDbType.Int);
			param.SourceColumn = "BatteryState";
			this.DataParams.Add("@BatteryState", param);

			param = SqlFactory.CreateParam("@PosChanged", System.Data.SqlDbType.Bit);
			param.SourceColumn = "PosChanged";
			this.DataParams.Add("@PosChanged", param);

			param = SqlFactory.CreateParam("@Mode", System.Data.SqlDbType.Int);
			param.SourceColumn = "Mode";
			this.DataParams.Add("@Mode", param);

			param = SqlFactory.CreateParam("@ServerTimestamp", System.Data.SqlDbType.DateTime);
			param.SourceColumn = "ServerTimestamp";
			this.DataParams.Add("@ServerTimestamp", param);

			param = SqlFactory.CreateParam("@CountryID", System.Data.SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CountryID";
			this.DataParams.Add("@CountryID", param);

			param = SqlFactory.CreateParam("@BatteryTemp", System.Data.SqlDbType.Int);
			param.SourceColumn = "BatteryTemp";
			this.DataParams.Add("@BatteryTemp", param);

			param = SqlFactory.CreateParam("@UpTime", System.Data.SqlDbType.NVarChar);
			param.SourceColumn = "UpTime";
			this.DataParams.Add("@UpTime", param);

			param = SqlFactory.CreateParam("@Latitude", System.Data.SqlDbType.Decimal);
			param.SourceColumn = "Latitude";
			this.DataParams.Add("@Latitude", param);

			param = SqlFactory.CreateParam("@Longitude", System.Data.SqlDbType.Decimal);
			param.SourceColumn = "Longitude";
			this.DataParams.Add("@Longitude", param);
		}

		/// <summary>
		/// Copies the current property values into a parameter dictionary keyed by placeholder
		/// name; null properties are passed to SetParameterValue as null. The keys here must match
		/// those from BuildDataParams and the placeholders in the insert and update texts, so that
		/// each value lands on the parameter its placeholder names.
		/// </summary>
		public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@Code", this._Code);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@SpotID", this._SpotID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ComID", this._ComID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@Imei", this._Imei);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@BatteryLevel", this._BatteryLevel);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@BatteryState", this._BatteryState);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@PosChanged", this._PosChanged);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@Mode", this._Mode);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ServerTimestamp", this._ServerTimestamp);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@CountryID", this._CountryID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@BatteryTemp", this._BatteryTemp);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@UpTime", this._UpTime);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@Latitude", this._Latitude);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@Longitude", this._Longitude);
		}

		/// <summary>
		/// Calls InitializeObject with the source first, then copies the column values. The cast to
		/// IPositionNew selects the interface overload; without it, overload resolution would pick
		/// this same method again and recurse without end.
		/// </summary>
		public virtual void Copy(PositionNew existingobject)
		{
			InitializeObject(existingobject);
			this.Copy((IPositionNew) existingobject);
		}

		/// <summary>
		/// Creates a fresh PositionNew and fills it through Copy(PositionNew), chosen because this
		/// has the static type PositionNew, so InitializeObject runs before the values are copied.
		/// </summary>
		public virtual PositionNew Copy()
		{
			PositionNew item = new PositionNew();
			item.Copy(this);
			return item;
		}

		/// <summary>
		/// Works like Copy() but creates the requested subclass T through its parameterless
		/// constructor. Only the PositionNew columns are copied; any extra fields of T keep their
		/// defaults unless T overrides Copy(PositionNew).
		/// </summary>
		public virtual T Copy<T>() where T : PositionNew, new()
		{
			T item = new T();
			item.Copy(this);
			return item;
		}

		#region Xml Serializer

		/// <summary>
		/// Builds a serializer for PositionNew, not for the runtime subclass, on each call.
		/// </summary>
		System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(PositionNew));
		}

		#endregion

		/// <summary>
		/// Copies column values only, through the interface overload, so unlike Copy(PositionNew)
		/// it does not call InitializeObject. The cast throws InvalidCastException if existing does
		/// not implement IPositionNew, and a null existing leaves this object unchanged.
		/// </summary>
		public override void CopyDataFrom(PersistentLib.PersistentObject existing)
		{
			this.Copy((IPositionNew) existing);
		}

		/// <summary>
		/// Creates a new PositionNew and calls InitializeObject with this instance. The Copy
		/// overload then chosen is Copy(PositionNew), which itself calls InitializeObject before
		/// copying the seventeen values. The result is a PositionNew even when this is a subclass.
		/// </summary>
		public override PersistentLib.PersistentObject GetCopy()
		{
			PersistentLib.PersistentObject item = new PositionNew();
			item.InitializeObject(this);
			((PositionNew) item).Copy(this);
			return item;
		}

		public override bool IsEqual(PersistentLib.PersistentObject copy)
		{
			// A null copy casts to null and yields false; a non-null object that does not
			// implement IPositionNew makes the cast throw.
			return this.IsEqual((IPositionNew) copy);
		}
	}
	#endregion
}

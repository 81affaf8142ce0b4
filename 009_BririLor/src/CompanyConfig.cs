/*
 * Maps one row of the CompanyConfig table onto an object with fifteen columns, and moves those
 * values between the object, a DataRow, a ReaderWrapper and a set of SQL parameters. Each column
 * has a protected backing field and a virtual property. Each property setter wraps the store
 * between SendPropertyChanging and SendPropertyChanged. The fixed insert and update-set SQL
 * strings, the parameter dictionary built by BuildDataParams and the values pushed by
 * UpdateDataParameters all use the same @-names, so adding or renaming a column means changing all
 * of them together. The Copy, GetCopy and IsEqual members clone or compare all fifteen values, and
 * the PersistentObject overrides at the end route through the ICompanyConfig versions.
 */
#pragma warning disable 1591

namespace BririLor
{
	using System;
	using System.Data;
	using System.Linq;
	using System.Xml.Serialization;
	using PersistentLib;

	/// <summary>
	/// The table name appears here in TableAttribute and again in PhysicalTableName and both SQL
	/// strings, so renaming the table means touching each of them.
	/// </summary>
	[Serializable()]
	[TableAttribute("CompanyConfig")]
	public class CompanyConfig : PersistentTable, ICompanyConfig
	{
		#region Enums
		/// <summary>
		/// Has one member per column, in the same order as the insert query's column list, and uses
		/// the property names rather than the column names. The values are implicit, running from 0
		/// for _ID to 14 for _LogProofOfPlay, so inserting a member in the middle shifts the number
		/// of every member after it.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_DeviceInterval,
			_ButlerChangeSp,
			_BatteryTempLimit,
			_KeepImeiSimSerial,
			_DefContentID,
			_StoreServerInterval,
			_TimeZone,
			_BranchDeviceDetailInterval,
			_DeviceStateLogJson,
			_IntervalDataPrefsJson,
			_LogTryMeSessions,
			_IntervalScreenshot,
			_LogProofOfPlay,
		}
		#endregion

		#region Data Parameters
		/// <summary>
		/// The column list and the Values list are matched by position, so each column must sit at
		/// the same place as its @-parameter. Every @-name here must also be a key that
		/// BuildDataParams adds and UpdateDataParameters fills.
		/// </summary>
		protected static string DefaultInsertQuery = 
			"Insert into CompanyConfig ( ID, CompanyID, DeviceInterval, ButlerChangeSp, BatteryTempLimit, KeepImeiSimSerial, DefContentID, StoreServerInterval, TimeZone, BranchDeviceDetailInterval, DeviceStateLogJson, IntervalDataPrefsJson, LogTryMeSessions, IntervalScreenshot, LogProofOfPlay) Values ( @ID, @CompanyID, @DeviceInterval, @ButlerChangeSp, @BatteryTempLimit, @KeepImeiSimSerial, @DefContentID, @StoreServerInterval, @TimeZone, @BranchDeviceDetailInterval, @DeviceStateLogJson, @IntervalDataPrefsJson, @LogTryMeSessions, @IntervalScreenshot, @LogProofOfPlay )";
			
		protected static string DefaultUpdateSetQuery = 
			"ID = @ID, CompanyID = @CompanyID, DeviceInterval = @DeviceInterval, ButlerChangeSp = @ButlerChangeSp, BatteryTempLimit = @BatteryTempLimit, KeepImeiSimSerial = @KeepImeiSimSerial, DefContentID = @DefContentID, StoreServerInterval = @StoreServerInterval, TimeZone = @TimeZone, BranchDeviceDetailInterval = @BranchDeviceDetailInterval, DeviceStateLogJson = @DeviceStateLogJson, IntervalDataPrefsJson = @IntervalDataPrefsJson, LogTryMeSessions = @LogTryMeSessions, IntervalScreenshot = @IntervalScreenshot, LogProofOfPlay = @LogProofOfPlay";
			
		/// <summary>
		/// Is null until a setter, ParseRow, ReadReader or one of the copy methods stores a value.
		/// Because it is Nullable, comparisons in IsEqual treat an unset key as different from any
		/// real Guid.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		[ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
		[ParameterAttribute("@ID",  SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			get
			{
				return _p_id;
			}
			// SendPropertyChanging receives the new value before _p_id changes, and
			// SendPropertyChanged runs after, so code reached from the first call still reads the
			// old value through the getter. Every setter in this class follows this same
			// three-step order.
			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		
		protected System.Nullable<System.Guid> _p_companyid;
		[ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false)]
		[ParameterAttribute("@CompanyID",  SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get
			{
				return _p_companyid;
			}
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}
		
		protected System.Nullable<int> _p_deviceinterval;
		[ColumnAttribute("DeviceInterval", typeof(System.Nullable<int>), false)]
		[ParameterAttribute("@DeviceInterval",  SqlDbType.Int, "DeviceInterval")]
		public virtual System.Nullable<int> _DeviceInterval
		{
			get
			{
				return _p_deviceinterval;
			}
			set
			{
				SendPropertyChanging("_DeviceInterval", value);
				_p_deviceinterval = value;
				SendPropertyChanged("_DeviceInterval");
			}
		}
		
		/// <summary>
		/// A Nullable&lt;bool&gt; mapped to Bit has three states, and IsEqual treats null and false
		/// as different. For example, null against false returns false from the comparison.
		/// </summary>
		protected System.Nullable<bool> _p_butlerchangesp;
		[ColumnAttribute("ButlerChangeSp", typeof(System.Nullable<bool>), false)]
		[ParameterAttribute("@ButlerChangeSp",  SqlDbType.Bit, "ButlerChangeSp")]
		public virtual System.Nullable<bool> _ButlerChangeSp
		{
			get
			{
				return _p_butlerchangesp;
			}
			set
			{
				SendPropertyChanging("_ButlerChangeSp", value);
				_p_butlerchangesp = value;
				SendPropertyChanged("_ButlerChangeSp");
			}
		}
		
		protected System.Nullable<int> _p_batterytemplimit;
		[ColumnAttribute("BatteryTempLimit", typeof(System.Nullable<int>), false)]
		[ParameterAttribute("@BatteryTempLimit",  SqlDbType.Int, "BatteryTempLimit")]
		public virtual System.Nullable<int> _BatteryTempLimit
		{
			get
			{
				return _p_batterytemplimit;
			}
			set
			{
				SendPropertyChanging("_BatteryTempLimit", value);
				_p_batterytemplimit = value;
				SendPropertyChanged("_BatteryTempLimit");
			}
		}
		
		protected System.Nullable<bool> _p_keepimeisimserial;
		[ColumnAttribute("KeepImeiSimSerial", typeof(System.Nullable<bool>), false)]
		[ParameterAttribute("@KeepImeiSimSerial",  SqlDbType.Bit, "KeepImeiSimSerial")]
		public virtual System.Nullable<bool> _KeepImeiSimSerial
		{
			get
			{
				return _p_keepimeisimserial;
			}
			set
			{
				SendPropertyChanging("_KeepImeiSimSerial", value);
				_p_keepimeisimserial = value;
				SendPropertyChanged("_KeepImeiSimSerial");
			}
		}
		
		protected System.Nullable<System.Guid> _p_defcontentid;
		[ColumnAttribute("DefContentID", typeof(System.Nullable<System.Guid>), false)]
		[ParameterAttribute("@DefContentID",  SqlDbType.UniqueIdentifier, "DefContentID")]
		public virtual System.Nullable<System.Guid> _DefContentID
		{
			get
			{
				return _p_defcontentid;
			}
			set
			{
				SendPropertyChanging("_DefContentID", value);
				_p_defcontentid = value;
				SendPropertyChanged("_DefContentID");
			}
		}
		
		protected System.Nullable<int> _p_storeserverinterval;
		[ColumnAttribute("StoreServerInterval", typeof(System.Nullable<int>), false)]
		[ParameterAttribute("@StoreServerInterval",  SqlDbType.Int, "StoreServerInterval")]
		public virtual System.Nullable<int> _StoreServerInterval
		{
			get
			{
				return _p_storeserverinterval;
			}
			set
			{
				SendPropertyChanging("_StoreServerInterval", value);
				_p_storeserverinterval = value;
				SendPropertyChanged("_StoreServerInterval");
			}
		}
		
		protected System.Nullable<int> _p_timezone;
		[ColumnAttribute("TimeZone", typeof(System.Nullable<int>), false)]
		[ParameterAttribute("@TimeZone",  SqlDbType.Int, "TimeZone")]
		public virtual System.Nullable<int> _TimeZone
		{
			get
			{
				return _p_timezone;
			}
			set
			{
				SendPropertyChanging("_TimeZone", value);
				_p_timezone = value;
				SendPropertyChanged("_TimeZone");
			}
		}
		
		/// <summary>
		/// This is the only column typed long and BigInt. ParseRow's cast for it unboxes to
		/// Nullable&lt;long&gt;, so the row or reader must deliver a boxed long; a boxed int would
		/// throw InvalidCastException.
		/// </summary>
		protected System.Nullable<long> _p_branchdevicedetailinterval;
		[ColumnAttribute("BranchDeviceDetailInterval", typeof(System.Nullable<long>), false)]
		[ParameterAttribute("@BranchDeviceDetailInterval",  SqlDbType.BigInt, "BranchDeviceDetailInterval")]
		public virtual System.Nullable<long> _BranchDeviceDetailInterval
		{
			get
			{
				return _p_branchdevicedetailinterval;
			}
			set
			{
				SendPropertyChanging("_BranchDeviceDetailInterval", value);
				_p_branchdevicedetailinterval = value;
				SendPropertyChanged("_BranchDeviceDetailInterval");
			}
		}
		
		/// <summary>
		/// Is a plain string with no parsing in this class. ParseRow, ToRow, Copy and the parameter
		/// code pass the text through unchanged, and IsEqual compares it by exact content.
		/// </summary>
		protected string _p_devicestatelogjson;
		[ColumnAttribute("DeviceStateLogJson", typeof(string), 2147483647)]
		[ParameterAttribute("@DeviceStateLogJson",  SqlDbType.NVarChar, 2147483647, "DeviceStateLogJson")]
		public virtual string _DeviceStateLogJson
		{
			get
			{
				return _p_devicestatelogjson;
			}
			set
			{
				SendPropertyChanging("_DeviceStateLogJson", value);
				_p_devicestatelogjson = value;
				SendPropertyChanged("_DeviceStateLogJson");
			}
		}
		
		protected string _p_intervaldataprefsjson;
		[ColumnAttribute("IntervalDataPrefsJson", typeof(string), 2147483647)]
		[ParameterAttribute("@IntervalDataPrefsJson",  SqlDbType.NVarChar, 2147483647, "IntervalDataPrefsJson")]
		public virtual string _IntervalDataPrefsJson
		{
			get
			{
				return _p_intervaldataprefsjson;
			}
			set
			{
				SendPropertyChanging("_IntervalDataPrefsJson", value);
				_p_intervaldataprefsjson = value;
				SendPropertyChanged("_IntervalDataPrefsJson");
			}
		}
		
		protected System.Nullable<bool> _p_logtrymesessions;
		[ColumnAttribute("LogTryMeSessions", typeof(System.Nullable<bool>), false)]
		[ParameterAttribute("@LogTryMeSessions",  SqlDbType.Bit, "LogTryMeSessions")]
		public virtual System.Nullable<bool> _LogTryMeSessions
		{
			get
			{
				return _p_logtrymesessions;
			}
			set
			{
				SendPropertyChanging("_LogTryMeSessions", value);
				_p_logtrymesessions = value;
				SendPropertyChanged("_LogTryMeSessions");
			}
		}
		
		protected System.Nullable<bool> _p_intervalscreenshot;
		[ColumnAttribute("IntervalScreenshot", typeof(System.Nullable<bool>), false)]
		[ParameterAttribute("@IntervalScreenshot",  SqlDbType.Bit, "IntervalScreenshot")]
		public virtual System.Nullable<bool> _IntervalScreenshot
		{
			get
			{
				return _p_intervalscreenshot;
			}
			set
			{
				SendPropertyChanging("_IntervalScreenshot", value);
				_p_intervalscreenshot = value;
				SendPropertyChanged("_IntervalScreenshot");
			}
		}
		
		protected System.Nullable<bool> _p_logproofofplay;
		[ColumnAttribute("LogProofOfPlay", typeof(System.Nullable<bool>), false)]
		[ParameterAttribute("@LogProofOfPlay",  SqlDbType.Bit, "LogProofOfPlay")]
		public virtual System.Nullable<bool> _LogProofOfPlay
		{
			get
			{
				return _p_logproofofplay;
			}
			set
			{
				SendPropertyChanging("_LogProofOfPlay", value);
				_p_logproofofplay = value;
				SendPropertyChanged("_LogProofOfPlay");
			}
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Leaves all fifteen values at their defaults, which are null. A public parameterless
		/// constructor lets CompanyConfig meet the new() constraint of Copy&lt;T&gt; and be created
		/// by XmlSerializer.
		/// </summary>
		public CompanyConfig() {}
		/// <summary>
		/// These three overrides hand the base class the fixed table name and SQL text defined
		/// above; they return the same static strings on each call.
		/// </summary>
		public override string PhysicalTableName { get { return "CompanyConfig"; } }
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		
		#endregion Initialization
		#region ICompanyConfig Members
		/// <summary>
		/// Writes the backing fields directly rather than the properties, so unlike
		/// Copy(ICompanyConfig) it sends no changing or changed notifications. A null argument
		/// returns at once and leaves this object as it was.
		/// </summary>
		protected virtual void InternalCopy(CompanyConfig existingobject)
		{
			if(existingobject==null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_deviceinterval = existingobject._p_deviceinterval;
			_p_butlerchangesp = existingobject._p_butlerchangesp;
			_p_batterytemplimit = existingobject._p_batterytemplimit;
			_p_keepimeisimserial = existingobject._p_keepimeisimserial;
			_p_defcontentid = existingobject._p_defcontentid;
			_p_storeserverinterval = existingobject._p_storeserverinterval;
			_p_timezone = existingobject._p_timezone;
			_p_branchdevicedetailinterval = existingobject._p_branchdevicedetailinterval;
			_p_devicestatelogjson = existingobject._p_devicestatelogjson;
			_p_intervaldataprefsjson = existingobject._p_intervaldataprefsjson;
			_p_logtrymesessions = existingobject._p_logtrymesessions;
			_p_intervalscreenshot = existingobject._p_intervalscreenshot;
			_p_logproofofplay = existingobject._p_logproofofplay;
			
			
		}
		
		/// <summary>
		/// Assigns through the properties, so each of the fifteen assignments sends a changing and
		/// a changed notification even when the value is the same. A null argument is ignored, and
		/// the source can be any ICompanyConfig implementation, not only a CompanyConfig.
		/// </summary>
		public virtual void Copy(ICompanyConfig existingobject)
		{
			if(existingobject==null) return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_DeviceInterval = existingobject._DeviceInterval;
			_ButlerChangeSp = existingobject._ButlerChangeSp;
			_BatteryTempLimit = existingobject._BatteryTempLimit;
			_KeepImeiSimSerial = existingobject._KeepImeiSimSerial;
			_DefContentID = existingobject._DefContentID;
			_StoreServerInterval = existingobject._StoreServerInterval;
			_TimeZone = existingobject._TimeZone;
			_BranchDeviceDetailInterval = existingobject._BranchDeviceDetailInterval;
			_DeviceStateLogJson = existingobject._DeviceStateLogJson;
			_IntervalDataPrefsJson = existingobject._IntervalDataPrefsJson;
			_LogTryMeSessions = existingobject._LogTryMeSessions;
			_IntervalScreenshot = existingobject._IntervalScreenshot;
			_LogProofOfPlay = existingobject._LogProofOfPlay;
			
			
		}
		
		/// <summary>
		/// Compares field by field and returns false at the first mismatch. The != on Nullable
		/// values is lifted, so two nulls are equal but null and 0 are not; for example,
		/// _DeviceInterval null against 0 returns false at the DeviceInterval check. String !=
		/// compares content with case sensitivity, and a null argument gives false.
		/// </summary>
		public virtual bool IsEqual(ICompanyConfig existingobject)
		{
			if(existingobject==null) return false;
			// ID takes part in the comparison, so two objects with identical settings but
			// different keys are not equal.
			if(this._ID != existingobject._ID) return false;
			if(this._CompanyID != existingobject._CompanyID) return false;
			if(this._DeviceInterval != existingobject._DeviceInterval) return false;
			if(this._ButlerChangeSp != existingobject._ButlerChangeSp) return false;
			if(this._BatteryTempLimit != existingobject._BatteryTempLimit) return false;
			if(this._KeepImeiSimSerial != existingobject._KeepImeiSimSerial) return false;
			if(this._DefContentID != existingobject._DefContentID) return false;
			if(this._StoreServerInterval != existingobject._StoreServerInterval) return false;
			if(this._TimeZone != existingobject._TimeZone) return false;
			if(this._BranchDeviceDetailInterval != existingobject._BranchDeviceDetailInterval) return false;
			if(this._DeviceStateLogJson != existingobject._DeviceStateLogJson) return false;
			if(this._IntervalDataPrefsJson != existingobject._IntervalDataPrefsJson) return false;
			if(this._LogTryMeSessions != existingobject._LogTryMeSessions) return false;
			if(this._IntervalScreenshot != existingobject._IntervalScreenshot) return false;
			if(this._LogProofOfPlay != existingobject._LogProofOfPlay) return false;
			
			
			return true;
		}
		#endregion
		#region ParseRow, ReadReader, ToRow, BuildDataParams, UpdateDataParameters
		/// <summary>
		/// Copy from a DataRow into this object
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			// Each cast is an unboxing to an exact Nullable type, so a null value from GetRowValue
			// becomes null, while a boxed value of another numeric type throws
			// InvalidCastException. The assignments go through the setters, so loading a row sends
			// fifteen change notifications.
			_ID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "ID");
			_CompanyID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "CompanyID");
			_DeviceInterval = (System.Nullable<int>)PersistentObject.GetRowValue(row, "DeviceInterval");
			_ButlerChangeSp = (System.Nullable<bool>)PersistentObject.GetRowValue(row, "ButlerChangeSp");
			_BatteryTempLimit = (System.Nullable<int>)PersistentObject.GetRowValue(row, "BatteryTempLimit");
			_KeepImeiSimSerial = (System.Nullable<bool>)PersistentObject.GetRowValue(row, "KeepImeiSimSerial");
			_DefContentID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "DefContentID");
			_StoreServerInterval = (System.Nullable<int>)PersistentObject.GetRowValue(row, "StoreServerInterval");
			_TimeZone = (System.Nullable<int>)PersistentObject.GetRowValue(row, "TimeZone");
			_BranchDeviceDetailInterval = (System.Nullable<long>)PersistentObject.GetRowValue(row, "BranchDeviceDetailInterval");
			_DeviceStateLogJson = (string)PersistentObject.GetRowValue(row, "DeviceStateLogJson");
			_IntervalDataPrefsJson = (string)PersistentObject.GetRowValue(row, "IntervalDataPrefsJson");
			_LogTryMeSessions = (System.Nullable<bool>)PersistentObject.GetRowValue(row, "LogTryMeSessions");
			_IntervalScreenshot = (System.Nullable<bool>)PersistentObject.GetRowValue(row, "IntervalScreenshot");
			_LogProofOfPlay = (System.Nullable<bool>)PersistentObject.GetRowValue(row, "LogProofOfPlay");
		}

		/// <summary>
		/// Copy from a ReaderWrapper to the target object
		/// </summary>
		/// <param name="item">Target Object</param>
		/// <param name="reader">Source reader</param>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((CompanyConfig)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((CompanyConfig)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
			((CompanyConfig)item)._DeviceInterval = (System.Nullable<int>)reader.GetField("DEVICEINTERVAL");
			((CompanyConfig)item)._ButlerChangeSp = (System.Nullable<bool>)reader.GetField("BUTLERCHANGESP");
			((CompanyConfig)item)._BatteryTempLimit = (System.Nullable<int>)reader.GetField("BATTERYTEMPLIMIT");
			((CompanyConfig)item)._KeepImeiSimSerial = (System.Nullable<bool>)reader.GetField("KEEPIMEISIMSERIAL");
			((CompanyConfig)item)._DefContentID = (System.Nullable<System.Guid>)reader.GetField("DEFCONTENTID");
			((CompanyConfig)item)._StoreServerInterval = (System.Nullable<int>)reader.GetField("STORESERVERINTERVAL");
			((CompanyConfig)item)._TimeZone = (System.Nullable<int>)reader.GetField("TIMEZONE");
			((CompanyConfig)item)._BranchDeviceDetailInterval = (System.Nullable<long>)reader.GetField("BRANCHDEVICEDETAILINTERVAL");
			((CompanyConfig)item)._DeviceStateLogJson = (string)reader.GetField("DEVICESTATELOGJSON");
			((CompanyConfig)item)._IntervalDataPrefsJson = (string)reader.GetField("INTERVALDATAPREFSJSON");
			((CompanyConfig)item)._LogTryMeSessions = (System.Nullable<bool>)reader.GetField("LOGTRYMESESSIONS");
			((CompanyConfig)item)._IntervalScreenshot = (System.Nullable<bool>)reader.GetField("INTERVALSCREENSHOT");
			((CompanyConfig)item)._LogProofOfPlay = (System.Nullable<bool>)reader.GetField("LOGPROOFOFPLAY");
		}

		/// <summary>
		/// return a DataRow from the current values of this object
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow runs before any column is written and AfterToRow after all fifteen, so
			// AfterToRow sees the finished row. The row passed in is filled and then returned,
			// rather than a new row being created.
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
			PersistentObject.SetRowValue(row, "DeviceInterval", _DeviceInterval);
			PersistentObject.SetRowValue(row, "ButlerChangeSp", _ButlerChangeSp);
			PersistentObject.SetRowValue(row, "BatteryTempLimit", _BatteryTempLimit);
			PersistentObject.SetRowValue(row, "KeepImeiSimSerial", _KeepImeiSimSerial);
			PersistentObject.SetRowValue(row, "DefContentID", _DefContentID);
			PersistentObject.SetRowValue(row, "StoreServerInterval", _StoreServerInterval);
			PersistentObject.SetRowValue(row, "TimeZone", _TimeZone);
			PersistentObject.SetRowValue(row, "BranchDeviceDetailInterval", _BranchDeviceDetailInterval);
			PersistentObject.SetRowValue(row, "DeviceStateLogJson", _DeviceStateLogJson);
			PersistentObject.SetRowValue(row, "IntervalDataPrefsJson", _IntervalDataPrefsJson);
			PersistentObject.SetRowValue(row, "LogTryMeSessions", _LogTryMeSessions);
			PersistentObject.SetRowValue(row, "IntervalScreenshot", _IntervalScreenshot);
			PersistentObject.SetRowValue(row, "LogProofOfPlay", _LogProofOfPlay);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Builds one parameter per column, and each dictionary key must match an @-name in both
		/// SQL strings and in UpdateDataParameters. SourceColumn ties each parameter to the DataRow
		/// column of the same name, in the way ADO.NET uses it when rows are sent through a data
		/// adapter.
		/// </summary>
		public override void BuildDataParams()
		{
			// Each call replaces DataParams with an empty dictionary, so any values set earlier
			// are dropped. UpdateDataParameters therefore has to run after this for those values
			// to reach the command.
			DataParams = new SqlParamDictionary();
			IDbDataParameter pID = SqlFactory.CreateParam("@ID",  SqlDbType.UniqueIdentifier);
			pID.SourceColumn = "ID";
			DataParams.Add("@ID", pID);
			IDbDataParameter pCompanyID = SqlFactory.CreateParam("@CompanyID",  SqlDbType.UniqueIdentifier);
			pCompanyID.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", pCompanyID);
			IDbDataParameter pDeviceInterval = SqlFactory.CreateParam("@DeviceInterval",  SqlDbType.Int);
			pDeviceInterval.SourceColumn = "DeviceInterval";
			DataParams.Add("@DeviceInterval", pDeviceInterval);
			IDbDataParameter pButlerChangeSp = SqlFactory.CreateParam("@ButlerChangeSp",  SqlDbType.Bit);
			pButlerChangeSp.SourceColumn = "ButlerChangeSp";
			DataParams.Add("@ButlerChangeSp", pButlerChangeSp);
			IDbDataParameter pBatteryTempLimit = SqlFactory.CreateParam("@BatteryTempLimit",  SqlDbType.Int);
			pBatteryTempLimit.SourceColumn = "BatteryTempLimit";
			DataParams.Add("@BatteryTempLimit", pBatteryTempLimit);
			IDbDataParameter pKeepImeiSimSerial = SqlFactory.CreateParam("@KeepImeiSimSerial",  SqlDbType.Bit);
			pKeepImeiSimSerial.SourceColumn = "KeepImeiSimSerial";
			DataParams.Add("@KeepImeiSimSerial", pKeepImeiSimSerial);
			IDbDataParameter pDefContentID = SqlFactory.CreateParam("@DefContentID",  SqlDbType.UniqueIdentifier);
			pDefContentID.SourceColumn = "DefContentID";
			DataParams.Add("@DefContentID", pDefContentID);
			IDbDataParameter pStoreServerInterval = SqlFactory.CreateParam("@StoreServerInterval",  SqlDbType.Int);
			pStoreServerInterval.SourceColumn = "StoreServerInterval";
			DataParams.Add("@StoreServerInterval", pStoreServerInterval);
			IDbDataParameter pTimeZone = SqlFactory.CreateParam("@TimeZone",  SqlDbType.Int);
			pTimeZone.SourceColumn = "TimeZone";
			DataParams.Add("@TimeZone", pTimeZone);
			IDbDataParameter pBranchDeviceDetailInterval = SqlFactory.CreateParam("@BranchDeviceDetailInterval",  SqlDbType.BigInt);
			pBranchDeviceDetailInterval.SourceColumn = "BranchDeviceDetailInterval";
			DataParams.Add("@BranchDeviceDetailInterval", pBranchDeviceDetailInterval);
			IDbDataParameter pDeviceStateLogJson = SqlFactory.CreateParam("@DeviceStateLogJson",  SqlDbType.NVarChar);
			pDeviceStateLogJson.SourceColumn = "DeviceStateLogJson";
			DataParams.Add("@DeviceStateLogJson", pDeviceStateLogJson);
			IDbDataParameter pIntervalDataPrefsJson = SqlFactory.CreateParam("@IntervalDataPrefsJson",  SqlDbType.NVarChar);
			pIntervalDataPrefsJson.SourceColumn = "IntervalDataPrefsJson";
			DataParams.Add("@IntervalDataPrefsJson", pIntervalDataPrefsJson);
			IDbDataParameter pLogTryMeSessions = SqlFactory.CreateParam("@LogTryMeSessions",  SqlDbType.Bit);
			pLogTryMeSessions.SourceColumn = "LogTryMeSessions";
			DataParams.Add("@LogTryMeSessions", pLogTryMeSessions);
			IDbDataParameter pIntervalScreenshot = SqlFactory.CreateParam("@IntervalScreenshot",  SqlDbType.Bit);
			pIntervalScreenshot.SourceColumn = "IntervalScreenshot";
			DataParams.Add("@IntervalScreenshot", pIntervalScreenshot);
			IDbDataParameter pLogProofOfPlay = SqlFactory.CreateParam("@LogProofOfPlay",  SqlDbType.Bit);
			pLogProofOfPlay.SourceColumn = "LogProofOfPlay";
			DataParams.Add("@LogProofOfPlay", pLogProofOfPlay);
		
		}
		/// <summary>
		/// Copies the current property values into the given dictionary by @-name key. It fills
		/// whatever dictionary is passed in, not necessarily DataParams, so the caller decides
		/// which command receives the values.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID",  _ID);
			SetParameterValue(paramlist, "@CompanyID",  _CompanyID);
			SetParameterValue(paramlist, "@DeviceInterval",  _DeviceInterval);
			SetParameterValue(paramlist, "@ButlerChangeSp",  _ButlerChangeSp);
			SetParameterValue(paramlist, "@BatteryTempLimit",  _BatteryTempLimit);
			SetParameterValue(paramlist, "@KeepImeiSimSerial",  _KeepImeiSimSerial);
			SetParameterValue(paramlist, "@DefContentID",  _DefContentID);
			SetParameterValue(paramlist, "@StoreServerInterval",  _StoreServerInterval);
			SetParameterValue(paramlist, "@TimeZone",  _TimeZone);
			SetParameterValue(paramlist, "@BranchDeviceDetailInterval",  _BranchDeviceDetailInterval);
			SetParameterValue(paramlist, "@DeviceStateLogJson",  _DeviceStateLogJson);
			SetParameterValue(paramlist, "@IntervalDataPrefsJson",  _IntervalDataPrefsJson);
			SetParameterValue(paramlist, "@LogTryMeSessions",  _LogTryMeSessions);
			SetParameterValue(paramlist, "@IntervalScreenshot",  _IntervalScreenshot);
			SetParameterValue(paramlist, "@LogProofOfPlay",  _LogProofOfPlay);
		
		}

		#endregion
		#region Copy and IsEqual
		/// <summary>
		/// Calls with a CompanyConfig argument bind to this overload rather than
		/// Copy(ICompanyConfig), because it is the more specific match. InitializeObject runs
		/// first, and the interface copy then writes the fifteen values through the setters.
		/// </summary>
		public virtual void Copy(CompanyConfig existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((ICompanyConfig)existingobject);
		}
		/// <summary>
		/// Creates a fresh instance and fills it from this one. The call ret.Copy(this) binds to
		/// Copy(CompanyConfig) because this is a CompanyConfig, so InitializeObject runs before the
		/// values are copied.
		/// </summary>
		public virtual CompanyConfig Copy()
		{
			CompanyConfig ret = new CompanyConfig();
			ret.Copy(this);
			return ret;
		}
		
		/// <summary>
		/// Lets a subclass obtain a copy of its own type, such as a subclass whose copy returns
		/// that subclass. Copy is virtual, so a subclass override of Copy(CompanyConfig) is what
		/// runs on the new T.
		/// </summary>
		public virtual T Copy<T>() where T: CompanyConfig, new()
		{
			T ret = new T();
			ret.Copy(this);
			return ret;
		}
		private XmlSerializer GetXmlSerializer()
		{
			return new XmlSerializer(typeof(CompanyConfig));
		}
		#endregion
		#region PersistentObject - Specific Implementations
		/// <summary>
		/// The cast passes a null through to Copy, which then does nothing. A non-null
		/// PersistentObject that does not implement ICompanyConfig throws InvalidCastException.
		/// Unlike Copy(CompanyConfig), this path never calls InitializeObject.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((ICompanyConfig)existing);
		}

		/// <summary>
		/// InitializeObject is called here with this. The following ret.Copy(this) binds to
		/// Copy(CompanyConfig), which calls InitializeObject again before copying the fifteen
		/// values.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			CompanyConfig ret = new CompanyConfig();
			ret.InitializeObject(this);
			ret.Copy(this);
			return ret;
		}

		/// <summary>
		/// Casts the same way as CopyDataFrom. A null argument reaches IsEqual(ICompanyConfig) and
		/// returns false, while an object that does not implement ICompanyConfig throws
		/// InvalidCastException instead of returning false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((ICompanyConfig)copy);
		}
		#endregion
	}
}

#pragma warning restore 1591

/*
 * Holds one record's 27 nullable values, mostly IDs, device readings, coordinates and timestamps,
 * on top of the shared PersistentLib.BaseTable. Each value sits in a protected backing field
 * behind a virtual property. Every setter raises the base class's changing and changed
 * notifications around the store. InternalCopy fills the backing fields directly with no
 * notifications, while Copy goes through the setters so every value raises both notifications.
 * IsEqual compares all 27 values in declaration order, and the nested Fields enum lists the same
 * names in the same order.
 */
namespace BririLor
{
	/// <summary>
	/// BaseTable supplies SendPropertyChanging and SendPropertyChanged. IPosition supplies the
	/// getters that Copy and IsEqual read from the other object, so those two methods work with any
	/// IPosition, not only this class.
	/// </summary>
	public class Position_Base: PersistentLib.BaseTable, IPosition
	{     
		/// <summary>
		/// Backing fields, one per property, in the same order as the properties, the Fields enum
		/// and both copy methods. They are protected, so a subclass can write them without raising
		/// notifications, as InternalCopy does. Every field starts out null until something assigns
		/// it.
		/// </summary>
		protected global::System.Nullable<global::System.Guid> _p_id;
		protected global::System.Nullable<int> _p_code;
		protected global::System.Nullable<global::System.Guid> _p_spotid;
		protected global::System.Nullable<global::System.Guid> _p_branchid;
		protected global::System.Nullable<global::System.Guid> _p_deviceid;
		/// <summary>
		/// Reference-typed string fields can hold null, and nothing here checks or trims what is
		/// stored.
		/// </summary>
		protected string _p_comid;
		protected string _p_imei;
		protected global::System.Nullable<int> _p_batterylevel;
		protected global::System.Nullable<int> _p_batterystate;
		protected global::System.Nullable<bool> _p_poschanged;
		protected global::System.Nullable<int> _p_mode;
		protected global::System.Nullable<global::System.DateTime> _p_servertimestamp;
		protected global::System.Nullable<global::System.Guid> _p_countryid;
		protected global::System.Nullable<int> _p_batterytemp;
		protected string _p_uptime;
		/// <summary>
		/// Coordinates are kept as decimal, so a value such as 47.123456 is stored exactly rather
		/// than rounded to the nearest binary fraction.
		/// </summary>
		protected global::System.Nullable<decimal> _p_latitude;
		protected global::System.Nullable<decimal> _p_longitude;
		/// <summary>
		/// These sync and change timestamps are raw long values, unlike the DateTime in
		/// _p_servertimestamp, and no conversion between the two forms happens in this class.
		/// </summary>
		protected global::System.Nullable<long> _p_lastsyncedtimestamp;
		protected global::System.Nullable<long> _p_lastchangetimestamp;
		protected global::System.Nullable<bool> _p_appupdated;
		protected global::System.Nullable<byte> _p_signalstrength;
		protected global::System.Nullable<byte> _p_signaltype;
		protected global::System.Nullable<bool> _p_ispaired;
		protected global::System.Nullable<global::System.Guid> _p_pairpositionid;
		protected global::System.Nullable<byte> _p_cecstatus;
		protected global::System.Nullable<long> _p_devicetime;
		protected string _p_tvadvisorlicenseid;
		
		/// <summary>
		/// Every property follows the same pattern. The getter returns the backing field, and the
		/// setter notifies, stores, then notifies again. The setter never compares old and new
		/// values, so assigning the same value still raises both notifications.
		/// </summary>
		public virtual global::System.Nullable<global::System.Guid> _ID
		{
			get
			{
				return this._p_id;
			}
			set
			{
				// SendPropertyChanging runs while _p_id still holds the old value and receives the
				// new one as an argument. SendPropertyChanged runs after the store, so code
				// reading _ID there sees the new value. Swapping these steps would make both
				// notifications see the new value.
				base.SendPropertyChanging("_ID",  value);
				
				this._p_id = value;
				
				base.SendPropertyChanged("_ID");
			}
		}
		
		public virtual global::System.Nullable<int> _Code
		{
			get
			{
				return this._p_code;
			}
			set
			{
				base.SendPropertyChanging("_Code",  value);
				
				this._p_code = value;
				
				base.SendPropertyChanged("_Code");
			}
		}
		
		public virtual global::System.Nullable<global::System.Guid> _SpotID
		{
			get
			{
				return this._p_spotid;
			}
			set
			{
				base.SendPropertyChanging("_SpotID",  value);
				
				this._p_spotid = value;
				
				base.SendPropertyChanged("_SpotID");
			}
		}
		
		public virtual global::System.Nullable<global::System.Guid> _BranchID
		{
			get
			{
				return this._p_branchid;
			}
			set
			{
				base.SendPropertyChanging("_BranchID",  value);
				
				this._p_branchid = value;
				
				base.SendPropertyChanged("_BranchID");
			}
		}
		
		public virtual global::System.Nullable<global::System.Guid> _DeviceID
		{
			get
			{
				return this._p_deviceid;
			}
			set
			{
				base.SendPropertyChanging("_DeviceID",  value);
				
				this._p_deviceid = value;
				
				base.SendPropertyChanged("_DeviceID");
			}
		}
		
		public virtual string _ComID
		{
			get
			{
				return this._p_comid;
			}
			set
			{
				base.SendPropertyChanging("_ComID",  value);
				
				this._p_comid = value;
				
				base.SendPropertyChanged("_ComID");
			}
		}
		
		public virtual string _Imei
		{
			get
			{
				return this._p_imei;
			}
			set
			{
				base.SendPropertyChanging("_Imei",  value);
				
				this._p_imei = value;
				
				base.SendPropertyChanged("_Imei");
			}
		}
		
		public virtual global::System.Nullable<int> _BatteryLevel
		{
			get
			{
				return this._p_batterylevel;
			}
			set
			{
				base.SendPropertyChanging("_BatteryLevel",  value);
				
				this._p_batterylevel = value;
				
				base.SendPropertyChanged("_BatteryLevel");
			}
		}
		
		public virtual global::System.Nullable<int> _BatteryState
		{
			get
			{
				return this._p_batterystate;
			}
			set
			{
				base.SendPropertyChanging("_BatteryState",  value);
				
				this._p_batterystate = value;
				
				base.SendPropertyChanged("_BatteryState");
			}
		}
		
		public virtual global::System.Nullable<bool> _PosChanged
		{
			get
			{
				return this._p_poschanged;
			}
			set
			{
				base.SendPropertyChanging("_PosChanged",  value);
				
				this._p_poschanged = value;
				
				base.SendPropertyChanged("_PosChanged");
			}
		}
		
		public virtual global::System.Nullable<int> _Mode
		{
			get
			{
				return this._p_mode;
			}
			set
			{
				base.SendPropertyChanging("_Mode",  value);
				
				this._p_mode = value;
				
				base.SendPropertyChanged("_Mode");
			}
		}
		
		/// <summary>
		/// This is a nullable DateTime. Its equality test in IsEqual compares ticks only, so two
		/// values with the same ticks but different DateTimeKind count as equal.
		/// </summary>
		public virtual global::System.Nullable<global::System.DateTime> _ServerTimestamp
		{
			get
			{
				return this._p_servertimestamp;
			}
			set
			{
				base.SendPropertyChanging("_ServerTimestamp",  value);
				
				this._p_servertimestamp = value;
				
				base.SendPropertyChanged("_ServerTimestamp");
			}
		}
		
		public virtual global::System.Nullable<global::System.Guid> _CountryID
		{
			get
			{
				return this._p_countryid;
			}
			set
			{
				base.SendPropertyChanging("_CountryID",  value);
				
				this._p_countryid = value;
				
				base.SendPropertyChanged("_CountryID");
			}
		}
		
		public virtual global::System.Nullable<int> _BatteryTemp
		{
			get
			{
				return this._p_batterytemp;
			}
			set
			{
				base.SendPropertyChanging("_BatteryTemp",  value);
				
				this._p_batterytemp = value;
				
				base.SendPropertyChanged("_BatteryTemp");
			}
		}
		
		/// <summary>
		/// The up-time is kept as free text, not a number or TimeSpan, so IsEqual compares it
		/// character by character.
		/// </summary>
		public virtual string _UpTime
		{
			get
			{
				return this._p_uptime;
			}
			set
			{
				base.SendPropertyChanging("_UpTime",  value);
				
				this._p_uptime = value;
				
				base.SendPropertyChanged("_UpTime");
			}
		}
		
		public virtual global::System.Nullable<decimal> _Latitude
		{
			get
			{
				return this._p_latitude;
			}
			set
			{
				base.SendPropertyChanging("_Latitude",  value);
				
				this._p_latitude = value;
				
				base.SendPropertyChanged("_Latitude");
			}
		}
		
		public virtual global::System.Nullable<decimal> _Longitude
		{
			get
			{
				return this._p_longitude;
			}
			set
			{
				base.SendPropertyChanging("_Longitude",  value);
				
				this._p_longitude = value;
				
				base.SendPropertyChanged("_Longitude");
			}
		}
		
		public virtual global::System.Nullable<long> _LastSyncedTimestamp
		{
			get
			{
				return this._p_lastsyncedtimestamp;
			}
			set
			{
				base.SendPropertyChanging("_LastSyncedTimestamp",  value);
				
				this._p_lastsyncedtimestamp = value;
				
				base.SendPropertyChanged("_LastSyncedTimestamp");
			}
		}
		
		public virtual global::System.Nullable<long> _LastChangeTimestamp
		{
			get
			{
				return this._p_lastchangetimestamp;
			}
			set
			{
				base.SendPropertyChanging("_LastChangeTimestamp",  value);
				
				this._p_lastchangetimestamp = value;
				
				base.SendPropertyChanged("_LastChangeTimestamp");
			}
		}
		
		public virtual global::System.Nullable<bool> _AppUpdated
		{
			get
			{
				return this._p_appupdated;
			}
			set
			{
				base.SendPropertyChanging("_AppUpdated",  value);
				
				this._p_appupdated = value;
				
				base.SendPropertyChanged("_AppUpdated");
			}
		}
		
		public virtual global::System.Nullable<byte> _SignalStrength
		{
			get
			{
				return this._p_signalstrength;
			}
			set
			{
				// The byte? value is widened to int? before it is passed on, so the changing
				// notification receives an int. For example, 200 goes through as the int 200, and
				// null stays null. The field itself still stores the byte? unchanged.
				base.SendPropertyChanging("_SignalStrength",  (global::System.Nullable<int>)value);
				
				this._p_signalstrength = value;
				
				base.SendPropertyChanged("_SignalStrength");
			}
		}
		
		public virtual global::System.Nullable<byte> _SignalType
		{
			get
			{
				return this._p_signaltype;
			}
			set
			{
				base.SendPropertyChanging("_SignalType",  (global::System.Nullable<int>)value);
				
				this._p_signaltype = value;
				
				base.SendPropertyChanged("_SignalType");
			}
		}
		
		public virtual global::System.Nullable<bool> _IsPaired
		{
			get
			{
				return this._p_ispaired;
			}
			set
			{
				base.SendPropertyChanging("_IsPaired",  value);
				
				this._p_ispaired = value;
				
				base.SendPropertyChanged("_IsPaired");
			}
		}
		
		public virtual global::System.Nullable<global::System.Guid> _PairPositionID
		{
			get
			{
				return this._p_pairpositionid;
			}
			set
			{
				base.SendPropertyChanging("_PairPositionID",  value);
				
				this._p_pairpositionid = value;
				
				base.SendPropertyChanged("_PairPositionID");
			}
		}
		
		public virtual global::System.Nullable<byte> _CecStatus
		{
			get
			{
				return this._p_cecstatus;
			}
			set
			{
				// This uses the same widening to int? as _SignalStrength and _SignalType. It is
				// the third and last byte-typed property here.
				base.SendPropertyChanging("_CecStatus",  (global::System.Nullable<int>)value);
				
				this._p_cecstatus = value;
				
				base.SendPropertyChanged("_CecStatus");
			}
		}
		
		public virtual global::System.Nullable<long> _DeviceTime
		{
			get
			{
				return this._p_devicetime;
			}
			set
			{
				base.SendPropertyChanging("_DeviceTime",  value);
				
				this._p_devicetime = value;
				
				base.SendPropertyChanged("_DeviceTime");
			}
		}
		
		public virtual string _TvAdvisorLicenseID
		{
			get
			{
				return this._p_tvadvisorlicenseid;
			}
			set
			{
				base.SendPropertyChanging("_TvAdvisorLicenseID",  value);
				
				this._p_tvadvisorlicenseid = value;
				
				base.SendPropertyChanged("_TvAdvisorLicenseID");
			}
		}
	

		/// <summary>
		/// Assigns the 27 backing fields straight from another Position_Base, so no setter runs and
		/// no notification fires. This differs from Copy. A null source returns with nothing
		/// changed. The parameter is Position_Base rather than IPosition because only a
		/// Position_Base instance exposes these protected fields to this class. Strings are copied
		/// by reference, which is harmless because strings are immutable.
		/// </summary>
		protected virtual void InternalCopy(Position_Base existingobject)
		{
			if (existingobject == null) return;
			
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
			this._p_lastsyncedtimestamp = existingobject._p_lastsyncedtimestamp;
			this._p_lastchangetimestamp = existingobject._p_lastchangetimestamp;
			this._p_appupdated = existingobject._p_appupdated;
			this._p_signalstrength = existingobject._p_signalstrength;
			this._p_signaltype = existingobject._p_signaltype;
			this._p_ispaired = existingobject._p_ispaired;
			this._p_pairpositionid = existingobject._p_pairpositionid;
			this._p_cecstatus = existingobject._p_cecstatus;
			this._p_devicetime = existingobject._p_devicetime;
			this._p_tvadvisorlicenseid = existingobject._p_tvadvisorlicenseid;
		}

		/// <summary>
		/// Passes each value from the other object through this object's virtual setters. Overrides
		/// in subclasses therefore run, and a full copy raises 27 changing and 27 changed
		/// notifications, even for values that were already equal. A null argument returns with
		/// nothing changed.
		/// </summary>
		public virtual void Copy(IPosition existingobject)
		{
			if (existingobject == null) return;
			
			// The order of assignments follows the declaration order. A notification handler that
			// reads other properties mid-copy sees the earlier ones already copied and the later
			// ones still old.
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
			this._LastSyncedTimestamp = existingobject._LastSyncedTimestamp;
			this._LastChangeTimestamp = existingobject._LastChangeTimestamp;
			this._AppUpdated = existingobject._AppUpdated;
			this._SignalStrength = existingobject._SignalStrength;
			this._SignalType = existingobject._SignalType;
			this._IsPaired = existingobject._IsPaired;
			this._PairPositionID = existingobject._PairPositionID;
			this._CecStatus = existingobject._CecStatus;
			this._DeviceTime = existingobject._DeviceTime;
			this._TvAdvisorLicenseID = existingobject._TvAdvisorLicenseID;
		}
	
		/// <summary>
		/// Returns false for a null argument and otherwise compares the 27 values in declaration
		/// order, stopping at the first difference. The nullable operators make null equal to null
		/// but unequal to any value. For example, _Code null against null passes, while null
		/// against 0 returns false.
		/// </summary>
		public virtual bool IsEqual(IPosition existingobject)
		{
			if (existingobject == null) return false;
			
			if (this._ID != existingobject._ID) return false;
			if (this._Code != existingobject._Code) return false;
			if (this._SpotID != existingobject._SpotID) return false;
			if (this._BranchID != existingobject._BranchID) return false;
			if (this._DeviceID != existingobject._DeviceID) return false;
			// For strings, != is an ordinal, case-sensitive comparison, so "abc" and "ABC" differ.
			// A null and an empty string also differ.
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
			// Decimal equality ignores scale, so 47.10 and 47.1 compare equal here even though
			// they were stored with different precision.
			if (this._Latitude != existingobject._Latitude) return false;
			if (this._Longitude != existingobject._Longitude) return false;
			if (this._LastSyncedTimestamp != existingobject._LastSyncedTimestamp) return false;
			if (this._LastChangeTimestamp != existingobject._LastChangeTimestamp) return false;
			if (this._AppUpdated != existingobject._AppUpdated) return false;
			// Both sides are byte?, so the comparison is by numeric value. The int? widening used
			// in the setter plays no part here.
			if (this._SignalStrength != existingobject._SignalStrength) return false;
			if (this._SignalType != existingobject._SignalType) return false;
			if (this._IsPaired != existingobject._IsPaired) return false;
			if (this._PairPositionID != existingobject._PairPositionID) return false;
			if (this._CecStatus != existingobject._CecStatus) return false;
			if (this._DeviceTime != existingobject._DeviceTime) return false;
			if (this._TvAdvisorLicenseID != existingobject._TvAdvisorLicenseID) return false;

			// Reaching this point means all 27 values matched, including values that are null on
			// both sides.
			return true;
		}

	/// <summary>
	/// One member per property, in declaration order, so the default values run from 0 for _ID to
	/// 26 for _TvAdvisorLicenseID. Adding or reordering a property here shifts every number after
	/// it.
	/// </summary>
	public enum Fields
	{	
		_ID,
		_Code,
		_SpotID,
		_BranchID,
		_DeviceID,
		_ComID,
		_Imei,
		_BatteryLevel,
		_BatteryState,
		_PosChanged,
		_Mode,
		_ServerTimestamp,
		_CountryID,
		_BatteryTemp,
		_UpTime,
		_Latitude,
		_Longitude,
		_LastSyncedTimestamp,
		_LastChangeTimestamp,
		_AppUpdated,
		_SignalStrength,
		_SignalType,
		_IsPaired,
		_PairPositionID,
		_CecStatus,
		_DeviceTime,
		_TvAdvisorLicenseID
	}
	}
}

/*
 * Holds one company's configuration values in nullable fields behind setters that call
 * SendPropertyChanging before each store and SendPropertyChanged after it. Copy moves all fifteen
 * values from any ICompanyConfig through those setters. InternalCopy copies the backing fields of
 * another CompanyConfig_Base directly, so it makes no change calls. IsEqual compares the same
 * fifteen values one by one, and Fields numbers them in the order the properties are declared.
 */
using System;
using System.Xml.Serialization;
using System.Web;

namespace BririLor
{
	public class CompanyConfig_Base : PersistentLib.BaseTable, ICompanyConfig
	{

		#region Initialization
		/// <summary>
		/// Backing fields for the properties below. Each stays null until it is set, so an unset
		/// value can be told apart from zero or false.
		/// </summary>
		protected System.Nullable<Guid> _p_id;
		protected System.Nullable<Guid> _p_companyid;
		protected System.Nullable<int> _p_deviceinterval;
		protected System.Nullable<bool> _p_butlerchangesp;
		protected System.Nullable<int> _p_batterytemplimit;
		protected System.Nullable<bool> _p_keepimeisimserial;
		protected System.Nullable<Guid> _p_defcontentid;
		protected System.Nullable<int> _p_storeserverinterval;
		protected System.Nullable<int> _p_timezone;
		/// <summary>
		/// This is the only interval held as a long, so copies and comparisons keep values above
		/// int.MaxValue that the int intervals cannot hold.
		/// </summary>
		protected System.Nullable<long> _p_branchdevicedetailinterval;
		/// <summary>
		/// The two JSON fields are plain strings that nothing here parses or checks. IsEqual
		/// compares them as text, so the same JSON with other spacing or key order counts as
		/// different.
		/// </summary>
		protected string _p_devicestatelogjson;
		protected string _p_intervaldataprefsjson;
		protected System.Nullable<bool> _p_logtrymesessions;
		protected System.Nullable<bool> _p_intervalscreenshot;
		protected System.Nullable<bool> _p_logproofofplay;
		/// <summary>
		/// Every property here follows the same pattern. The changing call gets the incoming value
		/// while the field still holds the old one, so a handler that reads the getter sees the
		/// previous value. The changed call runs after the store. Both calls are made even when the
		/// new value equals the old one, because the setter does no comparison.
		/// </summary>
		public virtual System.Nullable<Guid> _ID
		{
			set 
			{ 
				SendPropertyChanging("_ID", value); 
				_p_id = value;
				SendPropertyChanged("_ID");
			}
			get { return _p_id; }
		}	

		
		public virtual System.Nullable<Guid> _CompanyID
		{
			set 
			{ 
				SendPropertyChanging("_CompanyID", value); 
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
			get { return _p_companyid; }
		}	

		
		public virtual System.Nullable<int> _DeviceInterval
		{
			set 
			{ 
				SendPropertyChanging("_DeviceInterval", value); 
				_p_deviceinterval = value;
				SendPropertyChanged("_DeviceInterval");
			}
			get { return _p_deviceinterval; }
		}	

		
		public virtual System.Nullable<bool> _ButlerChangeSp
		{
			set 
			{ 
				SendPropertyChanging("_ButlerChangeSp", value); 
				_p_butlerchangesp = value;
				SendPropertyChanged("_ButlerChangeSp");
			}
			get { return _p_butlerchangesp; }
		}	

		
		public virtual System.Nullable<int> _BatteryTempLimit
		{
			set 
			{ 
				SendPropertyChanging("_BatteryTempLimit", value); 
				_p_batterytemplimit = value;
				SendPropertyChanged("_BatteryTempLimit");
			}
			get { return _p_batterytemplimit; }
		}	

		
		public virtual System.Nullable<bool> _KeepImeiSimSerial
		{
			set 
			{ 
				SendPropertyChanging("_KeepImeiSimSerial", value); 
				_p_keepimeisimserial = value;
				SendPropertyChanged("_KeepImeiSimSerial");
			}
			get { return _p_keepimeisimserial; }
		}	

		
		public virtual System.Nullable<Guid> _DefContentID
		{
			set 
			{ 
				SendPropertyChanging("_DefContentID", value); 
				_p_defcontentid = value;
				SendPropertyChanged("_DefContentID");
			}
			get { return _p_defcontentid; }
		}	

		
		public virtual System.Nullable<int> _StoreServerInterval
		{
			set 
			{ 
				SendPropertyChanging("_StoreServerInterval", value); 
				_p_storeserverinterval = value;
				SendPropertyChanged("_StoreServerInterval");
			}
			get { return _p_storeserverinterval; }
		}	

		
		public virtual System.Nullable<int> _TimeZone
		{
			set 
			{ 
				SendPropertyChanging("_TimeZone", value); 
				_p_timezone = value;
				SendPropertyChanged("_TimeZone");
			}
			get { return _p_timezone; }
		}	

		
		public virtual System.Nullable<long> _BranchDeviceDetailInterval
		{
			set 
			{ 
				SendPropertyChanging("_BranchDeviceDetailInterval", value); 
				_p_branchdevicedetailinterval = value;
				SendPropertyChanged("_BranchDeviceDetailInterval");
			}
			get { return _p_branchdevicedetailinterval; }
		}	

		
		public virtual string _DeviceStateLogJson
		{
			set 
			{ 
				SendPropertyChanging("_DeviceStateLogJson", value); 
				_p_devicestatelogjson = value;
				SendPropertyChanged("_DeviceStateLogJson");
			}
			get { return _p_devicestatelogjson; }
		}	

		
		public virtual string _IntervalDataPrefsJson
		{
			set 
			{ 
				SendPropertyChanging("_IntervalDataPrefsJson", value); 
				_p_intervaldataprefsjson = value;
				SendPropertyChanged("_IntervalDataPrefsJson");
			}
			get { return _p_intervaldataprefsjson; }
		}	

		
		public virtual System.Nullable<bool> _LogTryMeSessions
		{
			set 
			{ 
				SendPropertyChanging("_LogTryMeSessions", value); 
				_p_logtrymesessions = value;
				SendPropertyChanged("_LogTryMeSessions");
			}
			get { return _p_logtrymesessions; }
		}	

		
		public virtual System.Nullable<bool> _IntervalScreenshot
		{
			set 
			{ 
				SendPropertyChanging("_IntervalScreenshot", value); 
				_p_intervalscreenshot = value;
				SendPropertyChanged("_IntervalScreenshot");
			}
			get { return _p_intervalscreenshot; }
		}	

		
		public virtual System.Nullable<bool> _LogProofOfPlay
		{
			set 
			{ 
				SendPropertyChanging("_LogProofOfPlay", value); 
				_p_logproofofplay = value;
				SendPropertyChanged("_LogProofOfPlay");
			}
			get { return _p_logproofofplay; }
		}	
		#endregion

		/// <summary>
		/// Copies every backing field straight across and skips the setters, so no changing or
		/// changed calls are made. Because it takes the concrete base type, it can read the
		/// source's protected fields, which Copy cannot reach through the interface. A null source
		/// leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(CompanyConfig_Base existingobject)
		{
			if (existingobject == null)
            {
                return;
            }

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
        /// Assigns through the setters, so each of the fifteen properties raises its changing and
        /// changed calls, even where the value is already the same. _ID is copied too, so
        /// afterwards both objects carry the same identity value. A null source is ignored without
        /// error.
        /// </summary>
        public virtual void Copy(ICompanyConfig existingobject)
        {
            if (existingobject == null)
            {
                return;
            }
            
            this._ID = existingobject._ID;            
            this._CompanyID = existingobject._CompanyID;            
            this._DeviceInterval = existingobject._DeviceInterval;            
            this._ButlerChangeSp = existingobject._ButlerChangeSp;            
            this._BatteryTempLimit = existingobject._BatteryTempLimit;            
            this._KeepImeiSimSerial = existingobject._KeepImeiSimSerial;            
            this._DefContentID = existingobject._DefContentID;            
            this._StoreServerInterval = existingobject._StoreServerInterval;            
            this._TimeZone = existingobject._TimeZone;            
            this._BranchDeviceDetailInterval = existingobject._BranchDeviceDetailInterval;            
            this._DeviceStateLogJson = existingobject._DeviceStateLogJson;            
            this._IntervalDataPrefsJson = existingobject._IntervalDataPrefsJson;            
            this._LogTryMeSessions = existingobject._LogTryMeSessions;            
            this._IntervalScreenshot = existingobject._IntervalScreenshot;            
            this._LogProofOfPlay = existingobject._LogProofOfPlay;
        }

        
        /// <summary>
        /// Returns false for a null argument and at the first property that differs. Nullable
        /// fields use lifted comparison: two nulls are equal, null against 5 is unequal, and 5
        /// against 5 is equal. Strings compare by exact, case-sensitive text, so "a" and "A"
        /// differ, while two null strings are equal.
        /// </summary>
        public virtual bool IsEqual(ICompanyConfig existingobject)
        {
            if (existingobject == null)
                return false;
            
            if (this._ID != existingobject._ID) return false;            
            if (this._CompanyID != existingobject._CompanyID) return false;            
            if(this._DeviceInterval != existingobject._DeviceInterval) return false;				            
            if(this._ButlerChangeSp != existingobject._ButlerChangeSp) return false;				            
            if(this._BatteryTempLimit != existingobject._BatteryTempLimit) return false;				            
            if(this._KeepImeiSimSerial != existingobject._KeepImeiSimSerial) return false;				            
            if (this._DefContentID != existingobject._DefContentID) return false;            
            if(this._StoreServerInterval != existingobject._StoreServerInterval) return false;				            
            if(this._TimeZone != existingobject._TimeZone) return false;				            
            if(this._BranchDeviceDetailInterval != existingobject._BranchDeviceDetailInterval) return false;				            
            if (this._DeviceStateLogJson != existingobject._DeviceStateLogJson) return false;            
            if (this._IntervalDataPrefsJson != existingobject._IntervalDataPrefsJson) return false;            
            if(this._LogTryMeSessions != existingobject._LogTryMeSessions) return false;				            
            if(this._IntervalScreenshot != existingobject._IntervalScreenshot) return false;				            
            if(this._LogProofOfPlay != existingobject._LogProofOfPlay) return false;				                
            return true;
        } 

        #region Column Definitions
        
        /// <summary>
        /// Numbers each column by its position, from _ID as 0 to _LogProofOfPlay as 14, in the same
        /// order as the properties, InternalCopy, Copy and IsEqual. A new property needs a member
        /// here and a line in each of those three methods.
        /// </summary>
        public enum Fields
        {
			_ID = 0,
			_CompanyID = 1,
			_DeviceInterval = 2,
			_ButlerChangeSp = 3,
			_BatteryTempLimit = 4,
			_KeepImeiSimSerial = 5,
			_DefContentID = 6,
			_StoreServerInterval = 7,
			_TimeZone = 8,
			_BranchDeviceDetailInterval = 9,
			_DeviceStateLogJson = 10,
			_IntervalDataPrefsJson = 11,
			_LogTryMeSessions = 12,
			_IntervalScreenshot = 13,
			_LogProofOfPlay = 14

        }
        #endregion  	
	}
}

/*
 * Holds the same five StoreHours values as StoreHours but derives from BaseTable and has no column
 * mapping, SQL text or row conversion. Setters raise change notifications around each assignment,
 * and the copy and comparison methods work on any IStoreHours the same way as those in StoreHours.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using PersistentLib;
namespace BririLor
{
	/// <summary>
	/// StoreHours is a Table Adapter class for the 'StoreHours' physical table.
	/// </summary>
    public class StoreHours_Base: PersistentLib.BaseTable, IStoreHours
    {
	// ============================================================================
	// Column definitions
	// ============================================================================
		public enum Fields
		{
			/// <summary>
			/// Ordinals follow property order, _ID at 0 through _Version at 4.
			/// </summary>
			_ID,
			_Name,
			_CompanyID,
			_Schedule,
			_Version,
		}
	// ============================================================================
	// Properties
	// ============================================================================

        protected System.Nullable<System.Guid> _p_id=null;
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }			
			set 
			{
				// Changing is raised with the incoming value before the field changes and Changed
				// after, the same order every setter below uses.
				SendPropertyChanging("_ID", value);
				_p_id = value;	
				SendPropertyChanged("_ID");
			}
		}

        protected string _p_name=null;
		public virtual string _Name
		{
			get { return _p_name; }			
			set 
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;	
				SendPropertyChanged("_Name");
			}
		}

        protected System.Nullable<System.Guid> _p_companyid=null;
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }			
			set 
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;	
				SendPropertyChanged("_CompanyID");
			}
		}

        protected string _p_schedule=null;
		public virtual string _Schedule
		{
			get { return _p_schedule; }			
			set 
			{
				SendPropertyChanging("_Schedule", value);
				_p_schedule = value;	
				SendPropertyChanged("_Schedule");
			}
		}

        /// <summary>
        /// _Version has no logic of its own here; it is copied and compared like any other column.
        /// </summary>
        protected System.Nullable<int> _p_version=null;
		public virtual System.Nullable<int> _Version
		{
			get { return _p_version; }			
			set 
			{
				SendPropertyChanging("_Version", value);
				_p_version = value;	
				SendPropertyChanged("_Version");
			}
		}


	// ============================================================================
	// Copy function overrides
	// ============================================================================
        protected virtual void InternalCopy(StoreHours_Base existingobject)
		{
			// A null source leaves this object unchanged.
			if (existingobject == null)
				return;
			// Copies backing fields from another StoreHours_Base directly, so no notifications are
			// raised.
			_p_id =  existingobject._p_id;
			_p_name =  existingobject._p_name;
			_p_companyid =  existingobject._p_companyid;
			_p_schedule =  existingobject._p_schedule;
			_p_version =  existingobject._p_version;
		}

        public virtual void Copy(IStoreHours existingobject)
		{
			if (existingobject == null)
				return;
			// Goes through the setters, so one changing and changed pair fires per property, five
			// in all, even when the values already match.
			_ID = existingobject._ID;
			_Name = existingobject._Name;
			_CompanyID = existingobject._CompanyID;
			_Schedule = existingobject._Schedule;
			_Version = existingobject._Version;
		}

		public virtual bool IsEqual(IStoreHours existingobject)
		{
			if (existingobject == null)
				return false;
			// Lifted != on nullable Guids and ints counts null against null as equal, and strings
			// compare by content. The first mismatch returns false without checking the remaining
			// columns.
			if (_ID != existingobject._ID)
				return false;
			if (_Name != existingobject._Name)
				return false;
			if (_CompanyID != existingobject._CompanyID)
				return false;
			if (_Schedule != existingobject._Schedule)
				return false;
			if (_Version != existingobject._Version)
				return false;
			return true;
		}

	}
}

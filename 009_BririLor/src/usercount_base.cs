/*
 * Holds the same eight user-count values as a plain BaseTable object, with property setters that
 * raise change notifications, a direct field copy, a notifying copy from any IUserCount, and
 * field-by-field equality. Nothing in this file maps the values to columns, parameters or SQL.
 */
using System;
using PersistentLib;
using System.Data.SqlClient;

namespace BririLor
{
	/// <summary>
	/// Because both this class and UserCount implement IUserCount, Copy and IsEqual work across the
	/// two types in either direction.
	/// </summary>
	public class UserCount_Base : BaseTable, IUserCount
	{
		/// <summary>
		/// Member names match the property names the setters report in their notifications.
		/// </summary>
		public enum Fields {
			_ID,
			_DeviceID,
			_BranchID,
			_CountryID,
			_Timestamp,
			_Count,
			_Gender,
			_Age
		}

		/// <summary>
		/// Writing these fields directly skips SendPropertyChanging and SendPropertyChanged.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_deviceid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected System.Nullable<System.Guid> _p_countryid;
		protected System.Nullable<System.DateTime> _p_timestamp;
		protected System.Nullable<int> _p_count;
		protected string _p_gender;
		protected string _p_age;
		
		/// <summary>
		/// Each setter reports the new value before it is stored, then reports the change after it
		/// is stored.
		/// </summary>
		public virtual System.Nullable<System.Guid> _ID { 
			get { return this._p_id; } 
			set { 
				this.SendPropertyChanging( "_ID", value);
				this._p_id = value; 
				this.SendPropertyChanged( "_ID" );
			} 
		}
		
		public virtual System.Nullable<System.Guid> _DeviceID { 
			get { return this._p_deviceid; } 
			set { 
				this.SendPropertyChanging( "_DeviceID", value);
				this._p_deviceid = value; 
				this.SendPropertyChanged( "_DeviceID" );
			} 
		}
		
		public virtual System.Nullable<System.Guid> _BranchID { 
			get { return this._p_branchid; } 
			set { 
				this.SendPropertyChanging( "_BranchID", value);
				this._p_branchid = value; 
				this.SendPropertyChanged( "_BranchID" );
			} 
		}
		
		public virtual System.Nullable<System.Guid> _CountryID { 
			get { return this._p_countryid; } 
			set { 
				this.SendPropertyChanging( "_CountryID", value);
				this._p_countryid = value; 
				this.SendPropertyChanged( "_CountryID" );
			} 
		}
		
		public virtual System.Nullable<System.DateTime> _Timestamp { 
			get { return this._p_timestamp; } 
			set { 
				this.SendPropertyChanging( "_Timestamp", value);
				this._p_timestamp = value; 
				this.SendPropertyChanged( "_Timestamp" );
			} 
		}
		
		public virtual System.Nullable<int> _Count { 
			get { return this._p_count; } 
			set { 
				this.SendPropertyChanging( "_Count", value);
				this._p_count = value; 
				this.SendPropertyChanged( "_Count" );
			} 
		}
		
		public virtual string _Gender { 
			get { return this._p_gender; } 
			set { 
				this.SendPropertyChanging( "_Gender", value);
				this._p_gender = value; 
				this.SendPropertyChanged( "_Gender" );
			} 
		}
		
		public virtual string _Age { 
			get { return this._p_age; } 
			set { 
				this.SendPropertyChanging( "_Age", value);
				this._p_age = value; 
				this.SendPropertyChanged( "_Age" );
			} 
		}
		
		/// <summary>
		/// Takes only UserCount_Base or a subclass, since it reads protected fields; a null source
		/// leaves everything as it was.
		/// </summary>
		protected virtual void InternalCopy( UserCount_Base existingobject )
		{
			if (existingobject == null) {
				return ;
			}
			
			this._p_id = existingobject._p_id;
			this._p_deviceid = existingobject._p_deviceid;
			this._p_branchid = existingobject._p_branchid;
			this._p_countryid = existingobject._p_countryid;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_count = existingobject._p_count;
			this._p_gender = existingobject._p_gender;
			this._p_age = existingobject._p_age;
		}
		
		/// <summary>
		/// Assigns through the setters, so each of the eight values raises its notifications; a
		/// null source returns at once.
		/// </summary>
		public virtual void Copy( IUserCount existingobject )
		{
			if (existingobject == null) {
				return ;
			}
			
			this._ID = existingobject._ID;
			this._DeviceID = existingobject._DeviceID;
			this._BranchID = existingobject._BranchID;
			this._CountryID = existingobject._CountryID;
			this._Timestamp = existingobject._Timestamp;
			this._Count = existingobject._Count;
			this._Gender = existingobject._Gender;
			this._Age = existingobject._Age;
		}
		
		/// <summary>
		/// Compares in declaration order and returns false at the first mismatch or for a null
		/// argument.
		/// </summary>
		public virtual bool IsEqual( IUserCount existingobject )
		{
			if (existingobject == null) {
				return false;
			}
			
			// Both sides must agree on being null before values are compared; for example, an ID
			// of null against an ID holding a value returns false at this step.
			if ( ( this._ID == null ) != ( existingobject._ID == null ) || 
				( this._ID != null && this._ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._DeviceID == null ) != ( existingobject._DeviceID == null ) || 
				( this._DeviceID != null && this._DeviceID.GetValueOrDefault() != existingobject._DeviceID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._BranchID == null ) != ( existingobject._BranchID == null ) || 
				( this._BranchID != null && this._BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._CountryID == null ) != ( existingobject._CountryID == null ) || 
				( this._CountryID != null && this._CountryID.GetValueOrDefault() != existingobject._CountryID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._Timestamp == null ) != ( existingobject._Timestamp == null ) || 
				( this._Timestamp != null && this._Timestamp.GetValueOrDefault() != existingobject._Timestamp.GetValueOrDefault() ) ) {
				   return false;
			}
			// The lifted int? comparison treats two nulls as equal and null against any number as
			// unequal.
			if ( this._Count != existingobject._Count )
				return false;
			// String != compares text ordinally and case-sensitively, and null equals only null.
			if ( this._Gender != existingobject._Gender )
				return false;
			if ( this._Age != existingobject._Age )
				return false;
			return true;
		
		}
	}
}

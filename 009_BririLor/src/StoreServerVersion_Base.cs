/*
 * Holds the same six nullable values as StoreServerVersion, with identical setters that make a
 * changing call before and a changed call after each store. It has no table mapping and no SQL.
 * InternalCopy copies the fields directly with no notification calls, and Copy assigns through the
 * setters from any IStoreServerVersion. IsEqual compares all six values in order and returns false
 * at the first difference.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;

using BririLor;
using PersistentLib;

namespace BririLor 
{
	#region StoreServerVersion_Base

	public class StoreServerVersion_Base : BaseTable, IStoreServerVersion
	{
		protected Guid? _p_id;
		public virtual Guid? _ID { get { return _p_id; } set { { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } } }
		protected int? _p_code;
		public virtual int? _Code { get { return _p_code; } set { { SendPropertyChanging("_Code", value); _p_code = value; SendPropertyChanged("_Code"); } } }
		protected string _p_version;
		public virtual string _Version { get { return _p_version; } set { { SendPropertyChanging("_Version", value); _p_version = value; SendPropertyChanged("_Version"); } } }
		protected string _p_path;
		public virtual string _Path { get { return _p_path; } set { { SendPropertyChanging("_Path", value); _p_path = value; SendPropertyChanged("_Path"); } } }
		protected DateTime? _p_timestamp;
		public virtual DateTime? _Timestamp { get { return _p_timestamp; } set { { SendPropertyChanging("_Timestamp", value); _p_timestamp = value; SendPropertyChanged("_Timestamp"); } } }
		protected string _p_comment;
		public virtual string _Comment { get { return _p_comment; } set { { SendPropertyChanging("_Comment", value); _p_comment = value; SendPropertyChanged("_Comment"); } } }

		/// <summary>
		/// Same member order as the properties, with _ID at 0 up to _Comment at 5.
		/// </summary>
		public enum Fields
		{
			_ID,
			_Code,
			_Version,
			_Path,
			_Timestamp,
			_Comment,
		}
		#region Data Functions

		protected virtual void InternalCopy(StoreServerVersion_Base existingobject)
		{
			if(existingobject == null)
				return;
			this._p_id = existingobject._p_id;
			this._p_code = existingobject._p_code;
			this._p_version = existingobject._p_version;
			this._p_path = existingobject._p_path;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_comment = existingobject._p_comment;
		} 

		public virtual void Copy(IStoreServerVersion existingobject)
		{
			if(existingobject == null)
				return;
			this._ID = existingobject._ID;
			this._Code = existingobject._Code;
			this._Version = existingobject._Version;
			this._Path = existingobject._Path;
			this._Timestamp = existingobject._Timestamp;
			this._Comment = existingobject._Comment;
		}

		public virtual bool IsEqual(IStoreServerVersion existingobject)
		{
			if(existingobject == null) 
				return false;
			// Two nulls count as equal, and null against a value counts as different. The result
			// equals that of a plain lifted !=.
			if((_ID != existingobject._ID) && ((_ID == null) || (existingobject._ID == null) || (_ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()))) 
				return false;
			if(_Code != existingobject._Code) 
				return false;
			if(_Version != existingobject._Version) 
				return false;
			if(_Path != existingobject._Path) 
				return false;
			// DateTime comparison uses ticks only, so values with equal ticks but a different Kind
			// still match.
			if((_Timestamp != existingobject._Timestamp) && ((_Timestamp == null) || (existingobject._Timestamp == null) || (_Timestamp.GetValueOrDefault() != existingobject._Timestamp.GetValueOrDefault()))) 
				return false;
			if(_Comment != existingobject._Comment) 
				return false;
			return true;
		}

		#endregion
	}
	#endregion StoreServerVersion_Base

}

/*
 * Keeps six fields on a BaseTable subclass: an int, a Guid, a DateTime and a bool, all nullable,
 * plus two strings. The class offers notifying properties, copying and equality, but no table
 * mapping or SQL. Each setter raises a changing notification carrying the new value before storing
 * it, and a changed notification after. InternalCopy writes the backing fields without
 * notifications, while Copy copies from any IVideoWall through the setters.
 */
namespace BririLor
{
	using System;
	
	
	using System.Xml.Serialization;
	using System.Data.Common;
	using System.Data.SqlClient;
	
	
	using PersistentLib;
	
	
	public class VideoWall_Base : BaseTable, IVideoWall
	{
		
		protected System.Nullable<int> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected string _p_name;
		protected System.Nullable<System.DateTime> _p_changetimestamp;
		protected System.Nullable<bool> _p_iswall;
		protected string _p_port;
		
    public virtual System.Nullable<int> _ID
		{
			get { return _p_id; }
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		}
		
    public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); }
		}
		
    public virtual string _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value ); _p_name = value; SendPropertyChanged("_Name"); }
		}
		
    public virtual System.Nullable<System.DateTime> _ChangeTimestamp
		{
			get { return _p_changetimestamp; }
			set { SendPropertyChanging("_ChangeTimestamp", value); _p_changetimestamp = value; SendPropertyChanged("_ChangeTimestamp"); }
		}
		
    public virtual System.Nullable<bool> _IsWall
		{
			get { return _p_iswall; }
			set { SendPropertyChanging("_IsWall", value ); _p_iswall = value; SendPropertyChanged("_IsWall"); }
		}
		
    public virtual string _Port
		{
			get { return _p_port; }
			set { SendPropertyChanging("_Port", value ); _p_port = value; SendPropertyChanged("_Port"); }
		}
		

		/// <summary>
		/// Copies the fields directly, so none of the six properties notifies. A null source is
		/// ignored.
		/// </summary>
		protected virtual void InternalCopy(VideoWall_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_name = existingobject._p_name;
			_p_changetimestamp = existingobject._p_changetimestamp;
			_p_iswall = existingobject._p_iswall;
			_p_port = existingobject._p_port;
		}

    /// <summary>
    /// Goes through each setter, firing six changing and changed pairs. A null source returns at
    /// once.
    /// </summary>
    public virtual void Copy(IVideoWall existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Name = existingobject._Name;
			_ChangeTimestamp = existingobject._ChangeTimestamp;
			_IsWall = existingobject._IsWall;
			_Port = existingobject._Port;
		}

		/// <summary>
		/// Returns false at the first differing property. Strings compare by value, and for the
		/// nullable fields two nulls are equal, so _IsWall null versus false counts as a
		/// difference. A null argument gives false.
		/// </summary>
		public virtual bool IsEqual(IVideoWall existingobject)
		{
			if (existingobject == null) return false;
			if(_ID != existingobject._ID) return false;
			if(_CompanyID != existingobject._CompanyID) return false;
			if(_Name != existingobject._Name) return false;
			if(_ChangeTimestamp != existingobject._ChangeTimestamp) return false;
			if(_IsWall != existingobject._IsWall) return false;
			if(_Port != existingobject._Port) return false;
			return true;
		}

		/// <summary>
		/// Members follow property order, from _ID as 0 through _Port as 5.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_Name,
			_ChangeTimestamp,
			_IsWall,
			_Port
		}
	}
}

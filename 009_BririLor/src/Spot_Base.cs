/*
 * Holds the same four Spot fields as Spot, but on BaseTable and with no column mapping or SQL
 * text. Setters raise changing and changed notifications, Copy fills this object from any ISpot
 * through those setters, and IsEqual compares all four values.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web.UI;

using PersistentLib;

namespace BririLor
{
public class Spot_Base : BaseTable , ISpot
{
	#region Protected Member Variables
	protected System.Nullable<Guid> _p_id;
	protected string _p_name;
	protected System.Nullable<Guid> _p_categoryid;
	protected System.Nullable<Guid> _p_companyid;
	#endregion
	#region Public Properties
	public virtual System.Nullable<Guid> _ID 
	{ 
		get { return _p_id; } 
		set {
			SendPropertyChanging("_ID", value);
			_p_id = value; 
			SendPropertyChanged("_ID");
		}
	}

	public virtual string _Name 
	{ 
		get { return _p_name; } 
		set {
			SendPropertyChanging("_Name", value);
			_p_name = value; 
			SendPropertyChanged("_Name");
		}
	}

	public virtual System.Nullable<Guid> _CategoryID 
	{ 
		get { return _p_categoryid; } 
		set {
			SendPropertyChanging("_CategoryID", value);
			_p_categoryid = value; 
			SendPropertyChanged("_CategoryID");
		}
	}

	public virtual System.Nullable<Guid> _CompanyID 
	{ 
		get { return _p_companyid; } 
		set {
			SendPropertyChanging("_CompanyID", value);
			_p_companyid = value; 
			SendPropertyChanged("_CompanyID");
		}
	}

	#endregion
	
	public enum Fields { _ID,_Name,_CategoryID,_CompanyID}
	
	#region Internal Copy for copy constructor
	/// <summary>
	/// Direct field copy that raises no notifications; a null source is ignored.
	/// </summary>
	protected virtual void InternalCopy(Spot_Base existingobject)	
	{
		if(existingobject == null) return;
		_p_id = existingobject._p_id; 
		_p_name = existingobject._p_name; 
		_p_categoryid = existingobject._p_categoryid; 
		_p_companyid = existingobject._p_companyid; 
	}
	#endregion
		

	#region ISpot Members
    public virtual void Copy(ISpot existingobject)	
	{
		if(existingobject == null) return;
		// Each assignment goes through a setter, so listeners see four change events even when a
		// value is unchanged.
		_ID = existingobject._ID; 
		_Name = existingobject._Name; 
		_CategoryID = existingobject._CategoryID; 
		_CompanyID = existingobject._CompanyID; 


	}

	public virtual bool IsEqual(ISpot existingobject)
	{
		if(existingobject == null) return false;
		// Two null IDs count as equal; names compare by value and are case-sensitive.
		if(this._ID != existingobject._ID ) return false;
		if(this._Name != existingobject._Name) return false;
		if(this._CategoryID != existingobject._CategoryID ) return false;
		if(this._CompanyID != existingobject._CompanyID ) return false;
		return true;
	}
	#endregion
			
}

}

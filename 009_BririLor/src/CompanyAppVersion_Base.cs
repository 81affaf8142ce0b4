/*
 * Holds two nullable Guid ids, a nullable integer code and a nullable DateTime behind an
 * interface, with copy and compare helpers. Each setter calls SendPropertyChanging with the
 * incoming value while the field still holds the old one, stores it, then calls
 * SendPropertyChanged. InternalCopy writes the backing fields directly and so makes none of those
 * calls, while Copy goes through the setters. IsEqual checks the fields in declaration order and
 * returns false at the first difference.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using PersistentLib;


namespace BririLor
{
	/// <summary>
	/// Copy and IsEqual take this interface, so the source can be any implementation, not only this
	/// class; every member is nullable.
	/// </summary>
	public interface ICompanyAppVersion 
{
		System.Nullable<System.Guid> _CompanyID { get; set; }
		System.Nullable<System.Guid> _AppVersionID { get; set; }
		System.Nullable<System.Int32> _AppCode { get; set; }
		System.Nullable<System.DateTime> _Timestamp { get; set; }
}

// public class in public namespace
public class CompanyAppVersion_Base : BaseTable, ICompanyAppVersion
{
    // private declarations
    protected System.Nullable<System.Guid> _p_companyid;
    protected System.Nullable<System.Guid> _p_appversionid;
    protected System.Nullable<System.Int32> _p_appcode;
    protected System.Nullable<System.DateTime> _p_timestamp;


	// public accessors
	public enum Fields 
	{
		 _CompanyID
		, _AppVersionID
		, _AppCode
		, _Timestamp
	}

	// properties
	
	public virtual System.Nullable<System.Guid> _CompanyID 
	{
		get { return _p_companyid;}
		set
		{
			SendPropertyChanging("_CompanyID", value);
			_p_companyid = value;
			SendPropertyChanged("_CompanyID");
		}
	}
	public virtual System.Nullable<System.Guid> _AppVersionID 
	{
		get { return _p_appversionid;}
		set
		{
			SendPropertyChanging("_AppVersionID", value);
			_p_appversionid = value;
			SendPropertyChanged("_AppVersionID");
		}
	}
	public virtual System.Nullable<System.Int32> _AppCode 
	{
		get { return _p_appcode;}
		set
		{
			SendPropertyChanging("_AppCode", value);
			_p_appcode = value;
			SendPropertyChanged("_AppCode");
		}
	}
	public virtual System.Nullable<System.DateTime> _Timestamp 
	{
		get { return _p_timestamp;}
		set
		{
			SendPropertyChanging("_Timestamp", value);
			_p_timestamp = value;
			SendPropertyChanged("_Timestamp");
		}
	}
	
	// methods
	protected virtual void InternalCopy(CompanyAppVersion_Base existingobject)
	{
		// A null source leaves this object unchanged instead of clearing it.
		if (existingobject == null)
		{
			return;
		}

		// Direct field writes: no changing or changed calls are made for these four values.
		_p_companyid = existingobject._p_companyid;
		_p_appversionid = existingobject._p_appversionid;
		_p_appcode = existingobject._p_appcode;
		_p_timestamp = existingobject._p_timestamp;
	}

	public virtual void Copy(ICompanyAppVersion existingobject)
	{
		if (existingobject == null)
		{
			return;
		}

		// Goes through the setters, so each field makes its changing and changed calls even when
		// the value is the same.
		_CompanyID = existingobject._CompanyID;
		_AppVersionID = existingobject._AppVersionID;
		_AppCode = existingobject._AppCode;
		_Timestamp = existingobject._Timestamp;
	}
	
	public virtual bool IsEqual(ICompanyAppVersion existingobject)
	{
		if (existingobject == null)
		{
			return false;
		}
	
		
		// Both null counts as equal, one null as different, otherwise Nullable Equals compares
		// values; null against null passes, null against a Guid returns false.
		if ((_CompanyID == null && existingobject._CompanyID != null)
			|| (_CompanyID != null && existingobject._CompanyID == null)
			|| (_CompanyID != null && !_CompanyID.Equals(existingobject._CompanyID)))
		{
			return false;
		}
		
		
		if ((_AppVersionID == null && existingobject._AppVersionID != null)
			|| (_AppVersionID != null && existingobject._AppVersionID == null)
			|| (_AppVersionID != null && !_AppVersionID.Equals(existingobject._AppVersionID)))
		{
			return false;
		}
		
		
		if ((_AppCode == null && existingobject._AppCode != null)
			|| (_AppCode != null && existingobject._AppCode == null)
			|| (_AppCode != null && !_AppCode.Equals(existingobject._AppCode)))
		{
			return false;
		}
		
		
		// DateTime equality compares ticks, so two times one tick apart are unequal.
		if ((_Timestamp == null && existingobject._Timestamp != null)
			|| (_Timestamp != null && existingobject._Timestamp == null)
			|| (_Timestamp != null && !_Timestamp.Equals(existingobject._Timestamp)))
		{
			return false;
		}
		return true;
	}
}
}

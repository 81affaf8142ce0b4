/*
 * Holds a record of two nullable Guid identifiers, four strings and a nullable bool on top of
 * BaseTable, with no table or parameter mapping of its own. Each public setter brackets the store
 * with a changing and a changed notification, while InternalCopy writes the backing fields
 * directly and notifies nobody. Copy moves all eight values from any IEmployee through the
 * setters, and IsEqual compares them in declaration order, returning false at the first
 * difference.
 */
using System;
using System.Web;
using System.Xml.XPath;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

using PersistentLib;


namespace BririLor
{
  /// <summary>
  /// The base class for Employee objects.
  /// </summary>
  public class Employee_Base : BaseTable, IEmployee
  {
    #region Properties

    public enum Fields
    {
      _ID,
      _CompanyID,
      _Code,
      _FName,
      _LName,
      _Phone,
      _Email,
      _Inactive,
    }

    // _ID : ID
    protected Nullable<Guid> _p_id;
    public virtual Nullable<Guid> _ID
    {
      get { return _p_id; }
      set
      {
        // SendPropertyChanging receives the new value while _p_id still holds the old one; both
        // notifications fire even when the value is unchanged.
        SendPropertyChanging("_ID", value);
        _p_id = value;
        SendPropertyChanged("_ID");
      }
    }

    // _CompanyID : CompanyID
    protected Nullable<Guid> _p_companyid;
    public virtual Nullable<Guid> _CompanyID
    {
      get { return _p_companyid; }
      set
      {
        SendPropertyChanging("_CompanyID", value);
        _p_companyid = value;
        SendPropertyChanged("_CompanyID");
      }
    }

    // _Code : Code
    protected string _p_code;
    public virtual string _Code
    {
      get { return _p_code; }
      set
      {
        SendPropertyChanging("_Code", value);
        _p_code = value;
        SendPropertyChanged("_Code");
      }
    }

    // _FName : FName
    protected string _p_fname;
    public virtual string _FName
    {
      get { return _p_fname; }
      set
      {
        SendPropertyChanging("_FName", value);
        _p_fname = value;
        SendPropertyChanged("_FName");
      }
    }

    // _LName : LName
    protected string _p_lname;
    public virtual string _LName
    {
      get { return _p_lname; }
      set
      {
        SendPropertyChanging("_LName", value);
        _p_lname = value;
        SendPropertyChanged("_LName");
      }
    }

    // _Phone : Phone
    protected string _p_phone;
    public virtual string _Phone
    {
      get { return _p_phone; }
      set
      {
        SendPropertyChanging("_Phone", value);
        _p_phone = value;
        SendPropertyChanged("_Phone");
      }
    }

    // _Email : Email
    protected string _p_email;
    public virtual string _Email
    {
      get { return _p_email; }
      set
      {
        SendPropertyChanging("_Email", value);
        _p_email = value;
        SendPropertyChanged("_Email");
      }
    }

    // _Inactive : Inactive
    protected Nullable<bool> _p_inactive;
    public virtual Nullable<bool> _Inactive
    {
      get { return _p_inactive; }
      set
      {
        SendPropertyChanging("_Inactive", value);
        _p_inactive = value;
        SendPropertyChanged("_Inactive");
      }
    }

    #endregion Properties

    #region Copy Methods

    /// <summary>
    /// Copies all eight backing fields, including the identifier, without raising notifications; a
    /// null source leaves everything as it was.
    /// </summary>
    protected virtual void InternalCopy(Employee_Base existingobject)
    {
      if (existingobject == null) return;

      _p_id = existingobject._p_id;
      _p_companyid = existingobject._p_companyid;
      _p_code = existingobject._p_code;
      _p_fname = existingobject._p_fname;
      _p_lname = existingobject._p_lname;
      _p_phone = existingobject._p_phone;
      _p_email = existingobject._p_email;
      _p_inactive = existingobject._p_inactive;
    }

    /// <summary>
    /// Assigns through the setters in declaration order, so listeners see eight changing/changed
    /// pairs, starting with _ID; a null source returns first.
    /// </summary>
    public virtual void Copy(IEmployee existingobject)
    {
      if (existingobject == null) return;

      _ID = existingobject._ID;
      _CompanyID = existingobject._CompanyID;
      _Code = existingobject._Code;
      _FName = existingobject._FName;
      _LName = existingobject._LName;
      _Phone = existingobject._Phone;
      _Email = existingobject._Email;
      _Inactive = existingobject._Inactive;
    }

    public virtual bool IsEqual(IEmployee existingobject)
    {
      if (existingobject == null) return false;


      // Nullable Guid and bool fields use lifted !=, under which two nulls are equal and null
      // against any value is unequal.
      if ( _ID != existingobject._ID ) return false;


      if ( _CompanyID != existingobject._CompanyID ) return false;


      // String != compares contents ordinally and case-sensitively, so "Smith" and "smith" differ;
      // two nulls are equal, but null and an empty string are not.
      if ( _Code != existingobject._Code ) return false;


      if ( _FName != existingobject._FName ) return false;


      if ( _LName != existingobject._LName ) return false;


      if ( _Phone != existingobject._Phone ) return false;


      if ( _Email != existingobject._Email ) return false;

      // A null Inactive matches only another null, not false, because the lifted operator does not
      // treat null as false.
      if ( _Inactive != existingobject._Inactive ) return false;
      return true;
    }

    #endregion Copy Methods
  }
}

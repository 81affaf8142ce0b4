using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using PersistentLib;
namespace BririLor
{
/// <summary>
/// Has the same fields and the same copy and compare rules as ButlerRole, but with no table mapping
/// or SQL.
/// </summary>
public class ButlerRole_Base : BaseTable, IButlerRole
{

    #region Constructors and Copiers
    public ButlerRole_Base(  ) : base( )
    {
    }


    /// <summary>
    /// Parsable ENUM type to access/query properties generically. If you add members to this class, make sure to keep this up to date, You can run CodeRush peroperty refactoring to get a new list.
    /// </summary>
    public enum Fields 
    {
        _ID,
        _Code,
        _Description,
    }
    #endregion Constructors and Copiers

    #region Code for Column Name ID
    /// <summary>
    /// Standard property for the database column ID
    /// </summary>
    protected Guid? _p_id;
    /// <summary>
    /// Property wrapper for _p_id
    /// <para></para>
    /// </summary>
    public virtual Guid? _ID
    {
        get
        {
            return _p_id;
        }
        set
        {
            // The changing notice goes out before the write and the changed notice after it, so
            // listeners can see the old value first and then the new one.
            SendPropertyChanging("_ID",value);
            _p_id = value;
            SendPropertyChanged("_ID");
        }
    } // _ID
    #endregion


    #region Code for Column Name Code
    /// <summary>
    /// Standard property for the database column Code
    /// </summary>
    protected int? _p_code;
    /// <summary>
    /// Property wrapper for _p_code
    /// <para></para>
    /// </summary>
    public virtual int? _Code
    {
        get
        {
            return _p_code;
        }
        set
        {
            SendPropertyChanging("_Code",value);
            _p_code = value;
            SendPropertyChanged("_Code");
        }
    } // _Code
    #endregion


    #region Code for Column Name Description
    /// <summary>
    /// Standard property for the database column Description
    /// </summary>
    protected string _p_description;
    /// <summary>
    /// Property wrapper for _p_description
    /// <para></para>
    /// </summary>
    public virtual string _Description
    {
        get
        {
            return _p_description;
        }
        set
        {
            SendPropertyChanging("_Description",value);
            _p_description = value;
            SendPropertyChanged("_Description");
        }
    } // _Description
    #endregion

    #region Data Functions
    /// <summary>
    /// Copies the backing fields without raising notices. A null source leaves this object
    /// untouched.
    /// </summary>
    protected virtual void InternalCopy(ButlerRole_Base existingobject)
    {
        if(existingobject == null)
           return;
        _p_id = existingobject._p_id;
        _p_code = existingobject._p_code;
        _p_description = existingobject._p_description;
    }

    /// <summary>
    /// Copies through the setters, so each field raises notices even when its value is unchanged. A
    /// null source is ignored.
    /// </summary>
    public virtual void Copy(IButlerRole existingobject)
    {
        if(existingobject == null)
           return;
        this._ID = existingobject._ID;
        this._Code = existingobject._Code;
        this._Description = existingobject._Description;
    }

    /// <summary>
    /// Returns false for null. Otherwise all fields must be equal, where null equals only null and
    /// strings are compared ordinally.
    /// </summary>
    public virtual bool IsEqual(IButlerRole existingobject)
    {
        if(existingobject == null)
        {
            return false;
        }

        if(this._ID != existingobject._ID)
        {
            return false;
        }

        if(this._Code != existingobject._Code)
        {
            return false;
        }

        if(this._Description != existingobject._Description)
        {
            return false;
        }

        return true;
    }

    #endregion Data Functions
} // public class ButlerRole_Base
}

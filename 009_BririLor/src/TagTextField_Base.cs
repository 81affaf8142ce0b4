/*
 * Stores a tag text field's nullable Guid ID, string type and nullable int code on BaseTable,
 * following the same pattern as the style base class: notifying setters, a direct field copy, an
 * interface copy through the setters, and a null-aware equality test.
 */
using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using PersistentLib;

	namespace BririLor {


public class TagTextField_Base : BaseTable, ITagTextField
{
    #region Membervariables
    /// <summary>
    /// Protected so InternalCopy can copy them without the setters' change calls.
    /// </summary>
    protected Nullable<Guid> _p_id;
    protected string _p_type;
    protected Nullable<int> _p_code;
    #endregion
    #region Class Property Declarations
    public virtual Nullable<Guid> _ID
    {
        get
        {
            return _p_id;
        }
        set
        {
            // Every setter sends the changing call with the new value before storing it and the
            // changed call after.
            SendPropertyChanging("_ID", value);
            _p_id = value;
            SendPropertyChanged("_ID");
        }
    }


    public virtual string _Type
    {
        get
        {
            return _p_type;
        }
        set
        {
            SendPropertyChanging("_Type", value);
            _p_type = value;
            SendPropertyChanged("_Type");
        }
    }


    public virtual Nullable<int> _Code
    {
        get
        {
            return _p_code;
        }
        set
        {
            SendPropertyChanging("_Code", value);
            _p_code = value;
            SendPropertyChanged("_Code");
        }
    }

    #endregion

    public enum Fields
    {
        _ID,
        _Type,
        _Code
    }

    /// <summary>
    /// A field-level copy with no change calls; a null source does nothing.
    /// </summary>
    protected virtual void InternalCopy(TagTextField_Base existingobject)
    {
        if((object)existingobject == null)
            return;
        this._p_id = existingobject._p_id;
        this._p_type = existingobject._p_type;
        this._p_code = existingobject._p_code;
    }

    /// <summary>
    /// A setter-based copy from any ITagTextField, so three changing and changed pairs are sent; a
    /// null source changes nothing.
    /// </summary>
    public virtual void Copy(ITagTextField existingobject)
    {
        if(existingobject == null)
            return;
        _ID=existingobject._ID;
        _Type=existingobject._Type;
        _Code=existingobject._Code;
    }

    /// <summary>
    /// A null on one side of _ID or _Code returns false, while two nulls match; _Type compares by
    /// string content, so "A" and "a" differ.
    /// </summary>
    public virtual bool IsEqual(ITagTextField existingobject)
    {
        if(existingobject == null)
            return false;
        if( ( _ID == null && existingobject._ID != null ) || ( _ID != null && existingobject._ID == null ) )
            return false;
        if(_ID != null && existingobject._ID != null && ((Guid)_ID) != ((Guid)existingobject._ID))
            return false;
        if(_Type != existingobject._Type)
            return false;
        if( ( _Code == null && existingobject._Code != null ) || ( _Code != null && existingobject._Code == null ) )
            return false;
        if(_Code != null && existingobject._Code != null && ((int)_Code) != ((int)existingobject._Code))
            return false;
        return true;
    }

    public TagTextField_Base()
        : base()
    {
    }

}
}

/*
 * Holds the same six TagTextFieldStyle values as the persistent class, but derives from BaseTable
 * and has no column or parameter attributes, SQL text, or row or reader mapping, so it only
 * stores, copies and compares them. Setters call SendPropertyChanging before the store and
 * SendPropertyChanged after it. Copy goes through those setters, while InternalCopy writes the
 * fields directly. IsEqual counts two nulls as equal and a null on one side as different.
 */
using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using PersistentLib;

	namespace BririLor {


public class TagTextFieldStyle_Base : BaseTable, ITagTextFieldStyle
{
    #region Membervariables
    /// <summary>
    /// Protected backing fields, so InternalCopy can copy between instances without the setters'
    /// change calls.
    /// </summary>
    protected Nullable<Guid> _p_id;
    protected Nullable<Guid> _p_tagtemplateid;
    protected Nullable<Guid> _p_tagtextfieldid;
    protected string _p_fontcolor;
    protected Nullable<int> _p_fontsize;
    protected string _p_weight;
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
            // The changing call sees the new value before the store and the changed call follows
            // it; every setter below repeats this order.
            SendPropertyChanging("_ID", value);
            _p_id = value;
            SendPropertyChanged("_ID");
        }
    }


    public virtual Nullable<Guid> _TagTemplateID
    {
        get
        {
            return _p_tagtemplateid;
        }
        set
        {
            SendPropertyChanging("_TagTemplateID", value);
            _p_tagtemplateid = value;
            SendPropertyChanged("_TagTemplateID");
        }
    }


    public virtual Nullable<Guid> _TagTextFieldID
    {
        get
        {
            return _p_tagtextfieldid;
        }
        set
        {
            SendPropertyChanging("_TagTextFieldID", value);
            _p_tagtextfieldid = value;
            SendPropertyChanged("_TagTextFieldID");
        }
    }


    public virtual string _FontColor
    {
        get
        {
            return _p_fontcolor;
        }
        set
        {
            SendPropertyChanging("_FontColor", value);
            _p_fontcolor = value;
            SendPropertyChanged("_FontColor");
        }
    }


    public virtual Nullable<int> _FontSize
    {
        get
        {
            return _p_fontsize;
        }
        set
        {
            SendPropertyChanging("_FontSize", value);
            _p_fontsize = value;
            SendPropertyChanged("_FontSize");
        }
    }


    public virtual string _Weight
    {
        get
        {
            return _p_weight;
        }
        set
        {
            SendPropertyChanging("_Weight", value);
            _p_weight = value;
            SendPropertyChanged("_Weight");
        }
    }

    #endregion

    /// <summary>
    /// Names the six values in the order they are declared, copied and compared.
    /// </summary>
    public enum Fields
    {
        _ID,
        _TagTemplateID,
        _TagTextFieldID,
        _FontColor,
        _FontSize,
        _Weight
    }

    /// <summary>
    /// A direct field copy with no change calls; the object cast keeps the null test a reference
    /// comparison. It accepts only TagTextFieldStyle_Base, not any interface implementer.
    /// </summary>
    protected virtual void InternalCopy(TagTextFieldStyle_Base existingobject)
    {
        if((object)existingobject == null)
            return;
        this._p_id = existingobject._p_id;
        this._p_tagtemplateid = existingobject._p_tagtemplateid;
        this._p_tagtextfieldid = existingobject._p_tagtextfieldid;
        this._p_fontcolor = existingobject._p_fontcolor;
        this._p_fontsize = existingobject._p_fontsize;
        this._p_weight = existingobject._p_weight;
    }

    /// <summary>
    /// Copies through the setters, so six changing and changed pairs are sent; it works with any
    /// ITagTextFieldStyle, including the persistent class, and a null source changes nothing.
    /// </summary>
    public virtual void Copy(ITagTextFieldStyle existingobject)
    {
        if(existingobject == null)
            return;
        _ID=existingobject._ID;
        _TagTemplateID=existingobject._TagTemplateID;
        _TagTextFieldID=existingobject._TagTextFieldID;
        _FontColor=existingobject._FontColor;
        _FontSize=existingobject._FontSize;
        _Weight=existingobject._Weight;
    }

    /// <summary>
    /// Checks the values in declaration order and returns at the first mismatch: with both _ID null
    /// and _TagTemplateID null against a Guid, it returns false at the second pair. Strings compare
    /// by content and are case-sensitive.
    /// </summary>
    public virtual bool IsEqual(ITagTextFieldStyle existingobject)
    {
        if(existingobject == null)
            return false;
        if( ( _ID == null && existingobject._ID != null ) || ( _ID != null && existingobject._ID == null ) )
            return false;
        if(_ID != null && existingobject._ID != null && ((Guid)_ID) != ((Guid)existingobject._ID))
            return false;
        if( ( _TagTemplateID == null && existingobject._TagTemplateID != null ) || ( _TagTemplateID != null && existingobject._TagTemplateID == null ) )
            return false;
        if(_TagTemplateID != null && existingobject._TagTemplateID != null && ((Guid)_TagTemplateID) != ((Guid)existingobject._TagTemplateID))
            return false;
        if( ( _TagTextFieldID == null && existingobject._TagTextFieldID != null ) || ( _TagTextFieldID != null && existingobject._TagTextFieldID == null ) )
            return false;
        if(_TagTextFieldID != null && existingobject._TagTextFieldID != null && ((Guid)_TagTextFieldID) != ((Guid)existingobject._TagTextFieldID))
            return false;
        if(_FontColor != existingobject._FontColor)
            return false;
        if( ( _FontSize == null && existingobject._FontSize != null ) || ( _FontSize != null && existingobject._FontSize == null ) )
            return false;
        if(_FontSize != null && existingobject._FontSize != null && ((int)_FontSize) != ((int)existingobject._FontSize))
            return false;
        if(_Weight != existingobject._Weight)
            return false;
        return true;
    }

    public TagTextFieldStyle_Base()
        : base()
    {
    }

}
}

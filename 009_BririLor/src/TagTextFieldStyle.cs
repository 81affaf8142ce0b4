/*
 * Maps one row of the TagTextFieldStyle table onto a PersistentTable object: three Guid keys plus
 * a font color, size and weight. Values come in through ParseRow from a DataRow or through
 * ReadReader from a ReaderWrapper. They go out through ToRow, or as SQL parameters:
 * BuildDataParams creates one parameter per column, and UpdateDataParameters writes the current
 * values under the same @names used by the insert and update text. Every property setter wraps its
 * assignment in SendPropertyChanging and SendPropertyChanged, so Copy through the interface makes
 * those calls while InternalCopy writes the backing fields without them. IsEqual compares all six
 * values, counting two nulls as equal.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor {
/// <summary>
/// This table name, the PhysicalTableName value and the table in both SQL strings are the same
/// literal, so renaming the table means changing all three.
/// </summary>
[TableAttribute("TagTextFieldStyle")]
[Serializable]
public class TagTextFieldStyle : PersistentTable, ITagTextFieldStyle
{
    #region Membervariables
    /// <summary>
    /// One backing field per column; they are protected so InternalCopy and subclasses can write
    /// them without going through the notifying setters.
    /// </summary>
    protected Nullable<Guid> _p_id;
    protected Nullable<Guid> _p_tagtemplateid;
    protected Nullable<Guid> _p_tagtextfieldid;
    protected string _p_fontcolor;
    protected Nullable<int> _p_fontsize;
    protected string _p_weight;
    #endregion


    #region Class Property Declarations
    /// <summary>
    /// Guid and int columns pass false as the third attribute argument, while the string columns
    /// pass a length of 50 that matches their NVarChar 50 parameter.
    /// </summary>
    [ColumnAttribute("ID", typeof(Nullable<Guid>), false)]
    [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
    public virtual Nullable<Guid> _ID
    {
        get
        {
            return _p_id;
        }
        set
        {
            // SendPropertyChanging gets the new value while the old one is still in the field, and
            // SendPropertyChanged runs only after the store; every setter in this class keeps that
            // order.
            SendPropertyChanging("_ID", value);
            _p_id = value;
            SendPropertyChanged("_ID");
        }
    }

    [ColumnAttribute("TagTemplateID", typeof(Nullable<Guid>), false)]
    [ParameterAttribute("@TagTemplateID", SqlDbType.UniqueIdentifier, "TagTemplateID")]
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

    [ColumnAttribute("TagTextFieldID", typeof(Nullable<Guid>), false)]
    [ParameterAttribute("@TagTextFieldID", SqlDbType.UniqueIdentifier, "TagTextFieldID")]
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

    /// <summary>
    /// FontColor is a plain string rather than a Nullable, so null already stands for a missing
    /// value.
    /// </summary>
    [ColumnAttribute("FontColor", typeof(string), 50)]
    [ParameterAttribute("@FontColor", SqlDbType.NVarChar, 50, "FontColor")]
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

    [ColumnAttribute("FontSize", typeof(Nullable<int>), false)]
    [ParameterAttribute("@FontSize", SqlDbType.Int, "FontSize")]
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

    [ColumnAttribute("Weight", typeof(string), 50)]
    [ParameterAttribute("@Weight", SqlDbType.NVarChar, 50, "Weight")]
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
    /// Same literal as the TableAttribute and the SQL strings.
    /// </summary>
    public override string PhysicalTableName
    {
        get
        {
            return "TagTextFieldStyle";
        }
    }

    /// <summary>
    /// Returns the shared static query, so reassigning DefaultInsertQuery changes the insert text
    /// for every instance.
    /// </summary>
    public override string InsertCommandText
    {
        get
        {
            return DefaultInsertQuery;
        }
    }

    public override string UpdateCommandSetText
    {
        get
        {
            return DefaultUpdateSetQuery;
        }
    }

    protected static string DefaultInsertQuery = "Insert into TagTextFieldStyle ( ID, TagTemplateID, TagTextFieldID, FontColor, FontSize, Weight) Values ( @ID, @TagTemplateID, @TagTextFieldID, @FontColor, @FontSize, @Weight )";
    protected static string DefaultUpdateSetQuery = "ID = @ID, TagTemplateID = @TagTemplateID, TagTextFieldID = @TagTextFieldID, FontColor = @FontColor, FontSize = @FontSize, Weight = @Weight";

    /// <summary>
    /// Members follow the same order as the backing fields and the columns in the SQL text.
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
    /// Writes the backing fields directly, so unlike Copy no SendPropertyChanging or
    /// SendPropertyChanged calls are made; the object cast makes the null test a plain reference
    /// check.
    /// </summary>
    protected virtual void InternalCopy(TagTextFieldStyle existingobject)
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
    /// Assigns through the properties, so each of the six setters sends its change calls; a null
    /// source leaves this object unchanged.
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
    /// For each nullable value, a null on exactly one side returns false, two nulls count as equal,
    /// and only two non-nulls are compared by value: FontSize null against 12 is false, 12 against
    /// 12 passes. The strings use string equality, so null matches only null and case matters.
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

    /// <summary>
    /// Each GetRowValue result is unboxed by a cast, so it must be null or already a Guid, int or
    /// string, or an InvalidCastException is thrown; assignments go through the setters and send
    /// change calls.
    /// </summary>
    public override void ParseRow(DataRow row)
    {
        _ID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "ID");
        _TagTemplateID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "TagTemplateID");
        _TagTextFieldID = (Nullable<Guid>)PersistentObject.GetRowValue(row, "TagTextFieldID");
        _FontColor = (string)PersistentObject.GetRowValue(row, "FontColor");
        _FontSize = (Nullable<int>)PersistentObject.GetRowValue(row, "FontSize");
        _Weight = (string)PersistentObject.GetRowValue(row, "Weight");
    }

    /// <summary>
    /// Fills the passed item rather than this object; item must be a TagTextFieldStyle or the casts
    /// throw InvalidCastException. Field names are given in upper case here, unlike the mixed-case
    /// names in ParseRow.
    /// </summary>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
        ((TagTextFieldStyle)item)._ID = (Nullable<Guid>)reader.GetField("ID");
        ((TagTextFieldStyle)item)._TagTemplateID = (Nullable<Guid>)reader.GetField("TAGTEMPLATEID");
        ((TagTextFieldStyle)item)._TagTextFieldID = (Nullable<Guid>)reader.GetField("TAGTEXTFIELDID");
        ((TagTextFieldStyle)item)._FontColor = (string)reader.GetField("FONTCOLOR");
        ((TagTextFieldStyle)item)._FontSize = (Nullable<int>)reader.GetField("FONTSIZE");
        ((TagTextFieldStyle)item)._Weight = (string)reader.GetField("WEIGHT");
    }

    /// <summary>
    /// BeforeToRow and AfterToRow bracket the six writes, and the same row instance that was passed
    /// in is returned after being filled.
    /// </summary>
    public override DataRow ToRow(DataRow row)
    {
        BeforeToRow(row);
        PersistentObject.SetRowValue(row, "ID", _ID);
        PersistentObject.SetRowValue(row, "TagTemplateID", _TagTemplateID);
        PersistentObject.SetRowValue(row, "TagTextFieldID", _TagTextFieldID);
        PersistentObject.SetRowValue(row, "FontColor", _FontColor);
        PersistentObject.SetRowValue(row, "FontSize", _FontSize);
        PersistentObject.SetRowValue(row, "Weight", _Weight);
        AfterToRow(row);
        return row;
    }

    public override void BuildDataParams()
    {
        this.DataParams = new SqlParamDictionary();
        IDbDataParameter _IDParam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
        _IDParam.SourceColumn = "ID";
        this.DataParams.Add("@ID", _IDParam);
        IDbDataParameter _TagTemplateIDParam = SqlFactory.CreateParam("@TagTemplateID", SqlDbType.UniqueIdentifier);
        _TagTemplateIDParam.SourceColumn = "TagTemplateID";
        this.DataParams.Add("@TagTemplateID", _TagTemplateIDParam);
        IDbDataParameter _TagTextFieldIDParam = SqlFactory.CreateParam("@TagTextFieldID", SqlDbType.UniqueIdentifier);
        _TagTextFieldIDParam.SourceColumn = "TagTextFieldID";
        this.DataParams.Add("@TagTextFieldID", _TagTextFieldIDParam);
        IDbDataParameter _FontColorParam = SqlFactory.CreateParam("@FontColor", SqlDbType.NVarChar);
        _FontColorParam.SourceColumn = "FontColor";
        this.DataParams.Add("@FontColor", _FontColorParam);
        IDbDataParameter _FontSizeParam = SqlFactory.CreateParam("@FontSize", SqlDbType.Int);
        _FontSizeParam.SourceColumn = "FontSize";
        this.DataParams.Add("@FontSize", _FontSizeParam);
        IDbDataParameter _WeightParam = SqlFactory.CreateParam("@Weight", SqlDbType.NVarChar);
        _WeightParam.SourceColumn = "Weight";
        this.DataParams.Add("@Weight", _WeightParam);
    }

    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
        PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        PersistentObject.SetParameterValue(paramlist, "@TagTemplateID", _TagTemplateID);
        PersistentObject.SetParameterValue(paramlist, "@TagTextFieldID", _TagTextFieldID);
        PersistentObject.SetParameterValue(paramlist, "@FontColor", _FontColor);
        PersistentObject.SetParameterValue(paramlist, "@FontSize", _FontSize);
        PersistentObject.SetParameterValue(paramlist, "@Weight", _Weight);
    }
    /// <summary>
    /// Runs InitializeObject with the source first, then copies the six values through the
    /// notifying setters.
    /// </summary>
    public virtual void Copy(TagTextFieldStyle  existingobject)
    {
        InitializeObject((PersistentObject)existingobject);
        Copy((ITagTextFieldStyle) existingobject);
    }

    public virtual TagTextFieldStyle Copy()
    {
        // Copy(this) binds to the TagTextFieldStyle overload because this is statically that
        // class, so InitializeObject runs as well as the value copy.
        TagTextFieldStyle newobj = new TagTextFieldStyle();
        newobj.Copy(this);
        return newobj;
    }

    /// <summary>
    /// Lets a subclass get a copy of its own type: the new T comes from its parameterless
    /// constructor and is filled through the same Copy(TagTextFieldStyle) path.
    /// </summary>
    public virtual T Copy<T>() where T :  TagTextFieldStyle, new()
    {
        T newobj = new T();
        ((TagTextFieldStyle) newobj).Copy(this);
        return newobj;
    }

    private XmlSerializer GetXmlSerializer()
    {
        // A new XmlSerializer for this type is built on every call.
        return new XmlSerializer(typeof(TagTextFieldStyle));
    }

    public override void CopyDataFrom(PersistentObject existing)
    {
        // existing must implement ITagTextFieldStyle or the cast throws; only the six values are
        // copied, without InitializeObject.
        Copy((ITagTextFieldStyle)existing);
    }

    public override PersistentObject GetCopy()
    {
        // InitializeObject runs here and again inside Copy(TagTextFieldStyle), which Copy(this)
        // resolves to.
        TagTextFieldStyle newobj = new TagTextFieldStyle();
        newobj.InitializeObject((PersistentObject)this);
        newobj.Copy(this);
        return newobj;
    }

    public override bool IsEqual(PersistentObject copy)
    {
        // A null copy passes the cast and yields false; a non-null object that does not implement
        // the interface throws InvalidCastException.
        return IsEqual((ITagTextFieldStyle)copy);
    }

    public TagTextFieldStyle()
        : base()
    {
    }
}
}

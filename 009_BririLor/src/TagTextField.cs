/*
 * Maps a row of the TagTextField table, with columns ID, Type and Code, onto a PersistentTable
 * object. The class supplies the insert text and the update SET list. It reads values from a
 * DataRow or a ReaderWrapper, writes them back into a DataRow, and builds and fills SQL parameters
 * whose names match the query placeholders. The concrete copy methods run InitializeObject before
 * the field copy. The PersistentObject overrides cast through object to reach the typed Copy and
 * IsEqual.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Permissions;
using System.Windows.Markup;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
  /// <summary>
  /// The Table attribute names the same table that PhysicalTableName returns; both need to change
  /// together.
  /// </summary>
  [Serializable, Table("TagTextField")]
  public class TagTextField : PersistentTable, ITagTextField
  {
    #region Constructor
    public TagTextField() { }
    #endregion

    #region Field Enum
    public enum Fields
    {
      _ID,
      _Type,
      _Code,
    }
    #endregion

    #region Fields
    protected Guid? _p_id;
    [Column("ID",typeof(Guid?), false), Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
    public virtual Guid? _ID
        {
            get { return _p_id; }
            set { SendPropertyChanging("_ID", value);
                  _p_id = value;
                  SendPropertyChanged("_ID");
            }
        }

    protected string _p_type;
    /// <summary>
    /// Type is declared with length 50 in both its column and its NVarChar parameter attribute.
    /// </summary>
    [Column("Type",typeof(String), 50), Parameter("@Type", SqlDbType.NVarChar, 50, "Type")]
    public virtual string _Type
        {
            get { return _p_type; }
            set { SendPropertyChanging("_Type", value);
                  _p_type = value;
                  SendPropertyChanged("_Type");
            }
        }

    protected int? _p_code;
    [Column("Code",typeof(int?), false), Parameter("@Code", SqlDbType.Int, "Code")]
    public virtual int? _Code
        {
            get { return _p_code; }
            set { SendPropertyChanging("_Code", value);
                  _p_code = value;
                  SendPropertyChanged("_Code");
            }
        }
    #endregion

    #region Table Management
    protected static string DefaultInsertQuery = "Insert into TagTextField ( ID, Type, Code) Values ( @ID, @Type, @Code )";
    protected static string DefaultUpdateSetQuery = "ID = @ID, Type = @Type, Code = @Code";
    public override string PhysicalTableName { get { return "TagTextField"; } }
    public override string InsertCommandText { get { return DefaultInsertQuery; } }
    public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
    #endregion

    #region Copy and Equality Methods
    protected virtual void InternalCopy(TagTextField existingobject)
    { 
      if (existingobject == null) { return; }

      _p_id = existingobject._p_id;
      _p_type = existingobject._p_type;
      _p_code = existingobject._p_code;
    }

    /// <summary>
    /// Assigns through the setters, so each of the three values raises its changing and changed
    /// notifications.
    /// </summary>
    public virtual void Copy(ITagTextField existingobject)
    {
      if (existingobject == null) { return; }

      _ID = existingobject._ID;
      _Type = existingobject._Type;
      _Code = existingobject._Code;
    }

    /// <summary>
    /// Returns false for null and at the first differing value.
    /// </summary>
    public virtual bool IsEqual(ITagTextField existingobject)
    {
      if (existingobject == null) { return false; }

      if (_ID != existingobject._ID) { return false; }
      if (_Type != existingobject._Type) { return false; }
      // int? uses the lifted operator, so a null Code and a Code of 0 count as different.
      if (_Code != existingobject._Code) { return false; }
      return true;
    }
    #endregion
    
    #region DataSet and Reader Related Methods
    /// <summary>
    /// Each cast fails with InvalidCastException if GetRowValue returns an object of another type
    /// for that column.
    /// </summary>
    public override void ParseRow(DataRow row)
    {
      _ID = (Guid?)GetRowValue(row, "ID");
      _Type = (string)GetRowValue(row, "Type");
      _Code = (int?)GetRowValue(row, "Code");
    }

    /// <summary>
    /// Fills the passed item, not this instance; the item must be a TagTextField or the first cast
    /// throws. Fields are looked up as ID, TYPE and CODE.
    /// </summary>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
      TagTextField castitem = (TagTextField)item;
      castitem._ID = (Guid?)reader.GetField("ID");
      castitem._Type = (string)reader.GetField("TYPE");
      castitem._Code = (int?)reader.GetField("CODE");
    }

    public override DataRow ToRow(DataRow row)
    {
      // BeforeToRow and AfterToRow bracket the writes, and the same row instance is returned.
      BeforeToRow(row);

      SetRowValue(row, "ID", _ID);
      SetRowValue(row, "Type", _Type);
      SetRowValue(row, "Code", _Code);

      AfterToRow(row);
      return row;
    }
    
    #endregion

    #region Parameter Methods
    public override void BuildDataParams()
    {
      // Replaces any existing dictionary on every call. Each parameter's SourceColumn ties it to
      // the column of the same name.
      DataParams = new SqlParamDictionary();
      IDbDataParameter paramID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
      paramID.SourceColumn = "ID";
      DataParams.Add("@ID", paramID);

      IDbDataParameter paramType = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
      paramType.SourceColumn = "Type";
      DataParams.Add("@Type", paramType);

      IDbDataParameter paramCode = SqlFactory.CreateParam("@Code", SqlDbType.Int);
      paramCode.SourceColumn = "Code";
      DataParams.Add("@Code", paramCode);

    }

    /// <summary>
    /// Writes the current property values into the given list under the same keys that
    /// BuildDataParams uses.
    /// </summary>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, "@ID", _ID);
      SetParameterValue(paramlist, "@Type", _Type);
      SetParameterValue(paramlist, "@Code", _Code);

    }
    #endregion

    #region Concrete Only Copy Methods
    public virtual void Copy(TagTextField existingobject)
    {
      // InitializeObject runs before the three values are copied through the interface overload.
      InitializeObject(existingobject);

      Copy((ITagTextField)existingobject);
    }


    /// <summary>
    /// Builds a fresh instance and fills it through Copy(TagTextField), so InitializeObject runs on
    /// the new object.
    /// </summary>
    public virtual TagTextField Copy()
    {
      var toReturn = new TagTextField();
      toReturn.Copy(this);
      return toReturn;
    }

    /// <summary>
    /// Creates the caller's subclass type; only the state handled by InitializeObject and the three
    /// TagTextField values are copied into it.
    /// </summary>
    public virtual T Copy<T>() where T : TagTextField, new()
    {
      var toReturn = new T();
      toReturn.Copy(this);
      return toReturn;
    }

    #endregion
    
    #region Persistent Only Methods
    private XmlSerializer GetXmlSerializer()
    {
      // Creates a new XmlSerializer for this type on each call.
      return new XmlSerializer(typeof(TagTextField));
    }
    #endregion

    #region Persistent Only Overrides
    public override void CopyDataFrom(PersistentObject existing)
    {
      // The cast goes through object; a source that does not implement ITagTextField throws
      // InvalidCastException, while null passes the cast and Copy leaves this object unchanged.
      Copy((ITagTextField)(object)existing);
    }

    public override PersistentObject GetCopy()
    {
      var toReturn = new TagTextField();
      // InitializeObject is called here, and again inside Copy(TagTextField), before the values
      // are copied.
      toReturn.InitializeObject(this);
      toReturn.Copy(this);

      return toReturn;
    }

    public override bool  IsEqual(PersistentObject copy)
    {
       // A null argument passes the cast and returns false; a non-ITagTextField argument throws
       // InvalidCastException.
       return IsEqual((ITagTextField)(object)copy);
    }

    #endregion

  }
}

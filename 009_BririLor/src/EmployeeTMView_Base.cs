/*
 * Stores three nullable values, two Guid identifiers and a DateTime, for the EmployeeTMView table
 * through the PersistentLib row and parameter framework. It also has a BaseTable variant that
 * carries the same values with no table mapping. In the persistent class, ParseRow or ReadReader
 * fills the properties, and ToRow writes them back into a DataRow. BuildDataParams creates named
 * SQL parameters that UpdateDataParameters then fills from the current properties, so the
 * parameter names in the insert and update texts must match those dictionary keys. Public setters
 * raise changing and changed notifications, while InternalCopy writes backing fields silently.
 */
using System;
using System.Data;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Security.Cryptography;

using PersistentLib;


namespace BririLor
{
  [Serializable]
  [Table(@"EmployeeTMView")]
  public class EmployeeTMView : PersistentTable, IEmployeeTMView
  {

    protected static string DefaultInsertQuery = "Insert into EmployeeTMView ( EmployeeID, TMMediaID, Timestamp) Values ( @EmployeeID, @TMMediaID, @Timestamp )";
    /// <summary>
    /// Holds only the assignments that follow SET and reuses the insert's parameter names, so the
    /// one dictionary built in BuildDataParams fits either text.
    /// </summary>
    protected static string DefaultUpdateSetQuery = "EmployeeID = @EmployeeID, TMMediaID = @TMMediaID, Timestamp = @Timestamp";

    protected Nullable<Guid> _p_employeeid;
    [Column(@"EmployeeID", typeof(Nullable<Guid>), false)]
    [Parameter(@"@EmployeeID", SqlDbType.UniqueIdentifier, @"EmployeeID")]
    public virtual Nullable<Guid> _EmployeeID
    {
      get { return _p_employeeid; }
      set
      {
        // Changing is sent with the incoming value while the field still holds the old one, and
        // Changed follows the store; no equality check comes first, so reassigning the same value
        // still raises both.
        SendPropertyChanging("_EmployeeID", value);
        _p_employeeid = value;
        SendPropertyChanged("_EmployeeID");
      }
    }

    protected Nullable<Guid> _p_tmmediaid;
    [Column(@"TMMediaID", typeof(Nullable<Guid>), false)]
    [Parameter(@"@TMMediaID", SqlDbType.UniqueIdentifier, @"TMMediaID")]
    public virtual Nullable<Guid> _TMMediaID
    {
      get { return _p_tmmediaid; }
      set
      {
        SendPropertyChanging("_TMMediaID", value);
        _p_tmmediaid = value;
        SendPropertyChanged("_TMMediaID");
      }
    }

    protected Nullable<DateTime> _p_timestamp;
    [Column(@"Timestamp", typeof(Nullable<DateTime>), false)]
    [Parameter(@"@Timestamp", SqlDbType.DateTime, @"Timestamp")]
    public virtual Nullable<DateTime> _Timestamp
    {
      get { return _p_timestamp; }
      set
      {
        SendPropertyChanging("_Timestamp", value);
        _p_timestamp = value;
        SendPropertyChanged("_Timestamp");
      }
    }

    /// <summary>
    /// Members follow property order, so their underlying values are 0, 1 and 2, e.g.
    /// Fields._Timestamp is 2.
    /// </summary>
    public enum Fields
    {
      _EmployeeID,
      _TMMediaID,
      _Timestamp,
    }

    public override string PhysicalTableName
    {
      get { return @"EmployeeTMView"; }
    }

    public override string InsertCommandText
    {
      get { return DefaultInsertQuery; }
    }

    public override string UpdateCommandSetText
    {
      get { return DefaultUpdateSetQuery; }
    }

    /// <summary>
    /// Writes the backing fields directly, so unlike Copy it raises no changing or changed
    /// notifications; a null source leaves this object untouched.
    /// </summary>
    protected virtual void InternalCopy(EmployeeTMView existingobject)
    {
      if (existingobject == null) return;

      _p_employeeid = existingobject._p_employeeid;
      _p_tmmediaid = existingobject._p_tmmediaid;
      _p_timestamp = existingobject._p_timestamp;
    }

    public virtual void Copy(IEmployeeTMView existingobject)
    {
      if (existingobject == null) return;

      // Goes through the public setters, so each assignment raises its notification pair; a null
      // source returns before anything changes.
      _EmployeeID = existingobject._EmployeeID;
      _TMMediaID = existingobject._TMMediaID;
      _Timestamp = existingobject._Timestamp;
    }

    public virtual bool IsEqual(IEmployeeTMView existingobject)
    {
      if (existingobject == null) return false;

      // The lifted != on nullable types treats two nulls as equal and a null against a value as
      // different, so an unset Guid matches only another unset one.
      if (_EmployeeID != existingobject._EmployeeID) return false;
      if (_TMMediaID != existingobject._TMMediaID) return false;
      if (_Timestamp != existingobject._Timestamp) return false;

      return true;
    }

    public override void ParseRow(DataRow row)
    {
      // The explicit casts throw InvalidCastException if GetRowValue returns a value of a
      // different type for that column.
      _EmployeeID = (Nullable<Guid>) GetRowValue(row, @"EmployeeID");
      _TMMediaID = (Nullable<Guid>) GetRowValue(row, @"TMMediaID");
      _Timestamp = (Nullable<DateTime>) GetRowValue(row, @"Timestamp");
    }

    /// <summary>
    /// Fills the item argument rather than this instance, and the cast to EmployeeTMView throws if
    /// item is another type.
    /// </summary>
    public override void ReadReader(PersistentObject item, PersistentLib.ReaderWrapper reader)
    {
      ((EmployeeTMView)item)._EmployeeID = (Nullable<Guid>) reader.GetField(@"EMPLOYEEID");
      ((EmployeeTMView)item)._TMMediaID = (Nullable<Guid>) reader.GetField(@"TMMEDIAID");
      ((EmployeeTMView)item)._Timestamp = (Nullable<DateTime>) reader.GetField(@"TIMESTAMP");
    }

    /// <summary>
    /// Writes the three values between the BeforeToRow and AfterToRow hooks and returns the same
    /// row object it received.
    /// </summary>
    public override DataRow ToRow(DataRow row)
    {
      BeforeToRow(row);

      SetRowValue(row, @"EmployeeID", _EmployeeID);
      SetRowValue(row, @"TMMediaID", _TMMediaID);
      SetRowValue(row, @"Timestamp", _Timestamp);

      AfterToRow(row);
      return row;
    }

    public override void BuildDataParams()
    {
      // A fresh dictionary replaces DataParams on every call, discarding earlier parameters; only
      // names, types and SourceColumn are set here, which ties each parameter to the DataRow
      // column of the same name.
      DataParams = new SqlParamDictionary();
      IDbDataParameter p;

      p = SqlFactory.CreateParam(@"@EmployeeID", SqlDbType.UniqueIdentifier);
      p.SourceColumn = @"EmployeeID";
      DataParams.Add(@"@EmployeeID", p);

      p = SqlFactory.CreateParam(@"@TMMediaID", SqlDbType.UniqueIdentifier);
      p.SourceColumn = @"TMMediaID";
      DataParams.Add(@"@TMMediaID", p);

      p = SqlFactory.CreateParam(@"@Timestamp", SqlDbType.DateTime);
      p.SourceColumn = @"Timestamp";
      DataParams.Add(@"@Timestamp", p);

    }
      
    /// <summary>
    /// Values go into the parameters under the exact keys BuildDataParams used, taken from the
    /// properties at the moment of the call.
    /// </summary>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
      SetParameterValue(paramlist, @"@EmployeeID", _EmployeeID);
      SetParameterValue(paramlist, @"@TMMediaID", _TMMediaID);
      SetParameterValue(paramlist, @"@Timestamp", _Timestamp);

    }

    /// <summary>
    /// InitializeObject runs before the value copy, and since this overload takes the concrete
    /// type, calls passing this from Copy() and Copy&lt;T&gt;() bind here rather than to the
    /// interface overload.
    /// </summary>
    public virtual void Copy( EmployeeTMView existingobject )
    {
      InitializeObject( existingobject );
      Copy( ( IEmployeeTMView )existingobject );
    }

    public virtual EmployeeTMView Copy()
    {
      var newobject = new EmployeeTMView();
      newobject.Copy( this );
      return newobject;
    }

    /// <summary>
    /// The new() constraint allows any subclass with a parameterless constructor; the result is of
    /// type T but holds this object's three values.
    /// </summary>
    public virtual T Copy<T>()
      where T : EmployeeTMView, new()
    {
      var newobject = new T();
      newobject.Copy( this );
      return newobject;
    }

    #region Serialization

    private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
    {
      return new System.Xml.Serialization.XmlSerializer( typeof( EmployeeTMView ) );
    }

    #endregion
    #region IPersistentObject Interface

    public override void CopyDataFrom( PersistentObject existing )
    {
      // The explicit cast throws InvalidCastException when existing does not implement
      // IEmployeeTMView; a null passes through and Copy returns without changes.
      this.Copy( ( IEmployeeTMView )existing );
    }

    public override PersistentLib.PersistentObject GetCopy()
    {
      var newobject = new EmployeeTMView();
      newobject.InitializeObject( this );
      // This binds to the EmployeeTMView overload, which calls InitializeObject again before
      // copying the values.
      newobject.Copy( this );
      return newobject;
    }

    public override bool IsEqual( PersistentObject copy )
    {
      // A null copy yields false through the interface overload; a non-null object lacking
      // IEmployeeTMView throws at the cast.
      return this.IsEqual( ( IEmployeeTMView )copy );
    }
    #endregion
  }

  /// <summary>
  /// The base class for EmployeeTMView objects.
  /// </summary>
  public class EmployeeTMView_Base : BaseTable, IEmployeeTMView
  {
    #region Properties

    public enum Fields
    {
      _EmployeeID,
      _TMMediaID,
      _Timestamp,
    }

    // _EmployeeID : EmployeeID
    protected Nullable<Guid> _p_employeeid;
    public virtual Nullable<Guid> _EmployeeID
    {
      get { return _p_employeeid; }
      set
      {
        SendPropertyChanging("_EmployeeID", value);
        _p_employeeid = value;
        SendPropertyChanged("_EmployeeID");
      }
    }

    // _TMMediaID : TMMediaID
    protected Nullable<Guid> _p_tmmediaid;
    public virtual Nullable<Guid> _TMMediaID
    {
      get { return _p_tmmediaid; }
      set
      {
        SendPropertyChanging("_TMMediaID", value);
        _p_tmmediaid = value;
        SendPropertyChanged("_TMMediaID");
      }
    }

    // _Timestamp : Timestamp
    protected Nullable<DateTime> _p_timestamp;
    public virtual Nullable<DateTime> _Timestamp
    {
      get { return _p_timestamp; }
      set
      {
        SendPropertyChanging("_Timestamp", value);
        _p_timestamp = value;
        SendPropertyChanged("_Timestamp");
      }
    }

    #endregion Properties

    #region Copy Methods

    /// <summary>
    /// Same silent field copy as the persistent class, with no notifications; a null source returns
    /// early.
    /// </summary>
    protected virtual void InternalCopy(EmployeeTMView_Base existingobject)
    {
      if (existingobject == null) return;

      _p_employeeid = existingobject._p_employeeid;
      _p_tmmediaid = existingobject._p_tmmediaid;
      _p_timestamp = existingobject._p_timestamp;
    }

    public virtual void Copy(IEmployeeTMView existingobject)
    {
      if (existingobject == null) return;

      _EmployeeID = existingobject._EmployeeID;
      _TMMediaID = existingobject._TMMediaID;
      _Timestamp = existingobject._Timestamp;
    }

    public virtual bool IsEqual(IEmployeeTMView existingobject)
    {
      if (existingobject == null) return false;


      // Comparison stops at the first differing value, using lifted != so two nulls count as
      // equal.
      if ( _EmployeeID != existingobject._EmployeeID ) return false;


      if ( _TMMediaID != existingobject._TMMediaID ) return false;


      if ( _Timestamp != existingobject._Timestamp ) return false;


      return true;
    }

    #endregion Copy Methods
  }
}

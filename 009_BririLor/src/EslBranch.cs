/*
 * Stores a pair of nullable Guid values in the EslBranch table through the PersistentLib
 * framework. It also has a BaseTable variant that carries the same two values without table
 * mapping. Data enters the persistent class from a DataRow via ParseRow or from a reader via
 * ReadReader, and leaves through ToRow. It reaches SQL when BuildDataParams creates named
 * parameters and UpdateDataParameters fills them, so the parameter names in the insert and update
 * texts must match those keys. Setters raise changing and changed notifications, and InternalCopy
 * bypasses them.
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
  [Table(@"EslBranch")]
  public class EslBranch : PersistentTable, IEslBranch
  {

    protected static string DefaultInsertQuery = "Insert into EslBranch ( CompanyID, BranchID) Values ( @CompanyID, @BranchID )";
    /// <summary>
    /// Holds only the assignments after SET and reuses the insert's parameter names, so one
    /// parameter dictionary fits either text.
    /// </summary>
    protected static string DefaultUpdateSetQuery = "CompanyID = @CompanyID, BranchID = @BranchID";

    protected Nullable<Guid> _p_companyid;
    [Column(@"CompanyID", typeof(Nullable<Guid>), false)]
    [Parameter(@"@CompanyID", SqlDbType.UniqueIdentifier, @"CompanyID")]
    public virtual Nullable<Guid> _CompanyID
    {
      get { return _p_companyid; }
      set
      {
        // No equality check comes before the notifications, so reassigning the current value still
        // raises both.
        SendPropertyChanging("_CompanyID", value);
        _p_companyid = value;
        SendPropertyChanged("_CompanyID");
      }
    }

    protected Nullable<Guid> _p_branchid;
    [Column(@"BranchID", typeof(Nullable<Guid>), false)]
    [Parameter(@"@BranchID", SqlDbType.UniqueIdentifier, @"BranchID")]
    public virtual Nullable<Guid> _BranchID
    {
      get { return _p_branchid; }
      set
      {
        SendPropertyChanging("_BranchID", value);
        _p_branchid = value;
        SendPropertyChanged("_BranchID");
      }
    }

    /// <summary>
    /// Values follow declaration order: _CompanyID is 0 and _BranchID is 1.
    /// </summary>
    public enum Fields
    {
      _CompanyID,
      _BranchID,
    }

    public override string PhysicalTableName
    {
      get { return @"EslBranch"; }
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
    /// Writes the backing fields directly with no notifications; a null source leaves this object
    /// unchanged.
    /// </summary>
    protected virtual void InternalCopy(EslBranch existingobject)
    {
      if (existingobject == null) return;

      _p_companyid = existingobject._p_companyid;
      _p_branchid = existingobject._p_branchid;
    }

    public virtual void Copy(IEslBranch existingobject)
    {
      if (existingobject == null) return;

      // Uses the setters, so two changing/changed pairs are raised.
      _CompanyID = existingobject._CompanyID;
      _BranchID = existingobject._BranchID;
    }

    public virtual bool IsEqual(IEslBranch existingobject)
    {
      if (existingobject == null) return false;

      // Lifted != on Nullable<Guid>: two unset values compare equal, while an unset and a set
      // value do not.
      if (_CompanyID != existingobject._CompanyID) return false;
      if (_BranchID != existingobject._BranchID) return false;

      return true;
    }

    public override void ParseRow(DataRow row)
    {
      // The explicit casts throw InvalidCastException if GetRowValue returns another type for the
      // column.
      _CompanyID = (Nullable<Guid>) GetRowValue(row, @"CompanyID");
      _BranchID = (Nullable<Guid>) GetRowValue(row, @"BranchID");
    }

    /// <summary>
    /// Fills the item argument, not this instance, and the cast throws if item is not an EslBranch.
    /// </summary>
    public override void ReadReader(PersistentObject item, PersistentLib.ReaderWrapper reader)
    {
      ((EslBranch)item)._CompanyID = (Nullable<Guid>) reader.GetField(@"COMPANYID");
      ((EslBranch)item)._BranchID = (Nullable<Guid>) reader.GetField(@"BRANCHID");
    }

    public override DataRow ToRow(DataRow row)
    {
      // The values are written between the BeforeToRow and AfterToRow hooks, and the same row is
      // returned.
      BeforeToRow(row);

      SetRowValue(row, @"CompanyID", _CompanyID);
      SetRowValue(row, @"BranchID", _BranchID);

      AfterToRow(row);
      return row;
    }

    public override void BuildDataParams()
    {
      // Every call discards previous parameters; SourceColumn links each parameter to the DataRow
      // column written by ToRow, and values are supplied later by UpdateDataParameters.
      DataParams = new SqlParamDictionary();
      IDbDataParameter p;

      p = SqlFactory.CreateParam(@"@CompanyID", SqlDbType.UniqueIdentifier);
      p.SourceColumn = @"CompanyID";
      DataParams.Add(@"@CompanyID", p);

      p = SqlFactory.CreateParam(@"@BranchID", SqlDbType.UniqueIdentifier);
      p.SourceColumn = @"BranchID";
      DataParams.Add(@"@BranchID", p);

    }
      
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
      // Uses the same keys as BuildDataParams and reads the properties as they stand when called.
      SetParameterValue(paramlist, @"@CompanyID", _CompanyID);
      SetParameterValue(paramlist, @"@BranchID", _BranchID);

    }

    public virtual void Copy( EslBranch existingobject )
    {
      // InitializeObject runs before the value copy; Copy() and Copy<T>() bind here because they
      // pass the concrete type.
      InitializeObject( existingobject );
      Copy( ( IEslBranch )existingobject );
    }

    public virtual EslBranch Copy()
    {
      var newobject = new EslBranch();
      newobject.Copy( this );
      return newobject;
    }

    public virtual T Copy<T>()
      where T : EslBranch, new()
    {
      var newobject = new T();
      newobject.Copy( this );
      return newobject;
    }

    #region Serialization

    private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
    {
      return new System.Xml.Serialization.XmlSerializer( typeof( EslBranch ) );
    }

    #endregion
    #region IPersistentObject Interface

    public override void CopyDataFrom( PersistentObject existing )
    {
      // The cast throws InvalidCastException for a non-null object that does not implement
      // IEslBranch; null reaches Copy and returns early.
      this.Copy( ( IEslBranch )existing );
    }

    public override PersistentLib.PersistentObject GetCopy()
    {
      var newobject = new EslBranch();
      newobject.InitializeObject( this );
      // This binds to the EslBranch overload, so InitializeObject runs a second time before the
      // values are copied.
      newobject.Copy( this );
      return newobject;
    }

    public override bool IsEqual( PersistentObject copy )
    {
      // Null yields false through the interface overload, and a mismatched type throws at the
      // cast.
      return this.IsEqual( ( IEslBranch )copy );
    }
    #endregion
  }

  /// <summary>
  /// The base class for EslBranch objects.
  /// </summary>
  public class EslBranch_Base : BaseTable, IEslBranch
  {
    #region Properties

    public enum Fields
    {
      _CompanyID,
      _BranchID,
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

    // _BranchID : BranchID
    protected Nullable<Guid> _p_branchid;
    public virtual Nullable<Guid> _BranchID
    {
      get { return _p_branchid; }
      set
      {
        SendPropertyChanging("_BranchID", value);
        _p_branchid = value;
        SendPropertyChanged("_BranchID");
      }
    }

    #endregion Properties

    #region Copy Methods

    /// <summary>
    /// Silent field copy, the same as in the persistent class.
    /// </summary>
    protected virtual void InternalCopy(EslBranch_Base existingobject)
    {
      if (existingobject == null) return;

      _p_companyid = existingobject._p_companyid;
      _p_branchid = existingobject._p_branchid;
    }

    public virtual void Copy(IEslBranch existingobject)
    {
      if (existingobject == null) return;

      _CompanyID = existingobject._CompanyID;
      _BranchID = existingobject._BranchID;
    }

    public virtual bool IsEqual(IEslBranch existingobject)
    {
      if (existingobject == null) return false;


      // Returns false at the first differing value, with two nulls counting as equal.
      if ( _CompanyID != existingobject._CompanyID ) return false;


      if ( _BranchID != existingobject._BranchID ) return false;

      return true;
    }

    #endregion Copy Methods
  }
}

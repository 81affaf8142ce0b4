/*
 * Extends the CompanyParams record with four extra string properties and static query helpers over
 * the CompanyParams table, whose rows are name/value pairs tied to a CompanyID. Each finder builds
 * a blank instance and gives it the ISqlFactory and the search values. It then hands SelectList or
 * SelectSingleRow a SQL string, one of the BuildParams_ methods to turn those fields into
 * parameters, and ReadReader_ALL to fill each result by column position. Update and Delete address
 * a row through the pk clause on Name and Value, raising events before and after the base call.
 */
using System;
using System.Web;
using System.Data;
using System.Collections.Generic;
using System.Net.Mail;
using PersistentLib;

namespace BririLor
{
	 [Serializable]
     public class CompanyParams_Ex : CompanyParams
	 {
	  /// <summary>
	  /// Backing field for _NameEslSolumID. The four extra properties hold the two name/value pairs
	  /// that EslSolumLogin searches for and are not among the columns that SelectAll lists.
	  /// </summary>
	  protected string _p_nameeslsolumid;
      public virtual string _NameEslSolumID
     {
        get { return _p_nameeslsolumid; }
        // Raises the changing notification with the incoming value before storing it and the
        // changed notification after storing it; the other three extra properties follow the same
        // pattern.
        set { SendPropertyChanging("_NameEslSolumID", value); _p_nameeslsolumid = value; SendPropertyChanged("_NameEslSolumID"); }
     }
  protected string _p_valueeslsolumid;
      public virtual string _ValueEslSolumID
     {
        get { return _p_valueeslsolumid; }
        set { SendPropertyChanging("_ValueEslSolumID", value); _p_valueeslsolumid = value; SendPropertyChanged("_ValueEslSolumID"); }
     }
  protected string _p_nameeslsolumpass;
      public virtual string _NameEslSolumPass
     {
        get { return _p_nameeslsolumpass; }
        set { SendPropertyChanging("_NameEslSolumPass", value); _p_nameeslsolumpass = value; SendPropertyChanged("_NameEslSolumPass"); }
     }
  protected string _p_valueeslsolumpass;
      public virtual string _ValueEslSolumPass
     {
        get { return _p_valueeslsolumpass; }
        set { SendPropertyChanging("_ValueEslSolumPass", value); _p_valueeslsolumpass = value; SendPropertyChanged("_ValueEslSolumPass"); }
     }
  /// <summary>
  /// These are raised by Update and Delete below, one before and one after the base call. Each is
  /// checked for null first, so a record with no subscribers skips them.
  /// </summary>
  public event UpdateNotification On_Updating;
  public event UpdateNotification On_Updated;
  public event UpdateNotification On_Deleting;
  public event UpdateNotification On_Deleted;

        /// <summary>
        /// Does nothing, since the all-rows query has no placeholders to fill; this matches the
        /// empty list from BuildParams_.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

  /// <summary>
  /// Names the four base columns in a fixed order, which ReadReader_ALL relies on when it reads
  /// fields 0 to 3 by position.
  /// </summary>
  private static string SelectAll = "Select CompanyParams.Name, CompanyParams.Value, CompanyParams.CompanyID, CompanyParams.Type from CompanyParams ";
  /// <summary>
  /// Returns every CompanyParams row. The blank item only carries the factory, and BuildParams_
  /// contributes no parameters.
  /// </summary>
  public static List<CompanyParams_Ex> FindAll(ISqlFactory sf)
  {
    CompanyParams_Ex item = new CompanyParams_Ex();
    item.SqlFactory = sf;
    List<CompanyParams_Ex> theList =  item.SelectList<CompanyParams_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
    return theList;
  }

  // parses all columns
  private static void ParseRow_ALL(PersistentObject item, DataRow row)
  {
    ((CompanyParams_Ex)item)._Name = (string)GetRowValue(row, 0);
    ((CompanyParams_Ex)item)._Value = (string)GetRowValue(row, 1);
    ((CompanyParams_Ex)item)._CompanyID = (Nullable<Guid>)GetRowValue(row, 2);
    ((CompanyParams_Ex)item)._Type = (Nullable<byte>)GetRowValue(row, 3);
  }

  // reads all columns
  private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
  {
    ((CompanyParams_Ex)item)._Name = (string)reader.GetField(0);
    ((CompanyParams_Ex)item)._Value = (string)reader.GetField(1);
    ((CompanyParams_Ex)item)._CompanyID = (Nullable<Guid>)reader.GetField(2);
    ((CompanyParams_Ex)item)._Type = (Nullable<Byte>)reader.GetField(3);
  }
    public virtual void UpdateParams__Name_Value(SqlParamDictionary paramlist)
    {
    SetParameterValue(paramlist, "@Name", _Name); SetParameterValue(paramlist, "@Value", _Value);
    }

 private static string SelectBy_Name_Value = "Select CompanyParams.Name, CompanyParams.Value, CompanyParams.CompanyID, CompanyParams.Type from CompanyParams where Name = @Name  and Value = @Value ";
  public static CompanyParams_Ex Find(ISqlFactory sf, string name, string value)
  {
    CompanyParams_Ex item = new CompanyParams_Ex();
    item.SqlFactory = sf;
    item._Name = name;
    item._Value = value;
    CompanyParams_Ex obj =  item.SelectSingleRow<CompanyParams_Ex>(SelectBy_Name_Value, item.BuildParams__Name_Value, ReadReader_ALL);
    return obj;
  }

    public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
    {
    SetParameterValue(paramlist, "@CompanyID", _CompanyID);
    }

  /// <summary>
  /// Unlike SelectAll this uses *, so the positions that ReadReader_ALL reads come from the table's
  /// own column order.
  /// </summary>
  private static string SelectBy_CompanyID = "Select * From CompanyParams Where CompanyID=@CompanyID";
  /// <summary>
  /// Returns all parameter rows for one company. The Guid is placed on _CompanyID so
  /// BuildParams__CompanyID sends it as a UniqueIdentifier.
  /// </summary>
  public static List<CompanyParams_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
  {
    CompanyParams_Ex item = new CompanyParams_Ex();
    item.SqlFactory = sf;
    item._CompanyID = companyid;
    List<CompanyParams_Ex> theList =  item.SelectList<CompanyParams_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
    return theList;
  }

    public virtual void UpdateParams__NameEslSolumID_ValueEslSolumID_NameEslSolumPass_ValueEslSolumPass(SqlParamDictionary paramlist)
    {
    SetParameterValue(paramlist, "@NameEslSolumID", _NameEslSolumID); SetParameterValue(paramlist, "@ValueEslSolumID", _ValueEslSolumID); SetParameterValue(paramlist, "@NameEslSolumPass", _NameEslSolumPass); SetParameterValue(paramlist, "@ValueEslSolumPass", _ValueEslSolumPass);
    }

  /// <summary>
  /// Matches any row equal to either name/value pair, so hits on the ID pair and on the pass pair
  /// come back as separate rows. For example, one matching pair gives one row and both give two.
  /// </summary>
  private static string SelectBy_NameEslSolumID_ValueEslSolumID_NameEslSolumPass_ValueEslSolumPass = "SELECT * FROM CompanyParams WHERE (Name=@NameEslSolumID and Value=@ValueEslSolumID) OR (Name=@NameEslSolumPass and Value=@ValueEslSolumPass)";
  /// <summary>
  /// Runs that OR query with the four strings bound as NVarChar parameters and returns the matching
  /// rows, which may be an empty list.
  /// </summary>
  public static List<CompanyParams_Ex> EslSolumLogin(ISqlFactory sf, string nameeslsolumid, string valueeslsolumid, string nameeslsolumpass, string valueeslsolumpass)
  {
    CompanyParams_Ex item = new CompanyParams_Ex();
    item.SqlFactory = sf;
    item._NameEslSolumID = nameeslsolumid;
    item._ValueEslSolumID = valueeslsolumid;
    item._NameEslSolumPass = nameeslsolumpass;
    item._ValueEslSolumPass = valueeslsolumpass;
    List<CompanyParams_Ex> theList =  item.SelectList<CompanyParams_Ex>(SelectBy_NameEslSolumID_ValueEslSolumID_NameEslSolumPass_ValueEslSolumPass, item.BuildParams__NameEslSolumID_ValueEslSolumID_NameEslSolumPass_ValueEslSolumPass, ReadReader_ALL);
    // ReadReader_ALL fills only Name, Value, CompanyID and Type, so the four search strings are
    // written onto every returned item to keep them with the results.
    foreach(CompanyParams_Ex theItem in theList)
    {
    theItem._NameEslSolumID = nameeslsolumid;
    theItem._ValueEslSolumID = valueeslsolumid;
    theItem._NameEslSolumPass = nameeslsolumpass;
    theItem._ValueEslSolumPass = valueeslsolumpass;
    }
    return theList;
  }

  /// <summary>
  /// Where clause that Update and Delete use to address a row: the record is keyed by its Name and
  /// Value together, not by CompanyID.
  /// </summary>
  private static string pk = "Name = @Name  and Value = @Value ";

        /// <summary>
        /// Calls the base first so its parameters exist, then adds four NVarChar parameters whose
        /// SourceColumn names tie them to the extra properties. UpdateDataParameters later fills
        /// their values.
        /// </summary>
        public override void BuildDataParams()
        {
        base.BuildDataParams();
        IDbDataParameter param_NameEslSolumID = SqlFactory.CreateParam("@NameEslSolumID", SqlDbType.NVarChar); param_NameEslSolumID.SourceColumn = "NameEslSolumID"; DataParams.Add("@NameEslSolumID", param_NameEslSolumID);
        IDbDataParameter param_ValueEslSolumID = SqlFactory.CreateParam("@ValueEslSolumID", SqlDbType.NVarChar); param_ValueEslSolumID.SourceColumn = "ValueEslSolumID"; DataParams.Add("@ValueEslSolumID", param_ValueEslSolumID);
        IDbDataParameter param_NameEslSolumPass = SqlFactory.CreateParam("@NameEslSolumPass", SqlDbType.NVarChar); param_NameEslSolumPass.SourceColumn = "NameEslSolumPass"; DataParams.Add("@NameEslSolumPass", param_NameEslSolumPass);
        IDbDataParameter param_ValueEslSolumPass = SqlFactory.CreateParam("@ValueEslSolumPass", SqlDbType.NVarChar); param_ValueEslSolumPass.SourceColumn = "ValueEslSolumPass"; DataParams.Add("@ValueEslSolumPass", param_ValueEslSolumPass);
        }
        
        /// <summary>
        /// Base values go first, then the four extra properties are written into the parameters
        /// that BuildDataParams registered under the same names.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
        base.UpdateDataParameters(paramlist);
        SetParameterValue(paramlist, "@NameEslSolumID", _NameEslSolumID); SetParameterValue(paramlist, "@ValueEslSolumID", _ValueEslSolumID); SetParameterValue(paramlist, "@NameEslSolumPass", _NameEslSolumPass); SetParameterValue(paramlist, "@ValueEslSolumPass", _ValueEslSolumPass);
        }
        
        /// <summary>
        /// Reads the extra fields by column name rather than by position, after the base has filled
        /// its own columns from the row.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
        base.ParseRow(row);
        _NameEslSolumID = (string)GetRowValue( row, "NameEslSolumID");
        _ValueEslSolumID = (string)GetRowValue( row, "ValueEslSolumID");
        _NameEslSolumPass = (string)GetRowValue( row, "NameEslSolumPass");
        _ValueEslSolumPass = (string)GetRowValue( row, "ValueEslSolumPass");
        }
        
        /// <summary>
        /// Reader counterpart of ParseRow. It looks fields up by upper-case names and writes onto
        /// the passed item rather than onto this instance.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
        base.ReadReader(item, reader);
        ((CompanyParams_Ex)item)._NameEslSolumID = (string)reader.GetField("NAMEESLSOLUMID");
        ((CompanyParams_Ex)item)._ValueEslSolumID = (string)reader.GetField("VALUEESLSOLUMID");
        ((CompanyParams_Ex)item)._NameEslSolumPass = (string)reader.GetField("NAMEESLSOLUMPASS");
        ((CompanyParams_Ex)item)._ValueEslSolumPass = (string)reader.GetField("VALUEESLSOLUMPASS");
        }
        
        /// <summary>
        /// Fires On_Updating, runs the base Update with a null first argument and the pk clause,
        /// fires On_Updated, and returns the base result unchanged. An exception from the base call
        /// skips On_Updated.
        /// </summary>
        public override Int32 Update()
        {
        if (this.On_Updating != null)
	    {
            this.On_Updating();
	    }
         Int32 retVal = Update(null, pk);
        if (this.On_Updated != null)
	    {
            this.On_Updated();
	    }
        return retVal;
        }
        
        /// <summary>
        /// Same sequence as Update around the base Delete keyed by pk, so On_Deleted is raised only
        /// once Delete has returned.
        /// </summary>
        public override Int32 Delete()
        {
        if (this.On_Deleting != null)
	    {
            this.On_Deleting();
	    }
        Int32 retVal = Delete(pk);
        if (this.On_Deleted != null)
	    {
            this.On_Deleted();
	    }
        return retVal;
        }
        
        /// <summary>
        /// Empty list for SelectAll, which has no placeholders.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        return paramlist;
        }
        
        public virtual List<IDbDataParameter> BuildParams__Name_Value()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar); SetParameterValue(param_Name, _Name); paramlist.Add(param_Name);
        IDbDataParameter param_Value = SqlFactory.CreateParam("@Value", SqlDbType.NVarChar); SetParameterValue(param_Value, _Value); paramlist.Add(param_Value);
        return paramlist;
        }
        
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier); SetParameterValue(param_CompanyID, _CompanyID); paramlist.Add(param_CompanyID);
        return paramlist;
        }
        
        /// <summary>
        /// Four NVarChar parameters in the order the OR query names them, read from the properties
        /// EslSolumLogin has just assigned.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__NameEslSolumID_ValueEslSolumID_NameEslSolumPass_ValueEslSolumPass()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param_NameEslSolumID = SqlFactory.CreateParam("@NameEslSolumID", SqlDbType.NVarChar); SetParameterValue(param_NameEslSolumID, _NameEslSolumID); paramlist.Add(param_NameEslSolumID);
        IDbDataParameter param_ValueEslSolumID = SqlFactory.CreateParam("@ValueEslSolumID", SqlDbType.NVarChar); SetParameterValue(param_ValueEslSolumID, _ValueEslSolumID); paramlist.Add(param_ValueEslSolumID);
        IDbDataParameter param_NameEslSolumPass = SqlFactory.CreateParam("@NameEslSolumPass", SqlDbType.NVarChar); SetParameterValue(param_NameEslSolumPass, _NameEslSolumPass); paramlist.Add(param_NameEslSolumPass);
        IDbDataParameter param_ValueEslSolumPass = SqlFactory.CreateParam("@ValueEslSolumPass", SqlDbType.NVarChar); SetParameterValue(param_ValueEslSolumPass, _ValueEslSolumPass); paramlist.Add(param_ValueEslSolumPass);
        return paramlist;
        }
	}
}

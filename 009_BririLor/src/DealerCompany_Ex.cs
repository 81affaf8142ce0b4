/*
 * Extends DealerCompany, which links a CompanyID to a DealerID, with a row identity, lookups by
 * company, and Update and Delete methods that raise events. Each finder puts its search values on
 * a blank item that carries the ISqlFactory. It then gives the base selection method a SQL string,
 * BuildParams__CompanyID or BuildParams_ for the parameters, and ReadReader_ALL to fill both Guid
 * fields by position. CompanyID is the key for RowID, the lookups and the pk clause.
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
     public class DealerCompany_Ex : DealerCompany
	 {
  /// <summary>
  /// The row identity is _CompanyID, the same column that pk matches on.
  /// </summary>
  public override object RowID { get { return _CompanyID; } }
  public event UpdateNotification On_Updating;
  public event UpdateNotification On_Updated;
  public event UpdateNotification On_Deleting;
  public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

  private static string SelectAll = "Select DealerCompany.CompanyID, DealerCompany.DealerID from DealerCompany ";
  public static List<DealerCompany_Ex> FindAll(ISqlFactory sf)
  {
    DealerCompany_Ex item = new DealerCompany_Ex();
    item.SqlFactory = sf;
    List<DealerCompany_Ex> theList =  item.SelectList<DealerCompany_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
    return theList;
  }

  // parses all columns
  private static void ParseRow_ALL(PersistentObject item, DataRow row)
  {
    ((DealerCompany_Ex)item)._CompanyID = (Nullable<Guid>)GetRowValue(row, 0);
    ((DealerCompany_Ex)item)._DealerID = (Nullable<Guid>)GetRowValue(row, 1);
  }

  // reads all columns
  private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
  {
    ((DealerCompany_Ex)item)._CompanyID = (Nullable<Guid>)reader.GetField(0);
    ((DealerCompany_Ex)item)._DealerID = (Nullable<Guid>)reader.GetField(1);
  }
    public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
    {
    SetParameterValue(paramlist, "@CompanyID", _CompanyID);
    }

 private static string SelectBy_CompanyID = "Select DealerCompany.CompanyID, DealerCompany.DealerID from DealerCompany where CompanyID = @CompanyID ";
  public static DealerCompany_Ex Find(ISqlFactory sf, Guid companyid)
  {
    DealerCompany_Ex item = new DealerCompany_Ex();
    item.SqlFactory = sf;
    item._CompanyID = companyid;
    DealerCompany_Ex obj =  item.SelectSingleRow<DealerCompany_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
    return obj;
  }

  /// <summary>
  /// Same filter as SelectBy_CompanyID, but DealerCompany.* lets the table decide the column order
  /// that ReadReader_ALL reads by position.
  /// </summary>
  private static string SelectBy_CompanyID2 = "SELECT DealerCompany.* FROM DealerCompany WHERE CompanyID=@CompanyID";
  /// <summary>
  /// Follows the same steps as Find with the * query; both bind the company through
  /// BuildParams__CompanyID.
  /// </summary>
  public static DealerCompany_Ex FindByCompany(ISqlFactory sf, Guid companyid)
  {
    DealerCompany_Ex item = new DealerCompany_Ex();
    item.SqlFactory = sf;
    item._CompanyID = companyid;
    DealerCompany_Ex obj =  item.SelectSingleRow<DealerCompany_Ex>(SelectBy_CompanyID2, item.BuildParams__CompanyID, ReadReader_ALL);
    return obj;
  }

  /// <summary>
  /// Where clause that Update and Delete use; it targets the row whose CompanyID equals this
  /// item's.
  /// </summary>
  private static string pk = "CompanyID = @CompanyID ";

        /// <summary>
        /// Raises On_Updating, runs the base Update on pk, raises On_Updated and returns the base
        /// result.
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
        /// Same pattern for deletion: it raises On_Deleting, runs the base Delete on pk, then
        /// raises On_Deleted.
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
        
        public virtual List<IDbDataParameter> BuildParams_()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        return paramlist;
        }
        
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier); SetParameterValue(param_CompanyID, _CompanyID); paramlist.Add(param_CompanyID);
        return paramlist;
        }
	}
}

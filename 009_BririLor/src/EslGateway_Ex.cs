/*
 * Maps EslGateway rows onto EslGateway_Ex objects, using the table's CompanyID column rather than
 * its ID column as the key. RowID, Find, the parameter builders and the pk clause all use
 * CompanyID, so lookups and saves select rows by company. Both finders build a temporary instance
 * holding the factory and key, then let the base class run the query with ReadReader_ALL as the
 * row mapper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PersistentLib;
using System.Data.SqlClient;

namespace BririLor {
  [Serializable]
  public class EslGateway_Ex : EslGateway {
    
    /// <summary>
    /// Returns CompanyID, the same column that pk and Find use.
    /// </summary>
    public override object RowID {
      get {
        return _CompanyID;
      }
    }
    public event UpdateNotification On_Updating;
    public event UpdateNotification On_Updated;
    public event UpdateNotification On_Deleting;
    public event UpdateNotification On_Deleted;
    
    public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
    
    /// <summary>
    /// Ordinals are ID 0, GatewayID 1, BranchID 2, CompanyID 3 and JsonDetails 4, as read by both
    /// mapping methods.
    /// </summary>
    private static string SelectAll = "Select EslGateway.ID, EslGateway.GatewayID, EslGateway.BranchID, EslGateway.CompanyID, EslGateway.JsonDetails from EslGateway ";
    public static List<EslGateway_Ex> FindAll(ISqlFactory sf)
    {
        EslGateway_Ex temp = new EslGateway_Ex();
        temp.SqlFactory = sf;
        List<EslGateway_Ex> result = temp.SelectList<EslGateway_Ex>(SelectAll, new ParamsBuilder(temp.BuildParams_), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    
    private static void ParseRow_ALL(PersistentObject item, DataRow row) {
      ((EslGateway_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, (int)0);
      ((EslGateway_Ex)item)._GatewayID = (Int32?)PersistentObject.GetRowValue(row, (int)1);
      ((EslGateway_Ex)item)._BranchID = (Guid?)PersistentObject.GetRowValue(row, (int)2);
      ((EslGateway_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, (int)3);
      ((EslGateway_Ex)item)._JsonDetails = (string)PersistentObject.GetRowValue(row, (int)4);
    }
    
    /// <summary>
    /// JsonDetails is copied as a plain string; nothing here parses it.
    /// </summary>
    private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
      ((EslGateway_Ex)item)._ID = (Guid?)reader.GetField((int)0);
      ((EslGateway_Ex)item)._GatewayID = (Int32?)reader.GetField((int)1);
      ((EslGateway_Ex)item)._BranchID = (Guid?)reader.GetField((int)2);
      ((EslGateway_Ex)item)._CompanyID = (Guid?)reader.GetField((int)3);
      ((EslGateway_Ex)item)._JsonDetails = (string)reader.GetField((int)4);
    }

    
    public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist) {
      SetParameterValue(paramlist, "@CompanyID", _CompanyID);
    }
    private static string SelectBy_CompanyID = "Select EslGateway.ID, EslGateway.GatewayID, EslGateway.BranchID, EslGateway.CompanyID, EslGateway.JsonDetails from EslGateway where CompanyID = @CompanyID ";
    public static EslGateway_Ex Find(ISqlFactory sf, Guid companyid)
    {
        EslGateway_Ex temp = new EslGateway_Ex();
        temp.SqlFactory = sf;
        temp._CompanyID = companyid;
        EslGateway_Ex result = temp.SelectSingleRow<EslGateway_Ex>(SelectBy_CompanyID, new ParamsBuilder(temp.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    

    public virtual List<IDbDataParameter> BuildParams_() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      return paramlist;
    }
    public virtual List<IDbDataParameter> BuildParams__CompanyID() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      IDbDataParameter temp = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
      PersistentObject.SetParameterValue(temp, _CompanyID);
      paramlist.Add(temp);
      return paramlist;
    }
    static string pk = "CompanyID = @CompanyID ";
    /// <summary>
    /// Raises On_Updating, runs the base Update with pk, then raises On_Updated; Delete below uses
    /// the same bracket.
    /// </summary>
    public override int Update() {
      if (On_Updating != null) {
        On_Updating();
      }
      int result = Update(null, pk);
      if (On_Updated != null) {
        On_Updated();
      }
      return result;
    }
    public override int Delete() {
      if (On_Deleting != null) {
        On_Deleting();
      }
      int result = Delete(pk);
      if (On_Deleted != null) {
        On_Deleted();
      }
      return result;
    }
  }
}

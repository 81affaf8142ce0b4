/*
 * Maps EslLabel rows onto EslLabel_Ex objects keyed by three columns together: BranchID, LableID
 * and ProductID. Find loads one label by that full key, while FindByBranch fills only BranchID and
 * returns every label of a branch through the list query. Each finder stores its key values on a
 * temporary instance so the matching BuildParams method can turn them into parameters, and
 * ReadReader_ALL maps the resulting rows. Update and Delete pass the three-part pk clause to the
 * base class, bracketed by before and after events. The class does not override RowID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PersistentLib;
using System.Data.SqlClient;

namespace BririLor {
  [Serializable]
  public class EslLabel_Ex : EslLabel {
    
    public event UpdateNotification On_Updating;
    public event UpdateNotification On_Updated;
    public event UpdateNotification On_Deleting;
    public event UpdateNotification On_Deleted;
    
    public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
    
    /// <summary>
    /// Ordinals are BranchID 0, LableID 1, ProductID 2, ProductCode 3, EslGatewayID 4, JsonDetails
    /// 5 and CompanyID 6, with the key columns first.
    /// </summary>
    private static string SelectAll = "Select EslLabel.BranchID, EslLabel.LableID, EslLabel.ProductID, EslLabel.ProductCode, EslLabel.EslGatewayID, EslLabel.JsonDetails, EslLabel.CompanyID from EslLabel ";
    public static List<EslLabel_Ex> FindAll(ISqlFactory sf)
    {
        EslLabel_Ex temp = new EslLabel_Ex();
        temp.SqlFactory = sf;
        List<EslLabel_Ex> result = temp.SelectList<EslLabel_Ex>(SelectAll, new ParamsBuilder(temp.BuildParams_), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    
    private static void ParseRow_ALL(PersistentObject item, DataRow row) {
      ((EslLabel_Ex)item)._BranchID = (Guid?)PersistentObject.GetRowValue(row, (int)0);
      ((EslLabel_Ex)item)._LableID = (string)PersistentObject.GetRowValue(row, (int)1);
      ((EslLabel_Ex)item)._ProductID = (string)PersistentObject.GetRowValue(row, (int)2);
      ((EslLabel_Ex)item)._ProductCode = (string)PersistentObject.GetRowValue(row, (int)3);
      ((EslLabel_Ex)item)._EslGatewayID = (Guid?)PersistentObject.GetRowValue(row, (int)4);
      ((EslLabel_Ex)item)._JsonDetails = (string)PersistentObject.GetRowValue(row, (int)5);
      ((EslLabel_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, (int)6);
    }
    
    /// <summary>
    /// Copies columns by position. LableID, ProductID, ProductCode and JsonDetails are strings and
    /// the rest are Guids, matching the parameter types NVarChar and UniqueIdentifier.
    /// </summary>
    private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
      ((EslLabel_Ex)item)._BranchID = (Guid?)reader.GetField((int)0);
      ((EslLabel_Ex)item)._LableID = (string)reader.GetField((int)1);
      ((EslLabel_Ex)item)._ProductID = (string)reader.GetField((int)2);
      ((EslLabel_Ex)item)._ProductCode = (string)reader.GetField((int)3);
      ((EslLabel_Ex)item)._EslGatewayID = (Guid?)reader.GetField((int)4);
      ((EslLabel_Ex)item)._JsonDetails = (string)reader.GetField((int)5);
      ((EslLabel_Ex)item)._CompanyID = (Guid?)reader.GetField((int)6);
    }

    
    /// <summary>
    /// Puts all three key values into the dictionary under the names used in pk.
    /// </summary>
    public virtual void UpdateParams__BranchID_LableID_ProductID(SqlParamDictionary paramlist) {
      SetParameterValue(paramlist, "@BranchID", _BranchID);
      SetParameterValue(paramlist, "@LableID", _LableID);
      SetParameterValue(paramlist, "@ProductID", _ProductID);
    }
    private static string SelectBy_BranchID_LableID_ProductID = "Select EslLabel.BranchID, EslLabel.LableID, EslLabel.ProductID, EslLabel.ProductCode, EslLabel.EslGatewayID, EslLabel.JsonDetails, EslLabel.CompanyID from EslLabel where BranchID = @BranchID  and LableID = @LableID  and ProductID = @ProductID ";
    public static EslLabel_Ex Find(ISqlFactory sf, Guid branchid, string lableid, string productid)
    {
        EslLabel_Ex temp = new EslLabel_Ex();
        temp.SqlFactory = sf;
        temp._BranchID = branchid;
        temp._LableID = lableid;
        temp._ProductID = productid;
        EslLabel_Ex result = temp.SelectSingleRow<EslLabel_Ex>(SelectBy_BranchID_LableID_ProductID, new ParamsBuilder(temp.BuildParams__BranchID_LableID_ProductID), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    
    public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist) {
      SetParameterValue(paramlist, "@BranchID", _BranchID);
    }
    /// <summary>
    /// The explicit column list keeps the order that ReadReader_ALL reads at fixed ordinals 0 to 6,
    /// matching SelectAll.
    /// </summary>
    private static string SelectBy_BranchID = "Select EslLabel.BranchID, EslLabel.LableID, EslLabel.ProductID, EslLabel.ProductCode, EslLabel.EslGatewayID, EslLabel.JsonDetails, EslLabel.CompanyID from EslLabel where BranchID = @BranchID ";
    /// <summary>
    /// Unlike Find, this returns a list, because BranchID alone is only part of the key and can
    /// match many labels. Only _BranchID is set on the temporary instance.
    /// </summary>
    public static List<EslLabel_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
    {
        EslLabel_Ex temp = new EslLabel_Ex();
        temp.SqlFactory = sf;
        temp._BranchID = branchid;
        List<EslLabel_Ex> result = temp.SelectList<EslLabel_Ex>(SelectBy_BranchID, new ParamsBuilder(temp.BuildParams__BranchID), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    

    public virtual List<IDbDataParameter> BuildParams_() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      return paramlist;
    }
    /// <summary>
    /// Builds the three parameters in the order they appear in the WHERE clause, reusing one local
    /// for each created parameter; string keys are sent as NVarChar.
    /// </summary>
    public virtual List<IDbDataParameter> BuildParams__BranchID_LableID_ProductID() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      IDbDataParameter temp;
      temp = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
      PersistentObject.SetParameterValue(temp, _BranchID);
      paramlist.Add(temp);
      temp = SqlFactory.CreateParam("@LableID", SqlDbType.NVarChar);
      PersistentObject.SetParameterValue(temp, _LableID);
      paramlist.Add(temp);
      temp = SqlFactory.CreateParam("@ProductID", SqlDbType.NVarChar);
      PersistentObject.SetParameterValue(temp, _ProductID);
      paramlist.Add(temp);
      return paramlist;
    }
    public virtual List<IDbDataParameter> BuildParams__BranchID() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      IDbDataParameter temp = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
      PersistentObject.SetParameterValue(temp, _BranchID);
      paramlist.Add(temp);
      return paramlist;
    }
    /// <summary>
    /// Each update or delete matches the row on all three key columns at once.
    /// </summary>
    static string pk = "BranchID = @BranchID  and LableID = @LableID  and ProductID = @ProductID ";
    /// <summary>
    /// On_Updating fires before the base Update with pk and On_Updated after it returns; Delete
    /// below follows the same order.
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

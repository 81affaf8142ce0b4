/*
 * Maps the two-column DeviceStateReason table, a byte ID and a Description, onto
 * DeviceStateReason_Ex objects. FindAll and Find build a temporary instance carrying the factory
 * and key, then pass the base class a query, a parameter builder and the ReadReader_ALL mapper.
 * Update and Delete wrap the base save calls with before and after events and match rows on the pk
 * clause.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PersistentLib;
using System.Data.SqlClient;

namespace BririLor {
  [Serializable]
  public class DeviceStateReason_Ex : DeviceStateReason {
    
    public override object RowID {
      get {
        return _ID;
      }
    }
    public event UpdateNotification On_Updating;
    public event UpdateNotification On_Updated;
    public event UpdateNotification On_Deleting;
    public event UpdateNotification On_Deleted;
    
    public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
    
    /// <summary>
    /// ID is ordinal 0 and Description is ordinal 1 in both mapping methods.
    /// </summary>
    private static string SelectAll = "Select DeviceStateReason.ID, DeviceStateReason.Description from DeviceStateReason ";
    public static List<DeviceStateReason_Ex> FindAll(ISqlFactory sf)
    {
        DeviceStateReason_Ex temp = new DeviceStateReason_Ex();
        temp.SqlFactory = sf;
        List<DeviceStateReason_Ex> result = temp.SelectList<DeviceStateReason_Ex>(SelectAll, new ParamsBuilder(temp.BuildParams_), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    
    private static void ParseRow_ALL(PersistentObject item, DataRow row) {
      ((DeviceStateReason_Ex)item)._ID = (byte?)PersistentObject.GetRowValue(row, (int)0);
      ((DeviceStateReason_Ex)item)._Description = (string)PersistentObject.GetRowValue(row, (int)1);
    }
    
    /// <summary>
    /// Ordinal 0 is cast to byte?, so the column must hold a byte, matching the TinyInt parameter
    /// type in BuildParams__ID.
    /// </summary>
    private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
      ((DeviceStateReason_Ex)item)._ID = (byte?)reader.GetField((int)0);
      ((DeviceStateReason_Ex)item)._Description = (string)reader.GetField((int)1);
    }

    
    public virtual void UpdateParams__ID(SqlParamDictionary paramlist) {
      SetParameterValue(paramlist, "@ID", _ID);
    }
    private static string SelectBy_ID = "Select DeviceStateReason.ID, DeviceStateReason.Description from DeviceStateReason where ID = @ID ";
    public static DeviceStateReason_Ex Find(ISqlFactory sf, byte id)
    {
        DeviceStateReason_Ex temp = new DeviceStateReason_Ex();
        temp.SqlFactory = sf;
        temp._ID = id;
        DeviceStateReason_Ex result = temp.SelectSingleRow<DeviceStateReason_Ex>(SelectBy_ID, new ParamsBuilder(temp.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    

    public virtual List<IDbDataParameter> BuildParams_() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      return paramlist;
    }
    public virtual List<IDbDataParameter> BuildParams__ID() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      // TinyInt matches the byte type of _ID.
      IDbDataParameter temp = SqlFactory.CreateParam("@ID", SqlDbType.TinyInt);
      PersistentObject.SetParameterValue(temp, _ID);
      paramlist.Add(temp);
      return paramlist;
    }
    static string pk = "ID = @ID ";
    /// <summary>
    /// The before and after events fire only when subscribed. If the base Update throws, On_Updated
    /// is not raised.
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

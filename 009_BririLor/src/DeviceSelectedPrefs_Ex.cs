/*
 * Maps rows of the DeviceSelectedPrefs table onto DeviceSelectedPrefs_Ex objects and back, with
 * lookup, list loading and event hooks around saving. FindAll and Find each build a temporary
 * instance, give it the SQL factory and any key value, and pass the base class a query string, a
 * parameter builder bound to that instance and the static ReadReader_ALL mapper. Update and Delete
 * pass the base class the shared pk clause, which uses the same @ID name that BuildParams__ID and
 * UpdateParams__ID produce. The 21 selected columns and the ordinals 0 to 20 in both mapping
 * methods must stay in the same order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PersistentLib;
using System.Data.SqlClient;

namespace BririLor {
  [Serializable]
  public class DeviceSelectedPrefs_Ex : DeviceSelectedPrefs {
    
    /// <summary>
    /// Identifies the row by its ID column, the same column the pk clause and Find match on.
    /// </summary>
    public override object RowID {
      get {
        return _ID;
      }
    }
    /// <summary>
    /// Instance events: Update raises On_Updating before the save and On_Updated after it returns,
    /// so a save that throws skips the second event. Delete follows the same pattern with its own
    /// pair.
    /// </summary>
    public event UpdateNotification On_Updating;
    public event UpdateNotification On_Updated;
    public event UpdateNotification On_Deleting;
    public event UpdateNotification On_Deleted;
    
    /// <summary>
    /// No-key counterpart of UpdateParams__ID; it adds nothing to the dictionary.
    /// </summary>
    public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
    
    /// <summary>
    /// Column order here fixes the ordinals used by ReadReader_ALL and ParseRow_ALL: ID is 0,
    /// BranchID 1 and DeviceID 2, followed by the eighteen Boolean settings from Portrait at 3 to
    /// FullDeviceLock at 20.
    /// </summary>
    private static string SelectAll = "Select DeviceSelectedPrefs.ID, DeviceSelectedPrefs.BranchID, DeviceSelectedPrefs.DeviceID, DeviceSelectedPrefs.Portrait, DeviceSelectedPrefs.Landscape, DeviceSelectedPrefs.AutoRotate, DeviceSelectedPrefs.StretchImages, DeviceSelectedPrefs.WiFiAutoConnect, DeviceSelectedPrefs.ChargerAlarm, DeviceSelectedPrefs.EarphonesAlarm, DeviceSelectedPrefs.AutoHideButtons, DeviceSelectedPrefs.AutoHideButtonsOnVideo, DeviceSelectedPrefs.HideVideoControls, DeviceSelectedPrefs.BlockSettings, DeviceSelectedPrefs.BlockCamera, DeviceSelectedPrefs.BlockPlayStore, DeviceSelectedPrefs.BlockBrowsers, DeviceSelectedPrefs.SimCardAlarm, DeviceSelectedPrefs.EnableStoreHours, DeviceSelectedPrefs.TextureViewVideo, DeviceSelectedPrefs.FullDeviceLock from DeviceSelectedPrefs ";
    public static List<DeviceSelectedPrefs_Ex> FindAll(ISqlFactory sf)
    {
        // The temporary instance carries the factory into the base query call, and because the
        // query has no WHERE clause, BuildParams_ supplies an empty parameter list.
        DeviceSelectedPrefs_Ex temp = new DeviceSelectedPrefs_Ex();
        temp.SqlFactory = sf;
        List<DeviceSelectedPrefs_Ex> result = temp.SelectList<DeviceSelectedPrefs_Ex>(SelectAll, new ParamsBuilder(temp.BuildParams_), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    
    /// <summary>
    /// Fills an item from a DataRow by column ordinal, in the same order as ReadReader_ALL; each
    /// cast expects the value at that ordinal to hold the matching Guid or Boolean type.
    /// </summary>
    private static void ParseRow_ALL(PersistentObject item, DataRow row) {
      ((DeviceSelectedPrefs_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, (int)0);
      ((DeviceSelectedPrefs_Ex)item)._BranchID = (Guid?)PersistentObject.GetRowValue(row, (int)1);
      ((DeviceSelectedPrefs_Ex)item)._DeviceID = (Guid?)PersistentObject.GetRowValue(row, (int)2);
      ((DeviceSelectedPrefs_Ex)item)._Portrait = (Boolean?)PersistentObject.GetRowValue(row, (int)3);
      ((DeviceSelectedPrefs_Ex)item)._Landscape = (Boolean?)PersistentObject.GetRowValue(row, (int)4);
      ((DeviceSelectedPrefs_Ex)item)._AutoRotate = (Boolean?)PersistentObject.GetRowValue(row, (int)5);
      ((DeviceSelectedPrefs_Ex)item)._StretchImages = (Boolean?)PersistentObject.GetRowValue(row, (int)6);
      ((DeviceSelectedPrefs_Ex)item)._WiFiAutoConnect = (Boolean?)PersistentObject.GetRowValue(row, (int)7);
      ((DeviceSelectedPrefs_Ex)item)._ChargerAlarm = (Boolean?)PersistentObject.GetRowValue(row, (int)8);
      ((DeviceSelectedPrefs_Ex)item)._EarphonesAlarm = (Boolean?)PersistentObject.GetRowValue(row, (int)9);
      ((DeviceSelectedPrefs_Ex)item)._AutoHideButtons = (Boolean?)PersistentObject.GetRowValue(row, (int)10);
      ((DeviceSelectedPrefs_Ex)item)._AutoHideButtonsOnVideo = (Boolean?)PersistentObject.GetRowValue(row, (int)11);
      ((DeviceSelectedPrefs_Ex)item)._HideVideoControls = (Boolean?)PersistentObject.GetRowValue(row, (int)12);
      ((DeviceSelectedPrefs_Ex)item)._BlockSettings = (Boolean?)PersistentObject.GetRowValue(row, (int)13);
      ((DeviceSelectedPrefs_Ex)item)._BlockCamera = (Boolean?)PersistentObject.GetRowValue(row, (int)14);
      ((DeviceSelectedPrefs_Ex)item)._BlockPlayStore = (Boolean?)PersistentObject.GetRowValue(row, (int)15);
      ((DeviceSelectedPrefs_Ex)item)._BlockBrowsers = (Boolean?)PersistentObject.GetRowValue(row, (int)16);
      ((DeviceSelectedPrefs_Ex)item)._SimCardAlarm = (Boolean?)PersistentObject.GetRowValue(row, (int)17);
      ((DeviceSelectedPrefs_Ex)item)._EnableStoreHours = (Boolean?)PersistentObject.GetRowValue(row, (int)18);
      ((DeviceSelectedPrefs_Ex)item)._TextureViewVideo = (Boolean?)PersistentObject.GetRowValue(row, (int)19);
      ((DeviceSelectedPrefs_Ex)item)._FullDeviceLock = (Boolean?)PersistentObject.GetRowValue(row, (int)20);
    }
    
    /// <summary>
    /// ReaderHandler given to SelectList and SelectSingleRow. It copies the current reader row into
    /// the item by position, so ordinal 5 lands in _AutoRotate because AutoRotate is the sixth
    /// column of both SELECT strings.
    /// </summary>
    private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
      ((DeviceSelectedPrefs_Ex)item)._ID = (Guid?)reader.GetField((int)0);
      ((DeviceSelectedPrefs_Ex)item)._BranchID = (Guid?)reader.GetField((int)1);
      ((DeviceSelectedPrefs_Ex)item)._DeviceID = (Guid?)reader.GetField((int)2);
      ((DeviceSelectedPrefs_Ex)item)._Portrait = (Boolean?)reader.GetField((int)3);
      ((DeviceSelectedPrefs_Ex)item)._Landscape = (Boolean?)reader.GetField((int)4);
      ((DeviceSelectedPrefs_Ex)item)._AutoRotate = (Boolean?)reader.GetField((int)5);
      ((DeviceSelectedPrefs_Ex)item)._StretchImages = (Boolean?)reader.GetField((int)6);
      ((DeviceSelectedPrefs_Ex)item)._WiFiAutoConnect = (Boolean?)reader.GetField((int)7);
      ((DeviceSelectedPrefs_Ex)item)._ChargerAlarm = (Boolean?)reader.GetField((int)8);
      ((DeviceSelectedPrefs_Ex)item)._EarphonesAlarm = (Boolean?)reader.GetField((int)9);
      ((DeviceSelectedPrefs_Ex)item)._AutoHideButtons = (Boolean?)reader.GetField((int)10);
      ((DeviceSelectedPrefs_Ex)item)._AutoHideButtonsOnVideo = (Boolean?)reader.GetField((int)11);
      ((DeviceSelectedPrefs_Ex)item)._HideVideoControls = (Boolean?)reader.GetField((int)12);
      ((DeviceSelectedPrefs_Ex)item)._BlockSettings = (Boolean?)reader.GetField((int)13);
      ((DeviceSelectedPrefs_Ex)item)._BlockCamera = (Boolean?)reader.GetField((int)14);
      ((DeviceSelectedPrefs_Ex)item)._BlockPlayStore = (Boolean?)reader.GetField((int)15);
      ((DeviceSelectedPrefs_Ex)item)._BlockBrowsers = (Boolean?)reader.GetField((int)16);
      ((DeviceSelectedPrefs_Ex)item)._SimCardAlarm = (Boolean?)reader.GetField((int)17);
      ((DeviceSelectedPrefs_Ex)item)._EnableStoreHours = (Boolean?)reader.GetField((int)18);
      ((DeviceSelectedPrefs_Ex)item)._TextureViewVideo = (Boolean?)reader.GetField((int)19);
      ((DeviceSelectedPrefs_Ex)item)._FullDeviceLock = (Boolean?)reader.GetField((int)20);
    }

    
    public virtual void UpdateParams__ID(SqlParamDictionary paramlist) {
      SetParameterValue(paramlist, "@ID", _ID);
    }
    private static string SelectBy_ID = "Select DeviceSelectedPrefs.ID, DeviceSelectedPrefs.BranchID, DeviceSelectedPrefs.DeviceID, DeviceSelectedPrefs.Portrait, DeviceSelectedPrefs.Landscape, DeviceSelectedPrefs.AutoRotate, DeviceSelectedPrefs.StretchImages, DeviceSelectedPrefs.WiFiAutoConnect, DeviceSelectedPrefs.ChargerAlarm, DeviceSelectedPrefs.EarphonesAlarm, DeviceSelectedPrefs.AutoHideButtons, DeviceSelectedPrefs.AutoHideButtonsOnVideo, DeviceSelectedPrefs.HideVideoControls, DeviceSelectedPrefs.BlockSettings, DeviceSelectedPrefs.BlockCamera, DeviceSelectedPrefs.BlockPlayStore, DeviceSelectedPrefs.BlockBrowsers, DeviceSelectedPrefs.SimCardAlarm, DeviceSelectedPrefs.EnableStoreHours, DeviceSelectedPrefs.TextureViewVideo, DeviceSelectedPrefs.FullDeviceLock from DeviceSelectedPrefs where ID = @ID ";
    public static DeviceSelectedPrefs_Ex Find(ISqlFactory sf, Guid id)
    {
        DeviceSelectedPrefs_Ex temp = new DeviceSelectedPrefs_Ex();
        temp.SqlFactory = sf;
        // The key must be stored on the instance before the query, because the parameter builder
        // reads _ID from the instance and not from the method argument.
        temp._ID = id;
        DeviceSelectedPrefs_Ex result = temp.SelectSingleRow<DeviceSelectedPrefs_Ex>(SelectBy_ID, new ParamsBuilder(temp.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
        return result;
    }
    

    public virtual List<IDbDataParameter> BuildParams_() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      return paramlist;
    }
    public virtual List<IDbDataParameter> BuildParams__ID() {
      List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
      IDbDataParameter temp = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
      PersistentObject.SetParameterValue(temp, _ID);
      paramlist.Add(temp);
      return paramlist;
    }
    static string pk = "ID = @ID ";
    /// <summary>
    /// Raises On_Updating, saves through the base Update with no extra parameter dictionary and the
    /// pk clause, then raises On_Updated and returns the base result.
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
    /// <summary>
    /// Same event bracket as Update, around the base Delete keyed by pk.
    /// </summary>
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

/*
 * Maps rows of the seven-column OverlayQr table, keyed by the single ID column, onto OverlayQr_Ex
 * objects and writes changes back. The static finders build a probe instance, set its SqlFactory
 * and its lookup fields, and pass the base select methods a SQL string, a parameter builder bound
 * to the probe, and the positional reader ReadReader_ALL. Besides the ID lookup and FindAll, one
 * lookup matches store, device and campaign and accepts only rows whose FirstScan is null. Update
 * and Delete use the single-column condition pk and raise optional notification events before and
 * after the base call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using PersistentLib;
using BririLor;

namespace BririLor
{
    [Serializable()]
    public class OverlayQr_Ex: OverlayQr
    {
        /// <summary>
        /// Exposes _ID boxed as an object; when _ID holds no value, the result is null.
        /// </summary>
        public override object RowID { get { return _ID; } }

        // dynamic.
        public event UpdateNotification    On_Updating;
        /// <summary>
        /// These events are raised only by the Update and Delete overrides in this class.
        /// </summary>
        public event UpdateNotification    On_Updated;
        public event UpdateNotification    On_Deleting;
        public event UpdateNotification    On_Deleted;

        // virtual.
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {}

        // query.
        private  static String  SelectAll =
            "Select OverlayQr.ID, OverlayQr.StoreID, OverlayQr.DeviceID, "
           + "OverlayQr.Token, OverlayQr.CampaignID, OverlayQr.Created, OverlayQr.FirstScan from OverlayQr ";
        /// <summary>
        /// Returns every row: SelectAll has no WHERE clause and BuildParams_ adds no parameters.
        /// </summary>
        public static List<OverlayQr_Ex>   FindAll (ISqlFactory sf)
        {
            OverlayQr_Ex item = new OverlayQr_Ex();
            item.SqlFactory = sf;
            // The reader maps columns by position: 0 ID, 1 StoreID, 2 DeviceID, 3 Token, 4
            // CampaignID, 5 Created, 6 FirstScan. Any query used with it must return them in this
            // order.
            List<OverlayQr_Ex> lst =
                item.SelectList<OverlayQr_Ex>(
                    SelectAll, new ParamsBuilder (item.BuildParams_),
                    new ReaderHandler (ReadReader_ALL));
            return lst;
        }
        // ParseRow(7)
        private static void ParseRow_ALL (PersistentObject item, DataRow row)
        {
            ((OverlayQr_Ex)item)._ID = (Guid?)GetRowValue (row, 0);
            ((OverlayQr_Ex)item)._StoreID = (Guid?)GetRowValue (row, 1);
            ((OverlayQr_Ex)item)._DeviceID = (Guid?)GetRowValue (row, 2);
            ((OverlayQr_Ex)item)._Token = (String)GetRowValue (row, 3);
            ((OverlayQr_Ex)item)._CampaignID = (Guid?)GetRowValue (row, 4);
            ((OverlayQr_Ex)item)._Created = (DateTime?)GetRowValue (row, 5);
            ((OverlayQr_Ex)item)._FirstScan = (DateTime?)GetRowValue (row, 6);
        }
        // ReadReader(7)
        private static void ReadReader_ALL (PersistentObject item, ReaderWrapper reader)
        {
            ((OverlayQr_Ex)item)._ID  = (Guid?)reader.GetField(0);
            ((OverlayQr_Ex)item)._StoreID  = (Guid?)reader.GetField(1);
            ((OverlayQr_Ex)item)._DeviceID  = (Guid?)reader.GetField(2);
            ((OverlayQr_Ex)item)._Token  = (String)reader.GetField(3);
            ((OverlayQr_Ex)item)._CampaignID  = (Guid?)reader.GetField(4);
            ((OverlayQr_Ex)item)._Created  = (DateTime?)reader.GetField(5);
            ((OverlayQr_Ex)item)._FirstScan  = (DateTime?)reader.GetField(6);
        }
        /// <summary>
        /// Uses the same column list and order as SelectAll, so ReadReader_ALL reads it correctly.
        /// </summary>
        private static string SelectBy_ID =
            "Select OverlayQr.ID, OverlayQr.StoreID, OverlayQr.DeviceID, "
           + "OverlayQr.Token, OverlayQr.CampaignID, OverlayQr.Created, OverlayQr.FirstScan from OverlayQr where ID = @ID ";
        private static string pk = "ID = @ID ";
        public virtual void UpdateParams__ID (SqlParamDictionary paramlist)
        {
            SetParameterValue (paramlist, "@ID", _ID);
        }
        public static OverlayQr_Ex   Find (ISqlFactory sf, Guid id)
        {
            OverlayQr_Ex item = new OverlayQr_Ex();
            // SqlFactory must be assigned before the select, since BuildParams__ID creates its
            // parameter through it.
            item.SqlFactory = sf;
            // The id is stored on the probe because the bound delegate reads _ID at the moment the
            // parameters are built.
            item._ID  = id;
            OverlayQr_Ex obj = item.SelectSingleRow<OverlayQr_Ex>(
                SelectBy_ID,
                new ParamsBuilder (item.BuildParams__ID),
                new ReaderHandler (ReadReader_ALL));
            return obj;
        }

        // get by store, device & campaignid.
        private static string SelectBy_StoreID_DeviceID_CampaignID =
            @"SELECT * FROM OverlayQr WHERE StoreID=@StoreID AND DeviceID=@DeviceID 
                    AND CampaignID=@CampaignID AND FirstScan IS NULL";
        /// <summary>
        /// Writes the three lookup fields into an existing dictionary under the placeholder names
        /// of the store, device and campaign query.
        /// </summary>
        public virtual void UpdateParams__StoreID_DeviceID_CampaignID (SqlParamDictionary paramlist)
        {
            SetParameterValue (paramlist, "@StoreID", _StoreID);
            SetParameterValue (paramlist, "@DeviceID", _DeviceID);
            SetParameterValue (paramlist, "@CampaignID", _CampaignID);
        }
        
        /// <summary>
        /// The query uses SELECT *, so the table's own column order must match the seven positions
        /// ReadReader_ALL reads. The FirstScan IS NULL test is written into the SQL text and needs
        /// no parameter.
        /// </summary>
        public static OverlayQr_Ex   FindByStoreDeviceCampaignUnused (ISqlFactory sf, Guid storeid, Guid deviceid, Guid campaignid)
        {
            OverlayQr_Ex item = new OverlayQr_Ex();
            item.SqlFactory = sf;
            item._StoreID  = storeid;
            item._DeviceID  = deviceid;
            // All three fields must be set, because BuildParams__StoreID_DeviceID_CampaignID reads
            // each of them to build its parameters.
            item._CampaignID  = campaignid;
            OverlayQr_Ex obj = item.SelectSingleRow<OverlayQr_Ex>(
                SelectBy_StoreID_DeviceID_CampaignID,
                new ParamsBuilder (item.BuildParams__StoreID_DeviceID_CampaignID),
                new ReaderHandler (ReadReader_ALL));
            return obj;
        }        

        // params builder.
        public virtual List<IDbDataParameter> BuildParams_ ()
        {
            // Returns an empty list for the query that has no placeholders.
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__ID ()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter sql_param;
        #region build.

            // Created as UniqueIdentifier to match the Guid key.
            sql_param = SqlFactory.CreateParam ("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _ID);
            plist.Add(sql_param);

            #endregion build.
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__StoreID_DeviceID_CampaignID ()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter sql_param;
        #region build.

            // One UniqueIdentifier parameter is built per placeholder in the store, device and
            // campaign query, each taking its value from the matching probe field.
            sql_param = SqlFactory.CreateParam ("@StoreID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _StoreID);
            plist.Add(sql_param);

            sql_param = SqlFactory.CreateParam ("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _DeviceID);
            plist.Add(sql_param);

            sql_param = SqlFactory.CreateParam ("@CampaignID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _CampaignID);
            plist.Add(sql_param);

            #endregion build.
            return plist;
        }

        // update.
        public override int Update()
        {
            // The null check avoids the NullReferenceException that raising an event with no
            // subscribers would throw.
            if (On_Updating != null)
                On_Updating();
            // Passes null and the key condition pk to the base Update, and returns its row count
            // unchanged.
            int rows = Update(null, pk);
            // Raised only after the base Update returns normally; if it throws, no after-event
            // fires.
            if (On_Updated != null)
                On_Updated();
            return rows;
        }

        // delete.
        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();
            // Same shape as Update: the key condition goes to the base Delete, and its row count
            // is returned.
            int rows = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return rows;
        }
    }
}

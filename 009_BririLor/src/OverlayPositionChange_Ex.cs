/*
 * Maps rows of the OverlayPositionChange table, keyed by the StoreID and DeviceID pair, onto
 * OverlayPositionChange_Ex objects and writes changes back. The static finders build a probe
 * instance, give it the caller's ISqlFactory and any key values, and pass three things to the base
 * SelectList or SelectSingleRow: a SQL string, a parameter-building delegate bound to that probe,
 * and the positional reader ReadReader_ALL. The parameter builders read the probe's key fields, so
 * those fields must be set before the select runs. Update and Delete hand the composite key
 * condition pk to the base operations and raise the before and after notification events around
 * them.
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
    public class OverlayPositionChange_Ex: OverlayPositionChange
    {
        // dynamic.
        public event UpdateNotification    On_Updating;
        /// <summary>
        /// Each of these events is optional and is raised only from the Update and Delete overrides
        /// below.
        /// </summary>
        public event UpdateNotification    On_Updated;
        public event UpdateNotification    On_Deleting;
        public event UpdateNotification    On_Deleted;

        // virtual.
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {}

        // query.
        private  static String  SelectAll =
            "Select OverlayPositionChange.StoreID, OverlayPositionChange.DeviceID, "
           + "OverlayPositionChange.ChangeTimestamp from OverlayPositionChange ";
        /// <summary>
        /// Returns every row, because SelectAll has no WHERE clause and BuildParams_ supplies no
        /// parameters.
        /// </summary>
        public static List<OverlayPositionChange_Ex>   FindAll (ISqlFactory sf)
        {
            OverlayPositionChange_Ex item = new OverlayPositionChange_Ex();
            item.SqlFactory = sf;
            // ReadReader_ALL fills each item by position: 0 is StoreID, 1 is DeviceID and 2 is
            // ChangeTimestamp, so the column order in SelectAll must stay in step with it.
            List<OverlayPositionChange_Ex> lst =
                item.SelectList<OverlayPositionChange_Ex>(
                    SelectAll, new ParamsBuilder (item.BuildParams_),
                    new ReaderHandler (ReadReader_ALL));
            return lst;
        }
        // ParseRow.
        private static void ParseRow_ALL (PersistentObject item, DataRow row)
        {
            ((OverlayPositionChange_Ex)item)._StoreID = (Guid?)GetRowValue (row, 0);
            ((OverlayPositionChange_Ex)item)._DeviceID = (Guid?)GetRowValue (row, 1);
            ((OverlayPositionChange_Ex)item)._ChangeTimestamp = (long?)GetRowValue (row, 2);
        }
        // ReadReader.
        private static void ReadReader_ALL (PersistentObject item, ReaderWrapper reader)
        {
            ((OverlayPositionChange_Ex)item)._StoreID  = (Guid?)reader.GetField(0);
            ((OverlayPositionChange_Ex)item)._DeviceID  = (Guid?)reader.GetField(1);
            ((OverlayPositionChange_Ex)item)._ChangeTimestamp  = (long?)reader.GetField(2);
        }
        /// <summary>
        /// Lists the same three columns in the same order as SelectAll, so the same positional
        /// reader serves both queries.
        /// </summary>
        private static string SelectBy_StoreID_DeviceID =
            "Select OverlayPositionChange.StoreID, OverlayPositionChange.DeviceID, "
           + "OverlayPositionChange.ChangeTimestamp from OverlayPositionChange where StoreID = @StoreID  and DeviceID = @DeviceID ";
        /// <summary>
        /// Only the key condition is stored here; its placeholder names must match the ones the
        /// UpdateParams and BuildParams methods for this key create.
        /// </summary>
        private static string	pk = "StoreID = @StoreID  and DeviceID = @DeviceID ";
        /// <summary>
        /// Writes the current key fields into the caller's dictionary under the same names that pk
        /// uses.
        /// </summary>
        public virtual void UpdateParams__StoreID_DeviceID (SqlParamDictionary paramlist)
        {
            SetParameterValue (paramlist, "@StoreID", _StoreID);
            SetParameterValue (paramlist, "@DeviceID", _DeviceID);
        }
        public static OverlayPositionChange_Ex   Find (ISqlFactory sf, Guid storeid, Guid deviceid)
        {
            OverlayPositionChange_Ex item = new OverlayPositionChange_Ex();
            // The factory must be set first, because BuildParams__StoreID_DeviceID calls
            // SqlFactory.CreateParam when the select runs.
            item.SqlFactory = sf;
            // The keys go onto the probe because the delegate below reads them from its fields
            // rather than from these arguments.
            item._StoreID  = storeid;
            item._DeviceID  = deviceid;
            OverlayPositionChange_Ex obj = item.SelectSingleRow<OverlayPositionChange_Ex>(
                SelectBy_StoreID_DeviceID,
                new ParamsBuilder (item.BuildParams__StoreID_DeviceID),
                new ReaderHandler (ReadReader_ALL));
            return obj;
        }

        // params builder.
        public virtual List<IDbDataParameter> BuildParams_ ()
        {
            // Returns an empty list, for queries that have no placeholders.
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__StoreID_DeviceID ()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter sql_param;
        #region build.

            // Both keys are sent as UniqueIdentifier to match their Guid fields.
            sql_param = SqlFactory.CreateParam ("@StoreID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _StoreID);
            plist.Add(sql_param);

            sql_param = SqlFactory.CreateParam ("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _DeviceID);
            plist.Add(sql_param);

            #endregion build.
            return plist;
        }

        // update.
        public override int Update()
        {
            // The null check is needed because raising an event that has no subscribers throws a
            // NullReferenceException.
            if (On_Updating != null)
                On_Updating();
            // The row count from the base Update is returned unchanged to the caller.
            int rows = Update(null, pk);
            // Runs only if the base Update returned normally; an exception from it skips
            // On_Updated.
            if (On_Updated != null)
                On_Updated();
            return rows;
        }

        // delete.
        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();
            // Follows the same pattern as Update: On_Deleted is raised only after the base Delete
            // returns, and its row count is passed through.
            int rows = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return rows;
        }
    }
}

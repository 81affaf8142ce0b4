/*
 * Extends SensorGroupMembership, a row that links one sensor to one sensor group under its own ID,
 * with SQL lookups by ID, by group and by sensor, plus a full listing. Each static finder sets the
 * search value on a probe object that carries the factory. It then passes a query string, that
 * probe's parameter builder and ReadReader_ALL to SelectList or SelectSingleRow. RowID exposes the
 * single-column key, and Update and Delete raise before and after events around base calls
 * filtered by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;

namespace BririLor
{
    [Serializable]
    public class SensorGroupMembership_Ex : SensorGroupMembership
    {
        /// <summary>
        /// The column order here is what ReadReader_ALL expects: 0 ID, 1 SensorID, 2 SensorGroupID.
        /// </summary>
        private static string SelectAll =
            "Select SensorGroupMembership.ID, SensorGroupMembership.SensorID, SensorGroupMembership.SensorGroupID " +
            "from SensorGroupMembership ";
        /// <summary>
        /// Single-row lookup by the membership's own key, used by Find.
        /// </summary>
        private static string SelectBy_ID =
            "Select SensorGroupMembership.ID, SensorGroupMembership.SensorID, SensorGroupMembership.SensorGroupID " +
            "from SensorGroupMembership " +
            "where ID = @ID " +
            "";
        /// <summary>
        /// Returns every membership of one group, so each row names one sensor in that group.
        /// </summary>
        private static string SelectBy_SensorGroupID =
            "Select SensorGroupMembership.ID, SensorGroupMembership.SensorID, SensorGroupMembership.SensorGroupID " +
            "from SensorGroupMembership " +
            "where SensorGroupID = @SensorGroupID " +
            "";
        /// <summary>
        /// Returns every group membership of one sensor; a sensor in three groups yields three
        /// rows.
        /// </summary>
        private static string SelectBy_SensorID =
            "Select SensorGroupMembership.ID, SensorGroupMembership.SensorID, SensorGroupMembership.SensorGroupID " +
            "from SensorGroupMembership " +
            "where SensorID = @SensorID " +
            "";

        /// <summary>
        /// WHERE fragment for Update and Delete; unlike SensorData_Ex, a single ID column
        /// identifies a row here.
        /// </summary>
        private static string pk = "ID = @ID " +
            "";

        /// <summary>
        /// Returns the boxed nullable _ID, so the result is null when no ID has been set.
        /// </summary>
        public override object RowID
        {
            get { return _ID; }
        }

        /// <summary>
        /// Empty because SelectAll takes no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist) {
        }

        /// <summary>
        /// The probe only supplies the factory, and no filter is bound.
        /// </summary>
        public static List<SensorGroupMembership_Ex> FindAll(ISqlFactory sf)
        {
            SensorGroupMembership_Ex item = new SensorGroupMembership_Ex();
            item.SqlFactory = sf;
            List<SensorGroupMembership_Ex> list = item.SelectList<SensorGroupMembership_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
            return list;
        }

        /// <summary>
        /// Parse all standard recordset fields into object attributes
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((SensorGroupMembership_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            ((SensorGroupMembership_Ex)item)._SensorID = (Guid?)PersistentObject.GetRowValue(row, 1);
            ((SensorGroupMembership_Ex)item)._SensorGroupID = (Guid?)PersistentObject.GetRowValue(row, 2);
        }

        /// <summary>
        /// Reads fields by position; the casts need each field to arrive as a Guid or as null.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((SensorGroupMembership_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((SensorGroupMembership_Ex)item)._SensorID = (Guid?)reader.GetField(1);
            ((SensorGroupMembership_Ex)item)._SensorGroupID = (Guid?)reader.GetField(2);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// The id is stored on the probe so that BuildParams__ID can bind it when SelectSingleRow
        /// runs the query.
        /// </summary>
        public static SensorGroupMembership_Ex Find(ISqlFactory sf, Guid id)
        {
            SensorGroupMembership_Ex item = new SensorGroupMembership_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            SensorGroupMembership_Ex foundItem = item.SelectSingleRow<SensorGroupMembership_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
            return foundItem;
        }

        public virtual void UpdateParams__SensorGroupID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@SensorGroupID", _SensorGroupID);
        }

        /// <summary>
        /// Sets only _SensorGroupID on the probe; BuildParams__SensorGroupID binds it for the group
        /// query.
        /// </summary>
        public static List<SensorGroupMembership_Ex> FindByGroup(ISqlFactory sf, Guid sensorgroupid)
        {
            SensorGroupMembership_Ex item = new SensorGroupMembership_Ex();
            item.SqlFactory = sf;
            item._SensorGroupID = sensorgroupid;
            List<SensorGroupMembership_Ex> foundItem = item.SelectList<SensorGroupMembership_Ex>(SelectBy_SensorGroupID, item.BuildParams__SensorGroupID, ReadReader_ALL);
            return foundItem;
        }

        public virtual void UpdateParams__SensorID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@SensorID", _SensorID);
        }

        /// <summary>
        /// Mirrors FindByGroup, but keyed on the sensor side.
        /// </summary>
        public static List<SensorGroupMembership_Ex> FindBySensor(ISqlFactory sf, Guid sensorid)
        {
            SensorGroupMembership_Ex item = new SensorGroupMembership_Ex();
            item.SqlFactory = sf;
            item._SensorID = sensorid;
            List<SensorGroupMembership_Ex> foundItem = item.SelectList<SensorGroupMembership_Ex>(SelectBy_SensorID, item.BuildParams__SensorID, ReadReader_ALL);
            return foundItem;
        }

        /// <summary>
        /// Always returns an empty list, for the unfiltered SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            

            return paramlist;
        }


        /// <summary>
        /// Parse row by primarykey selection
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter param;
            // Typed UniqueIdentifier to match the Guid key property.
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _ID);
            paramlist.Add(param);


            return paramlist;
        }



        /// <summary>
        /// Parse row by SensorGroupID selection
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__SensorGroupID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter param;
            param = SqlFactory.CreateParam("@SensorGroupID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _SensorGroupID);
            paramlist.Add(param);

            return paramlist;
        }



        /// <summary>
        /// Parse row by SensorID selection
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__SensorID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter param;
            param = SqlFactory.CreateParam("@SensorID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _SensorID);
            paramlist.Add(param);

            return paramlist;
        }


        #region Provide On_Updating() and the others to RISE_
        /// <summary>
        /// Raised by Update and Delete; handlers are invoked with no arguments.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// On_Updating runs before the ID-keyed base update, and On_Updated runs only after that
        /// call returns; the base result is passed through.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) On_Updating();
            int result = base.Update(null, pk);
            if (On_Updated != null) On_Updated();
            return result;
        }

        /// <summary>
        /// On_Deleting fires first, then the base delete runs, matched on ID, and On_Deleted fires
        /// only if no exception occurred.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) On_Deleting();
            int result = base.Delete(pk);
            if (On_Deleted != null) On_Deleted();
            return result;
        }
        #endregion
    }
}

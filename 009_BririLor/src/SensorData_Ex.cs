/*
 * Extends SensorData with SQL lookups over the SensorData table: by the full key (sensor,
 * timestamp, direction), by sensor alone, by sensor with a timestamp range and direction, and for
 * the earliest reading among a company's sensors. Each static finder builds a probe object that
 * holds the factory and the search values. It then passes a query string, one of that probe's
 * parameter-building methods and ReadReader_ALL to SelectList or SelectSingleRow from the base
 * classes. Three extra properties, a date range and a company id, are search input rather than
 * selected columns; they are copied onto results, and the DataTable/OLEDB overrides add matching
 * parameters and columns. Update and Delete raise before and after events around the base calls,
 * using the three-column key fragment as the WHERE clause.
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
    public class SensorData_Ex : SensorData
    {
        /// <summary>
        /// Lists the columns in the order ReadReader_ALL reads them by position (0 SensorID, 1
        /// Timestamp, 2 Direction, 3 Count); reordering this select list would shift values into
        /// the wrong properties or make the casts fail.
        /// </summary>
        private static string SelectAll =
            "Select SensorData.SensorID, SensorData.Timestamp, SensorData.Direction, SensorData.Count " +
            "from SensorData ";
        /// <summary>
        /// Full-key lookup used by Find; the three placeholders get their values from
        /// BuildParams__SensorID_Timestamp_Direction, matched by name.
        /// </summary>
        private static string SelectBy_SensorID_Timestamp_Direction =
            "Select SensorData.SensorID, SensorData.Timestamp, SensorData.Direction, SensorData.Count " +
            "from SensorData " +
            "where SensorID = @SensorID " +
            " and Timestamp = @Timestamp " +
            " and Direction = @Direction " +
            "";
        /// <summary>
        /// Same text as SelectBy_SensorID_Timestamp_Direction; FindBySensorTs uses this copy, so
        /// editing one query does not change the other finder.
        /// </summary>
        private static string SelectBy_SensorID_Timestamp_Direction2 =
            "Select SensorData.SensorID, SensorData.Timestamp, SensorData.Direction, SensorData.Count " +
            "from SensorData " +
            "where SensorID = @SensorID " +
            " and Timestamp = @Timestamp " +
            " and Direction = @Direction " +
            "";

        /// <summary>
        /// Returns at most one row, and with no ORDER BY the query does not fix which of the
        /// sensor's rows that is. Because of SELECT *, the positional reads in ReadReader_ALL
        /// depend on the table's own column order starting SensorID, Timestamp, Direction, Count.
        /// </summary>
        private static string SelectBy_SensorID = "SELECT TOP 1 * FROM SensorData WHERE SensorId = @SensorID";

        /// <summary>
        /// Both bounds are inclusive: with FromDate 08:00 and ToDate 09:00, rows stamped exactly
        /// 08:00 and exactly 09:00 are returned along with those in between. SELECT * here also
        /// depends on the table's column order for ReadReader_ALL.
        /// </summary>
        private static string SelectBy_SensorID_FromDate_ToDate_Direction = "SELECT * FROM SensorData WHERE SensorId = @SensorID " +
            "AND Timestamp >= @FromDate AND Timestamp <= @ToDate AND Direction = @Direction";

        /// <summary>
        /// The inner query finds the earliest timestamp over all sensors in the company's branches.
        /// The outer query then matches a SensorData row with that timestamp from one of the
        /// company's sensors.
        /// </summary>
        private static string SelectBy_CompanyID = "SELECT TOP 1 * FROM SensorData WHERE Timestamp = (SELECT TOP 1 MIN(d.Timestamp) FROM SensorData d" + 
            " JOIN Sensor s ON d.SensorID = s.ID JOIN Branch b ON s.BranchID = b.ID WHERE b.CompanyID = @CompanyID)" +
            " AND SensorID IN (SELECT s2.ID FROM Sensor s2 JOIN Branch b2 ON s2.BranchID = b2.ID WHERE b2.CompanyID = @CompanyID)";

        /// <summary>
        /// WHERE fragment that Update and Delete pass to the base class; its placeholder names are
        /// the same three that the key parameters use.
        /// </summary>
        private static string pk = "SensorID = @SensorID " +
            " and Timestamp = @Timestamp " +
            " and Direction = @Direction " +
            "";


        protected DateTime? _p_fromdate;
        public virtual DateTime? _FromDate
        {
            get { return _p_fromdate; }
            // Raises the changing notification with the incoming value before the field is
            // assigned and the changed notification after it, the same pattern the other two
            // properties follow.
            set { SendPropertyChanging("_FromDate", value); _p_fromdate = value; SendPropertyChanged("_FromDate"); }
        }

        protected DateTime? _p_todate;
        public virtual DateTime? _ToDate
        {
            get { return _p_todate; }
            set { SendPropertyChanging("_ToDate", value); _p_todate = value; SendPropertyChanged("_ToDate"); }
        }

        protected Guid? _p_companyid;
        public virtual Guid? _CompanyID
        {
            get { return _p_companyid; }
            set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); }
        }


        /// <summary>
        /// Empty because SelectAll has no placeholders to fill.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist) {
        }

        /// <summary>
        /// The new item only carries the factory into the select; BuildParams_ yields an empty
        /// parameter list, and ReadReader_ALL fills each returned object from the four selected
        /// columns.
        /// </summary>
        public static List<SensorData_Ex> FindAll(ISqlFactory sf)
        {
            SensorData_Ex item = new SensorData_Ex();
            item.SqlFactory = sf;
            List<SensorData_Ex> list = item.SelectList<SensorData_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
            return list;
        }

        /// <summary>
        /// Parse all standard recordset fields into object attributes
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((SensorData_Ex)item)._SensorID = (Guid?)PersistentObject.GetRowValue(row, 0);
            ((SensorData_Ex)item)._Timestamp = (DateTime?)PersistentObject.GetRowValue(row, 1);
            ((SensorData_Ex)item)._Direction = (Int16?)PersistentObject.GetRowValue(row, 2);
            ((SensorData_Ex)item)._Count = (Int32?)PersistentObject.GetRowValue(row, 3);
        }

        /// <summary>
        /// Reads fields by ordinal, matching the explicit select lists above. The unboxing casts
        /// need the fields to come back as exactly Guid, DateTime, Int16 and Int32, or null; a
        /// value boxed as any other type throws InvalidCastException.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((SensorData_Ex)item)._SensorID = (Guid?)reader.GetField(0);
            ((SensorData_Ex)item)._Timestamp = (DateTime?)reader.GetField(1);
            ((SensorData_Ex)item)._Direction = (Int16?)reader.GetField(2);
            ((SensorData_Ex)item)._Count = (Int32?)reader.GetField(3);
        }

        /// <summary>
        /// Writes the current key values into an existing parameter dictionary, under the same
        /// names the full-key query and pk use.
        /// </summary>
        public virtual void UpdateParams__SensorID_Timestamp_Direction(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@SensorID", _SensorID);
            SetParameterValue(paramlist, "@Timestamp", _Timestamp);
            SetParameterValue(paramlist, "@Direction", _Direction);
        }

        /// <summary>
        /// The key values are set on a probe object because SelectSingleRow calls back into
        /// BuildParams__SensorID_Timestamp_Direction on that probe, which reads them into typed
        /// parameters.
        /// </summary>
        public static SensorData_Ex Find(ISqlFactory sf, Guid sensorid, DateTime timestamp, Int16 direction)
        {
            SensorData_Ex item = new SensorData_Ex();
            item.SqlFactory = sf;
            item._SensorID = sensorid;
            item._Timestamp = timestamp;
            item._Direction = direction;
            SensorData_Ex foundItem = item.SelectSingleRow<SensorData_Ex>(SelectBy_SensorID_Timestamp_Direction, item.BuildParams__SensorID_Timestamp_Direction, ReadReader_ALL);
            return foundItem;
        }
        /// <summary>
        /// Runs the same search as Find, but through the SelectBy_SensorID_Timestamp_Direction2
        /// query text.
        /// </summary>
        public static SensorData_Ex FindBySensorTs(ISqlFactory sf, Guid sensorid, DateTime timestamp, Int16 direction)
        {
            SensorData_Ex item = new SensorData_Ex();
            item.SqlFactory = sf;
            item._SensorID = sensorid;
            item._Timestamp = timestamp;
            item._Direction = direction;

            SensorData_Ex foundItem = item.SelectSingleRow<SensorData_Ex>(SelectBy_SensorID_Timestamp_Direction2, item.BuildParams__SensorID_Timestamp_Direction, ReadReader_ALL);
            return foundItem;
        }
        /// <summary>
        /// Single-parameter variant for the by-sensor lookup.
        /// </summary>
        public virtual void UpdateParams__SensorID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@SensorID", _SensorID);
        }

        /// <summary>
        /// Returns a list even though the query uses TOP 1, so it holds at most one element.
        /// </summary>
        public static List<SensorData_Ex> FindOne(ISqlFactory sf, Guid sensorid)
        {
            SensorData_Ex item = new SensorData_Ex();
            item.SqlFactory = sf;
            item._SensorID = sensorid;

            var foundItem = item.SelectList<SensorData_Ex>(SelectBy_SensorID,
                item.BuildParams__SensorID, ReadReader_ALL);
            return foundItem;
        }

        /// <summary>
        /// Parse row by SensorID|Date|Direction selection
        /// </summary>
        public virtual void UpdateParams__SensorID_FromDate_ToDate_Direction(SqlParamDictionary paramlist)
        {
            // Fills the four values the range query needs; the two dates come from the extra
            // properties rather than from table columns.
            SetParameterValue(paramlist, "@SensorID", _SensorID);
            SetParameterValue(paramlist, "@FromDate", _FromDate);
            SetParameterValue(paramlist, "@ToDate", _ToDate);
            SetParameterValue(paramlist, "@Direction", _Direction);
        }
        /// <summary>
        /// The range and direction are stored on the probe so that
        /// BuildParams__SensorID_FromDate_ToDate_Direction can read them when SelectList runs the
        /// query.
        /// </summary>
        public static List<SensorData_Ex> FindBySensorIntervalDir(ISqlFactory sf, Guid sensorid, DateTime fromdate, DateTime todate, Int16 direction)
        {
            SensorData_Ex item = new SensorData_Ex();
            item.SqlFactory = sf;
            item._SensorID = sensorid;
            item._FromDate = fromdate;
            item._ToDate = todate;
            item._Direction = direction;
            List<SensorData_Ex> foundItem = item.SelectList<SensorData_Ex>(SelectBy_SensorID_FromDate_ToDate_Direction, item.BuildParams__SensorID_FromDate_ToDate_Direction, ReadReader_ALL);
            // ReadReader_ALL sets only the four table columns, so the requested range is copied
            // onto every result and each one carries the interval it was found with.
            foreach (SensorData_Ex data in foundItem)
            {
                data._FromDate = fromdate;
                data._ToDate = todate;
            }

            return foundItem;
        }

        /// <summary>
        /// Parse row by CompanyID selection
        /// </summary>
        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            // This one value serves both @CompanyID references in SelectBy_CompanyID: the inner
            // MIN subquery and the outer sensor filter.
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// Finds the earliest reading across all sensors whose branch belongs to the company. If
        /// several of those sensors share that earliest timestamp, TOP 1 without ORDER BY leaves
        /// the choice among them to the database.
        /// </summary>
        public static SensorData_Ex FindFirstByComp(ISqlFactory sf, Guid companyid)
        {
            SensorData_Ex item = new SensorData_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            SensorData_Ex foundItem = item.SelectSingleRow<SensorData_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
            // A null result is passed back as is; otherwise the company id is copied onto the
            // result, since ReadReader_ALL does not set it.
            if( foundItem != null)
                foundItem._CompanyID = companyid;
            return foundItem;
        }


        #region Adaptation for OLEDB or Local Data Sources with Data Tables
        public override void BuildDataParams()
        {
            base.BuildDataParams();
            // Optional: Set optional sql params for local data sources or OLEDB (OdbcRows).
            IDbDataParameter param;
            param = this.SqlFactory.CreateParam("@FromDate", SqlDbType.DateTime);
            param.SourceColumn = "FromDate";
            DataParams.Add("@FromDate", param);
            param = this.SqlFactory.CreateParam("@ToDate", SqlDbType.DateTime);
            param.SourceColumn = "ToDate";
            DataParams.Add("@ToDate", param);
            param = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", param);
        }



        /// <summary>
        /// Sets the three extra values after the base fills its own, so the keys used here must
        /// match those added in BuildDataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);
            SetParameterValue(paramlist, "@FromDate", _FromDate);
            SetParameterValue(paramlist, "@ToDate", _ToDate);
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// The extra values are looked up by the column names FromDate, ToDate and CompanyID, which
        /// match the SourceColumn names set in BuildDataParams.
        /// </summary>
        public override void ParseRow(System.Data.DataRow row)
        {
            base.ParseRow(row);

            // Retrieve the local atttribute values from the Datarow.
            _FromDate = (DateTime?)GetRowValue(row, "FromDate");
            _ToDate = (DateTime?)GetRowValue(row, "ToDate");
            _CompanyID = (Guid?)GetRowValue(row, "CompanyID");
        }

        /// <summary>
        /// Writes into the item argument, not into this, and looks up the extra fields by name
        /// rather than by position, unlike ReadReader_ALL.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);

            ((SensorData_Ex)item)._FromDate = (DateTime?)reader.GetField("FROMDATE");
            ((SensorData_Ex)item)._ToDate = (DateTime?)reader.GetField("TODATE");
            ((SensorData_Ex)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
        }

        /// <summary>
        /// Always returns an empty list, which pairs with the parameterless SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            

            return paramlist;
        }


        /// <summary>
        /// Parse row by primarykey selection
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__SensorID_Timestamp_Direction()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            
            IDbDataParameter param;
            // The parameter types follow the property types: Guid to UniqueIdentifier, DateTime to
            // DateTime and Int16 to SmallInt.
            param = SqlFactory.CreateParam("@SensorID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _SensorID);
            paramlist.Add(param);
            param = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
            SetParameterValue(param, _Timestamp);
            paramlist.Add(param);
            param = SqlFactory.CreateParam("@Direction", SqlDbType.SmallInt);
            SetParameterValue(param, _Direction);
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
            // Only @SensorID is bound, for the TOP 1 lookup in FindOne.
            param = SqlFactory.CreateParam("@SensorID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _SensorID);
            paramlist.Add(param);

            return paramlist;
        }



        /// <summary>
        /// Parse row by SensorID|Date|Direction selection
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__SensorID_FromDate_ToDate_Direction()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter param;
            // These names must match the four placeholders in
            // SelectBy_SensorID_FromDate_ToDate_Direction.
            param = SqlFactory.CreateParam("@SensorID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _SensorID);
            paramlist.Add(param);

            param = SqlFactory.CreateParam("@FromDate", SqlDbType.DateTime);
            SetParameterValue(param, _FromDate);
            paramlist.Add(param);

            param = SqlFactory.CreateParam("@ToDate", SqlDbType.DateTime);
            SetParameterValue(param, _ToDate);
            paramlist.Add(param);

            param = SqlFactory.CreateParam("@Direction", SqlDbType.SmallInt);
            SetParameterValue(param, _Direction);
            paramlist.Add(param);

            return paramlist;
        }

        /// <summary>
        /// Parse row by CompanyID selection
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();


            IDbDataParameter param;
            // Declared once even though the query references @CompanyID twice; SQL Server resolves
            // both uses to this parameter.
            param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _CompanyID);
            paramlist.Add(param);

            return paramlist;
        }



        #endregion

        #region Provide On_Updating() and the others to RISE_
        /// <summary>
        /// Raised by Update and Delete below and invoked with no arguments, so handlers must read
        /// the object's state themselves.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// On_Updating fires before the base update keyed by pk, and On_Updated fires after it. If
        /// the base call throws, On_Updated is not raised. The base's integer result is returned
        /// unchanged.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) On_Updating();
            int result = base.Update(null, pk);
            if (On_Updated != null) On_Updated();
            return result;
        }

        /// <summary>
        /// Uses the same order as Update: On_Deleting fires, then the base delete runs, matched on
        /// the three key columns, and On_Deleted fires only if that call returns normally.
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

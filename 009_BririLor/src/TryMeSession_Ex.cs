/*
 * Extends the TryMeSession record with two extra strings, _DevicesParam and _BranchesParam, and
 * adds static finders over the TryMeSession table. Each finder creates a temporary instance
 * holding the ISqlFactory and the filter values. A BuildParams method turns those fields into
 * typed parameters, and ReadReader_ALL fills the four table columns of each row by position.
 * FindResultsByStoresDevices matches sessions whose branch and device identifiers appear as text
 * inside the given strings and whose times fall inside a range. The overrides of BuildDataParams,
 * UpdateDataParameters, ParseRow and ReadReader add the two extra strings to the base mapping.
 * Update and Delete raise events around base calls keyed on the three-column pk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using PersistentLib;


namespace BririLor
{
    [Serializable]
    public class TryMeSession_Ex : TryMeSession
    {

        protected string _p_devicesparam;
        /// <summary>
        /// Virtual, and raises SendPropertyChanging with the new value before the assignment and
        /// SendPropertyChanged after it.
        /// </summary>
        public virtual string _DevicesParam { get { return _p_devicesparam; } set { SendPropertyChanging("_DevicesParam", value); _p_devicesparam = value; SendPropertyChanged("_DevicesParam"); } }
        protected string _p_branchesparam;
        public virtual string _BranchesParam { get { return _p_branchesparam; } set { SendPropertyChanging("_BranchesParam", value); _p_branchesparam = value; SendPropertyChanged("_BranchesParam"); } }


        /// <summary>
        /// Raised only when a handler is attached; Update raises the first pair and Delete the
        /// second.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;


        #region FindAll

        /// <summary>
        /// Empty because SelectAll has no placeholders.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<TryMeSession_Ex> FindAll(ISqlFactory sf)
        {

            TryMeSession_Ex x = new TryMeSession_Ex();
            x.SqlFactory = sf;

            List<TryMeSession_Ex> items = x.SelectList<TryMeSession_Ex>(SelectAll, x.BuildParams_, ReadReader_ALL);

            return items;
        }



        /// <summary>
        /// Positions 0 to 3 follow the column list of SelectAll; the two param strings are not read
        /// here.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((TryMeSession_Ex)item)._BranchID = (Guid?)GetRowValue(row, 0);
            ((TryMeSession_Ex)item)._DeviceID = (Guid?)GetRowValue(row, 1);
            ((TryMeSession_Ex)item)._Start = (DateTime?)GetRowValue(row, 2);
            ((TryMeSession_Ex)item)._Finish = (DateTime?)GetRowValue(row, 3);
        }



        /// <summary>
        /// Fills only the four table columns. Callers that need _BranchesParam or _DevicesParam on
        /// the results, such as FindResultsByStoresDevices, set them afterwards.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((TryMeSession_Ex)item)._BranchID = (Guid?)reader.GetField(0);
            ((TryMeSession_Ex)item)._DeviceID = (Guid?)reader.GetField(1);
            ((TryMeSession_Ex)item)._Start = (DateTime?)reader.GetField(2);
            ((TryMeSession_Ex)item)._Finish = (DateTime?)reader.GetField(3);
        }



        #endregion


        #region Find_BranchID_DeviceID_Start

        public virtual void UpdateParams__BranchID_DeviceID_Start(SqlParamDictionary paramlist)
        {

            SetParameterValue(paramlist, "@BranchID", this._BranchID);
            SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
            SetParameterValue(paramlist, "@Start", this._Start);
        }


        /// <summary>
        /// The key is the combination of branch, device and start time, and all three must match
        /// for SelectSingleRow to find the row.
        /// </summary>
        public static TryMeSession_Ex Find(ISqlFactory sf, Guid branchid, Guid deviceid, DateTime start)
        {

            TryMeSession_Ex x = new TryMeSession_Ex();
            x.SqlFactory = sf;
            x._BranchID = branchid;
            x._DeviceID = deviceid;
            x._Start = start;
            TryMeSession_Ex item = x.SelectSingleRow<TryMeSession_Ex>(SelectBy_BranchID_DeviceID_Start, x.BuildParams__BranchID_DeviceID_Start, ReadReader_ALL);
            return item;
        }


        #endregion


        #region FindResultsByStoresDevices_BranchesParam_DevicesParam_Start_Finish

        /// <summary>
        /// Fills the four placeholders of the range query from the instance's fields, by name.
        /// </summary>
        public virtual void UpdateParams__BranchesParam_DevicesParam_Start_Finish(SqlParamDictionary paramlist)
        {

            SetParameterValue(paramlist, "@BranchesParam", this._BranchesParam);
            SetParameterValue(paramlist, "@DevicesParam", this._DevicesParam);
            SetParameterValue(paramlist, "@Start", this._Start);
            SetParameterValue(paramlist, "@Finish", this._Finish);
        }


        /// <summary>
        /// Each parameter string can hold several identifiers in any form that contains their
        /// 36-character text, such as a comma-separated list. A session is returned only when its
        /// Start is on or after start and its Finish is on or before finish. A session from 10:00
        /// to 10:30 matches the range 09:00 to 11:00 but not 10:15 to 11:00.
        /// </summary>
        public static List<TryMeSession_Ex> FindResultsByStoresDevices(ISqlFactory sf, string branchesparam, string devicesparam, DateTime start, DateTime finish)
        {

            TryMeSession_Ex x = new TryMeSession_Ex();
            x.SqlFactory = sf;
            x._BranchesParam = branchesparam;
            x._DevicesParam = devicesparam;
            x._Start = start;
            x._Finish = finish;
            List<TryMeSession_Ex> items = x.SelectList<TryMeSession_Ex>(SelectBy_BranchesParam_DevicesParam_Start_Finish, x.BuildParams__BranchesParam_DevicesParam_Start_Finish, ReadReader_ALL);
            // ReadReader_ALL leaves the two param fields unset, so each result gets a copy of the
            // filter strings used to find it.
            foreach (var item in items)
            {

                item._BranchesParam = branchesparam;
                item._DevicesParam = devicesparam;
            }
            return items;
        }


        #endregion



        /// <summary>
        /// Calls the base first and then adds NVarChar parameters mapped to the DevicesParam and
        /// BranchesParam source columns.
        /// </summary>
        public override void BuildDataParams()
        {

            base.BuildDataParams();

            IDbDataParameter p = SqlFactory.CreateParam("@DevicesParam", SqlDbType.NVarChar);
            p.SourceColumn = "DevicesParam";
            DataParams.Add("@DevicesParam", p);

            p = SqlFactory.CreateParam("@BranchesParam", SqlDbType.NVarChar);
            p.SourceColumn = "BranchesParam";
            DataParams.Add("@BranchesParam", p);
        }

        /// <summary>
        /// After the base values are set, copies the two extra strings into their named parameters.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {

            base.UpdateDataParameters(paramlist);

            SetParameterValue(paramlist, "@DevicesParam", this._DevicesParam);
            SetParameterValue(paramlist, "@BranchesParam", this._BranchesParam);
        }

        /// <summary>
        /// Unlike ParseRow_ALL, reads the extra fields by column name after the base has parsed the
        /// rest of the row.
        /// </summary>
        public override void ParseRow(DataRow row)
        {

            base.ParseRow(row);

            this._DevicesParam = (String)GetRowValue(row, "DevicesParam");
            this._BranchesParam = (String)GetRowValue(row, "BranchesParam");
        }

        /// <summary>
        /// Writes into the item argument rather than this; the extra fields are read by their
        /// upper-case column names.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {

            base.ReadReader(item, reader);

            ((TryMeSession_Ex)item)._DevicesParam = (String)reader.GetField("DEVICESPARAM");
            ((TryMeSession_Ex)item)._BranchesParam = (String)reader.GetField("BRANCHESPARAM");
        }

        public virtual List<IDbDataParameter> BuildParams_()
        {

            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }

        /// <summary>
        /// Builds the three key parameters in the same order as the placeholders in
        /// SelectBy_BranchID_DeviceID_Start.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID_Start()
        {

            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(_BranchID, this._BranchID);
            paramlist.Add(_BranchID);
            IDbDataParameter _DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(_DeviceID, this._DeviceID);
            paramlist.Add(_DeviceID);
            IDbDataParameter _Start = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
            SetParameterValue(_Start, this._Start);
            paramlist.Add(_Start);

            return paramlist;
        }

        /// <summary>
        /// Both strings go in as NVarChar and the times as DateTime, matching the placeholders of
        /// the range query.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchesParam_DevicesParam_Start_Finish()
        {

            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _BranchesParam = SqlFactory.CreateParam("@BranchesParam", SqlDbType.NVarChar);
            SetParameterValue(_BranchesParam, this._BranchesParam);
            paramlist.Add(_BranchesParam);
            IDbDataParameter _DevicesParam = SqlFactory.CreateParam("@DevicesParam", SqlDbType.NVarChar);
            SetParameterValue(_DevicesParam, this._DevicesParam);
            paramlist.Add(_DevicesParam);
            IDbDataParameter _Start = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
            SetParameterValue(_Start, this._Start);
            paramlist.Add(_Start);
            IDbDataParameter _Finish = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
            SetParameterValue(_Finish, this._Finish);
            paramlist.Add(_Finish);

            return paramlist;
        }



        #region Update

        public override int Update()
        {

            if (On_Updating != null)
            {

                On_Updating();
            }

            // Base update restricted by pk, so the row is located by branch, device and start
            // together.
            int result = Update(null, pk);


            if (On_Updated != null)
            {
                On_Updated();
            }

            return result;
        }
        #endregion


        #region Delete

        public override int Delete()
        {

            if (On_Deleting != null)
            {

                On_Deleting();
            }

            // Deletes the row matching the same three-column pk; On_Deleted is skipped if the call
            // throws.
            int result = Delete(pk);

            if (On_Deleted != null)
            {

                On_Deleted();
            }

            return result;
        }
        #endregion


        #region INTERNAL Properties
        /// <summary>
        /// These four display properties raise only SendPropertyChanged, with no preceding
        /// SendPropertyChanging, unlike the two param properties.
        /// </summary>
        [XmlIngore]
        public string _StoreName
        {
            get { return _p_StoreName; }
            set { _p_StoreName = value; SendPropertyChanged("_StoreName"); }
        }

        [XmlIngore]
        public string _StoreCode
        {
            get { return _p_StoreCode; }
            set { _p_StoreCode = value; SendPropertyChanged("_StoreCode"); }
        }

        [XmlIngore]
        public string _DeviceName
        {
            get { return _p_DeviceName; }
            set { _p_DeviceName = value; SendPropertyChanged("_DeviceName"); }
        }

        [XmlIngore]
        public string _DeviceCode
        {
            get { return _p_DeviceCode; }
            set { _p_DeviceCode = value; SendPropertyChanged("_DeviceCode"); }
        }

        /// <summary>
        /// Backing fields for the four display properties; each starts as null.
        /// </summary>
        private string _p_StoreName = null;

        private string _p_StoreCode = null;

        private string _p_DeviceName = null;

        private string _p_DeviceCode = null;


        #endregion


        #region Master Detail


        #endregion


        #region SQL Statements

        static string SelectAll = "Select TryMeSession.BranchID, TryMeSession.DeviceID, TryMeSession.Start, TryMeSession.Finish from TryMeSession ";

        static string SelectBy_BranchID_DeviceID_Start = "Select TryMeSession.BranchID, TryMeSession.DeviceID, TryMeSession.Start, TryMeSession.Finish from TryMeSession where BranchID = @BranchID  and DeviceID = @DeviceID  and Start = @Start ";


        /// <summary>
        /// SQL Server converts a uniqueidentifier to upper-case text. Upper-casing the parameter
        /// lets lower-case identifiers in the input still be found by CHARINDEX.
        /// </summary>
        static string SelectBy_BranchesParam_DevicesParam_Start_Finish = "Select * from TryMeSession Where CHARINDEX(CONVERT(nvarchar(36), BranchID), UPPER(@BranchesParam)) > 0 and CHARINDEX(CONVERT(nvarchar(36), DeviceID), UPPER(@DevicesParam)) > 0 \r\n                    and Start>=@Start and Finish<=@Finish";

        #endregion


        #region PK

        /// <summary>
        /// WHERE fragment for Update and Delete. Its three placeholders are filled from _BranchID,
        /// _DeviceID and _Start.
        /// </summary>
        static string pk = "BranchID = @BranchID  and DeviceID = @DeviceID  and Start = @Start ";

        #endregion
    }
}

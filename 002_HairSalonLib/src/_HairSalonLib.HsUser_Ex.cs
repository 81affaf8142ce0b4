/*
 * Maps rows of the HsUser table onto HsUser_Ex objects and finds users by ID, mobile number or
 * company. Each static finder fills a throwaway carrier instance with the SqlFactory and the key
 * fields. It then calls SelectSingleRow or SelectList with a SQL string, a parameter builder bound
 * to that carrier, and ReadReader_ALL, which reads six columns by ordinal. The name-based
 * overrides add _StoreName and _ValidUserPoints to the base persistence. Update and Delete raise
 * events around the base calls. Three UI filter flags live only in memory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;

namespace HairSalonLib
{
    /// <summary>
    /// Only the name-based ParseRow and ReadReader overrides fill _StoreName and _ValidUserPoints.
    /// The finders never set them.
    /// </summary>
    [Serializable]
    public class HsUser_Ex : HsUser
    {
        #region property lists
        /// <summary>
        /// Setters raise SendPropertyChanging with the new value before assigning, and
        /// SendPropertyChanged after.
        /// </summary>
        protected String _p_storename; public virtual String _StoreName { get { return _p_storename; } set { SendPropertyChanging("_StoreName", value); _p_storename = value; SendPropertyChanged("_StoreName"); } }
        protected int? _p_validuserpoints; public virtual int? _ValidUserPoints { get { return _p_validuserpoints; } set { SendPropertyChanging("_ValidUserPoints", value); _p_validuserpoints = value; SendPropertyChanged("_ValidUserPoints"); } }
        #endregion
        public override Object RowID { get { return _ID; } }
        #region Events

        /// <summary>
        /// These flags are skipped by XmlSerializer and are never added to SQL parameters. Unlike
        /// the persisted properties, their setters raise only SendPropertyChanged, after the
        /// assignment.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool _CustomersFilterSel { get { return _p_CustomersFilterSel; } set { _p_CustomersFilterSel = value; SendPropertyChanged("_CustomersFilterSel"); } }
        [System.Xml.Serialization.XmlIgnore]
        public bool _OffersFilterSel { get { return _p_OffersFilterSel; } set { _p_OffersFilterSel = value; SendPropertyChanged("_OffersFilterSel"); } }
        [System.Xml.Serialization.XmlIgnore]
        public bool _RewardsFilterSel { get { return _p_RewardsFilterSel; } set { _p_RewardsFilterSel = value; SendPropertyChanged("_RewardsFilterSel"); } }

        /// <summary>
        /// ReadReader_ALL depends on this column order, ordinals 0 to 5, from ID to TermsAccepted.
        /// </summary>
        static string SelectAll = "Select HsUser.ID, HsUser.Mobile, HsUser.CompanyID, HsUser.BranchID, HsUser.RegTimestamp, HsUser.TermsAccepted from HsUser ";
        static string SelectBy_ID = "Select HsUser.ID, HsUser.Mobile, HsUser.CompanyID, HsUser.BranchID, HsUser.RegTimestamp, HsUser.TermsAccepted from HsUser where ID = @ID ";
        /// <summary>
        /// Both select * queries are read by ordinal through ReadReader_ALL. The table's physical
        /// column order must therefore match SelectAll's.
        /// </summary>
        static string SelectBy_Mobile = "Select * from HsUser Where Mobile=@Mobile";
        static string SelectBy_CompanyID = "Select * from HsUser Where CompanyID=@CompanyID";

        #region Updating  event Code

        /// <summary>
        /// Raised by Update before and after the base update call.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;

        #endregion

        #region Deleting event code

        /// <summary>
        /// Raised by Delete before and after the base delete call.
        /// </summary>
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        #endregion

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// The carrier instance supplies only the SqlFactory and the BuildParams_ delegate, which
        /// yields no parameters.
        /// </summary>
        public static List<HsUser_Ex> FindAll(ISqlFactory sf)
        {
            HsUser_Ex aHsUser_Ex = new HsUser_Ex();

            aHsUser_Ex.SqlFactory = sf;
            List<HsUser_Ex> items = aHsUser_Ex.SelectList<HsUser_Ex>(HsUser_Ex.SelectAll, new ParamsBuilder(aHsUser_Ex.BuildParams_), new ReaderHandler(HsUser_Ex.ReadReader_ALL));
            return items;
        }

        /// <summary>
        /// DataRow version of ReadReader_ALL with the same ordinals and casts.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((HsUser_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((HsUser_Ex)item)._Mobile = (String)GetRowValue(row, 1);
            ((HsUser_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 2);
            ((HsUser_Ex)item)._BranchID = (Guid?)GetRowValue(row, 3);
            ((HsUser_Ex)item)._RegTimestamp = (DateTime?)GetRowValue(row, 4);
            ((HsUser_Ex)item)._TermsAccepted = (bool?)GetRowValue(row, 5);

        }

        /// <summary>
        /// Casts must fit the column types. For example, TermsAccepted as bit becomes bool? and
        /// RegTimestamp becomes DateTime?.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((HsUser_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((HsUser_Ex)item)._Mobile = (String)reader.GetField(1);
            ((HsUser_Ex)item)._CompanyID = (Guid?)reader.GetField(2);
            ((HsUser_Ex)item)._BranchID = (Guid?)reader.GetField(3);
            ((HsUser_Ex)item)._RegTimestamp = (DateTime?)reader.GetField(4);
            ((HsUser_Ex)item)._TermsAccepted = (bool?)reader.GetField(5);

        }
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", this._ID);
        }

        /// <summary>
        /// _ID is set before the select because BuildParams__ID reads it from this carrier when the
        /// query runs.
        /// </summary>
        public static HsUser_Ex Find(ISqlFactory sf, Guid id)
        {
            HsUser_Ex bHsUser_Ex = new HsUser_Ex();

            bHsUser_Ex.SqlFactory = sf;

            bHsUser_Ex._ID = id;

            HsUser_Ex itemHsUser_Ex = bHsUser_Ex.SelectSingleRow<HsUser_Ex>(HsUser_Ex.SelectBy_ID, new ParamsBuilder(bHsUser_Ex.BuildParams__ID), new ReaderHandler(HsUser_Ex.ReadReader_ALL));
            return itemHsUser_Ex;
        }

        public virtual void UpdateParams__Mobile(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@Mobile", this._Mobile);
        }

        /// <summary>
        /// Returns a single HsUser_Ex, so the query is expected to match at most one row for a
        /// given mobile.
        /// </summary>
        public static HsUser_Ex FindByMobile(ISqlFactory sf, String mobile)
        {
            HsUser_Ex bHsUser_Ex = new HsUser_Ex();

            bHsUser_Ex.SqlFactory = sf;

            bHsUser_Ex._Mobile = mobile;

            HsUser_Ex itemHsUser_Ex = bHsUser_Ex.SelectSingleRow<HsUser_Ex>(HsUser_Ex.SelectBy_Mobile, new ParamsBuilder(bHsUser_Ex.BuildParams__Mobile), new ReaderHandler(HsUser_Ex.ReadReader_ALL));
            return itemHsUser_Ex;
        }

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
        }

        /// <summary>
        /// Returns every HsUser row whose CompanyID equals companyid.
        /// </summary>
        public static List<HsUser_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            HsUser_Ex bHsUser_Ex = new HsUser_Ex();

            bHsUser_Ex.SqlFactory = sf;

            bHsUser_Ex._CompanyID = companyid;

            List<HsUser_Ex> items = bHsUser_Ex.SelectList<HsUser_Ex>(HsUser_Ex.SelectBy_CompanyID, new ParamsBuilder(bHsUser_Ex.BuildParams__CompanyID), new ReaderHandler(HsUser_Ex.ReadReader_ALL));
            return items;
        }

        #endregion

        #region Alternate Persistence Support
        /// <summary>
        /// The base parameters are registered first. The keys added here must match those set in
        /// UpdateDataParameters, and the SourceColumn names must match those read in ParseRow.
        /// </summary>
        public override void BuildDataParams()
        {
            base.BuildDataParams();
            IDbDataParameter p = null;
            p = SqlFactory.CreateParam("@StoreName", SqlDbType.NVarChar);
            p.SourceColumn = "StoreName";
            DataParams.Add("@StoreName", p);
            p = SqlFactory.CreateParam("@ValidUserPoints", SqlDbType.Int);
            p.SourceColumn = "ValidUserPoints";
            DataParams.Add("@ValidUserPoints", p);
        }

        /// <summary>
        /// Copies the two extra values into the parameters that BuildDataParams registered, after
        /// the base values.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);
            SetParameterValue(paramlist, "@StoreName", _StoreName);
            SetParameterValue(paramlist, "@ValidUserPoints", _ValidUserPoints);
        }

        /// <summary>
        /// Looks up the extra values by column name, so the DataRow must contain both columns.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            _StoreName = (String)GetRowValue(row, "StoreName");
            _ValidUserPoints = (int?)GetRowValue(row, "ValidUserPoints");
        }

        /// <summary>
        /// Reads the extra fields by upper-case column name into item, after the base reader runs.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            ((HsUser_Ex)item)._StoreName = (String)reader.GetField("STORENAME");
            ((HsUser_Ex)item)._ValidUserPoints = (int?)reader.GetField("VALIDUSERPOINTS");
        }

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._ID);
            paramlist.Add(param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__Mobile()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@Mobile", SqlDbType.NVarChar);
            SetParameterValue(param, this._Mobile);
            paramlist.Add(param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._CompanyID);
            paramlist.Add(param);
            return paramlist;
        }

        private static string pk = "ID = @ID ";
        /// <summary>
        /// On_Updating runs, then the base update with pk, then On_Updated. The base result is
        /// returned. An exception from the base call skips On_Updated.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int res = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return res;
        }

        /// <summary>
        /// Same event ordering around the base delete. On_Deleted is raised only if the delete
        /// returns.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int res = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return res;
        }

        /// <summary>
        /// Backing fields for the three filter flags above. They start false and are not persisted.
        /// </summary>
        private bool _p_CustomersFilterSel;
        private bool _p_OffersFilterSel;
        private bool _p_RewardsFilterSel;
        #endregion
    }
}

/*
 * Maps rows of the HsUserPoints table, plus four extra values, onto HsUserPoints_Ex objects, and
 * looks up a user's point entries. Each static finder builds a throwaway carrier instance, gives
 * it the SqlFactory and the key values, and passes a SQL string, a parameter builder bound to that
 * instance, and a reader handler to SelectList or SelectSingleRow. The reader handlers read
 * columns by ordinal and must match the column order of the SQL. The name-based overrides near the
 * end extend the base persistence with the four extra values. Update and Delete wrap the base
 * calls in before and after events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;

namespace HairSalonLib
{
    /// <summary>
    /// The four extra properties are filled only by the name-based ParseRow and ReadReader
    /// overrides, except _PointsSum, which the sum query fills by ordinal.
    /// </summary>
    [Serializable]
    public class HsUserPoints_Ex : HsUserPoints
    {
        #region property lists
        /// <summary>
        /// Each setter calls SendPropertyChanging with the new value before the field changes, and
        /// SendPropertyChanged after it, so listeners of the first call still see the old value.
        /// </summary>
        protected int? _p_pointssum; public virtual int? _PointsSum { get { return _p_pointssum; } set { SendPropertyChanging("_PointsSum", value); _p_pointssum = value; SendPropertyChanged("_PointsSum"); } }
        protected String _p_usermobile; public virtual String _UserMobile { get { return _p_usermobile; } set { SendPropertyChanging("_UserMobile", value); _p_usermobile = value; SendPropertyChanged("_UserMobile"); } }
        protected String _p_storename; public virtual String _StoreName { get { return _p_storename; } set { SendPropertyChanging("_StoreName", value); _p_storename = value; SendPropertyChanged("_StoreName"); } }
        protected String _p_offername; public virtual String _OfferName { get { return _p_offername; } set { SendPropertyChanging("_OfferName", value); _p_offername = value; SendPropertyChanged("_OfferName"); } }
        #endregion
        public override Object RowID { get { return _ID; } }
        #region Events

        /// <summary>
        /// The column order here must match ordinals 0 to 10 in ReadReader_ALL and ParseRow_ALL.
        /// Moving a column shifts every cast after it.
        /// </summary>
        static string SelectAll = "Select HsUserPoints.ID, HsUserPoints.CompanyID, HsUserPoints.HsUserID, HsUserPoints.BranchID, HsUserPoints.HsOfferID, HsUserPoints.HsOfferName, HsUserPoints.Timestamp, HsUserPoints.ValidUntil, HsUserPoints.Points, HsUserPoints.RedeemedPoints, HsUserPoints.HsOfferHasProducts from HsUserPoints ";
        static string SelectBy_ID = "Select HsUserPoints.ID, HsUserPoints.CompanyID, HsUserPoints.HsUserID, HsUserPoints.BranchID, HsUserPoints.HsOfferID, HsUserPoints.HsOfferName, HsUserPoints.Timestamp, HsUserPoints.ValidUntil, HsUserPoints.Points, HsUserPoints.RedeemedPoints, HsUserPoints.HsOfferHasProducts from HsUserPoints where ID = @ID ";
        /// <summary>
        /// Returns one row with one column and sums Points only, not RedeemedPoints. The strict
        /// &gt; leaves out rows whose ValidUntil equals the given time. In SQL, SUM yields NULL
        /// when no row matches.
        /// </summary>
        static string SelectBy_HsUserID_ValidUntil = "select sum(points) as PointsSum from HsUserPoints where HsUserID=@HsUserID and ValidUntil>@ValidUntil";
        /// <summary>
        /// Select * returns columns in table order, and ReadReader_ALL reads them by ordinal. The
        /// table's column order must therefore match SelectAll's.
        /// </summary>
        static string SelectBy_HsUserID_ValidUntil2 = "select * from HsUserPoints where HsUserID=@HsUserID and ValidUntil>@ValidUntil";

        #region Updating  event Code

        /// <summary>
        /// Both are raised by Update, one on each side of the base update call.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;

        #endregion

        #region Deleting event code

        /// <summary>
        /// Both are raised by Delete, one on each side of the base delete call.
        /// </summary>
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        #endregion

        /// <summary>
        /// The dictionary counterpart for the parameterless SelectAll query, so it sets nothing.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// The instance only carries the SqlFactory and the bound BuildParams_ delegate.
        /// ReadReader_ALL fills the returned rows.
        /// </summary>
        public static List<HsUserPoints_Ex> FindAll(ISqlFactory sf)
        {
            HsUserPoints_Ex aHsUserPoints_Ex = new HsUserPoints_Ex();

            aHsUserPoints_Ex.SqlFactory = sf;
            List<HsUserPoints_Ex> items = aHsUserPoints_Ex.SelectList<HsUserPoints_Ex>(HsUserPoints_Ex.SelectAll, new ParamsBuilder(aHsUserPoints_Ex.BuildParams_), new ReaderHandler(HsUserPoints_Ex.ReadReader_ALL));
            return items;
        }

        /// <summary>
        /// DataRow counterpart of ReadReader_ALL, using the same ordinals and casts.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((HsUserPoints_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((HsUserPoints_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 1);
            ((HsUserPoints_Ex)item)._HsUserID = (Guid?)GetRowValue(row, 2);
            ((HsUserPoints_Ex)item)._BranchID = (Guid?)GetRowValue(row, 3);
            ((HsUserPoints_Ex)item)._HsOfferID = (Guid?)GetRowValue(row, 4);
            ((HsUserPoints_Ex)item)._HsOfferName = (String)GetRowValue(row, 5);
            ((HsUserPoints_Ex)item)._Timestamp = (DateTime?)GetRowValue(row, 6);
            ((HsUserPoints_Ex)item)._ValidUntil = (DateTime?)GetRowValue(row, 7);
            ((HsUserPoints_Ex)item)._Points = (int?)GetRowValue(row, 8);
            ((HsUserPoints_Ex)item)._RedeemedPoints = (int?)GetRowValue(row, 9);
            ((HsUserPoints_Ex)item)._HsOfferHasProducts = (bool?)GetRowValue(row, 10);

        }

        /// <summary>
        /// Each cast must fit the SQL type of its column, for example Points as int to int? and
        /// HsOfferHasProducts as bit to bool?.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((HsUserPoints_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((HsUserPoints_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
            ((HsUserPoints_Ex)item)._HsUserID = (Guid?)reader.GetField(2);
            ((HsUserPoints_Ex)item)._BranchID = (Guid?)reader.GetField(3);
            ((HsUserPoints_Ex)item)._HsOfferID = (Guid?)reader.GetField(4);
            ((HsUserPoints_Ex)item)._HsOfferName = (String)reader.GetField(5);
            ((HsUserPoints_Ex)item)._Timestamp = (DateTime?)reader.GetField(6);
            ((HsUserPoints_Ex)item)._ValidUntil = (DateTime?)reader.GetField(7);
            ((HsUserPoints_Ex)item)._Points = (int?)reader.GetField(8);
            ((HsUserPoints_Ex)item)._RedeemedPoints = (int?)reader.GetField(9);
            ((HsUserPoints_Ex)item)._HsOfferHasProducts = (bool?)reader.GetField(10);

        }
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", this._ID);
        }

        public static HsUserPoints_Ex Find(ISqlFactory sf, Guid id)
        {
            HsUserPoints_Ex bHsUserPoints_Ex = new HsUserPoints_Ex();

            bHsUserPoints_Ex.SqlFactory = sf;

            bHsUserPoints_Ex._ID = id;

            HsUserPoints_Ex itemHsUserPoints_Ex = bHsUserPoints_Ex.SelectSingleRow<HsUserPoints_Ex>(HsUserPoints_Ex.SelectBy_ID, new ParamsBuilder(bHsUserPoints_Ex.BuildParams__ID), new ReaderHandler(HsUserPoints_Ex.ReadReader_ALL));
            return itemHsUserPoints_Ex;
        }

        public virtual void UpdateParams__HsUserID_ValidUntil(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@HsUserID", this._HsUserID);
            SetParameterValue(paramlist, "@ValidUntil", this._ValidUntil);
        }

        /// <summary>
        /// The returned object has only _PointsSum set from the query. Example: the user has rows
        /// with Points 10 and 5 that are valid past validuntil, and a row with Points 7 that
        /// expires before it. _PointsSum is then 15.
        /// </summary>
        public static HsUserPoints_Ex FindPointsSumNowByHsUser(ISqlFactory sf, Guid hsuserid, DateTime validuntil)
        {
            HsUserPoints_Ex bHsUserPoints_Ex = new HsUserPoints_Ex();

            bHsUserPoints_Ex.SqlFactory = sf;

            bHsUserPoints_Ex._HsUserID = hsuserid;
            bHsUserPoints_Ex._ValidUntil = validuntil;

            HsUserPoints_Ex itemHsUserPoints_Ex = bHsUserPoints_Ex.SelectSingleRow<HsUserPoints_Ex>(HsUserPoints_Ex.SelectBy_HsUserID_ValidUntil, new ParamsBuilder(bHsUserPoints_Ex.BuildParams__HsUserID_ValidUntil), new ReaderHandler(HsUserPoints_Ex.ReadReader_INCLUDE_PointsSum));
            return itemHsUserPoints_Ex;
        }

        /// <summary>
        /// DataRow counterpart that reads the single sum column at ordinal 0.
        /// </summary>
        private static void ParseRow_INCLUDE_PointsSum(PersistentObject item, DataRow row)
        {
            ((HsUserPoints_Ex)item)._PointsSum = (int?)GetRowValue(row, 0);
        }

        private static void ReadReader_INCLUDE_PointsSum(PersistentObject item, ReaderWrapper reader)
        {
            ((HsUserPoints_Ex)item)._PointsSum = (int?)reader.GetField(0);
        }

        /// <summary>
        /// Uses the same user and strict ValidUntil filter as the sum query, but returns the full
        /// rows through ReadReader_ALL.
        /// </summary>
        public static List<HsUserPoints_Ex> FindPointsNowByHsUser(ISqlFactory sf, Guid hsuserid, DateTime validuntil)
        {
            HsUserPoints_Ex bHsUserPoints_Ex = new HsUserPoints_Ex();

            bHsUserPoints_Ex.SqlFactory = sf;

            bHsUserPoints_Ex._HsUserID = hsuserid;
            bHsUserPoints_Ex._ValidUntil = validuntil;

            List<HsUserPoints_Ex> items = bHsUserPoints_Ex.SelectList<HsUserPoints_Ex>(HsUserPoints_Ex.SelectBy_HsUserID_ValidUntil2, new ParamsBuilder(bHsUserPoints_Ex.BuildParams__HsUserID_ValidUntil), new ReaderHandler(HsUserPoints_Ex.ReadReader_ALL));
            return items;
        }

        #endregion

        #region Alternate Persistence Support
        /// <summary>
        /// The base parameters are built first, then the four extra ones are added. Their keys must
        /// match the names UpdateDataParameters uses, and their SourceColumn names must match the
        /// names ParseRow reads.
        /// </summary>
        public override void BuildDataParams()
        {
            base.BuildDataParams();
            IDbDataParameter p = null;
            p = SqlFactory.CreateParam("@PointsSum", SqlDbType.Int);
            p.SourceColumn = "PointsSum";
            DataParams.Add("@PointsSum", p);
            p = SqlFactory.CreateParam("@UserMobile", SqlDbType.NVarChar);
            p.SourceColumn = "UserMobile";
            DataParams.Add("@UserMobile", p);
            p = SqlFactory.CreateParam("@StoreName", SqlDbType.NVarChar);
            p.SourceColumn = "StoreName";
            DataParams.Add("@StoreName", p);
            p = SqlFactory.CreateParam("@OfferName", SqlDbType.NVarChar);
            p.SourceColumn = "OfferName";
            DataParams.Add("@OfferName", p);
        }

        /// <summary>
        /// The base values are set first. Then the four extra values are copied into the parameters
        /// registered by BuildDataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);
            SetParameterValue(paramlist, "@PointsSum", _PointsSum);
            SetParameterValue(paramlist, "@UserMobile", _UserMobile);
            SetParameterValue(paramlist, "@StoreName", _StoreName);
            SetParameterValue(paramlist, "@OfferName", _OfferName);
        }

        /// <summary>
        /// Reads by column name rather than by ordinal, so the DataRow must contain all four named
        /// columns.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            _PointsSum = (int?)GetRowValue(row, "PointsSum");
			_UserMobile = (String)GetRowValue(row, "UserMobile");
			_StoreName = (String)GetRowValue(row, "StoreName");
			_OfferName = (String)GetRowValue(row, "OfferName");
        }

        /// <summary>
        /// Reads the extra fields by upper-case column name after the base fields, writing into
        /// item rather than this.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            ((HsUserPoints_Ex)item)._PointsSum = (int?)reader.GetField("POINTSSUM");
			((HsUserPoints_Ex)item)._UserMobile = (String)reader.GetField("USERMOBILE");
			((HsUserPoints_Ex)item)._StoreName = (String)reader.GetField("STORENAME");
			((HsUserPoints_Ex)item)._OfferName = (String)reader.GetField("OFFERNAME");
        }

        /// <summary>
        /// Returns an empty list because SelectAll has no parameters.
        /// </summary>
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

        public virtual List<IDbDataParameter> BuildParams__HsUserID_ValidUntil()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@HsUserID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._HsUserID);
            paramlist.Add(param);
            param = SqlFactory.CreateParam("@ValidUntil", SqlDbType.DateTime);
            SetParameterValue(param, this._ValidUntil);
            paramlist.Add(param);
            return paramlist;
        }

        private static string pk = "ID = @ID ";
        /// <summary>
        /// Runs On_Updating, then the base update with pk, then On_Updated, and returns the base
        /// result. If the base call throws, On_Updated is not raised.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int res = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return res;
        }

        /// <summary>
        /// Runs On_Deleting, then the base delete with pk, then On_Deleted. An exception from the
        /// base call skips On_Deleted.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int res = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return res;
        }
        #endregion
    }
}

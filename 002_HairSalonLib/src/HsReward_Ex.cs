/*
 * Maps the HsReward table onto HsReward_Ex objects through the PersistentLib base. Each static
 * finder builds a throwaway instance, sets its SqlFactory and key fields, and passes a parameter
 * builder and a reader callback to SelectList or SelectSingleRow. The parameter builders read
 * those key fields back from the instance, so the fields must be set before the select runs.
 * StoreName and CountRewards are added on top of the base mapping and are filled only by queries
 * that return them. Update and Delete use the ID key clause and raise events around the base
 * operation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web;

using PersistentLib;
using BririLor;

using OfficeOpenXml;

using Newtonsoft.Json;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor.Helpers;


namespace HairSalonLib
{
	[Serializable]
	public partial class HsReward_Ex : HsReward, IComparable<HsReward_Ex> 
	{
		#region Properties
		/// <summary>
		/// This is not a column of HsReward; it is filled from the Branch join in
		/// FindByCompanyWithStoreName.
		/// </summary>
		protected string _p_storename;
		public virtual string _StoreName
		{
			get { return _p_storename; }
			set
			{ 
				// The changing notification carries the incoming value and is raised before the
				// field is replaced; the changed notification follows the assignment.
				this.SendPropertyChanging("_StoreName",value);
				_p_storename = value;
				this.SendPropertyChanged("_StoreName");
			}
		}
		/// <summary>
		/// Holds the result of CountByPointsBranchActive rather than a table column.
		/// </summary>
		protected int? _p_countrewards;
		public virtual int? _CountRewards
		{
			get { return _p_countrewards; }
			set
			{ 
				this.SendPropertyChanging("_CountRewards",value);
				_p_countrewards = value;
				this.SendPropertyChanged("_CountRewards");
			}
		}
		#endregion //Properties

		#region Identity
		/// <summary>
		/// The persistence base identifies this row by the reward's ID.
		/// </summary>
		public override object RowID { get { return this._ID; } }
		#endregion //Identity

		#region Notifications
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion //Notifications

		#region UpdateParams_
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{

		}
		#endregion //UpdateParams_

		#region SELECT FindAll 

		/// <summary>
		/// The item only carries the SqlFactory. BuildParams_ returns no parameters, so every
		/// reward row is returned.
		/// </summary>
		public static List<HsReward_Ex> FindAll(ISqlFactory sf) 
		{
			HsReward_Ex item = new HsReward_Ex();
			item.SqlFactory = sf;
			List<HsReward_Ex> rows = item.SelectList<HsReward_Ex>(HsReward_Ex.SelectAll, new ParamsBuilder(item.BuildParams_), new ReaderHandler(ReadReader_ALL));
			return rows;
		}


		private static string SelectAll = @"Select HsReward.ID, HsReward.CompanyID, HsReward.BranchID, HsReward.Name, HsReward.Description, HsReward.Points, HsReward.ImagePath, HsReward.Active, HsReward.Created from HsReward ";
		/// <summary>
		/// This is the DataRow counterpart of ReadReader_ALL and uses the same nine ordinals.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((HsReward_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((HsReward_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 1);
			((HsReward_Ex)item)._BranchID = (Guid?)GetRowValue(row, 2);
			((HsReward_Ex)item)._Name = (string)GetRowValue(row, 3);
			((HsReward_Ex)item)._Description = (string)GetRowValue(row, 4);
			((HsReward_Ex)item)._Points = (int?)GetRowValue(row, 5);
			((HsReward_Ex)item)._ImagePath = (string)GetRowValue(row, 6);
			((HsReward_Ex)item)._Active = (bool?)GetRowValue(row, 7);
			((HsReward_Ex)item)._Created = (DateTime?)GetRowValue(row, 8);
		}
		/// <summary>
		/// Ordinals 0 to 8 follow the column order of SelectAll and SelectBy_ID. Changing either
		/// query's column list means changing these indexes too.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((HsReward_Ex)item)._ID = (Guid?)reader.GetField(0);
			((HsReward_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
			((HsReward_Ex)item)._BranchID = (Guid?)reader.GetField(2);
			((HsReward_Ex)item)._Name = (string)reader.GetField(3);
			((HsReward_Ex)item)._Description = (string)reader.GetField(4);
			((HsReward_Ex)item)._Points = (int?)reader.GetField(5);
			((HsReward_Ex)item)._ImagePath = (string)reader.GetField(6);
			((HsReward_Ex)item)._Active = (bool?)reader.GetField(7);
			((HsReward_Ex)item)._Created = (DateTime?)reader.GetField(8);
		}

		#endregion //FindAll

		#region SELECT Find 

		/// <summary>
		/// The probe instance only carries the key; the caller gets whatever SelectSingleRow
		/// returns for that ID.
		/// </summary>
		public static HsReward_Ex Find(ISqlFactory sf, Guid id)
		{
			HsReward_Ex result = new HsReward_Ex();
			result.SqlFactory = sf;

			result._ID = id;

			HsReward_Ex rec = result.SelectSingleRow<HsReward_Ex>(SelectBy_ID, new ParamsBuilder(result.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
			return rec;
		}

		private static string SelectBy_ID = @"Select HsReward.ID, HsReward.CompanyID, HsReward.BranchID, HsReward.Name, HsReward.Description, HsReward.Points, HsReward.ImagePath, HsReward.Active, HsReward.Created from HsReward where ID = @ID ";
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);

		}

        /// <summary>
        /// Uses select * with the ordinal reader ReadReader_ALL, so it depends on the HsReward
        /// table's columns being in the same order as SelectAll's nine.
        /// </summary>
        public static List<HsReward_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
        {
            var item = new HsReward_Ex();
            item.SqlFactory = sf;

            item._BranchID = branchid;

            var rows = item.SelectList<HsReward_Ex>(SelectBy_BranchID, new ParamsBuilder(item.BuildParams__BranchID), new ReaderHandler(ReadReader_ALL));
            return rows;
        }
        private static string SelectBy_BranchID = @"select * from HsReward where BranchID=@BranchID";

        /// <summary>
        /// Same as FindByBranch, but keeps only rows with Active=1.
        /// </summary>
        public static List<HsReward_Ex> FindByBranchActive(ISqlFactory sf, Guid branchid)
        {
            var item = new HsReward_Ex();
            item.SqlFactory = sf;

            item._BranchID = branchid;

            var rows = item.SelectList<HsReward_Ex>(SelectBy_BranchID2, new ParamsBuilder(item.BuildParams__BranchID), new ReaderHandler(ReadReader_ALL));
            return rows;
        }
        private static string SelectBy_BranchID2 = @"select * from HsReward where BranchID=@BranchID and Active=1";

        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", this._BranchID);
        }

        /// <summary>
        /// Also select * read by ordinal. It returns every reward of the company, active or not.
        /// </summary>
        public static List<HsReward_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            var item = new HsReward_Ex();
            item.SqlFactory = sf;

            item._CompanyID = companyid;

            var rows = item.SelectList<HsReward_Ex>(SelectBy_CompanyID, new ParamsBuilder(item.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
            return rows;
        }
        private static string SelectBy_CompanyID = @"select * from HsReward where CompanyID=@CompanyID";

        /// <summary>
        /// StoreName comes from the Branch join; ReadReader reads every column by name. The
        /// inner join also drops rewards whose BranchID has no Branch row.
        /// </summary>
        public static List<HsReward_Ex> FindByCompanyWithStoreName(ISqlFactory sf, Guid companyid)
        {
            var item = new HsReward_Ex();
            item.SqlFactory = sf;

            item._CompanyID = companyid;

            var rows = item.SelectList<HsReward_Ex>(SelectBy_CompanyID2, new ParamsBuilder(item.BuildParams__CompanyID), new ReaderHandler(item.ReadReader));
            return rows;
        }
        private static string SelectBy_CompanyID2 = @"select HsReward.*, Branch.Name as StoreName from HsReward join Branch on Branch.ID=HsReward.BranchID where HsReward.CompanyID=@CompanyID";

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
        }

        public virtual void UpdateParams__BranchID_Points(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", this._BranchID);
            SetParameterValue(paramlist, "@Points", this._Points);
        }

        /// <summary>
        /// Returns an instance whose only meaningful field is _CountRewards: the number of active
        /// rewards in the branch costing at most the given points. With active rewards of 50, 100
        /// and 200 points and points = 100, the count is 2.
        /// </summary>
        public static HsReward_Ex CountByPointsBranchActive(ISqlFactory sf, Guid branchid, int points)
        {
            var item = new HsReward_Ex();
            item.SqlFactory = sf;

            item._BranchID = branchid;
            item._Points = points;

            var rows = item.SelectSingleRow<HsReward_Ex>(SelectBy_BranchID_Points, new ParamsBuilder(item.BuildParams__BranchID_Points), new ReaderHandler(ReadReader_INCLUDE_CountRewards));
            return rows;
        }
        private static string SelectBy_BranchID_Points = @"select count(*) from HsReward where BranchID=@BranchID and Active=1 and points<=@Points";

        private static void ParseRow_INCLUDE_CountRewards(PersistentObject item, DataRow row)
        {
            ((HsReward_Ex)item)._CountRewards = (int?)GetRowValue(row, 0);
        }
        /// <summary>
        /// count(*) is the only column, so it is read at ordinal 0 as an int.
        /// </summary>
        private static void ReadReader_INCLUDE_CountRewards(PersistentObject item, ReaderWrapper reader)
        {
            ((HsReward_Ex)item)._CountRewards = (int?)reader.GetField(0);
        }


        #endregion //Find

        #region DataParams

        /// <summary>
        /// This WHERE clause is shared by Update and Delete, so each affects only the row with this
        /// instance's _ID.
        /// </summary>
        private static string pk = @"ID = @ID ";

		/// <summary>
		/// Registers the two extra properties as parameters after the base has registered its own.
		/// </summary>
		public override void BuildDataParams()
		{
			base.BuildDataParams();
			IDbDataParameter p1 = SqlFactory.CreateParam("@StoreName", SqlDbType.NVarChar);
			p1.SourceColumn = "StoreName";
			DataParams.Add("@StoreName", p1);
			IDbDataParameter p2 = SqlFactory.CreateParam("@CountRewards", SqlDbType.Int);
			p2.SourceColumn = "CountRewards";
			DataParams.Add("@CountRewards", p2);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			base.UpdateDataParameters(paramlist);
			SetParameterValue(paramlist, "@StoreName", this._StoreName);
			SetParameterValue(paramlist, "@CountRewards", this._CountRewards);
		}

		/// <summary>
		/// Parses the base columns first, then reads the two extra columns by name rather than by
		/// ordinal.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			base.ParseRow(row);
			this._StoreName = (string)GetRowValue(row, "StoreName");
			this._CountRewards = (int?)GetRowValue(row, "CountRewards");
		}
		/// <summary>
		/// FindByCompanyWithStoreName uses this instance reader, which picks up StoreName from the
		/// join alias after the base columns.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			base.ReadReader(item,reader);
			((HsReward_Ex)item)._StoreName = (string)reader.GetField("STORENAME");
			((HsReward_Ex)item)._CountRewards = (int?)reader.GetField("COUNTREWARDS");
		}

		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			return paramlist;
		}

		/// <summary>
		/// The parameter value is taken from _ID when this runs, which is why Find assigns _ID
		/// before selecting.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param, this._ID);paramlist.Add(param);
			return paramlist;

		}

        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._BranchID); paramlist.Add(param);
            return paramlist;

        }

        /// <summary>
        /// Both values come from the instance; CountByPointsBranchActive sets them just before the
        /// select.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID_Points()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._BranchID); paramlist.Add(param);
            param = SqlFactory.CreateParam("@Points", SqlDbType.Int);
            SetParameterValue(param, this._Points); paramlist.Add(param);
            return paramlist;

        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._CompanyID); paramlist.Add(param);
            return paramlist;

        }



        #endregion //DataParams

        #region Save
        /// <summary>
        /// On_Updating fires before the write and On_Updated after it; if the base Update throws,
        /// On_Updated is not raised. Returns the base's result.
        /// </summary>
        public override int Update()
		{
			if (On_Updating != null) { On_Updating(); }
			int retval = Update(null, pk);
			if (On_Updated != null) { On_Updated(); }
			return retval;
		}


		/// <summary>
		/// Follows the same event order as Update, around a delete limited by the ID clause.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null) { On_Deleting(); }
			int retval = Delete(pk);
			if (On_Deleted != null) { On_Deleted(); }
			return retval;
		}
		#endregion //Save

		#region IComparable<HsReward_Ex> Members

		/// <summary>
		/// Compares names with the culture-sensitive string comparison. A null _Name on this
		/// instance throws, while a null name on the other instance sorts this one after it.
		/// </summary>
		public int CompareTo(HsReward_Ex that)
		{
			return this._Name.CompareTo(that._Name);
		}

		#endregion
	}
}

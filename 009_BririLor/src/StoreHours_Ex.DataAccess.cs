/*
 * Reads and writes StoreHours rows. Each static finder builds a temporary instance that holds the
 * SQL factory and any key value, then passes a SQL string, a parameter-builder delegate and
 * ReadReader_ALL to SelectList or SelectSingleRow. Columns are mapped into the backing fields by
 * position, 0 to 4. Update and Delete wrap the base operations in before and after notification
 * events, using the ID key clause.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririLor
{
	public partial class StoreHours_Ex : StoreHours
	{
		public StoreHours_Ex() : base() { }

		/// <summary>
		/// Returns the nullable ID boxed as object, so an unset ID yields null.
		/// </summary>
		public override object RowID
		{
			get { return _ID; }
		}

		#region FindAll
		/// <summary>
		/// The instance only carries the factory here, and BuildParams_ supplies an empty parameter
		/// list because SelectAll has no placeholders.
		/// </summary>
		public static List<StoreHours_Ex> FindAll(ISqlFactory sf)
		{
			StoreHours_Ex item = new StoreHours_Ex();
			item.SqlFactory = sf;
			List<StoreHours_Ex> list = item.SelectList<StoreHours_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
			return list;
		}
		/// <summary>
		/// The column order must match indexes 0–4 read by ParseRow_ALL and ReadReader_ALL: ID,
		/// Name, CompanyID, Schedule, Version.
		/// </summary>
		static string SelectAll = "Select StoreHours.ID, StoreHours.Name, StoreHours.CompanyID, StoreHours.Schedule, StoreHours.Version from StoreHours ";
		/// <summary>
		/// Maps a DataRow by column position, so it relies on the same column order as SelectAll.
		/// </summary>
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((StoreHours_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((StoreHours_Ex)item)._Name = (string)GetRowValue(row, 1);
			((StoreHours_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 2);
			((StoreHours_Ex)item)._Schedule = (string)GetRowValue(row, 3);
			((StoreHours_Ex)item)._Version = (int?)GetRowValue(row, 4);
		}
		/// <summary>
		/// This row reader is used by all three finders, so every query's columns must arrive in
		/// the order ID, Name, CompanyID, Schedule, Version.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((StoreHours_Ex)item)._ID = (Guid?)reader.GetField(0);
			((StoreHours_Ex)item)._Name = (string)reader.GetField(1);
			((StoreHours_Ex)item)._CompanyID = (Guid?)reader.GetField(2);
			((StoreHours_Ex)item)._Schedule = (string)reader.GetField(3);
			((StoreHours_Ex)item)._Version = (int?)reader.GetField(4);
		}
		#endregion
		#region FindByPK ID
		static string SelectBy_ID = "Select StoreHours.ID, StoreHours.Name, StoreHours.CompanyID, StoreHours.Schedule, StoreHours.Version from StoreHours where ID = @ID " ;
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{

			PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
		}

		/// <summary>
		/// _ID is set before the query because BuildParams__ID reads it when SelectSingleRow asks
		/// for parameters.
		/// </summary>
		public static StoreHours_Ex Find(ISqlFactory sf, Guid id)
		{
			StoreHours_Ex item = new StoreHours_Ex();
			item.SqlFactory = sf;
			item._ID = id;
			StoreHours_Ex ret = item.SelectSingleRow<StoreHours_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
			return ret;
		}
		#endregion

		#region FindBy_CompanyID
		/// <summary>
		/// The results are read by position with ReadReader_ALL, so this query relies on the
		/// table's own column order matching indexes 0–4.
		/// </summary>
		static string SelectBy_CompanyID = "select * from StoreHours where CompanyID=@CompanyID";
		public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
		{

			PersistentObject.SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
		}

		public static List<StoreHours_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
		{
			StoreHours_Ex item = new StoreHours_Ex();
			item.SqlFactory = sf;
			item._CompanyID = companyid;
			List<StoreHours_Ex> ret = item.SelectList<StoreHours_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
			return ret;
		}
		#endregion

		#region ParamBuilders
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> plist = new List<IDbDataParameter>();
			return plist;
		}
		/// <summary>
		/// Needs SqlFactory to be set first. The parameter is typed UniqueIdentifier and takes the
		/// current _ID, which may be null.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> plist = new List<IDbDataParameter>();
			IDbDataParameter pv = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(pv, this._ID);
			plist.Add(pv);
			return plist;
		}
		public virtual List<IDbDataParameter> BuildParams__CompanyID()
		{
			List<IDbDataParameter> plist = new List<IDbDataParameter>();
			IDbDataParameter pv = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(pv, this._CompanyID);
			plist.Add(pv);
			return plist;
		}
		#endregion

		/// <summary>
		/// Has no parameters to add, matching the parameterless SelectAll.
		/// </summary>
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
			
		}

		#region Event Handling
		/// <summary>
		/// Delegate to notify that the database operation is about to occur
		/// </summary>
		public event UpdateNotification On_Updating;

		/// <summary>
		/// Delegate to notify that the database operation has just occurred
		/// </summary>
		public event UpdateNotification On_Updated;

		/// <summary>
		/// Delegate to notify that the database operation is about to occur
		/// </summary>
		public event UpdateNotification On_Deleting;

		/// <summary>
		/// Delegate to notify that the database operation has just occurred
		/// </summary>
		public event UpdateNotification On_Deleted;

		#endregion

		#region Db Operations
		static string pk = "ID = @ID ";
		/// <summary>
		/// Raises On_Updating, runs the base update keyed by pk, then raises On_Updated. If the
		/// base call throws, On_Updated is not raised.
		/// </summary>
		public override int Update()
		{
			if (On_Updating != null)
			{
				On_Updating();

			};

			int ret = base.Update(null, pk);

			if (On_Updated != null)
			{
				On_Updated();

			};

			return ret;
		}


		/// <summary>
		/// Follows the same order as Update: On_Deleting, then the keyed base delete, then
		/// On_Deleted only if the delete returned normally.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null)
			{
				On_Deleting();

			};
			int ret = base.Delete(pk);

			if (On_Deleted != null)
			{
				On_Deleted();

			};

			return ret;
		}
		#endregion
	}
}

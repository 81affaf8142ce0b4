/*
 * Maps HsUserPointsProduct rows onto HsUserPointsProduct_Ex objects through the PersistentLib
 * base. Each row pairs an HsUserPointsID with an HsProductID and carries a product name. Finders
 * create a probe instance, set its SqlFactory and key fields, and hand a parameter builder and the
 * ordinal reader ReadReader_ALL to SelectList or SelectSingleRow. The two IDs together form the
 * key, used for Find and for the WHERE clause of Update and Delete, which raise events around the
 * base call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web;

using PersistentLib;
using BririLor;

using OfficeOpenXml;


namespace HairSalonLib
{
	[Serializable]
	public class HsUserPointsProduct_Ex : HsUserPointsProduct
	{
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

		public static List<HsUserPointsProduct_Ex> FindAll(ISqlFactory sf) 
		{
			HsUserPointsProduct_Ex item = new HsUserPointsProduct_Ex();
			item.SqlFactory = sf;
			// BuildParams_ supplies no parameters, so every link row is returned.
			List<HsUserPointsProduct_Ex> rows = item.SelectList<HsUserPointsProduct_Ex>(HsUserPointsProduct_Ex.SelectAll, new ParamsBuilder(item.BuildParams_), new ReaderHandler(ReadReader_ALL));
			return rows;
		}


		private static string SelectAll = @"Select HsUserPointsProduct.HsUserPointsID, HsUserPointsProduct.HsProductID, HsUserPointsProduct.HsProductName from HsUserPointsProduct ";
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((HsUserPointsProduct_Ex)item)._HsUserPointsID = (Guid?)GetRowValue(row, 0);
			((HsUserPointsProduct_Ex)item)._HsProductID = (Guid?)GetRowValue(row, 1);
			((HsUserPointsProduct_Ex)item)._HsProductName = (string)GetRowValue(row, 2);
		}
		/// <summary>
		/// Ordinals 0 to 2 follow SelectAll's column order: points record ID, product ID, then
		/// product name.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((HsUserPointsProduct_Ex)item)._HsUserPointsID = (Guid?)reader.GetField(0);
			((HsUserPointsProduct_Ex)item)._HsProductID = (Guid?)reader.GetField(1);
			((HsUserPointsProduct_Ex)item)._HsProductName = (string)reader.GetField(2);
		}

		#endregion //FindAll

		#region SELECT Find 

		/// <summary>
		/// Both IDs are required because only the pair identifies one row. The builder reads them
		/// from the instance when the select runs.
		/// </summary>
		public static HsUserPointsProduct_Ex Find(ISqlFactory sf, Guid hsuserpointsid, Guid hsproductid)
		{
			HsUserPointsProduct_Ex result = new HsUserPointsProduct_Ex();
			result.SqlFactory = sf;

			result._HsUserPointsID = hsuserpointsid;
			result._HsProductID = hsproductid;

			HsUserPointsProduct_Ex rec = result.SelectSingleRow<HsUserPointsProduct_Ex>(SelectBy_HsUserPointsID_HsProductID, new ParamsBuilder(result.BuildParams__HsUserPointsID_HsProductID), new ReaderHandler(ReadReader_ALL));
			return rec;
		}

		private static string SelectBy_HsUserPointsID_HsProductID = @"Select HsUserPointsProduct.HsUserPointsID, HsUserPointsProduct.HsProductID, HsUserPointsProduct.HsProductName from HsUserPointsProduct where HsUserPointsID = @HsUserPointsID  and HsProductID = @HsProductID ";
		/// <summary>
		/// Sets both key parameters in a supplied dictionary from the instance fields, the
		/// dictionary form of the composite-key builder.
		/// </summary>
		public virtual void UpdateParams__HsUserPointsID_HsProductID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@HsUserPointsID", _HsUserPointsID);
			SetParameterValue(paramlist, "@HsProductID", _HsProductID);

		}

		#endregion //Find

		#region Find By Foreign Keys 

		/// <summary>
		/// Returns every product linked to one points record. Reading select * by ordinal assumes
		/// the table's columns are in the same order as SelectAll.
		/// </summary>
		public static List<HsUserPointsProduct_Ex> FindByHsUserPoints(ISqlFactory sf, Guid hsuserpointsid)
		{
			HsUserPointsProduct_Ex item = new HsUserPointsProduct_Ex();
			item.SqlFactory = sf;
			item._HsUserPointsID = hsuserpointsid;

			List<HsUserPointsProduct_Ex> rows = item.SelectList<HsUserPointsProduct_Ex>(SelectBy_HsUserPointsID, new ParamsBuilder(item.BuildParams__HsUserPointsID), new ReaderHandler(ReadReader_ALL));
			return rows;
		}

		private static string SelectBy_HsUserPointsID = @"select * from HsUserPointsProduct where HsUserPointsID=@HsUserPointsID";
		public virtual void UpdateParams__HsUserPointsID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@HsUserPointsID", this._HsUserPointsID);
		}

		#endregion //Find By Foreign Keys

		#region DataParams

		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			return paramlist;
		}

		public virtual List<IDbDataParameter> BuildParams__HsUserPointsID_HsProductID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@HsUserPointsID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param, this._HsUserPointsID);paramlist.Add(param);
			param = SqlFactory.CreateParam("@HsProductID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param, this._HsProductID);paramlist.Add(param);
			return paramlist;

		}

		public virtual List<IDbDataParameter> BuildParams__HsUserPointsID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@HsUserPointsID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param, this._HsUserPointsID);paramlist.Add(param);
			return paramlist;

		}



		#endregion //DataParams

		#region Save
		/// <summary>
		/// This composite WHERE clause makes Update and Delete touch only the row matching both IDs
		/// of this instance.
		/// </summary>
		private static string pk = @"HsUserPointsID = @HsUserPointsID  and HsProductID = @HsProductID ";

		/// <summary>
		/// Events are null-checked and fire before and after the base call; an exception from the
		/// base skips the after-event.
		/// </summary>
		public override int Update()
		{
			if (On_Updating != null) { On_Updating(); }
			int retval = Update(null, pk);
			if (On_Updated != null) { On_Updated(); }
			return retval;
		}


		/// <summary>
		/// Follows the same event order as Update, with On_Deleting before and On_Deleted after the
		/// delete.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null) { On_Deleting(); }
			int retval = Delete(pk);
			if (On_Deleted != null) { On_Deleted(); }
			return retval;
		}
		#endregion //Save
	}
}

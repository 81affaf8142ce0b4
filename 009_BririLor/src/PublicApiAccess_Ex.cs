/*
 * Maps rows of the PublicApiAccess table onto objects keyed by CompanyID. CompanyID serves as the
 * RowID, the lookup parameter and the predicate for Update and Delete. Finders follow the
 * throwaway-instance pattern: set the factory and key fields, then pass the query, a bound
 * parameter builder and ReadReader_ALL to the base select.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using System.Data;

namespace BririLor
{
	[Serializable()]
	public class PublicApiAccess_Ex : PublicApiAccess
	{
		#region constructor



		#endregion





		/// <summary>
		/// The row identity is CompanyID, the same column used by Find and pk.
		/// </summary>
		public override object RowID
		{
			get { return _CompanyID; }
		}
		#region event
		/// <summary>
		/// Null-checked before raising, so Update and Delete run whether or not anyone subscribed.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion


		#region SELECT [].[PublicApiAccess_Ex]

		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{ }



		/// <summary>
		/// Column order fixes ordinals 0 to 2 for both row mappers.
		/// </summary>
		static string SelectAll = "Select PublicApiAccess.CompanyID, PublicApiAccess.PublicKey, PublicApiAccess.PrivateKey from PublicApiAccess ";

		public static List<PublicApiAccess_Ex> FindAll(ISqlFactory sf)
		{
			PublicApiAccess_Ex _this = new PublicApiAccess_Ex();
			_this.SqlFactory = sf;
			List<PublicApiAccess_Ex> ls = _this.SelectList<PublicApiAccess_Ex>(SelectAll, new ParamsBuilder(_this.BuildParams_), new ReaderHandler(ReadReader_ALL));
			return ls;
		}
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{

			((PublicApiAccess_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 0);
			((PublicApiAccess_Ex)item)._PublicKey = (string)PersistentObject.GetRowValue(row, 1);
			((PublicApiAccess_Ex)item)._PrivateKey = (string)PersistentObject.GetRowValue(row, 2);

		}
		/// <summary>
		/// Fills CompanyID, PublicKey and PrivateKey by position. Reordering the select columns
		/// requires changing these indexes.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((PublicApiAccess_Ex)item)._CompanyID = (Guid?)reader.GetField(0);
			((PublicApiAccess_Ex)item)._PublicKey = (string)reader.GetField(1);
			((PublicApiAccess_Ex)item)._PrivateKey = (string)reader.GetField(2);

		}



		#endregion
		#region SELECT [].[PublicApiAccess_Ex] BY CompanyID

		public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);

		}

		static string SelectBy_CompanyID = "Select PublicApiAccess.CompanyID, PublicApiAccess.PublicKey, PublicApiAccess.PrivateKey from PublicApiAccess where CompanyID = @CompanyID ";

		/// <summary>
		/// _CompanyID is assigned first because BuildParams__CompanyID reads it when the select
		/// builds its parameter list.
		/// </summary>
		public static PublicApiAccess_Ex Find(ISqlFactory sf, Guid companyid)
		{
			PublicApiAccess_Ex _this = new PublicApiAccess_Ex();
			_this.SqlFactory = sf;
			_this._CompanyID = companyid;
			PublicApiAccess_Ex row = _this.SelectSingleRow<PublicApiAccess_Ex>(SelectBy_CompanyID, new ParamsBuilder(_this.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
			return row;
		}
		#endregion

		#region construct params
		
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			return alist;
		}
		public virtual List<IDbDataParameter> BuildParams__CompanyID()
		{
			List<IDbDataParameter> alist = new List<IDbDataParameter>();
			IDbDataParameter param__CompanyID = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__CompanyID, _CompanyID);
			alist.Add(param__CompanyID);

			return alist;
		}

		#endregion

		#region UPDATE

		static string pk = "CompanyID = @CompanyID ";
		/// <summary>
		/// Update raises On_Updating, updates the row matching CompanyID, then raises On_Updated
		/// and returns the base result.
		/// </summary>
		public override int Update()
		{
			if (On_Updating != null) { On_Updating(); }
			int rtn = Update(null, pk);
			if (On_Updated != null) { On_Updated(); }
			return rtn;
		}
		#endregion
		#region DELETE
		public override int Delete()
		{
			if (On_Deleting != null) { On_Deleting(); }
			int rtn = Delete(pk);
			if (On_Deleted != null) { On_Deleted(); }
			return rtn;
		}
		#endregion

	}
}

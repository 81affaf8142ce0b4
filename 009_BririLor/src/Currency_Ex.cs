/*
 * Maps rows of the Currency table to Currency_Ex objects and writes them back. Static finders
 * create a throwaway instance that carries the SqlFactory and any key value. Its BuildParams
 * methods use that instance to bind parameters, and the finder passes the SQL text and
 * ReadReader_ALL to the base select helpers. Update and Delete pass the pk clause on ID to the
 * base methods and raise before and after events around each call.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;


namespace BririLor
{
	[Serializable]
	public class Currency_Ex: Currency
	{	public override object RowID { get { return _ID; } }

		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}
		
		/// <summary>
		/// Column order here fixes the ordinals used by ReadReader_ALL and ParseRow_ALL: 0 ID, 1
		/// Country, 2 Currency, 3 Code, 4 Symbol.
		/// </summary>
		static String SelectAll = "Select Currency.ID, Currency.Country, Currency.Currency, Currency.Code, Currency.Symbol from Currency " ;
		public static List<Currency_Ex> FindAll(ISqlFactory sf)
		{
			Currency_Ex tr = new Currency_Ex();
			tr.SqlFactory = sf;
			// The select has no parameters, so BuildParams_ supplies an empty list.
			List<Currency_Ex> list = tr.SelectList<Currency_Ex>(Currency_Ex.SelectAll, new ParamsBuilder(tr.BuildParams_), ReadReader_ALL);
			return list;
		}
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((Currency_Ex)item)._ID = (Guid?)GetRowValue(row, 0);

			((Currency_Ex)item)._Country = (String)GetRowValue(row, 1);

			((Currency_Ex)item)._Currency = (String)GetRowValue(row, 2);

			((Currency_Ex)item)._Code = (String)GetRowValue(row, 3);

			((Currency_Ex)item)._Symbol = (String)GetRowValue(row, 4);

		}
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((Currency_Ex)item)._ID = (Guid?)reader.GetField(0);

			((Currency_Ex)item)._Country = (String)reader.GetField(1);

			((Currency_Ex)item)._Currency = (String)reader.GetField(2);

			((Currency_Ex)item)._Code = (String)reader.GetField(3);

			((Currency_Ex)item)._Symbol = (String)reader.GetField(4);

		}

		static String SelectBy_ID = "Select Currency.ID, Currency.Country, Currency.Currency, Currency.Code, Currency.Symbol from Currency where ID = @ID " ;

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID",  _ID); 
		}
		public static Currency_Ex Find(ISqlFactory sf, Guid id)
		{
			Currency_Ex tr = new Currency_Ex();
			tr.SqlFactory = sf;
			// Setting _ID on the template instance is what BuildParams__ID later binds to @ID.
			tr._ID = id;
			Currency_Ex item = tr.SelectSingleRow<Currency_Ex>(Currency_Ex.SelectBy_ID, new ParamsBuilder(tr.BuildParams__ID), ReadReader_ALL);

			return item;
		}
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
			return sqlParams;
		}
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();

			// The parameter is typed UniqueIdentifier to match the Guid key, and SetParameterValue
			// fills it from _ID.
			IDbDataParameter pparam = SqlFactory.CreateParam("@ID",  System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(pparam, _ID);
			sqlParams.Add(pparam);
			return sqlParams;
		}
	static String pk = "ID = @ID " ;
	public event UpdateNotification On_Deleting;
	public event UpdateNotification On_Deleted;
	public override int Update()
	{	
		// On_Updating fires before the write; if the base Update throws, On_Updated is not raised.
		if (On_Updating != null) On_Updating();
		int res = Update(null, pk);			
		if (On_Updated != null) On_Updated();
		
		return res;
	}
	public override int Delete()
	{
		if (On_Deleting != null) On_Deleting();
		int res = Delete(pk);
		if (On_Deleted != null) On_Deleted();
		return res;
	}
}
}

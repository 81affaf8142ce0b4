/*
 * Loads, updates and deletes LCountry rows through the PersistentLib base methods. The static
 * finders create a throwaway instance only to hold the SQL factory and, for Find, the ID that
 * BuildParams__ID binds to @ID. Rows are filled through ReadReader_ALL. Update and Delete target a
 * row by its ID column and raise an event before and after the base call.
 */
namespace BririLor
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Collections.Generic;
	using PersistentLib;
	[Serializable]
	public class LCountry_Ex : LCountry
	{
		public override object RowID { get { return _ID; } }
		#region  On Update Event
		public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
		#endregion
		#region Params and Updates
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}

		public static List<LCountry_Ex> FindAll(ISqlFactory sf)
		{
			LCountry_Ex temp = new LCountry_Ex();
			temp.SqlFactory = sf;
			// The query has no WHERE clause, so the empty parameter list from BuildParams_ is
			// enough.
			return temp.SelectList<LCountry_Ex>(SelectAll, temp.BuildParams_, ReadReader_ALL);
		}
		static string SelectAll =
"Select LCountry.ID, LCountry.Code, LCountry.Name from LCountry ";
		#region  Parsing functions
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((LCountry_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((LCountry_Ex)item)._Code = (string)GetRowValue(row, 1);
			((LCountry_Ex)item)._Name = (string)GetRowValue(row, 2);
		}
		/// <summary>
		/// Field indexes 0, 1 and 2 follow the column order of SelectAll and SelectBy_ID, so
		/// reordering either SELECT list needs the same change here and in ParseRow_ALL.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((LCountry_Ex)item)._ID = (Guid?)reader.GetField(0);
			((LCountry_Ex)item)._Code = (string)reader.GetField(1);
			((LCountry_Ex)item)._Name = (string)reader.GetField(2);
		}
		#endregion
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}
		#endregion


		#region List SELECT BY  Functions
		#endregion

		#region Single SELECT BY  Functions
		public static LCountry_Ex Find (ISqlFactory sf, Guid id)
		{
			LCountry_Ex temp = new LCountry_Ex();
			temp.SqlFactory = sf;
			// BuildParams__ID reads _ID to bind @ID, so this assignment has to come first.
			temp._ID = id;
			return temp.SelectSingleRow<LCountry_Ex>(SelectBy_ID, temp.BuildParams__ID,ReadReader_ALL );
		}
		static string SelectBy_ID =
"Select LCountry.ID, LCountry.Code, LCountry.Name from LCountry where ID = @ID ";
		/// <summary>
		/// Key condition that Update and Delete pass to the base class to target a single row by
		/// ID.
		/// </summary>
		static string pk = "ID = @ID ";
		#endregion
		#region  Special Builder Functions
		#endregion
		public virtual List<IDbDataParameter> BuildParams_ ()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();
			return list;
		}

		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();
			IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param,_ID);
			list.Add(param);
			return list;
		}

		public override int Update ()
		{
			if (On_Updating != null)
				On_Updating();
			// If the base update throws, On_Updated is not raised, so listeners see only the
			// before event.
			int result = Update((string)null, pk);
			if (On_Updated != null)
				On_Updated();
			return result;
		}
		public override int Delete ()
		{
			if (On_Deleting != null)
				On_Deleting();
			int result= Delete(pk);
			if (On_Deleted != null)
				On_Deleted();
			return result;
		}
	}
}

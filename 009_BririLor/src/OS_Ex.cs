/*
 * Extends the OS entity with lookups and writes. Each lookup builds a temporary instance, attaches
 * the given SQL factory, and passes three things to a base select helper: a query string, a
 * parameter builder and a reader callback. Find stores the id on the instance first, so that
 * BuildParams__ID can bind it as @ID. FindAll binds no parameters. Update and Delete raise before
 * and after events around the base calls, which take the "ID = @ID" key clause.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririLor
{
	[Serializable()]
	public class OS_Ex : OS
	{
		/// <summary>
		/// Exposes the nullable Guid key as the row identity.
		/// </summary>
		public override object RowID
		{
			get {return _ID;}
		}

		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

		public static new List<OS_Ex> FindAll(ISqlFactory sf)
		{
			OS_Ex obj = new OS_Ex();
			obj.SqlFactory = sf;
			List<OS_Ex> list = obj.SelectList<OS_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
			return list;
		}

		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((OS_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((OS_Ex)item)._Name = (string)GetRowValue(row, 1);
			((OS_Ex)item)._Code = (int?)GetRowValue(row, 2);
		}

		/// <summary>
		/// Reads fields by position, so indexes 0 to 2 must match the ID, Name, Code column order
		/// in SelectAll and SelectBy_ID.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((OS_Ex)item)._ID = (Guid?)reader.GetField(0);
			((OS_Ex)item)._Name = (string)reader.GetField(1);
			((OS_Ex)item)._Code = (int?)reader.GetField(2);
		}

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}

		private static string SelectBy_ID = "Select OS.ID, OS.Name, OS.Code from OS where ID = @ID "
		;
		private static string pk = "ID = @ID "
		;
		/// <summary>
		/// _ID has to be set before the select because BuildParams__ID reads it when the helper
		/// asks for parameters.
		/// </summary>
		public static new OS_Ex Find(ISqlFactory sf, Guid id)
		{
			OS_Ex obj = new OS_Ex();
			obj.SqlFactory = sf;
			obj._ID = id;
			OS_Ex item = obj.SelectSingleRow<OS_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);
			return item;
		}

        public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> ilist = new List<IDbDataParameter>();
			return ilist;
		}

        public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> ilist = new List<IDbDataParameter>();
			IDbDataParameter newParam;
			newParam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(newParam, _ID);
			ilist.Add(newParam);
			return ilist;
		}

		/// <summary>
		/// On_Updated fires only after the base update returns; if that call throws, the after
		/// event is skipped.
		/// </summary>
		public override int Update()
		{
			if (On_Updating != null)
			{
				On_Updating();
			}
			int result = Update(null, pk);
			if (On_Updated != null)
			{
				On_Updated();
			}
			return result;
		}

		/// <summary>
		/// Same ordering as Update: On_Deleting runs before the keyed delete, and On_Deleted runs
		/// only if it returns.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null)
			{
				On_Deleting();
			}
			int result = Delete(pk);
			if (On_Deleted != null)
			{
				On_Deleted();
			}
			return result;
		}

		private static string SelectAll = "Select OS.ID, OS.Name, OS.Code from OS ";
	}
}

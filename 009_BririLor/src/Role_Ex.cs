/*
 * Loads and writes rows of the Role table for a Role_Ex object. Static finders create a throwaway
 * instance that carries only the ISqlFactory and, for Find, the ID. They hand the base class a SQL
 * string, a parameter-builder delegate and a row reader. ReadReader_ALL copies reader columns by
 * position into the fields. Update and Delete wrap the base calls with the pk clause and raise
 * events before and after each call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace BririLor
{
	[Serializable]
	public class Role_Ex
		: Role
	{
		/// <summary>
		/// Exposes the ID field as the row key the base class works with.
		/// </summary>
		public override object RowID { get { return _ID; } }

		public event PersistentLib.UpdateNotification On_Updating;
		public event PersistentLib.UpdateNotification On_Updated;
		public event PersistentLib.UpdateNotification On_Deleting;
		public event PersistentLib.UpdateNotification On_Deleted;
		
	// Dynamic methods.
		public virtual void UpdateParams_(
			PersistentLib.SqlParamDictionary paramlist)
		{
		}

// SELECT ALL Static Method
		private static string SelectAll = @"Select Role.ID, Role.Name from Role ";
		public static List<Role_Ex> FindAll(
			PersistentLib.ISqlFactory sf)
		{
			Role_Ex ex = new Role_Ex();
			ex.SqlFactory = sf;
			List<Role_Ex> list = ex.SelectList<Role_Ex>(
				SelectAll, ex.BuildParams_, ReadReader_ALL);
			return list;
		}

		private static void ParseRow_ALL(PersistentLib.PersistentObject item, System.Data.DataRow row)
		{
			((Role_Ex)item)._ID = (Guid?)PersistentLib.PersistentObject.GetRowValue(row, 0);
			((Role_Ex)item)._Name = (string)PersistentLib.PersistentObject.GetRowValue(row, 1);
		}

		/// <summary>
		/// Columns are read by position, so index 0 must be ID and index 1 Name, the order used in
		/// SelectAll and SelectBy_ID.
		/// </summary>
		private static void ReadReader_ALL(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((Role_Ex)item)._ID = (Guid?)reader.GetField(0);
			((Role_Ex)item)._Name = (string)reader.GetField(1);
		}
// SELECT by ID Static Methods (1)
		private static string SelectBy_ID = @"Select Role.ID, Role.Name from Role where ID = @ID ";
		private static string pk = @"ID = @ID ";

		public virtual void UpdateParams__ID(
			PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
		}

		public static Role_Ex Find(
			PersistentLib.ISqlFactory sf, 
			System.Guid id)
		{
			Role_Ex ex = new Role_Ex();
			ex.SqlFactory = sf;
			// BuildParams__ID reads _ID when the base class invokes it, so the ID must be set
			// before the select runs.
			ex._ID = id;
			Role_Ex item = ex.SelectSingleRow<Role_Ex>(
				SelectBy_ID, ex.BuildParams__ID, ReadReader_ALL);
			return item;
		}

		public virtual List<System.Data.IDbDataParameter> BuildParams_()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			return paramlist;
		}

		public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param, _ID);
			paramlist.Add(param);
			return paramlist;
		}
		public override int Update()
		{
			// Events fire only when a handler is attached; if base.Update throws, On_Updated is
			// not raised. pk supplies the ID = @ID condition to the base call.
			if (On_Updating != null) On_Updating();
			int count = base.Update(null, pk);
			if (On_Updated != null) On_Updated();
			return count;
		}
		public override int Delete()
		{
			if (On_Deleting != null) On_Deleting();
			int count = base.Delete(pk);
			if (On_Deleted != null) On_Deleted();
			return count;
		}
	}
}

/*
 * Maps rows of the GroupItem table, each of which links a GroupID to an ItemID with a type and
 * name, to GroupItem_Ex objects. Finders create a template instance that holds the SqlFactory and
 * the key being searched, either ID or GroupID. The matching BuildParams method turns that field
 * into a UniqueIdentifier parameter for the base select helpers, and ReadReader_ALL fills each
 * result by column ordinal. Update and Delete work on one row through the ID clause with events
 * around them. The _IsNew, _Saving and _Removing properties hold per-object flags that are kept
 * out of XML.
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
	public class GroupItem_Ex: GroupItem
	{	public override object RowID { get { return _ID; } }

		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}
		
		/// <summary>
		/// Ordinals 0 to 4 in ReadReader_ALL and ParseRow_ALL follow this column list: ID, GroupID,
		/// ItemID, Type, Name.
		/// </summary>
		static String SelectAll = "Select GroupItem.ID, GroupItem.GroupID, GroupItem.ItemID, GroupItem.Type, GroupItem.Name from GroupItem " ;
		public static List<GroupItem_Ex> FindAll(ISqlFactory sf)
		{
			GroupItem_Ex tr = new GroupItem_Ex();
			tr.SqlFactory = sf;
			List<GroupItem_Ex> list = tr.SelectList<GroupItem_Ex>(GroupItem_Ex.SelectAll, new ParamsBuilder(tr.BuildParams_), ReadReader_ALL);
			return list;
		}
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((GroupItem_Ex)item)._ID = (Guid?)GetRowValue(row, 0);

			((GroupItem_Ex)item)._GroupID = (Guid?)GetRowValue(row, 1);

			((GroupItem_Ex)item)._ItemID = (Guid?)GetRowValue(row, 2);

			((GroupItem_Ex)item)._Type = (String)GetRowValue(row, 3);

			((GroupItem_Ex)item)._Name = (String)GetRowValue(row, 4);

		}
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((GroupItem_Ex)item)._ID = (Guid?)reader.GetField(0);

			((GroupItem_Ex)item)._GroupID = (Guid?)reader.GetField(1);

			((GroupItem_Ex)item)._ItemID = (Guid?)reader.GetField(2);

			((GroupItem_Ex)item)._Type = (String)reader.GetField(3);

			((GroupItem_Ex)item)._Name = (String)reader.GetField(4);

		}

		static String SelectBy_ID = "Select GroupItem.ID, GroupItem.GroupID, GroupItem.ItemID, GroupItem.Type, GroupItem.Name from GroupItem where ID = @ID " ;

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID",  _ID); 
		}
		public static GroupItem_Ex Find(ISqlFactory sf, Guid id)
		{
			GroupItem_Ex tr = new GroupItem_Ex();
			tr.SqlFactory = sf;
			// BuildParams__ID reads this field to bind @ID.
			tr._ID = id;
			GroupItem_Ex item = tr.SelectSingleRow<GroupItem_Ex>(GroupItem_Ex.SelectBy_ID, new ParamsBuilder(tr.BuildParams__ID), ReadReader_ALL);

			return item;
		}

private bool _p_IsNew = false;
private bool _p_Saving;
private bool _p_Removing;
		public virtual void UpdateParams__GroupID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@GroupID",  _GroupID); 
		}
		/// <summary>
		/// The star select relies on the table's own column order matching the ordinals
		/// ReadReader_ALL reads.
		/// </summary>
		static String SelectBy_GroupID = "select * from GroupItem where GroupID=@GroupID" ;
		public static List<GroupItem_Ex> FindByGroup(ISqlFactory sf, Guid groupid)
		{
			GroupItem_Ex tr = new GroupItem_Ex();
			tr.SqlFactory = sf;
			// Only _GroupID is set, and BuildParams__GroupID binds it to @GroupID, so every link
			// row of that group comes back.
			tr._GroupID = groupid;
			List<GroupItem_Ex> list = tr.SelectList<GroupItem_Ex>(GroupItem_Ex.SelectBy_GroupID, new ParamsBuilder(tr.BuildParams__GroupID), ReadReader_ALL);

			return list;
		}

		static String SelectBy_GroupID2 = "Delete GroupItem where GroupID=@GroupID" ;
		public static List<GroupItem_Ex> DeleteByGroup(ISqlFactory sf, Guid groupid)
		{
			GroupItem_Ex tr = new GroupItem_Ex();
			tr.SqlFactory = sf;
			tr._GroupID = groupid;
			// The statement removes every GroupItem row whose GroupID matches, bound through
			// BuildParams__GroupID as in FindByGroup. It runs through SelectList, and the list
			// that call returns is passed back unchanged.
			List<GroupItem_Ex> list = tr.SelectList<GroupItem_Ex>(GroupItem_Ex.SelectBy_GroupID2, new ParamsBuilder(tr.BuildParams__GroupID), ReadReader_ALL);

			return list;
		}
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();
			return sqlParams;
		}
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();

			IDbDataParameter pparam = SqlFactory.CreateParam("@ID",  System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(pparam, _ID);
			sqlParams.Add(pparam);
			return sqlParams;
		}
		public virtual List<IDbDataParameter> BuildParams__GroupID()
		{
			List<IDbDataParameter> sqlParams = new List<IDbDataParameter>();

			// Same binding pattern as BuildParams__ID, but reading _GroupID instead.
			IDbDataParameter pparam = SqlFactory.CreateParam("@GroupID",  System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(pparam, _GroupID);
			sqlParams.Add(pparam);
			return sqlParams;
		}
	static String pk = "ID = @ID " ;
	public event UpdateNotification On_Deleting;
	public event UpdateNotification On_Deleted;
	public override int Update()
	{	
		if (On_Updating != null) On_Updating();
		// Passes pk as the row-match clause, so the statement targets this object's row by ID.
		int res = Update(null, pk);			
		if (On_Updated != null) On_Updated();
		
		return res;
	}
	public override int Delete()
	{
		// On_Deleting and On_Deleted bracket the base Delete; if it throws, On_Deleted is skipped.
		if (On_Deleting != null) On_Deleting();
		int res = Delete(pk);
		if (On_Deleted != null) On_Deleted();
		return res;
	}
	[System.Xml.Serialization.XmlIgnore]
	public bool _IsNew
	{
		get { return _p_IsNew; }
		// Each set raises SendPropertyChanged, even when the value is unchanged.
		set { _p_IsNew = value; SendPropertyChanged("_IsNew"); }
	}
	[System.Xml.Serialization.XmlIgnore]
	public bool _Saving
	{
		get { return _p_Saving; }
		set { _p_Saving = value; SendPropertyChanged("_Saving"); }
	}
	[System.Xml.Serialization.XmlIgnore]
	public bool _Removing
	{
		get { return _p_Removing; }
		set { _p_Removing = value; SendPropertyChanged("_Removing"); }
	}
}
}

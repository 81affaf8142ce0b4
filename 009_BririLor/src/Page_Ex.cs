/*
 * Extends the Page entity in the same pattern as the other entity classes: factory-backed Find and
 * FindAll, positional readers over ID, Name and No, and before and after events around the keyed
 * Update and Delete. It also adds two in-memory properties that raise property-change
 * notifications, a selection flag and a display name. Neither property is part of the SQL column
 * lists.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;

namespace BririLor
{
	[Serializable()]
	public class Page_Ex : Page
	{
		public override object RowID
		{
			get {return _ID;}
		}

		private bool _p_IsSelected = false;
		private string _p_NameToShow;

		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

		public static new List<Page_Ex> FindAll(ISqlFactory sf)
		{
			Page_Ex obj = new Page_Ex();
			obj.SqlFactory = sf;
			List<Page_Ex> list = obj.SelectList<Page_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
			return list;
		}

		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((Page_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((Page_Ex)item)._Name = (string)GetRowValue(row, 1);
			((Page_Ex)item)._No = (byte?)GetRowValue(row, 2);
		}

		/// <summary>
		/// Positions 0 to 2 must match the column order in SelectAll and SelectBy_ID; No is read as
		/// a nullable byte.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((Page_Ex)item)._ID = (Guid?)reader.GetField(0);
			((Page_Ex)item)._Name = (string)reader.GetField(1);
			((Page_Ex)item)._No = (byte?)reader.GetField(2);
		}

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}

		private static string SelectBy_ID = "Select Page.ID, Page.Name, Page.No from Page where ID = @ID "
		;
		private static string pk = "ID = @ID "
		;
		public static new Page_Ex Find(ISqlFactory sf, Guid id)
		{
			Page_Ex obj = new Page_Ex();
			obj.SqlFactory = sf;
			obj._ID = id;
			Page_Ex item = obj.SelectSingleRow<Page_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);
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
		/// On_Updated is raised only if the base update returns without throwing.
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
		/// On_Deleted is raised only if the base delete returns without throwing.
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

		/// <summary>
		/// Kept only in memory; the setter sends the change notification on every assignment, even
		/// when the value is unchanged.
		/// </summary>
		public bool _IsSelected
		{
			get
			{
				return _p_IsSelected;
			}
			set
			{
				_p_IsSelected = value;
				SendPropertyChanged("_IsSelected");
			}
		}

		private static string SelectAll = "Select Page.ID, Page.Name, Page.No from Page ";
		/// <summary>
		/// Hidden from XML serialization. The getter recomputes from _Name on each read, so a value
		/// stored through the setter is replaced by the next get. For example, a _Name of "Default
		/// Content" reads back as "Default Label", and any other name reads back unchanged.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string _NameToShow
		{
			get
			{
				if(_Name=="Default Content")
					_p_NameToShow = "Default Label";
				else
					_p_NameToShow =  _Name;
				return _p_NameToShow;
			}
			set
			{
				_p_NameToShow = value;
				SendPropertyChanged("_NameToShow");
			}
		}
	}
}

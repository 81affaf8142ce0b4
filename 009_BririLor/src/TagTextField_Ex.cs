/*
 * TagTextField_Ex maps rows of the TagTextField table, each an ID, a Type string and a nullable
 * Code, using the same pattern as the other _Ex classes: static finders build a throwaway instance
 * with the ISqlFactory and pass a SELECT text, a parameter builder and ReadReader_ALL to the base,
 * while Update and Delete wrap the base calls with optional events. TagTextFieldStyle_Ex loads it
 * through Find and switches on its _Code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
namespace BririLor
{
	[Serializable]
	public class TagTextField_Ex : TagTextField
	{
		public override object RowID { get { return _ID; } }

		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}

		public static new List<TagTextField_Ex> FindAll(ISqlFactory sf)
		{
			TagTextField_Ex item = new TagTextField_Ex();
			item.SqlFactory = sf;
			List<TagTextField_Ex> results = item.SelectList<TagTextField_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
			return results;

		}

		/// <summary>
		/// Column positions 0 ID, 1 Type, 2 Code, matching both SELECT texts below.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			(item as TagTextField_Ex)._ID = (Nullable<Guid>)PersistentObject.GetRowValue(row, 0);
			(item as TagTextField_Ex)._Type = (String)PersistentObject.GetRowValue(row, 1);
			(item as TagTextField_Ex)._Code = (Nullable<Int32>)PersistentObject.GetRowValue(row, 2);
		}

		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			(item as TagTextField_Ex)._ID = (Nullable<Guid>)reader.GetField(0);
			(item as TagTextField_Ex)._Type = (String)reader.GetField(1);
			(item as TagTextField_Ex)._Code = (Nullable<Int32>)reader.GetField(2);
		}

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}

		public static TagTextField_Ex Find(ISqlFactory sf, System.Guid id)
		{
			TagTextField_Ex item = new TagTextField_Ex();
			item.SqlFactory = sf;
			item._ID = id;
			TagTextField_Ex results = item.SelectSingleRow<TagTextField_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
			return results;
		}

		public virtual List<System.Data.IDbDataParameter> BuildParams_()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			return paramlist;
		}

		public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			System.Data.IDbDataParameter paramID = this.SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(paramID, _ID);
			paramlist.Add(paramID);
			return paramlist;
		}

		/// <summary>
		/// On_Updating fires before the base Update with the pk clause and On_Updated after it; an
		/// exception from the base skips On_Updated.
		/// </summary>
		public override int Update()
		{
			if ((On_Updating != null))
			{
				this.On_Updating();
			}

			int rowsaffected = base.Update(null, pk);
			if ((On_Updated != null))
			{
				this.On_Updated();
			}

			return rowsaffected;
		}

		/// <summary>
		/// Same event order as Update around the base Delete.
		/// </summary>
		public override int Delete()
		{
			if ((On_Deleting != null))
			{
				this.On_Deleting();
			}

			int rowsaffected = base.Delete(pk);
			if ((On_Deleted != null))
			{
				this.On_Deleted();
			}

			return rowsaffected;
		}

		public event UpdateNotification On_Updating;

		public event UpdateNotification On_Updated;

		public event UpdateNotification On_Deleting;

		public event UpdateNotification On_Deleted;

		private static string SelectAll = "Select TagTextField.ID, TagTextField.Type, TagTextField.Code from TagTextField ";

		private static string SelectBy_ID = "Select TagTextField.ID, TagTextField.Type, TagTextField.Code from TagTextField where ID = @ID ";

		private static string pk = "ID = @ID ";

	}
}

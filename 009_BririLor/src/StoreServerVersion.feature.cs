/*
 * Loads rows of the StoreServerVersion table into StoreServerVersion_Ex objects and writes them
 * back by key. Each static finder creates a throwaway instance to carry the ISqlFactory and any
 * key value. It then passes a SQL string, a parameter builder that reads that instance's fields,
 * and ReadReader_ALL to the inherited SelectList or SelectSingleRow. Update and Delete pass the
 * shared pk condition to the inherited overloads and raise notification events around the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using PersistentLib;
using System.Data;
namespace BririLor
{
        using System.Data;
	
	[Serializable]
	public class StoreServerVersion_Ex : StoreServerVersion
	{
		/// <summary>
		/// Returns _ID, the same column that the pk condition matches in Update and Delete.
		/// </summary>
		public override object RowID
		{
			get { return this._ID; }
		}
		
		#region - Notification Events -
			/// <summary>
			/// The events fire only when they have subscribers, because each raise is guarded by a
			/// null check.
			/// </summary>
			public event UpdateNotification On_Updating;
			public event UpdateNotification On_Updated;
			
			public event UpdateNotification On_Deleting;
			public event UpdateNotification On_Deleted;
		#endregion
		
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}
		
		/// <summary>
		/// SelectAll has no placeholders, so BuildParams_ supplies an empty parameter list.
		/// </summary>
		public static List<StoreServerVersion_Ex> FindAll(ISqlFactory sf)
		{
			var st_ins = new StoreServerVersion_Ex();
			st_ins.SqlFactory = sf;
			var res = st_ins.SelectList<StoreServerVersion_Ex>(SelectAll, st_ins.BuildParams_, ReadReader_ALL);
			return(res);
		}
		
		static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((StoreServerVersion_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((StoreServerVersion_Ex)item)._Code = (int?)GetRowValue(row, 1);
			((StoreServerVersion_Ex)item)._Version = (string)GetRowValue(row, 2);
			((StoreServerVersion_Ex)item)._Path = (string)GetRowValue(row, 3);
			((StoreServerVersion_Ex)item)._Timestamp = (DateTime?)GetRowValue(row, 4);
			((StoreServerVersion_Ex)item)._Comment = (string)GetRowValue(row, 5);
		}
		
		/// <summary>
		/// Fields are read by position rather than by name. Any query given to this reader must
		/// return ID, Code, Version, Path, Timestamp and Comment in that order.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((StoreServerVersion_Ex)item)._ID = (Guid?)reader.GetField(0);
			((StoreServerVersion_Ex)item)._Code = (int?)reader.GetField(1);
			((StoreServerVersion_Ex)item)._Version = (string)reader.GetField(2);
			((StoreServerVersion_Ex)item)._Path = (string)reader.GetField(3);
			((StoreServerVersion_Ex)item)._Timestamp = (DateTime?)reader.GetField(4);
			((StoreServerVersion_Ex)item)._Comment = (string)reader.GetField(5);
		}
		
		static string SelectAll = "Select " 
			            + "StoreServerVersion.ID, "
			            + "StoreServerVersion.Code, "
			            + "StoreServerVersion.Version, "
			            + "StoreServerVersion.Path, "
			            + "StoreServerVersion.Timestamp, "
			            + "StoreServerVersion.Comment "
		+ "from "
			+ "StoreServerVersion "
		;
		
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@ID", this._ID);
		}
		
		static string SelectBy_ID = "Select " 
			            + "StoreServerVersion.ID, "
			            + "StoreServerVersion.Code, "
			            + "StoreServerVersion.Version, "
			            + "StoreServerVersion.Path, "
			            + "StoreServerVersion.Timestamp, "
			            + "StoreServerVersion.Comment "
		+ "from "
			+ "StoreServerVersion "
		+ "where "
		+ $"ID = @ID "
		;
		
		public static StoreServerVersion_Ex Find(ISqlFactory sf, Guid id)
		{
			var st_ins = new StoreServerVersion_Ex();
			st_ins.SqlFactory = sf;
			
			// The key must be set before the query runs, because BuildParams__ID reads _ID when it
			// builds @ID.
			st_ins._ID = id;
			var res = st_ins.SelectSingleRow<StoreServerVersion_Ex>(StoreServerVersion_Ex.SelectBy_ID, st_ins.BuildParams__ID, StoreServerVersion_Ex.ReadReader_ALL);
			return(res);
		}
		
		/// <summary>
		/// Sorting by Code descending and taking the top row picks the highest code: for codes 3, 7
		/// and 5 it returns the row with 7. Because this query uses Select *, the table's column
		/// order must match ReadReader_ALL.
		/// </summary>
		static string SelectAll2 = "Select top 1 * from StoreServerVersion order by Code desc";
		
		public static StoreServerVersion_Ex FindMaxVersion(ISqlFactory sf)
		{
			var st_ins = new StoreServerVersion_Ex();
			st_ins.SqlFactory = sf;
			var res = st_ins.SelectSingleRow<StoreServerVersion_Ex>(SelectAll2, st_ins.BuildParams_, ReadReader_ALL);
			return(res);
		}
		
		public virtual void UpdateParams__Code(SqlParamDictionary paramlist)
		{
		  SetParameterValue(paramlist, "@Code", this._Code);
		}
		
		static string SelectBy_Code = "Select * from StoreServerVersion where Code=@Code";
		
		public static StoreServerVersion_Ex FindByVerisonCode(ISqlFactory sf, int code)
		{
			var st_ins = new StoreServerVersion_Ex();
			st_ins.SqlFactory = sf;
			
			// BuildParams__Code reads _Code, so it is assigned before the select.
			st_ins._Code = code;
			var res = st_ins.SelectSingleRow<StoreServerVersion_Ex>(SelectBy_Code, st_ins.BuildParams__Code, ReadReader_ALL);
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams_()
		{
			var res = new List<IDbDataParameter>();
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			var res = new List<IDbDataParameter>();
		
			var p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(p_ID, this._ID);
			res.Add(p_ID);
			return(res);
		}
		
		public virtual List<IDbDataParameter> BuildParams__Code()
		{
			var res = new List<IDbDataParameter>();
		
			var p_Code = SqlFactory.CreateParam("@Code", SqlDbType.Int);
			SetParameterValue(p_Code, this._Code);
			res.Add(p_Code);
			return(res);
		}
		
		/// <summary>
		/// Key condition shared by Update and Delete, so each of them touches only the row whose ID
		/// matches.
		/// </summary>
		static string pk = "ID = @ID ";
		
		public override int Update()
		{
		
			// On_Updating fires before the write. If Update throws, On_Updated is never raised.
			if(On_Updating != null) On_Updating();
			
			
			var res = Update(null, pk);
			
			if(On_Updated != null) On_Updated();
			
			return(res);
		}
		
		public override int Delete()
		{
		
			// Same ordering as Update: On_Deleting fires first, and On_Deleted fires only after
			// Delete returns.
			if(On_Deleting != null) On_Deleting();
			
			
			var res = Delete(pk);
			
			if(On_Deleted != null) On_Deleted();
			
			return(res);
		}
	}
}

/*
 * Maps rows of the EmployeeTMCateg table to EmployeeTMCateg_Ex objects through the PersistentLib
 * base class. Each static method builds a probe object, gives it the ISqlFactory and copies its
 * arguments into the probe's fields. It then passes the base class three things: a SQL string, a
 * ParamsBuilder that turns those fields into typed parameters, and ReadReader_ALL, which fills
 * each result by column position. For each query, the parameter names in the SQL text and in its
 * builder must match. Update and Delete run the base operations with the pk condition, placed
 * between before and after events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// BririLor.EmployeeTMCateg_Ex Business Logic Class.
	/// </summary>
	[Serializable]
	public class EmployeeTMCateg_Ex : EmployeeTMCateg
	{
		#region Constructor(s)

		/// <summary>
		/// Class constructor.
		/// </summary>
		public EmployeeTMCateg_Ex() {}

		#endregion Constructor(s)

		#region Fields

		/// <summary>
		/// Column order here fixes the ordinals that ReadReader_ALL and ParseRow_ALL read: 0 ID, 1
		/// EmployeeID, 2 TMCategID, 3 TeachMeID.
		/// </summary>
		private static string SelectAll =
			"Select EmployeeTMCateg.ID, "+
			"EmployeeTMCateg.EmployeeID, "+
			"EmployeeTMCateg.TMCategID, "+
			"EmployeeTMCateg.TeachMeID from " +
			"EmployeeTMCateg ";
		
		private static string SelectBy_ID =
			"Select EmployeeTMCateg.ID, "+
			"EmployeeTMCateg.EmployeeID, "+
			"EmployeeTMCateg.TMCategID, "+
			"EmployeeTMCateg.TeachMeID from " +
			"EmployeeTMCateg where ID = @ID ";
		/// <summary>
		/// Uses *, so values reach ReadReader_ALL by position and the table's own column order
		/// decides which field each one lands in.
		/// </summary>
		private static string SelectBy_TeachMeID_TMCategID =
			"Select * from EmployeeTMCateg where TeachMeID=@TeachMeID and TMCategID=@TMCategID";
		
		private static string SelectBy_TeachMeID =
		    "Delete EmployeeTMCateg where TeachMeID=@TeachMeID";

		private static string pk = "ID = @ID ";
		#endregion Fields

		#region Override Columns

		/// <summary>
		/// Returns the table primary key to make the base Persistent 
		/// class provide the objects including the key(s).
		/// </summary>
		public override Object RowID { get { return _ID; } }

		#endregion Override Columns

		#region Events

		/// <summary>
		/// Raised with no arguments just before the base update; a handler that throws stops the
		/// update from running.
		/// </summary>
		public event UpdateNotification On_Updating;

		public event UpdateNotification On_Updated;

		public event UpdateNotification On_Deleting;

		public event UpdateNotification On_Deleted;

		#endregion Events

		#region Selects

		#region Select All

		public virtual void UpdateParams_(
			SqlParamDictionary paramlist)
		{
		}

		/// <summary>
		/// Runs SelectAll with an empty parameter list and returns one object per row, each filled
		/// by ReadReader_ALL.
		/// </summary>
		public static List<EmployeeTMCateg_Ex> FindAll(
			ISqlFactory sf)
		{
			EmployeeTMCateg_Ex obj = new EmployeeTMCateg_Ex();
			obj.SqlFactory = sf;

			List<EmployeeTMCateg_Ex> list = obj.SelectList<EmployeeTMCateg_Ex>(
				SelectAll,
				new ParamsBuilder(obj.BuildParams_),
				new ReaderHandler(EmployeeTMCateg_Ex.ReadReader_ALL));

			return list;
		}

		/// <summary>
		/// DataRow counterpart of ReadReader_ALL using the same ordinals; each cast needs the value
		/// to be null or a boxed Guid.
		/// </summary>
		private static void ParseRow_ALL(
			PersistentObject item,
			DataRow row)
		{
			((EmployeeTMCateg_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
			((EmployeeTMCateg_Ex)item)._EmployeeID = (Guid?)PersistentObject.GetRowValue(row, 1);
			((EmployeeTMCateg_Ex)item)._TMCategID = (Guid?)PersistentObject.GetRowValue(row, 2);
			((EmployeeTMCateg_Ex)item)._TeachMeID = (Guid?)PersistentObject.GetRowValue(row, 3);
		}

		/// <summary>
		/// Casts object to Guid? by unboxing, so a field holding any other type, such as a string,
		/// throws InvalidCastException.
		/// </summary>
		private static void ReadReader_ALL(
			PersistentObject item,
			ReaderWrapper reader)
		{
			((EmployeeTMCateg_Ex)item)._ID = (Guid?)reader.GetField(0);
			((EmployeeTMCateg_Ex)item)._EmployeeID = (Guid?)reader.GetField(1);
			((EmployeeTMCateg_Ex)item)._TMCategID = (Guid?)reader.GetField(2);
			((EmployeeTMCateg_Ex)item)._TeachMeID = (Guid?)reader.GetField(3);
		}

		#endregion Select All

		#region Select By ID
		public virtual void UpdateParams__ID(
			SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}

		public static EmployeeTMCateg_Ex Find(ISqlFactory sf, Guid id)
		{
			EmployeeTMCateg_Ex obj = new EmployeeTMCateg_Ex();
			obj.SqlFactory = sf;
			obj._ID = id;
			EmployeeTMCateg_Ex try_object = obj.SelectSingleRow<EmployeeTMCateg_Ex>(
				SelectBy_ID,
				new ParamsBuilder(obj.BuildParams__ID),
				new ReaderHandler(EmployeeTMCateg_Ex.ReadReader_ALL));

			return try_object;
		}
		#endregion Select By ID
		#region Select BY_TeachMeID_TMCategID

		public virtual void UpdateParams__TeachMeID_TMCategID(
			SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@TeachMeID", _TeachMeID);
			SetParameterValue(paramlist, "@TMCategID", _TMCategID);
		}

		public static List<EmployeeTMCateg_Ex> FindByTeachMeCateg(ISqlFactory sf, Guid teachmeid,Guid tmcategid)
		{
			EmployeeTMCateg_Ex obj = new EmployeeTMCateg_Ex();
			obj.SqlFactory = sf;
			obj._TeachMeID = teachmeid;
			obj._TMCategID = tmcategid;

			List<EmployeeTMCateg_Ex> list = obj.SelectList<EmployeeTMCateg_Ex>(
				SelectBy_TeachMeID_TMCategID,
				new ParamsBuilder(obj.BuildParams__TeachMeID_TMCategID),
				new ReaderHandler(EmployeeTMCateg_Ex.ReadReader_ALL));

			return list;
		}
		#endregion
		#region SE_BY_TM
		public virtual void UpdateParams__TeachMeID(
			SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@TeachMeID", _TeachMeID);
		}
		public static EmployeeTMCateg_Ex DeleteByTeachMe(ISqlFactory sf, Guid teachmeid)
		{
			EmployeeTMCateg_Ex obj = new EmployeeTMCateg_Ex();
			obj.SqlFactory = sf;
			obj._TeachMeID = teachmeid;
			EmployeeTMCateg_Ex list = obj.SelectSingleRow<EmployeeTMCateg_Ex>(
				SelectBy_TeachMeID,
				new ParamsBuilder(obj.BuildParams__TeachMeID),
				new ReaderHandler(EmployeeTMCateg_Ex.ReadReader_ALL));

			return list;
		}
		#endregion

		#endregion Selects

		#region Parameter Builders

		#region Select All

		/// <summary>
		/// Returns an empty list because SelectAll has no placeholders.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams_() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			return paramlist;
		}

		#endregion Select All

		#region Select By ID

		public virtual List<IDbDataParameter> BuildParams__ID() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			IDbDataParameter prm_ID = this.SqlFactory.CreateParam("@ID",SqlDbType.UniqueIdentifier);
			SetParameterValue(prm_ID, _ID);
			paramlist.Add(prm_ID);

			return paramlist;
		}

		#endregion Select By ID
		#region Select By_TeachMeID_TMCategID
		public virtual List<IDbDataParameter> BuildParams__TeachMeID_TMCategID() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			IDbDataParameter prm_TeachMeID_TMCategID = this.SqlFactory.CreateParam("@TeachMeID",SqlDbType.UniqueIdentifier);
			SetParameterValue(prm_TeachMeID_TMCategID, _TeachMeID);
			paramlist.Add(prm_TeachMeID_TMCategID);

			IDbDataParameter temp_param = this.SqlFactory.CreateParam("@TMCategID",SqlDbType.UniqueIdentifier);
			SetParameterValue(temp_param, _TMCategID);
			paramlist.Add(temp_param);
			return paramlist;
		}
		#endregion
		#region Select By_TeachMeID
		public virtual List<IDbDataParameter> BuildParams__TeachMeID() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			IDbDataParameter prm_TeachMeID_TMCategID = this.SqlFactory.CreateParam("@TeachMeID",SqlDbType.UniqueIdentifier);
			SetParameterValue(prm_TeachMeID_TMCategID, _TeachMeID);
			paramlist.Add(prm_TeachMeID_TMCategID);

			return paramlist;
		}
		#endregion

		#endregion Parameter Builders

		#region Operations

		public override int Update()
		{
				
			if (On_Updating != null)
				On_Updating();
			
			// The first argument is null; pk supplies the ID = @ID condition.
			int ret_val = Update(null, pk);

			if (On_Updated != null)
				On_Updated();

			return ret_val;
			
		}
		/// <summary>
		/// Same pattern as Update: On_Deleting, then the base Delete with pk, then On_Deleted,
		/// returning the base result.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null)
				On_Deleting();
			
			int ret_val = Delete(pk);

			if (On_Deleted != null)
				On_Deleted();

			return ret_val;
		}
		#endregion Operations
	}
}

/*
 * Reads EmployeeTMView rows, keyed by EmployeeID and TMMediaID, into EmployeeTMView_Ex objects via
 * the PersistentLib base class. FindAll and Find set up a probe object with the ISqlFactory and
 * any key values. They hand the base select a SQL string, a parameter builder reading the probe's
 * fields, and ReadReader_ALL, which maps columns by position. Update and Delete wrap the base
 * calls with the two-column pk condition and raise before and after events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// BririLor.EmployeeTMView_Ex Business Logic Class.
	/// </summary>
	[Serializable]
	public class EmployeeTMView_Ex : EmployeeTMView
	{
		#region Constructor(s)

		/// <summary>
		/// Class constructor.
		/// </summary>
		public EmployeeTMView_Ex() {}

		#endregion Constructor(s)

		#region Fields

		/// <summary>
		/// Column order sets the ordinals used by the readers: 0 EmployeeID, 1 TMMediaID, 2
		/// Timestamp.
		/// </summary>
		private static string SelectAll =
			"Select EmployeeTMView.EmployeeID, "+
			"EmployeeTMView.TMMediaID, "+
			"EmployeeTMView.Timestamp from " +
			"EmployeeTMView ";
		
		private static string SelectBy_EmployeeID_TMMediaID =
			"Select EmployeeTMView.EmployeeID, "+
			"EmployeeTMView.TMMediaID, "+
			"EmployeeTMView.Timestamp from " +
			"EmployeeTMView where EmployeeID = @EmployeeID  "+
			"and TMMediaID = @TMMediaID ";

		/// <summary>
		/// Composite key condition passed to the base Update and Delete, so both _EmployeeID and
		/// _TMMediaID identify the row.
		/// </summary>
		private static string pk = "EmployeeID = @EmployeeID  and TMMediaID = @TMMediaID ";

		#endregion Fields

		#region Events

		/// <summary>
		/// Raised with no arguments before the base update; a throwing handler prevents the update.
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
		/// Runs SelectAll with no parameters and returns one filled object per row.
		/// </summary>
		public static List<EmployeeTMView_Ex> FindAll(
			ISqlFactory sf)
		{
			EmployeeTMView_Ex obj = new EmployeeTMView_Ex();
			obj.SqlFactory = sf;

			List<EmployeeTMView_Ex> list = obj.SelectList<EmployeeTMView_Ex>(
				SelectAll,
				new ParamsBuilder(obj.BuildParams_),
				new ReaderHandler(EmployeeTMView_Ex.ReadReader_ALL));

			return list;
		}

		private static void ParseRow_ALL(
			PersistentObject item,
			DataRow row)
		{
			((EmployeeTMView_Ex)item)._EmployeeID = (Guid?)PersistentObject.GetRowValue(row, 0);
			((EmployeeTMView_Ex)item)._TMMediaID = (Guid?)PersistentObject.GetRowValue(row, 1);
			((EmployeeTMView_Ex)item)._Timestamp = (DateTime?)PersistentObject.GetRowValue(row, 2);
		}

		/// <summary>
		/// Timestamp is cast to DateTime?, so the column must come back as a boxed DateTime or
		/// null, or the unboxing throws.
		/// </summary>
		private static void ReadReader_ALL(
			PersistentObject item,
			ReaderWrapper reader)
		{
			((EmployeeTMView_Ex)item)._EmployeeID = (Guid?)reader.GetField(0);
			((EmployeeTMView_Ex)item)._TMMediaID = (Guid?)reader.GetField(1);
			((EmployeeTMView_Ex)item)._Timestamp = (DateTime?)reader.GetField(2);
		}

		#endregion Select All

		#region Select By EmployeeID_TMMediaID
		/// <summary>
		/// Dictionary-based binding of both key values; Find uses BuildParams__EmployeeID_TMMediaID
		/// instead.
		/// </summary>
		public virtual void UpdateParams__EmployeeID_TMMediaID(
			SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@EmployeeID", _EmployeeID);
			SetParameterValue(paramlist, "@TMMediaID", _TMMediaID);
		}

		/// <summary>
		/// Both key arguments are copied into the probe first, since the parameter builder reads
		/// them from its fields.
		/// </summary>
		public static EmployeeTMView_Ex Find(ISqlFactory sf, Guid employeeid,Guid tmmediaid)
		{
			EmployeeTMView_Ex obj = new EmployeeTMView_Ex();
			obj.SqlFactory = sf;
			obj._EmployeeID = employeeid;
			obj._TMMediaID = tmmediaid;
			EmployeeTMView_Ex try_object = obj.SelectSingleRow<EmployeeTMView_Ex>(
				SelectBy_EmployeeID_TMMediaID,
				new ParamsBuilder(obj.BuildParams__EmployeeID_TMMediaID),
				new ReaderHandler(EmployeeTMView_Ex.ReadReader_ALL));

			return try_object;
		}
		#endregion Select By EmployeeID_TMMediaID

		#endregion Selects

		#region Parameter Builders

		#region Select All

		public virtual List<IDbDataParameter> BuildParams_() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			return paramlist;
		}

		#endregion Select All

		#region Select By EmployeeID_TMMediaID
		public virtual List<IDbDataParameter> BuildParams__EmployeeID_TMMediaID() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			IDbDataParameter prm_EmployeeID_TMMediaID = this.SqlFactory.CreateParam("@EmployeeID",SqlDbType.UniqueIdentifier);
			SetParameterValue(prm_EmployeeID_TMMediaID, _EmployeeID);
			paramlist.Add(prm_EmployeeID_TMMediaID);

			IDbDataParameter temp_param = this.SqlFactory.CreateParam("@TMMediaID",SqlDbType.UniqueIdentifier);
			SetParameterValue(temp_param, _TMMediaID);
			paramlist.Add(temp_param);
			return paramlist;
		}

		#endregion Select By EmployeeID_TMMediaID

		#endregion Parameter Builders

		#region Operations

		public override int Update()
		{
				
			if (On_Updating != null)
				On_Updating();
			
			// The null first argument is passed as is; pk supplies the two-column key condition.
			int ret_val = Update(null, pk);

			if (On_Updated != null)
				On_Updated();

			return ret_val;
			
		}
		/// <summary>
		/// Raises On_Deleting, deletes by the composite pk, raises On_Deleted and returns the base
		/// result.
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

/*
 * Maps rows of the PositionNew table, seventeen columns keyed by a Guid ID, to PositionNew_Ex
 * objects through the PersistentLib base class. FindAll and Find each create a probe object with
 * the ISqlFactory and, for Find, the key. They pass the base select a SQL string, a parameter
 * builder and ReadReader_ALL, which fills every field by column ordinal. The ordinals in the
 * readers depend on the column order in both SELECT strings, so a column added or moved must be
 * changed in all four places. Update and Delete run the base operations with the ID condition,
 * placed between before and after events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// BririLor.PositionNew_Ex Business Logic Class.
	/// </summary>
	[Serializable]
	public class PositionNew_Ex : PositionNew
	{
		#region Constructor(s)

		/// <summary>
		/// Class constructor.
		/// </summary>
		public PositionNew_Ex() {}

		#endregion Constructor(s)

		#region Fields

		/// <summary>
		/// Ordinals follow this order: for example Imei is 6, ServerTimestamp 11, Latitude 15 and
		/// Longitude 16, the numbers ReadReader_ALL uses.
		/// </summary>
		private static string SelectAll =
			"Select PositionNew.ID, "+
			"PositionNew.Code, "+
			"PositionNew.SpotID, "+
			"PositionNew.BranchID, "+
			"PositionNew.DeviceID, "+
			"PositionNew.ComID, "+
			"PositionNew.Imei, "+
			"PositionNew.BatteryLevel, "+
			"PositionNew.BatteryState, "+
			"PositionNew.PosChanged, "+
			"PositionNew.Mode, "+
			"PositionNew.ServerTimestamp, "+
			"PositionNew.CountryID, "+
			"PositionNew.BatteryTemp, "+
			"PositionNew.UpTime, "+
			"PositionNew.Latitude, "+
			"PositionNew.Longitude from " +
			"PositionNew ";
		private static string SelectBy_ID =
			"Select PositionNew.ID, "+
			"PositionNew.Code, "+
			"PositionNew.SpotID, "+
			"PositionNew.BranchID, "+
			"PositionNew.DeviceID, "+
			"PositionNew.ComID, "+
			"PositionNew.Imei, "+
			"PositionNew.BatteryLevel, "+
			"PositionNew.BatteryState, "+
			"PositionNew.PosChanged, "+
			"PositionNew.Mode, "+
			"PositionNew.ServerTimestamp, "+
			"PositionNew.CountryID, "+
			"PositionNew.BatteryTemp, "+
			"PositionNew.UpTime, "+
			"PositionNew.Latitude, "+
			"PositionNew.Longitude from " +
			"PositionNew where ID = @ID ";
		
		/// <summary>
		/// Key condition given to the base Update and Delete.
		/// </summary>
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
		/// Raised with no arguments before the base update; with no subscribers the update runs
		/// without notification.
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
		/// Runs SelectAll without parameters and returns one object per row.
		/// </summary>
		public static List<PositionNew_Ex> FindAll(
			ISqlFactory sf)
		{
			PositionNew_Ex obj = new PositionNew_Ex();
			obj.SqlFactory = sf;

			List<PositionNew_Ex> list = obj.SelectList<PositionNew_Ex>(
				SelectAll,
				new ParamsBuilder(obj.BuildParams_),
				new ReaderHandler(PositionNew_Ex.ReadReader_ALL));

			return list;
		}

		/// <summary>
		/// DataRow form of the same mapping; the ordinal and cast for each column match
		/// ReadReader_ALL line for line.
		/// </summary>
		private static void ParseRow_ALL(
			PersistentObject item,
			DataRow row)
		{
			((PositionNew_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
			((PositionNew_Ex)item)._Code = (int?)PersistentObject.GetRowValue(row, 1);
			((PositionNew_Ex)item)._SpotID = (Guid?)PersistentObject.GetRowValue(row, 2);
			((PositionNew_Ex)item)._BranchID = (Guid?)PersistentObject.GetRowValue(row, 3);
			((PositionNew_Ex)item)._DeviceID = (Guid?)PersistentObject.GetRowValue(row, 4);
			((PositionNew_Ex)item)._ComID = (string)PersistentObject.GetRowValue(row, 5);
			((PositionNew_Ex)item)._Imei = (string)PersistentObject.GetRowValue(row, 6);
			((PositionNew_Ex)item)._BatteryLevel = (int?)PersistentObject.GetRowValue(row, 7);
			((PositionNew_Ex)item)._BatteryState = (int?)PersistentObject.GetRowValue(row, 8);
			((PositionNew_Ex)item)._PosChanged = (bool?)PersistentObject.GetRowValue(row, 9);
			((PositionNew_Ex)item)._Mode = (int?)PersistentObject.GetRowValue(row, 10);
			((PositionNew_Ex)item)._ServerTimestamp = (DateTime?)PersistentObject.GetRowValue(row, 11);
			((PositionNew_Ex)item)._CountryID = (Guid?)PersistentObject.GetRowValue(row, 12);
			((PositionNew_Ex)item)._BatteryTemp = (int?)PersistentObject.GetRowValue(row, 13);
			((PositionNew_Ex)item)._UpTime = (string)PersistentObject.GetRowValue(row, 14);
			((PositionNew_Ex)item)._Latitude = (decimal?)PersistentObject.GetRowValue(row, 15);
			((PositionNew_Ex)item)._Longitude = (decimal?)PersistentObject.GetRowValue(row, 16);
		}

		/// <summary>
		/// Each cast unboxes, so the column's runtime type must match exactly: a BatteryLevel
		/// returned as a boxed long would make the (int?) cast throw, and Latitude must arrive as
		/// decimal, not double.
		/// </summary>
		private static void ReadReader_ALL(
			PersistentObject item,
			ReaderWrapper reader)
		{
			((PositionNew_Ex)item)._ID = (Guid?)reader.GetField(0);
			((PositionNew_Ex)item)._Code = (int?)reader.GetField(1);
			((PositionNew_Ex)item)._SpotID = (Guid?)reader.GetField(2);
			((PositionNew_Ex)item)._BranchID = (Guid?)reader.GetField(3);
			((PositionNew_Ex)item)._DeviceID = (Guid?)reader.GetField(4);
			((PositionNew_Ex)item)._ComID = (string)reader.GetField(5);
			((PositionNew_Ex)item)._Imei = (string)reader.GetField(6);
			((PositionNew_Ex)item)._BatteryLevel = (int?)reader.GetField(7);
			((PositionNew_Ex)item)._BatteryState = (int?)reader.GetField(8);
			((PositionNew_Ex)item)._PosChanged = (bool?)reader.GetField(9);
			((PositionNew_Ex)item)._Mode = (int?)reader.GetField(10);
			((PositionNew_Ex)item)._ServerTimestamp = (DateTime?)reader.GetField(11);
			((PositionNew_Ex)item)._CountryID = (Guid?)reader.GetField(12);
			((PositionNew_Ex)item)._BatteryTemp = (int?)reader.GetField(13);
			((PositionNew_Ex)item)._UpTime = (string)reader.GetField(14);
			((PositionNew_Ex)item)._Latitude = (decimal?)reader.GetField(15);
			((PositionNew_Ex)item)._Longitude = (decimal?)reader.GetField(16);
		}

		#endregion Select All

		#region Select By ID

		public virtual void UpdateParams__ID(
			SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}

		/// <summary>
		/// _ID is stored on the probe before the select so BuildParams__ID can bind it; the result
		/// is what SelectSingleRow returns.
		/// </summary>
		public static PositionNew_Ex Find(ISqlFactory sf, Guid id)
		{
			PositionNew_Ex obj = new PositionNew_Ex();
			obj.SqlFactory = sf;
			obj._ID = id;
			PositionNew_Ex try_object = obj.SelectSingleRow<PositionNew_Ex>(
				SelectBy_ID,
				new ParamsBuilder(obj.BuildParams__ID),
				new ReaderHandler(PositionNew_Ex.ReadReader_ALL));

			return try_object;
		}

		#endregion Select By ID

		#endregion Selects

		#region Parameter Builders

		#region Select All

		/// <summary>
		/// Empty list, since SelectAll has no placeholders.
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

		#endregion Parameter Builders

		#region Operations

		public override int Update()
		{
				
			if (On_Updating != null)
				On_Updating();
			
			// The null first argument is passed as is; pk gives the ID = @ID condition.
			int ret_val = Update(null, pk);

			if (On_Updated != null)
				On_Updated();

			return ret_val;
			
		}
		/// <summary>
		/// Raises On_Deleting, deletes by pk, raises On_Deleted and returns the base result.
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

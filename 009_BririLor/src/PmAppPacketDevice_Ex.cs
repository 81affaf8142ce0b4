/*
 * Maps rows of the PmAppPacketDevice table, which pairs a DeviceID with a PmAppPacketID, to
 * PmAppPacketDevice_Ex objects and raises events around updates and deletes. Each static finder
 * makes a throwaway instance, gives it the ISqlFactory, and copies the key arguments into its
 * fields. The matching BuildParams method then reads those fields to build the SQL parameters.
 * ReadReader_ALL fills each returned object by column position.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using System.Web.UI;
using System.Web;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Both key columns together identify a row, so every key-based statement here filters on
	/// DeviceID and PmAppPacketID together.
	/// </summary>
	[Serializable]
	public class PmAppPacketDevice_Ex: PmAppPacketDevice
	{
		/// <summary>
		/// Each event is raised only if it has subscribers; Update and Delete raise the "-ing"
		/// event before the database call and the "-ed" event after it returns.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		/// <summary>
		/// Empty virtual hook; a subclass can override it to add entries to the parameter
		/// dictionary.
		/// </summary>
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}
		// ----------------------------------------------------------
		private static string SelectAll = "Select PmAppPacketDevice.DeviceID, "+
				"PmAppPacketDevice.PmAppPacketID "+
				"from PmAppPacketDevice ";
		/// <summary>
		/// SelectAll takes no parameters, so BuildParams_ supplies an empty list.
		/// </summary>
		public static List<PmAppPacketDevice_Ex> FindAll(ISqlFactory sf)
		{
			PmAppPacketDevice_Ex tempObj = new PmAppPacketDevice_Ex();tempObj.SqlFactory = sf;
			List<PmAppPacketDevice_Ex> result = tempObj.SelectList<PmAppPacketDevice_Ex>
				(SelectAll, tempObj.BuildParams_, ReadReader_ALL);
			return result;
		}
		/// <summary>
		/// Uses the same column order as ReadReader_ALL, but reads from a DataRow instead of a
		/// reader.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((PmAppPacketDevice_Ex)item)._DeviceID = (System.Guid?)PersistentObject.GetRowValue(row,0); // Guid
			((PmAppPacketDevice_Ex)item)._PmAppPacketID = (System.Guid?)PersistentObject.GetRowValue(row,1); // Guid
		}
		/// <summary>
		/// Reads by position: column 0 goes to DeviceID and column 1 to PmAppPacketID. The finders
		/// that use "select *" therefore map correctly only while the table's first two columns are
		/// in that order.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((PmAppPacketDevice_Ex)item)._DeviceID = (System.Guid?)reader.GetField(0); // Guid
			((PmAppPacketDevice_Ex)item)._PmAppPacketID = (System.Guid?)reader.GetField(1); // Guid
		}
		// ----------------------------------------------------------
		// Find for each pk(primary key)
		// ----------------------------------------------------------
		private static string SelectBy_DeviceID_PmAppPacketID = "Select PmAppPacketDevice.DeviceID, "+
				"PmAppPacketDevice.PmAppPacketID "+
				"from PmAppPacketDevice "+
				"where DeviceID = @DeviceID "+
				" and PmAppPacketID = @PmAppPacketID " ;
		/// <summary>
		/// Puts the same two values as BuildParams__DeviceID_PmAppPacketID into a
		/// SqlParamDictionary instead of a parameter list.
		/// </summary>
		public virtual void UpdateParams__DeviceID_PmAppPacketID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist,"@DeviceID",_DeviceID); // uidt
			PersistentObject.SetParameterValue(paramlist,"@PmAppPacketID",_PmAppPacketID); // uidt
		}
		/// <summary>
		/// The key fields must be set before SelectSingleRow, because
		/// BuildParams__DeviceID_PmAppPacketID reads them when the parameters are built.
		/// </summary>
		public static PmAppPacketDevice_Ex Find(ISqlFactory sf, Guid deviceid, Guid pmapppacketid)
		{
			PmAppPacketDevice_Ex tempObj = new PmAppPacketDevice_Ex();tempObj.SqlFactory = sf;
			tempObj._DeviceID = deviceid; // uidt
			tempObj._PmAppPacketID = pmapppacketid; // uidt
			PmAppPacketDevice_Ex item = tempObj.SelectSingleRow<PmAppPacketDevice_Ex>
				(SelectBy_DeviceID_PmAppPacketID, tempObj.BuildParams__DeviceID_PmAppPacketID, ReadReader_ALL);
			return item;
		}
		// ----------------------------------------------------------
		// Find for each fk(foreign key)
		// ----------------------------------------------------------
		private static string SelectBy_DeviceID = "select * from PmAppPacketDevice where DeviceID=@DeviceID";
		public virtual void UpdateParams__DeviceID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist,"@DeviceID",_DeviceID); // uidt
		}
		/// <summary>
		/// Only _DeviceID is set on the temporary object, since BuildParams__DeviceID reads that
		/// field alone.
		/// </summary>
		public static List<PmAppPacketDevice_Ex> FindByDevice(ISqlFactory sf, Guid deviceid)
		{
			PmAppPacketDevice_Ex tempObj = new PmAppPacketDevice_Ex();tempObj.SqlFactory = sf;
			tempObj._DeviceID = deviceid; // uidt
			List<PmAppPacketDevice_Ex> result = tempObj.SelectList<PmAppPacketDevice_Ex>
				(SelectBy_DeviceID, tempObj.BuildParams__DeviceID, ReadReader_ALL);
			return result;
		}
		private static string SelectBy_PmAppPacketID = "select * from PmAppPacketDevice where PmAppPacketID=@PmAppPacketID";
		public virtual void UpdateParams__PmAppPacketID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist,"@PmAppPacketID",_PmAppPacketID); // uidt
		}
		public static List<PmAppPacketDevice_Ex> FindByAppPacket(ISqlFactory sf, Guid pmapppacketid)
		{
			PmAppPacketDevice_Ex tempObj = new PmAppPacketDevice_Ex();tempObj.SqlFactory = sf;
			tempObj._PmAppPacketID = pmapppacketid; // uidt
			List<PmAppPacketDevice_Ex> result = tempObj.SelectList<PmAppPacketDevice_Ex>
				(SelectBy_PmAppPacketID, tempObj.BuildParams__PmAppPacketID, ReadReader_ALL);
			return result;
		}
		/// <summary>
		/// Holds a delete statement, not a select, even though its name follows the finder pattern.
		/// </summary>
		private static string SelectBy_PmAppPacketID2 = "Delete PmAppPacketDevice where PmAppPacketID=@PmAppPacketID";
		/// <summary>
		/// Runs the delete through SelectSingleRow with the packet-id parameter and returns
		/// whatever that call yields.
		/// </summary>
		public static PmAppPacketDevice_Ex DeleteByAppPacket(ISqlFactory sf, Guid pmapppacketid)
		{
			PmAppPacketDevice_Ex tempObj = new PmAppPacketDevice_Ex();tempObj.SqlFactory = sf;
			tempObj._PmAppPacketID = pmapppacketid; // uidt
			PmAppPacketDevice_Ex item = tempObj.SelectSingleRow<PmAppPacketDevice_Ex>
				(SelectBy_PmAppPacketID2, tempObj.BuildParams__PmAppPacketID, ReadReader_ALL);
			return item;
		}
		// ----------------------------------------------------------
		// ----------------------------------------------------------
		public virtual List<IDbDataParameter> BuildParams_()
		{
			// Left empty on purpose, for statements with no placeholders.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			return paramList;
		}  
		/// <summary>
		/// Both parameters are typed UniqueIdentifier, and their names must match the placeholders
		/// in SelectBy_DeviceID_PmAppPacketID and pk.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams__DeviceID_PmAppPacketID(){ 
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			IDbDataParameter param1 = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(param1, _DeviceID);
			System.Data.IDbDataParameter param2 = SqlFactory.CreateParam("@PmAppPacketID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(param2, _PmAppPacketID);
			paramList.Add(param1);
			paramList.Add(param2);
			return paramList;
		}
		public virtual List<IDbDataParameter> BuildParams__DeviceID(){ 
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			IDbDataParameter param1 = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(param1, _DeviceID);
			paramList.Add(param1);
			return paramList;
		}
		public virtual List<IDbDataParameter> BuildParams__PmAppPacketID(){ 
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			IDbDataParameter param1 = SqlFactory.CreateParam("@PmAppPacketID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(param1, _PmAppPacketID);
			paramList.Add(param1);
			return paramList;
		}
		// Event Functions
		private static string pk = "DeviceID = @DeviceID " +
		" and PmAppPacketID = @PmAppPacketID " ;
		/// <summary>
		/// The update and its "-ed" event follow the "-ing" event. If Update(null, pk) throws,
		/// On_Updated is not raised. pk limits the change to the row with this object's key pair.
		/// </summary>
		public override int Update()
		{
			if (On_Updating != null) { On_Updating(); };
			int result = this.Update(null, pk);
			if (On_Updated != null) { On_Updated(); };
			return result;
		}
		/// <summary>
		/// Same order as Update: On_Deleting, then the delete filtered by pk, then On_Deleted. An
		/// exception skips the final event.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null) { On_Deleting(); };
			int result = this.Delete(pk);
			if (On_Deleted != null) { On_Deleted(); };
			return result;
		}
	}
}

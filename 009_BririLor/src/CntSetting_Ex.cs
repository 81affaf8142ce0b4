/*
 * Maps rows of the CntSetting table onto objects with select, update and delete support; each row
 * holds flags, timeouts and IDs tied to a content item. Finders create a temporary instance
 * carrying the factory and a key value. They pass the base select helper a SQL string, a parameter
 * builder that reads that key, and ReadReader_ALL, which copies all sixteen columns by position.
 * RowID exposes _ID as the row's identity, and pk keys Update and Delete on ID. Subscribers to the
 * four events are notified before and after each update or delete.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;

namespace BririLor
{
[Serializable]
public class CntSetting_Ex : CntSetting
{
	#region Properties

	/// <summary>
	/// Reports _ID as the object's row identity.
	/// </summary>
	public override object RowID {
		get { return _ID;}
	}
	public event PersistentLib.UpdateNotification On_Updating;
	public event PersistentLib.UpdateNotification On_Updated;
	public event PersistentLib.UpdateNotification On_Deleting;
	public event PersistentLib.UpdateNotification On_Deleted;


	public virtual void UpdateParams_(SqlParamDictionary paramlist)
	{
	}

    #endregion Properties
    #region SELECT_ALL

    /// <summary>
    /// The column order here sets the ordinals used by ReadReader_ALL and ParseRow_ALL, so adding
    /// or moving a column means shifting every index after it in both.
    /// </summary>
    static string SelectAll = @"Select CntSetting.ID, CntSetting.ContentID, CntSetting.DefaultContent, CntSetting.TryMe, CntSetting.SocialMe, CntSetting.Animation, CntSetting.CallAssistant, CntSetting.HideButtons, CntSetting.FirstTouch, CntSetting.FirstTouchAppPacketID, CntSetting.FirstPageTimeout, CntSetting.HdmiInputSelected, CntSetting.FirstTouchExternalApp, CntSetting.IsStreamServer, CntSetting.IsStreamSlave, CntSetting.NtpVideoSync from CntSetting ";

	public static List<CntSetting_Ex> FindAll(ISqlFactory sf)
	{
		CntSetting_Ex X = new CntSetting_Ex();
		X.SqlFactory = sf;
		var item_list = X.SelectList<CntSetting_Ex>(SelectAll, X.BuildParams_, ReadReader_ALL);
		return item_list;
	}

	/// <summary>
	/// Same mapping as ReadReader_ALL, but reading a DataRow instead of a live reader.
	/// </summary>
	static void ParseRow_ALL(PersistentObject item, DataRow row)
	{
		((CntSetting_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
		((CntSetting_Ex)item)._ContentID = (Guid?)PersistentObject.GetRowValue(row, 1);
		((CntSetting_Ex)item)._DefaultContent = (bool?)PersistentObject.GetRowValue(row, 2);
		((CntSetting_Ex)item)._TryMe = (bool?)PersistentObject.GetRowValue(row, 3);
		((CntSetting_Ex)item)._SocialMe = (bool?)PersistentObject.GetRowValue(row, 4);
		((CntSetting_Ex)item)._Animation = (bool?)PersistentObject.GetRowValue(row, 5);
		((CntSetting_Ex)item)._CallAssistant = (bool?)PersistentObject.GetRowValue(row, 6);
		((CntSetting_Ex)item)._HideButtons = (bool?)PersistentObject.GetRowValue(row, 7);
		((CntSetting_Ex)item)._FirstTouch = (int?)PersistentObject.GetRowValue(row, 8);
		((CntSetting_Ex)item)._FirstTouchAppPacketID = (Guid?)PersistentObject.GetRowValue(row, 9);
		((CntSetting_Ex)item)._FirstPageTimeout = (int?)PersistentObject.GetRowValue(row, 10);
		((CntSetting_Ex)item)._HdmiInputSelected = (bool?)PersistentObject.GetRowValue(row, 11);
		((CntSetting_Ex)item)._FirstTouchExternalApp = (string)PersistentObject.GetRowValue(row, 12);
		((CntSetting_Ex)item)._IsStreamServer = (bool?)PersistentObject.GetRowValue(row, 13);
		((CntSetting_Ex)item)._IsStreamSlave = (bool?)PersistentObject.GetRowValue(row, 14);
		((CntSetting_Ex)item)._NtpVideoSync = (bool?)PersistentObject.GetRowValue(row, 15);
	}

	/// <summary>
	/// Each cast must match the column's type. For example, FirstTouch at ordinal 8 is an int?, and
	/// FirstTouchExternalApp at 12 is a string.
	/// </summary>
	static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) { 
		((CntSetting_Ex)item)._ID = (Guid?)reader.GetField(0);
		((CntSetting_Ex)item)._ContentID = (Guid?)reader.GetField(1);
		((CntSetting_Ex)item)._DefaultContent = (bool?)reader.GetField(2);
		((CntSetting_Ex)item)._TryMe = (bool?)reader.GetField(3);
		((CntSetting_Ex)item)._SocialMe = (bool?)reader.GetField(4);
		((CntSetting_Ex)item)._Animation = (bool?)reader.GetField(5);
		((CntSetting_Ex)item)._CallAssistant = (bool?)reader.GetField(6);
		((CntSetting_Ex)item)._HideButtons = (bool?)reader.GetField(7);
		((CntSetting_Ex)item)._FirstTouch = (int?)reader.GetField(8);
		((CntSetting_Ex)item)._FirstTouchAppPacketID = (Guid?)reader.GetField(9);
		((CntSetting_Ex)item)._FirstPageTimeout = (int?)reader.GetField(10);
		((CntSetting_Ex)item)._HdmiInputSelected = (bool?)reader.GetField(11);
		((CntSetting_Ex)item)._FirstTouchExternalApp = (string)reader.GetField(12);
		((CntSetting_Ex)item)._IsStreamServer = (bool?)reader.GetField(13);
		((CntSetting_Ex)item)._IsStreamSlave = (bool?)reader.GetField(14);
		((CntSetting_Ex)item)._NtpVideoSync = (bool?)reader.GetField(15);
	}

	#endregion

	#region SELECT_BY_ID

	static string SelectBy_ID = "Select CntSetting.ID, CntSetting.ContentID, CntSetting.DefaultContent, CntSetting.TryMe, CntSetting.SocialMe, CntSetting.Animation, CntSetting.CallAssistant, CntSetting.HideButtons, CntSetting.FirstTouch, CntSetting.FirstTouchAppPacketID, CntSetting.FirstPageTimeout, CntSetting.HdmiInputSelected, CntSetting.FirstTouchExternalApp, CntSetting.IsStreamServer, CntSetting.IsStreamSlave, CntSetting.NtpVideoSync from CntSetting where ID = @ID ";

	public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@ID", _ID);
	}

	public static CntSetting_Ex Find(ISqlFactory sf, Guid id)
	{
		CntSetting_Ex X = new CntSetting_Ex();
		X.SqlFactory = sf;

		// The ID must be stored before SelectSingleRow, because BuildParams__ID reads _ID when it
		// builds the command.
		X._ID = id;

		var item = X.SelectSingleRow<CntSetting_Ex>(SelectBy_ID, X.BuildParams__ID, ReadReader_ALL);
		return item;
	}

	#endregion

	#region SELECT_BY_ContentID

	/// <summary>
	/// SELECT * leaves the column order to the table. ReadReader_ALL's ordinals only line up if the
	/// table lists its columns in the same order as SelectAll.
	/// </summary>
	static string SelectBy_ContentID = @"Select * from CntSetting Where ContentID=@ContentID";

	public virtual void UpdateParams__ContentID(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@ContentID", _ContentID);
	}

	/// <summary>
	/// Looks a setting up by its content rather than by its own ID, returning one object through
	/// the single-row helper.
	/// </summary>
	public static CntSetting_Ex FindByContent(ISqlFactory sf, Guid contentid)
	{
		CntSetting_Ex X = new CntSetting_Ex();
		X.SqlFactory = sf;

		X._ContentID = contentid;

		var item = X.SelectSingleRow<CntSetting_Ex>(SelectBy_ContentID, X.BuildParams__ContentID, ReadReader_ALL);
		return item;
	}

	#endregion

	#region SQL parameters

	/// <summary>
	/// No parameters, matching the unfiltered SelectAll.
	/// </summary>
	public virtual List<IDbDataParameter> BuildParams_()
	{
		var parms_list = new List<IDbDataParameter>();
		return parms_list;
	}

	public virtual List<IDbDataParameter> BuildParams__ID()
	{
		var parms_list = new List<IDbDataParameter>();
			IDbDataParameter param__ID = SqlFactory.CreateParam ("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__ID, _ID);
			parms_list.Add (param__ID);
		return parms_list;
	}

	/// <summary>
	/// Reads _ContentID, which FindByContent sets on the temporary instance before selecting.
	/// </summary>
	public virtual List<IDbDataParameter> BuildParams__ContentID()
	{
		var parms_list = new List<IDbDataParameter>();
			IDbDataParameter param__ContentID = SqlFactory.CreateParam ("@ContentID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__ContentID, _ContentID);
			parms_list.Add (param__ContentID);
		return parms_list;
	}

	#endregion


	#region UPDATE
	/// <summary>
	/// Raises On_Updating, updates the row matched by pk, then raises On_Updated whatever code the
	/// base returns. A thrown exception skips the second event.
	/// </summary>
	public override int Update()
	{
		if (On_Updating != null)
		{
			On_Updating();
		}
		int sql_err = Update(null, pk);
		if (On_Updated != null) {
			On_Updated();
		}
		return sql_err;
	}
		
	#endregion

	#region DELETE
	/// <summary>
	/// Same event pattern as Update, around the base delete keyed on ID.
	/// </summary>
	public override int Delete()
	{
		if (On_Deleting != null)
		{
			On_Deleting();
		}
		int sql_err = Delete(pk);
		if (On_Deleted != null) {
			On_Deleted();
		}
		return sql_err;
	}
	static string pk = "ID = @ID ";
	#endregion

}
}

/*
 * Maps rows of the DeviceDetail table onto objects and adds display-only state on top of them.
 * Besides the column-backed fields it carries _IsNew, _IsUiSelected, _Background and
 * _DatabaseOperation, none of which appear in any SQL here. _Background is derived from the
 * Selected column and is announced again whenever _Selected changes. As in the sibling entity
 * classes, static methods build a temporary instance holding the factory and key values. They hand
 * the base select helper a SQL string, a parameter builder and ReadReader_ALL. Besides lookups,
 * this helper also runs a delete of all rows for one device and an update of one row's
 * description.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;

namespace BririLor
{
[Serializable]
public class DeviceDetail_Ex : DeviceDetail
{
	#region Properties

	private bool _p_IsNew = false;
	private bool _p_IsUiSelected = false;
	private string _p_Background = null;
	private string _p_DatabaseOperation = null;

	/// <summary>
	/// When _Selected changes, _Background is announced too, because its getter derives from
	/// _Selected. The nested call enters this override again with a different name, so it stops
	/// after one level.
	/// </summary>
	public override void SendPropertyChanged(string propertyName) { base.SendPropertyChanged(propertyName);

		if (propertyName == nameof(_Selected))
		{
			SendPropertyChanged(nameof(_Background));
		}
	}

	[XmlIgnore]
	public bool _IsNew {
		get {
			return _p_IsNew;
		}

		// Raises a notification on every assignment, even when the value is unchanged.
		set {
			_p_IsNew = value;
			SendPropertyChanged(nameof(_IsNew));
		}
	}

	[XmlIgnore]
	public bool _IsUiSelected {
		get {
			return _p_IsUiSelected;
		}

		set {
			_p_IsUiSelected = value;
			SendPropertyChanged(nameof(_IsUiSelected));
		}
	}

	/// <summary>
	/// The getter recomputes the value from _Selected on every read, so what it returns always
	/// follows _Selected; the setter only stores and announces.
	/// </summary>
	[XmlIgnore]
	public string _Background
	{
		get
		{
			// A null _Selected (a NULL Selected column reads as a null bool?) is treated as not
			// selected.
			if (this._Selected == true)
				_p_Background = "#EEEEF2";
			else
				_p_Background = "#FFFFFF";

			return _p_Background;
		}
		set
		{
			_p_Background = value;
			SendPropertyChanged(nameof(_Background));
		}
	}

	/// <summary>
	/// Holds a caller-supplied value; unlike the other extra properties, it raises no change
	/// notification.
	/// </summary>
	[XmlIgnore]
	public string _DatabaseOperation {
		get {
			return _p_DatabaseOperation;
		}

		set {
			_p_DatabaseOperation = value;
		}
	}
	public override object RowID { get { return _ID; }}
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
    /// The select order fixes ordinals 0 to 6 used by ReadReader_ALL and ParseRow_ALL.
    /// </summary>
    static string SelectAll = @"Select DeviceDetail.ID, DeviceDetail.DeviceID, DeviceDetail.Name, DeviceDetail.Description, DeviceDetail.No, DeviceDetail.ContentNo, DeviceDetail.Selected from DeviceDetail ";

	public static List<DeviceDetail_Ex> FindAll(ISqlFactory sf)
	{
		DeviceDetail_Ex X = new DeviceDetail_Ex();
		X.SqlFactory = sf;
		var item_list = X.SelectList<DeviceDetail_Ex>(SelectAll, X.BuildParams_, ReadReader_ALL);
		return item_list;
	}

	static void ParseRow_ALL(PersistentObject item, DataRow row)
	{
		((DeviceDetail_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
		((DeviceDetail_Ex)item)._DeviceID = (Guid?)PersistentObject.GetRowValue(row, 1);
		((DeviceDetail_Ex)item)._Name = (string)PersistentObject.GetRowValue(row, 2);
		((DeviceDetail_Ex)item)._Description = (string)PersistentObject.GetRowValue(row, 3);
		((DeviceDetail_Ex)item)._No = (int?)PersistentObject.GetRowValue(row, 4);
		((DeviceDetail_Ex)item)._ContentNo = (int?)PersistentObject.GetRowValue(row, 5);
		((DeviceDetail_Ex)item)._Selected = (bool?)PersistentObject.GetRowValue(row, 6);
	}

	/// <summary>
	/// Casts must match the column types, for example No and ContentNo at 4 and 5 as int?, and
	/// Selected at 6 as bool?.
	/// </summary>
	static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) { 
		((DeviceDetail_Ex)item)._ID = (Guid?)reader.GetField(0);
		((DeviceDetail_Ex)item)._DeviceID = (Guid?)reader.GetField(1);
		((DeviceDetail_Ex)item)._Name = (string)reader.GetField(2);
		((DeviceDetail_Ex)item)._Description = (string)reader.GetField(3);
		((DeviceDetail_Ex)item)._No = (int?)reader.GetField(4);
		((DeviceDetail_Ex)item)._ContentNo = (int?)reader.GetField(5);
		((DeviceDetail_Ex)item)._Selected = (bool?)reader.GetField(6);
	}

	#endregion

	#region SELECT_BY_ID

	static string SelectBy_ID = @"Select DeviceDetail.ID, DeviceDetail.DeviceID, DeviceDetail.Name, DeviceDetail.Description, DeviceDetail.No, DeviceDetail.ContentNo, DeviceDetail.Selected from DeviceDetail where ID = @ID ";

	public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@ID", _ID);
	}

	public static DeviceDetail_Ex Find(ISqlFactory sf, Guid id)
	{
		DeviceDetail_Ex X = new DeviceDetail_Ex();
		X.SqlFactory = sf;

		X._ID = id;

		var item = X.SelectSingleRow<DeviceDetail_Ex>(SelectBy_ID, X.BuildParams__ID, ReadReader_ALL);
		return item;
	}

	#endregion

    #region SELECT_BY_DEVICEID

    /// <summary>
    /// Returns the device's rows sorted by ContentNo. SELECT * relies on the table's column order
    /// matching the ordinals in ReadReader_ALL.
    /// </summary>
    static string SelectBy_DeviceID = "Select * from DeviceDetail Where DeviceID=@DeviceID order by ContentNo";

    public virtual void UpdateParams__DeviceID(SqlParamDictionary paramlist)
    {
        SetParameterValue(paramlist, "@DeviceID", _DeviceID);
    }

    public static List<DeviceDetail_Ex> FindByDevice(ISqlFactory sf, Guid deviceid)
    {
        DeviceDetail_Ex X = new DeviceDetail_Ex();
        X.SqlFactory = sf;

        X._DeviceID = deviceid;

        var item_list = X.SelectList<DeviceDetail_Ex>(SelectBy_DeviceID, X.BuildParams__DeviceID, ReadReader_ALL);
        return item_list;
    }

    #endregion

    #region SELECT_BY_DEVICEID2

    /// <summary>
    /// A DELETE statement that removes every DeviceDetail row with the given DeviceID.
    /// </summary>
    static string SelectBy_DeviceID2 = "Delete DeviceDetail Where DeviceID=@DeviceID";

    public static DeviceDetail_Ex DeleteByDevice(ISqlFactory sf, Guid deviceid)
    {
        DeviceDetail_Ex X = new DeviceDetail_Ex();
        X.SqlFactory = sf;

        X._DeviceID = deviceid;

        // Runs the DELETE through the single-row helper, reusing BuildParams__DeviceID for the
        // @DeviceID value stored on X.
        var item = X.SelectSingleRow<DeviceDetail_Ex>(SelectBy_DeviceID2, X.BuildParams__DeviceID, ReadReader_ALL);
        return item;
    }

    #endregion

    #region SELECT_BY_Description_ID

    /// <summary>
    /// An UPDATE that overwrites the Description of the one row whose ID matches.
    /// </summary>
    static string SelectBy_Description_ID = "Update DeviceDetail Set Description=@Description Where ID=@ID";

	public virtual void UpdateParams__Description_ID(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@Description", _Description);
		SetParameterValue(paramlist, "@ID", _ID);
	}

	public static DeviceDetail_Ex UpdateDescriptionById(ISqlFactory sf, string description, Guid id)
    {
		DeviceDetail_Ex X = new DeviceDetail_Ex();
		X.SqlFactory = sf;

		X._Description = description;
		X._ID = id;

		// Both values must be on X before this call, since BuildParams__Description_ID reads them.
		// The statement goes through the same single-row helper as the lookups.
		var item = X.SelectSingleRow<DeviceDetail_Ex>(SelectBy_Description_ID, X.BuildParams__Description_ID, ReadReader_ALL);
		return item;
	}

	#endregion

	#region SQL parameters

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

	#endregion

	#region DELETE_BY_DEVICEID

    /// <summary>
    /// Shared by FindByDevice and DeleteByDevice; the value is read from _DeviceID when the command
    /// is built.
    /// </summary>
    public virtual List<IDbDataParameter> BuildParams__DeviceID()
	{
		var parms_list = new List<IDbDataParameter>();
			IDbDataParameter param__DeviceID = SqlFactory.CreateParam ("@DeviceID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__DeviceID, _DeviceID);
			parms_list.Add (param__DeviceID);
		return parms_list;
	}

	#endregion

	#region SELECT_BY_Description_ID


	public virtual List<IDbDataParameter> BuildParams__Description_ID()
	{
		var parms_list = new List<IDbDataParameter>();
			// @Description is sent as NVarChar and @ID as UniqueIdentifier, matching the two
			// placeholders in the UPDATE string.
			IDbDataParameter param__Description = SqlFactory.CreateParam ("@Description", SqlDbType.NVarChar);
			SetParameterValue (param__Description, _Description);
			parms_list.Add (param__Description);

			IDbDataParameter param__ID = SqlFactory.CreateParam ("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__ID, _ID);
			parms_list.Add (param__ID);
		return parms_list;
	}
	#endregion


	#region UPDATE
	/// <summary>
	/// Event order is On_Updating, then the base update keyed on pk, then On_Updated regardless of
	/// the returned code.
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
	/// Same order for delete: On_Deleting, the base delete keyed on ID, then On_Deleted.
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
	/// <summary>
	/// WHERE clause for Update and Delete; ID alone identifies a row.
	/// </summary>
	static string pk = "ID = @ID ";
	#endregion

}
}

/*
 * Maps rows of the ButlerUserRole table, each pairing a UserID with a RoleID, onto objects that
 * can be loaded, updated and deleted. Each static finder builds a temporary instance and stores
 * the factory and key values on it. It then gives the base select helper a SQL string, a
 * BuildParams method that turns those fields into parameters, and ReadReader_ALL, which fills each
 * result by column position. _MyRole loads the linked ButlerRole_Ex on first read and is reset
 * whenever _RoleID changes. Update and Delete run the base calls keyed on both columns, with
 * events before and after.
 */
using System;
using System.Collections.Generic;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace BririLor
{
[Serializable]
public class ButlerUserRole_Ex : ButlerUserRole
{
	#region Properties

	/// <summary>
	/// Cached role behind _MyRole; it only counts while _MyRoleResolved is true.
	/// </summary>
	protected ButlerRole_Ex _p_MyRole = null;
	[XmlIgnore][JsonIgnore]
	public virtual ButlerRole_Ex _MyRole {
		get {
			// With no role ID there is nothing to load, so null is returned without touching the
			// cache or the database.
			if (_RoleID == null)
				return null;

			// Loads once per role ID, because the flag is set here and only the _RoleID and
			// _MyRole setters clear it. Without a SqlFactory the cached value is returned and the
			// lookup is tried again on the next read.
			if (!_MyRoleResolved && (SqlFactory != null))
			{
				_p_MyRole = ButlerRole_Ex.Find(SqlFactory, _RoleID.Value);
				_MyRoleResolved = true;
				SendPropertyResolved(nameof(_MyRole));
			}
				return _p_MyRole;
			}
		set {
			if (value != _p_MyRole)
			{
				SendPropertyChanging("_MyRole");
				// Assigning an object marks it resolved, so the getter returns it without a query.
				// Assigning null clears the flag, so the next read reloads from _RoleID. Neither
				// branch changes _RoleID.
				if (value == null)
				{
					_MyRoleResolved = false;
				}
				else
				{
					_MyRoleResolved = true;
				}
				_p_MyRole = value;
				SendPropertyChanged("_MyRole");
			}
		}
	}
	/// <summary>
	/// Starts true, so a new object does no lookup until an assignment to _RoleID clears it.
	/// </summary>
	private bool _MyRoleResolved = true;

    [Column("RoleID", typeof(Guid?), false)]
    [Parameter("@RoleID", SqlDbType.UniqueIdentifier, "RoleID")]
    public override Guid? _RoleID
    {
        get { return base._RoleID; }
        set
        {
            // Only a real change drops the cached role. For example, changing from role A to role
            // B clears the flag and the cache, and the next _MyRole read queries B. _MyRole is
            // announced explicitly because its own setter stays silent when the cache was already
            // null.
            if (_RoleID != value)
            {
                _MyRoleResolved = false;
                base._RoleID = value;
                _MyRole = null;
                SendPropertyChanged(nameof(_MyRole));
            }
        }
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

    static string SelectAll = @"Select ButlerUserRole.UserID, ButlerUserRole.RoleID from ButlerUserRole ";

	public static List<ButlerUserRole_Ex> FindAll(ISqlFactory sf)
	{
		ButlerUserRole_Ex X = new ButlerUserRole_Ex();
		X.SqlFactory = sf;
		// BuildParams_ yields no parameters, so every row of the table comes back.
		var item_list = X.SelectList<ButlerUserRole_Ex>(SelectAll, X.BuildParams_, ReadReader_ALL);
		return item_list;
	}

	static void ParseRow_ALL(PersistentObject item, DataRow row)
	{
		((ButlerUserRole_Ex)item)._UserID = (Guid?)PersistentObject.GetRowValue(row, 0);
		((ButlerUserRole_Ex)item)._RoleID = (Guid?)PersistentObject.GetRowValue(row, 1);
	}

	/// <summary>
	/// Ordinals 0 and 1 must match the select order UserID, RoleID. The SELECT * query also uses
	/// this reader, so it relies on the table's own column order.
	/// </summary>
	static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) { 
		((ButlerUserRole_Ex)item)._UserID = (Guid?)reader.GetField(0);
		((ButlerUserRole_Ex)item)._RoleID = (Guid?)reader.GetField(1);
	}

	#endregion

	#region SELECT_BY_UserID_RoleID

	static string SelectBy_UserID_RoleID = "Select ButlerUserRole.UserID, ButlerUserRole.RoleID from ButlerUserRole where UserID = @UserID  and RoleID = @RoleID ";

	/// <summary>
	/// Fills the same two placeholders used by SelectBy_UserID_RoleID and pk from the current
	/// fields.
	/// </summary>
	public virtual void UpdateParams__UserID_RoleID(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@UserID", _UserID);
		SetParameterValue(paramlist, "@RoleID", _RoleID);
	}

	public static ButlerUserRole_Ex Find(ISqlFactory sf, Guid userid, Guid roleid)
	{
		ButlerUserRole_Ex X = new ButlerUserRole_Ex();
		X.SqlFactory = sf;

		// Both keys must be on X before the select, because BuildParams__UserID_RoleID reads them
		// when the command is built.
		X._UserID = userid;
		X._RoleID = roleid;

		var item = X.SelectSingleRow<ButlerUserRole_Ex>(SelectBy_UserID_RoleID, X.BuildParams__UserID_RoleID, ReadReader_ALL);
		return item;
	}

	#endregion

	#region SELECT_BY_UserID

	static string SelectBy_UserID = "SELECT * from ButlerUserRole where UserID=@UserID";

	public virtual void UpdateParams__UserID(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@UserID", _UserID);
	}

	public static List<ButlerUserRole_Ex> FindByUser(ISqlFactory sf, Guid userid)
	{
		ButlerUserRole_Ex X = new ButlerUserRole_Ex();
		X.SqlFactory = sf;

		X._UserID = userid;

		// Returns every role link of one user.
		var item_list = X.SelectList<ButlerUserRole_Ex>(SelectBy_UserID, X.BuildParams__UserID, ReadReader_ALL);
		return item_list;
	}

	#endregion

	#region SQL parameters

	public virtual List<IDbDataParameter> BuildParams_()
	{
		var parms_list = new List<IDbDataParameter>();
		return parms_list;
	}

	public virtual List<IDbDataParameter> BuildParams__UserID_RoleID()
	{
		var parms_list = new List<IDbDataParameter>();
			IDbDataParameter param__UserID = SqlFactory.CreateParam ("@UserID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__UserID, _UserID);
			parms_list.Add (param__UserID);

			IDbDataParameter param__RoleID = SqlFactory.CreateParam ("@RoleID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__RoleID, _RoleID);
			parms_list.Add (param__RoleID);
		return parms_list;
	}


	public virtual List<IDbDataParameter> BuildParams__UserID()
	{
		var parms_list = new List<IDbDataParameter>();
			IDbDataParameter param__UserID = SqlFactory.CreateParam ("@UserID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__UserID, _UserID);
			parms_list.Add (param__UserID);
		return parms_list;
	}
	#endregion


	#region UPDATE
	/// <summary>
	/// Raises On_Updating, runs the base update restricted by pk, then raises On_Updated whatever
	/// code comes back. An exception from the base call skips On_Updated.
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
	/// WHERE clause shared by Update and Delete. A row is identified by the pair of columns, so
	/// both keys must be set.
	/// </summary>
	static string pk = "UserID = @UserID  and RoleID = @RoleID ";
	#endregion

}
}

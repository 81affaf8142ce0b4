/*
 * Maps one row of the PlayMe table onto eight typed properties, each backed by a protected field
 * and wrapped in change notifications. Values arrive from a DataRow through ParseRow or from a
 * ReaderWrapper through ReadReader. They leave through ToRow, or through the parameter dictionary
 * that BuildDataParams creates and UpdateDataParameters fills. The insert and update texts use
 * those same @names. The Copy overloads, GetCopy and IsEqual duplicate or compare all eight
 * values, so column names, parameter names, property names and the Fields enum have to stay
 * aligned.
 */
using System;
using System.Xml;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
namespace BririLor
{
[System.SerializableAttribute()]
[TableAttribute("PlayMe")]
public class PlayMe: PersistentTable, IPlayMe
{
	/// <summary>
	/// Numbers the columns 0 to 7 in the same order as the column list in DefaultInsertQuery, so a
	/// new column needs an entry here as well as in both query strings.
	/// </summary>
	public enum Fields: int
	{
		_ID = 0,
		_CompanyID = 1,
		_Name = 2,
		_AppID = 3,
		_TemplateID = 4,
		_CurrencyID = 5,
		_DefaultSoundVolume = 6,
		_IdleTime = 7
	}
	
	protected System.Guid? _p_id = null;
	[global::PersistentLib.ColumnAttribute("ID", typeof(System.Guid?), false)]
	[global::PersistentLib.ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
	public virtual System.Guid? _ID 
	{
		get
		{
			return _p_id;
		}
		set
		{
			// The changing notification receives the new value before the field is written, and
			// the changed notification follows afterwards; every property setter in this class
			// keeps that order.
			SendPropertyChanging("_ID", value);
			_p_id = value;
			SendPropertyChanged("_ID");
		}
	}

	
	
	protected System.Guid? _p_companyid = null;
	[global::PersistentLib.ColumnAttribute("CompanyID", typeof(System.Guid?), false)]
	[global::PersistentLib.ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
	public virtual System.Guid? _CompanyID 
	{
		get
		{
			return _p_companyid;
		}
		set
		{
			SendPropertyChanging("_CompanyID", value);
			_p_companyid = value;
			SendPropertyChanged("_CompanyID");
		}
	}

	
	
	protected string _p_name = null;
	[global::PersistentLib.ColumnAttribute("Name", typeof(string), 50)]
	[global::PersistentLib.ParameterAttribute("@Name", SqlDbType.NVarChar, 50, "Name")]
	public virtual string _Name 
	{
		get
		{
			return _p_name;
		}
		set
		{
			SendPropertyChanging("_Name", value);
			_p_name = value;
			SendPropertyChanged("_Name");
		}
	}

	
	
	protected System.Guid? _p_appid = null;
	[global::PersistentLib.ColumnAttribute("AppID", typeof(System.Guid?), false)]
	[global::PersistentLib.ParameterAttribute("@AppID", SqlDbType.UniqueIdentifier, "AppID")]
	public virtual System.Guid? _AppID 
	{
		get
		{
			return _p_appid;
		}
		set
		{
			SendPropertyChanging("_AppID", value);
			_p_appid = value;
			SendPropertyChanged("_AppID");
		}
	}

	
	
	protected System.Guid? _p_templateid = null;
	[global::PersistentLib.ColumnAttribute("TemplateID", typeof(System.Guid?), false)]
	[global::PersistentLib.ParameterAttribute("@TemplateID", SqlDbType.UniqueIdentifier, "TemplateID")]
	public virtual System.Guid? _TemplateID 
	{
		get
		{
			return _p_templateid;
		}
		set
		{
			SendPropertyChanging("_TemplateID", value);
			_p_templateid = value;
			SendPropertyChanged("_TemplateID");
		}
	}

	
	
	protected System.Guid? _p_currencyid = null;
	[global::PersistentLib.ColumnAttribute("CurrencyID", typeof(System.Guid?), false)]
	[global::PersistentLib.ParameterAttribute("@CurrencyID", SqlDbType.UniqueIdentifier, "CurrencyID")]
	public virtual System.Guid? _CurrencyID 
	{
		get
		{
			return _p_currencyid;
		}
		set
		{
			SendPropertyChanging("_CurrencyID", value);
			_p_currencyid = value;
			SendPropertyChanged("_CurrencyID");
		}
	}

	
	
	protected int? _p_defaultsoundvolume = null;
	[global::PersistentLib.ColumnAttribute("DefaultSoundVolume", typeof(int?), false)]
	[global::PersistentLib.ParameterAttribute("@DefaultSoundVolume", SqlDbType.Int, "DefaultSoundVolume")]
	public virtual int? _DefaultSoundVolume 
	{
		get
		{
			return _p_defaultsoundvolume;
		}
		set
		{
			SendPropertyChanging("_DefaultSoundVolume", value);
			_p_defaultsoundvolume = value;
			SendPropertyChanged("_DefaultSoundVolume");
		}
	}

	
	
	protected int? _p_idletime = null;
	[global::PersistentLib.ColumnAttribute("IdleTime", typeof(int?), false)]
	[global::PersistentLib.ParameterAttribute("@IdleTime", SqlDbType.Int, "IdleTime")]
	public virtual int? _IdleTime 
	{
		get
		{
			return _p_idletime;
		}
		set
		{
			SendPropertyChanging("_IdleTime", value);
			_p_idletime = value;
			SendPropertyChanged("_IdleTime");
		}
	}

	
	
	public override string PhysicalTableName
	{
		get
		{
			return "PlayMe";
		}
	}
	
	public override string InsertCommandText
	{
		get
		{
			return DefaultInsertQuery;
		}
	}
	
	public override string UpdateCommandSetText
	{
		get
		{
			return DefaultUpdateSetQuery;
		}
	}
	
	protected static string DefaultInsertQuery = @"Insert into PlayMe ( ID, CompanyID, Name, AppID, TemplateID, CurrencyID, DefaultSoundVolume, IdleTime) Values ( @ID, @CompanyID, @Name, @AppID, @TemplateID, @CurrencyID, @DefaultSoundVolume, @IdleTime )";
	
	protected static string DefaultUpdateSetQuery = @"ID = @ID, CompanyID = @CompanyID, Name = @Name, AppID = @AppID, TemplateID = @TemplateID, CurrencyID = @CurrencyID, DefaultSoundVolume = @DefaultSoundVolume, IdleTime = @IdleTime";
	#region  Copy, IsEqual
	
	
	
	/// <summary>
	/// Writes the backing fields directly, so unlike Copy(IPlayMe) it raises no change
	/// notifications; a null source leaves this object untouched.
	/// </summary>
	protected virtual void InternalCopy(PlayMe existingobject)
	{
		if (existingobject == null) return;
		_p_id = existingobject._p_id;
		_p_companyid = existingobject._p_companyid;
		_p_name = existingobject._p_name;
		_p_appid = existingobject._p_appid;
		_p_templateid = existingobject._p_templateid;
		_p_currencyid = existingobject._p_currencyid;
		_p_defaultsoundvolume = existingobject._p_defaultsoundvolume;
		_p_idletime = existingobject._p_idletime;

	}
	
	/// <summary>
	/// Assigns through the property setters, so every one of the eight assignments raises changing
	/// and changed notifications, even when the value is unchanged; a null source is ignored.
	/// </summary>
	public virtual void Copy(IPlayMe existingobject)
	{
		if (existingobject == null) return;
		_ID = existingobject._ID;
		_CompanyID = existingobject._CompanyID;
		_Name = existingobject._Name;
		_AppID = existingobject._AppID;
		_TemplateID = existingobject._TemplateID;
		_CurrencyID = existingobject._CurrencyID;
		_DefaultSoundVolume = existingobject._DefaultSoundVolume;
		_IdleTime = existingobject._IdleTime;

	}
	
	
	/// <summary>
	/// Uses lifted != on the nullable values, so two nulls compare equal and null against 0 does
	/// not: an _IdleTime of null against 0 returns false. Name uses string equality, which is
	/// case-sensitive, and the method stops at the first difference.
	/// </summary>
	public virtual bool IsEqual(IPlayMe existingobject)
	{
		if (existingobject == null) return false;
		if (_ID != existingobject._ID) 
		{
			return false;
		}
		if (_CompanyID != existingobject._CompanyID) 
		{
			return false;
		}
		if (_Name != existingobject._Name) 
		{
			return false;
		}
		if (_AppID != existingobject._AppID) 
		{
			return false;
		}
		if (_TemplateID != existingobject._TemplateID) 
		{
			return false;
		}
		if (_CurrencyID != existingobject._CurrencyID) 
		{
			return false;
		}
		if (_DefaultSoundVolume != existingobject._DefaultSoundVolume) 
		{
			return false;
		}
		if (_IdleTime != existingobject._IdleTime) 
		{
			return false;
		}
		return true;
	}
	
	#endregion
	
	/// <summary>
	/// Each cast from object succeeds only when GetRowValue returns null or a boxed value of
	/// exactly that type; for example, a boxed long for DefaultSoundVolume would throw
	/// InvalidCastException.
	/// </summary>
	public override void ParseRow(System.Data.DataRow row)
	{
		_ID = (System.Guid?) GetRowValue(row, "ID");
		_CompanyID = (System.Guid?) GetRowValue(row, "CompanyID");
		_Name = (string) GetRowValue(row, "Name");
		_AppID = (System.Guid?) GetRowValue(row, "AppID");
		_TemplateID = (System.Guid?) GetRowValue(row, "TemplateID");
		_CurrencyID = (System.Guid?) GetRowValue(row, "CurrencyID");
		_DefaultSoundVolume = (int?) GetRowValue(row, "DefaultSoundVolume");
		_IdleTime = (int?) GetRowValue(row, "IdleTime");
	}
	
	/// <summary>
	/// Fills the item argument rather than this instance, casting it to PlayMe on every line, so an
	/// item of any other type throws at the first assignment.
	/// </summary>
	public override void ReadReader(PersistentObject item, ReaderWrapper reader)
	{
		((PlayMe) item)._ID = (System.Guid?) reader.GetField("ID");
		((PlayMe) item)._CompanyID = (System.Guid?) reader.GetField("COMPANYID");
		((PlayMe) item)._Name = (string) reader.GetField("NAME");
		((PlayMe) item)._AppID = (System.Guid?) reader.GetField("APPID");
		((PlayMe) item)._TemplateID = (System.Guid?) reader.GetField("TEMPLATEID");
		((PlayMe) item)._CurrencyID = (System.Guid?) reader.GetField("CURRENCYID");
		((PlayMe) item)._DefaultSoundVolume = (int?) reader.GetField("DEFAULTSOUNDVOLUME");
		((PlayMe) item)._IdleTime = (int?) reader.GetField("IDLETIME");
	}
	
	/// <summary>
	/// Hooks run before and after the eight column writes, and the row passed in is returned itself
	/// rather than a new row.
	/// </summary>
	public override System.Data.DataRow ToRow(DataRow row)
	{
		BeforeToRow(row);
		SetRowValue(row, "ID", _ID);
		SetRowValue(row, "CompanyID", _CompanyID);
		SetRowValue(row, "Name", _Name);
		SetRowValue(row, "AppID", _AppID);
		SetRowValue(row, "TemplateID", _TemplateID);
		SetRowValue(row, "CurrencyID", _CurrencyID);
		SetRowValue(row, "DefaultSoundVolume", _DefaultSoundVolume);
		SetRowValue(row, "IdleTime", _IdleTime);
		AfterToRow(row);
		return row;
	}

	/// <summary>
	/// Replaces DataParams with a new dictionary on each call, giving each parameter only a name, a
	/// SqlDbType and a SourceColumn; the values come later from UpdateDataParameters under the same
	/// keys.
	/// </summary>
	public override void BuildDataParams()
	{
		DataParams = new SqlParamDictionary();
		IDbDataParameter _pID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
		_pID.SourceColumn = "ID";
		DataParams.Add("@ID", _pID);
		IDbDataParameter _pCompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
		_pCompanyID.SourceColumn = "CompanyID";
		DataParams.Add("@CompanyID", _pCompanyID);
		IDbDataParameter _pName = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
		_pName.SourceColumn = "Name";
		DataParams.Add("@Name", _pName);
		IDbDataParameter _pAppID = SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
		_pAppID.SourceColumn = "AppID";
		DataParams.Add("@AppID", _pAppID);
		IDbDataParameter _pTemplateID = SqlFactory.CreateParam("@TemplateID", SqlDbType.UniqueIdentifier);
		_pTemplateID.SourceColumn = "TemplateID";
		DataParams.Add("@TemplateID", _pTemplateID);
		IDbDataParameter _pCurrencyID = SqlFactory.CreateParam("@CurrencyID", SqlDbType.UniqueIdentifier);
		_pCurrencyID.SourceColumn = "CurrencyID";
		DataParams.Add("@CurrencyID", _pCurrencyID);
		IDbDataParameter _pDefaultSoundVolume = SqlFactory.CreateParam("@DefaultSoundVolume", SqlDbType.Int);
		_pDefaultSoundVolume.SourceColumn = "DefaultSoundVolume";
		DataParams.Add("@DefaultSoundVolume", _pDefaultSoundVolume);
		IDbDataParameter _pIdleTime = SqlFactory.CreateParam("@IdleTime", SqlDbType.Int);
		_pIdleTime.SourceColumn = "IdleTime";
		DataParams.Add("@IdleTime", _pIdleTime);
	}
	

	public override void UpdateDataParameters(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@ID", _ID);
		SetParameterValue(paramlist, "@CompanyID", _CompanyID);
		SetParameterValue(paramlist, "@Name", _Name);
		SetParameterValue(paramlist, "@AppID", _AppID);
		SetParameterValue(paramlist, "@TemplateID", _TemplateID);
		SetParameterValue(paramlist, "@CurrencyID", _CurrencyID);
		SetParameterValue(paramlist, "@DefaultSoundVolume", _DefaultSoundVolume);
		SetParameterValue(paramlist, "@IdleTime", _IdleTime);
	}
	
    #region  Copy, IsEqual
	
	/// <summary>
	/// Runs InitializeObject with the source first, then the notifying property copy through the
	/// IPlayMe overload.
	/// </summary>
	public virtual void Copy(PlayMe existingobject)
	{
		InitializeObject(existingobject);
		this.Copy((IPlayMe) existingobject);
	}
	
	/// <summary>
	/// Because this is typed PlayMe, the call binds to Copy(PlayMe), so the new object also goes
	/// through InitializeObject before the values are copied.
	/// </summary>
	public virtual PlayMe Copy()
	{
		PlayMe newobj = new PlayMe();
		newobj.Copy(this);
		return newobj;
	}
	/// <summary>
	/// Lets a derived type with a parameterless constructor receive this object's eight values;
	/// Copy(PlayMe) is chosen here too, and any members the derived type adds keep their
	/// constructor values.
	/// </summary>
	public virtual T Copy<T>() where T: PlayMe, new()
	{
		T newobj = new T();
		newobj.Copy(this);
		return newobj;
	}
	#endregion
	
	/// <summary>
	/// Builds a new serializer for PlayMe each time it is called.
	/// </summary>
	private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
	{
		return new System.Xml.Serialization.XmlSerializer(typeof(PlayMe));
	}
	
	
	/// <summary>
	/// Copies values only, without the InitializeObject step that Copy(PlayMe) performs; a source
	/// that is not an IPlayMe throws InvalidCastException.
	/// </summary>
	public override void CopyDataFrom(PersistentObject existing)
	{
		Copy((IPlayMe)existing);
	}
	/// <summary>
	/// InitializeObject runs here and again inside Copy(PlayMe), because obj.Copy(this) binds to
	/// that overload.
	/// </summary>
	public override PersistentObject GetCopy()
	{
		PlayMe obj = new PlayMe();
		obj.InitializeObject(this);
		obj.Copy(this);
		return obj;
	}
	
	/// <summary>
	/// A null argument passes the cast and the overload returns false, while a non-null object that
	/// is not an IPlayMe throws InvalidCastException.
	/// </summary>
	public override bool IsEqual(PersistentObject copy)
	{
		return IsEqual((IPlayMe)copy);
	}
}
}

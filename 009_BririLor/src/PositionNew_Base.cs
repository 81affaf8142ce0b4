/*
 * Holds one position record as seventeen values, each in a protected backing field behind a
 * virtual property. Each setter calls SendPropertyChanging with the property name and the incoming
 * value, assigns the field, then calls SendPropertyChanged. Values move between instances in two
 * ways. InternalCopy writes the backing fields directly from another PositionNew_Base, so no
 * setter runs. Copy reads any IPositionNew and assigns through the setters, so every property
 * makes both calls. IsEqual compares the same seventeen values in declaration order and returns
 * false at the first difference.
 */
using System;
using PersistentLib;

namespace BririLor
{
/// <summary>
/// The public properties satisfy IPositionNew, and SendPropertyChanging and SendPropertyChanged are
/// reached through BaseTable.
/// </summary>
public class PositionNew_Base : BaseTable, IPositionNew {

    /// <summary>
    /// There is one member per property, with the same name and in the same order, so the implicit
    /// values run from _ID = 0 to _Longitude = 16.
    /// </summary>
    public enum Fields
    {
        _ID,
        _Code,
        _SpotID,
        _BranchID,
        _DeviceID,
        _ComID,
        _Imei,
        _BatteryLevel,
        _BatteryState,
        _PosChanged,
        _Mode,
        _ServerTimestamp,
        _CountryID,
        _BatteryTemp,
        _UpTime,
        _Latitude,
        _Longitude,
    }

	protected Guid? _p_id;

	public virtual Guid? _ID
	{
		get { return _p_id; }
		// The field is assigned only between the two calls. Anything that reads _ID during
		// SendPropertyChanging still gets the old value, and anything that reads it during
		// SendPropertyChanged gets the new one. Every setter below follows the same order.
		set { SendPropertyChanging("_ID", value);
            _p_id = value;
            SendPropertyChanged("_ID"); }
	}

	protected int? _p_code;

	public virtual int? _Code
	{
		get { return _p_code; }
		set { SendPropertyChanging("_Code", value);
            _p_code = value;
            SendPropertyChanged("_Code"); }
	}

	protected Guid? _p_spotid;

	public virtual Guid? _SpotID
	{
		get { return _p_spotid; }
		set { SendPropertyChanging("_SpotID", value);
            _p_spotid = value;
            SendPropertyChanged("_SpotID"); }
	}

	protected Guid? _p_branchid;

	public virtual Guid? _BranchID
	{
		get { return _p_branchid; }
		set { SendPropertyChanging("_BranchID", value);
            _p_branchid = value;
            SendPropertyChanged("_BranchID"); }
	}

	protected Guid? _p_deviceid;

	public virtual Guid? _DeviceID
	{
		get { return _p_deviceid; }
		set { SendPropertyChanging("_DeviceID", value);
            _p_deviceid = value;
            SendPropertyChanged("_DeviceID"); }
	}

	protected string _p_comid;

	public virtual string _ComID
	{
		get { return _p_comid; }
		set { SendPropertyChanging("_ComID", value);
            _p_comid = value;
            SendPropertyChanged("_ComID"); }
	}

	protected string _p_imei;

	public virtual string _Imei
	{
		get { return _p_imei; }
		set { SendPropertyChanging("_Imei", value);
            _p_imei = value;
            SendPropertyChanged("_Imei"); }
	}

	protected int? _p_batterylevel;

	public virtual int? _BatteryLevel
	{
		get { return _p_batterylevel; }
		set { SendPropertyChanging("_BatteryLevel", value);
            _p_batterylevel = value;
            SendPropertyChanged("_BatteryLevel"); }
	}

	protected int? _p_batterystate;

	public virtual int? _BatteryState
	{
		get { return _p_batterystate; }
		set { SendPropertyChanging("_BatteryState", value);
            _p_batterystate = value;
            SendPropertyChanged("_BatteryState"); }
	}

	protected bool? _p_poschanged;

	public virtual bool? _PosChanged
	{
		get { return _p_poschanged; }
		set { SendPropertyChanging("_PosChanged", value);
            _p_poschanged = value;
            SendPropertyChanged("_PosChanged"); }
	}

	protected int? _p_mode;

	public virtual int? _Mode
	{
		get { return _p_mode; }
		set { SendPropertyChanging("_Mode", value);
            _p_mode = value;
            SendPropertyChanged("_Mode"); }
	}

	protected DateTime? _p_servertimestamp;

	public virtual DateTime? _ServerTimestamp
	{
		get { return _p_servertimestamp; }
		set { SendPropertyChanging("_ServerTimestamp", value);
            _p_servertimestamp = value;
            SendPropertyChanged("_ServerTimestamp"); }
	}

	protected Guid? _p_countryid;

	public virtual Guid? _CountryID
	{
		get { return _p_countryid; }
		set { SendPropertyChanging("_CountryID", value);
            _p_countryid = value;
            SendPropertyChanged("_CountryID"); }
	}

	protected int? _p_batterytemp;

	public virtual int? _BatteryTemp
	{
		get { return _p_batterytemp; }
		set { SendPropertyChanging("_BatteryTemp", value);
            _p_batterytemp = value;
            SendPropertyChanged("_BatteryTemp"); }
	}

	protected string _p_uptime;

	public virtual string _UpTime
	{
		get { return _p_uptime; }
		set { SendPropertyChanging("_UpTime", value);
            _p_uptime = value;
            SendPropertyChanged("_UpTime"); }
	}

	protected decimal? _p_latitude;

	public virtual decimal? _Latitude
	{
		get { return _p_latitude; }
		set { SendPropertyChanging("_Latitude", value);
            _p_latitude = value;
            SendPropertyChanged("_Latitude"); }
	}

	protected decimal? _p_longitude;

	public virtual decimal? _Longitude
	{
		get { return _p_longitude; }
		set { SendPropertyChanging("_Longitude", value);
            _p_longitude = value;
            SendPropertyChanged("_Longitude"); }
	}



    #region " InternalCopy "

    /// <summary>
    /// Copies all seventeen backing fields from another instance of this class or a subclass
    /// without using the setters, so neither Changing nor Changed is called. A null argument leaves
    /// this object untouched.
    /// </summary>
    protected virtual void InternalCopy(PositionNew_Base existingobject)
    {
        if (existingobject == null)
            return;

        _p_id = existingobject._p_id;
        _p_code = existingobject._p_code;
        _p_spotid = existingobject._p_spotid;
        _p_branchid = existingobject._p_branchid;
        _p_deviceid = existingobject._p_deviceid;
        _p_comid = existingobject._p_comid;
        _p_imei = existingobject._p_imei;
        _p_batterylevel = existingobject._p_batterylevel;
        _p_batterystate = existingobject._p_batterystate;
        _p_poschanged = existingobject._p_poschanged;
        _p_mode = existingobject._p_mode;
        _p_servertimestamp = existingobject._p_servertimestamp;
        _p_countryid = existingobject._p_countryid;
        _p_batterytemp = existingobject._p_batterytemp;
        _p_uptime = existingobject._p_uptime;
        _p_latitude = existingobject._p_latitude;
        _p_longitude = existingobject._p_longitude;
    }
    #endregion


    #region " Copy "
  

    /// <summary>
    /// Takes any IPositionNew, not only this class, and assigns through the setters. Each of the
    /// seventeen properties therefore calls SendPropertyChanging and SendPropertyChanged, even when
    /// the incoming value equals the current one. A null argument returns with nothing changed.
    /// </summary>
    public virtual void Copy(IPositionNew existingobject)
    {
        if (existingobject == null)
            return;


        // The identifier is copied as well, so afterwards both objects carry the same _ID.
        _ID = existingobject._ID;
        _Code = existingobject._Code;
        _SpotID = existingobject._SpotID;
        _BranchID = existingobject._BranchID;
        _DeviceID = existingobject._DeviceID;
        _ComID = existingobject._ComID;
        _Imei = existingobject._Imei;
        _BatteryLevel = existingobject._BatteryLevel;
        _BatteryState = existingobject._BatteryState;
        _PosChanged = existingobject._PosChanged;
        _Mode = existingobject._Mode;
        _ServerTimestamp = existingobject._ServerTimestamp;
        _CountryID = existingobject._CountryID;
        _BatteryTemp = existingobject._BatteryTemp;
        _UpTime = existingobject._UpTime;
        _Latitude = existingobject._Latitude;
        _Longitude = existingobject._Longitude;
    }



    /// <summary>
    /// Every comparison uses the lifted != operator on nullable values: two nulls count as equal,
    /// and null against a value counts as different. A null argument returns false instead of
    /// throwing.
    /// </summary>
    public virtual bool IsEqual(IPositionNew existingobject)
	{
        if (existingobject == null)
            return false;

        if (_ID != existingobject._ID)
            return false;
        if (_Code != existingobject._Code)
            return false;
        if (_SpotID != existingobject._SpotID)
            return false;
        if (_BranchID != existingobject._BranchID)
            return false;
        if (_DeviceID != existingobject._DeviceID)
            return false;
        // String != compares content ordinally, so two separate string instances with the same
        // characters count as equal.
        if (_ComID != existingobject._ComID)
            return false;
        if (_Imei != existingobject._Imei)
            return false;
        if (_BatteryLevel != existingobject._BatteryLevel)
            return false;
        if (_BatteryState != existingobject._BatteryState)
            return false;
        if (_PosChanged != existingobject._PosChanged)
            return false;
        if (_Mode != existingobject._Mode)
            return false;
        // DateTime comparison looks only at ticks, so two timestamps with equal ticks but
        // different Kind values count as equal.
        if (_ServerTimestamp != existingobject._ServerTimestamp)
            return false;
        if (_CountryID != existingobject._CountryID)
            return false;
        if (_BatteryTemp != existingobject._BatteryTemp)
            return false;
        if (_UpTime != existingobject._UpTime)
            return false;
        // Decimal comparison is by numeric value, so 1.0m and 1.00m count as equal even though
        // their scales differ.
        if (_Latitude != existingobject._Latitude)
            return false;
        if (_Longitude != existingobject._Longitude)
            return false;

		return true;
	}
	#endregion



}
}

/*
 * Holds one record of device preference values: three nullable Guid keys and eighteen nullable
 * bool flags, each kept in a protected field and exposed through a virtual property. Every
 * property setter wraps its assignment in SendPropertyChanging and SendPropertyChanged calls
 * inherited from BaseTable. Copy goes through those setters, so each assigned value raises both
 * notifications, while InternalCopy writes the fields directly and raises none. IsEqual compares
 * all twenty-one values, and the nested Fields enum lists the same property names in declaration
 * order.
 */
using System;
using PersistentLib;

namespace BririLor {
/// <summary>
/// Copy and IsEqual accept any IDeviceSelectedPrefs, so the source or the other side need not
/// derive from this class.
/// </summary>
public class DeviceSelectedPrefs_Base : BaseTable, IDeviceSelectedPrefs{
	#region Fields
	/// <summary>
	/// Every field is nullable, so null means no value has been set. That is kept apart from
	/// Guid.Empty and from false.
	/// </summary>
	protected Nullable<Guid> _p_id;
	protected Nullable<Guid> _p_branchid;
	protected Nullable<Guid> _p_deviceid;
	protected Nullable<bool> _p_portrait;
	protected Nullable<bool> _p_landscape;
	protected Nullable<bool> _p_autorotate;
	protected Nullable<bool> _p_stretchimages;
	protected Nullable<bool> _p_wifiautoconnect;
	protected Nullable<bool> _p_chargeralarm;
	protected Nullable<bool> _p_earphonesalarm;
	protected Nullable<bool> _p_autohidebuttons;
	protected Nullable<bool> _p_autohidebuttonsonvideo;
	protected Nullable<bool> _p_hidevideocontrols;
	protected Nullable<bool> _p_blocksettings;
	protected Nullable<bool> _p_blockcamera;
	protected Nullable<bool> _p_blockplaystore;
	protected Nullable<bool> _p_blockbrowsers;
	protected Nullable<bool> _p_simcardalarm;
	protected Nullable<bool> _p_enablestorehours;
	protected Nullable<bool> _p_textureviewvideo;
	protected Nullable<bool> _p_fulldevicelock;
	#endregion
	/// <summary>
	/// Each setter uses the same order. SendPropertyChanging gets the new value while the field
	/// still holds the old one, so the getter still returns the old value at that point.
	/// SendPropertyChanged runs after the store. No setter compares the old and new values, so
	/// assigning an equal value still raises both calls. The name is passed as a string literal, so
	/// renaming a property means changing its two strings as well.
	/// </summary>
	public virtual Nullable<Guid>  _ID {
		get {
			return _p_id;
		}
		set {
			SendPropertyChanging("_ID",value);
			_p_id =  value ;
			SendPropertyChanged("_ID");
		}
	}
	public virtual Nullable<Guid>  _BranchID {
		get {
			return _p_branchid;
		}
		set {
			SendPropertyChanging("_BranchID",value);
			_p_branchid =  value ;
			SendPropertyChanged("_BranchID");
		}
	}
	public virtual Nullable<Guid>  _DeviceID {
		get {
			return _p_deviceid;
		}
		set {
			SendPropertyChanging("_DeviceID",value);
			_p_deviceid =  value ;
			SendPropertyChanged("_DeviceID");
		}
	}
	public virtual Nullable<bool>  _Portrait {
		get {
			return _p_portrait;
		}
		set {
			SendPropertyChanging("_Portrait",value);
			_p_portrait =  value ;
			SendPropertyChanged("_Portrait");
		}
	}
	public virtual Nullable<bool>  _Landscape {
		get {
			return _p_landscape;
		}
		set {
			SendPropertyChanging("_Landscape",value);
			_p_landscape =  value ;
			SendPropertyChanged("_Landscape");
		}
	}
	public virtual Nullable<bool>  _AutoRotate {
		get {
			return _p_autorotate;
		}
		set {
			SendPropertyChanging("_AutoRotate",value);
			_p_autorotate =  value ;
			SendPropertyChanged("_AutoRotate");
		}
	}
	public virtual Nullable<bool>  _StretchImages {
		get {
			return _p_stretchimages;
		}
		set {
			SendPropertyChanging("_StretchImages",value);
			_p_stretchimages =  value ;
			SendPropertyChanged("_StretchImages");
		}
	}
	public virtual Nullable<bool>  _WiFiAutoConnect {
		get {
			return _p_wifiautoconnect;
		}
		set {
			SendPropertyChanging("_WiFiAutoConnect",value);
			_p_wifiautoconnect =  value ;
			SendPropertyChanged("_WiFiAutoConnect");
		}
	}
	public virtual Nullable<bool>  _ChargerAlarm {
		get {
			return _p_chargeralarm;
		}
		set {
			SendPropertyChanging("_ChargerAlarm",value);
			_p_chargeralarm =  value ;
			SendPropertyChanged("_ChargerAlarm");
		}
	}
	public virtual Nullable<bool>  _EarphonesAlarm {
		get {
			return _p_earphonesalarm;
		}
		set {
			SendPropertyChanging("_EarphonesAlarm",value);
			_p_earphonesalarm =  value ;
			SendPropertyChanged("_EarphonesAlarm");
		}
	}
	public virtual Nullable<bool>  _AutoHideButtons {
		get {
			return _p_autohidebuttons;
		}
		set {
			SendPropertyChanging("_AutoHideButtons",value);
			_p_autohidebuttons =  value ;
			SendPropertyChanged("_AutoHideButtons");
		}
	}
	public virtual Nullable<bool>  _AutoHideButtonsOnVideo {
		get {
			return _p_autohidebuttonsonvideo;
		}
		set {
			SendPropertyChanging("_AutoHideButtonsOnVideo",value);
			_p_autohidebuttonsonvideo =  value ;
			SendPropertyChanged("_AutoHideButtonsOnVideo");
		}
	}
	public virtual Nullable<bool>  _HideVideoControls {
		get {
			return _p_hidevideocontrols;
		}
		set {
			SendPropertyChanging("_HideVideoControls",value);
			_p_hidevideocontrols =  value ;
			SendPropertyChanged("_HideVideoControls");
		}
	}
	public virtual Nullable<bool>  _BlockSettings {
		get {
			return _p_blocksettings;
		}
		set {
			SendPropertyChanging("_BlockSettings",value);
			_p_blocksettings =  value ;
			SendPropertyChanged("_BlockSettings");
		}
	}
	public virtual Nullable<bool>  _BlockCamera {
		get {
			return _p_blockcamera;
		}
		set {
			SendPropertyChanging("_BlockCamera",value);
			_p_blockcamera =  value ;
			SendPropertyChanged("_BlockCamera");
		}
	}
	public virtual Nullable<bool>  _BlockPlayStore {
		get {
			return _p_blockplaystore;
		}
		set {
			SendPropertyChanging("_BlockPlayStore",value);
			_p_blockplaystore =  value ;
			SendPropertyChanged("_BlockPlayStore");
		}
	}
	public virtual Nullable<bool>  _BlockBrowsers {
		get {
			return _p_blockbrowsers;
		}
		set {
			SendPropertyChanging("_BlockBrowsers",value);
			_p_blockbrowsers =  value ;
			SendPropertyChanged("_BlockBrowsers");
		}
	}
	public virtual Nullable<bool>  _SimCardAlarm {
		get {
			return _p_simcardalarm;
		}
		set {
			SendPropertyChanging("_SimCardAlarm",value);
			_p_simcardalarm =  value ;
			SendPropertyChanged("_SimCardAlarm");
		}
	}
	public virtual Nullable<bool>  _EnableStoreHours {
		get {
			return _p_enablestorehours;
		}
		set {
			SendPropertyChanging("_EnableStoreHours",value);
			_p_enablestorehours =  value ;
			SendPropertyChanged("_EnableStoreHours");
		}
	}
	public virtual Nullable<bool>  _TextureViewVideo {
		get {
			return _p_textureviewvideo;
		}
		set {
			SendPropertyChanging("_TextureViewVideo",value);
			_p_textureviewvideo =  value ;
			SendPropertyChanged("_TextureViewVideo");
		}
	}
	public virtual Nullable<bool>  _FullDeviceLock {
		get {
			return _p_fulldevicelock;
		}
		set {
			SendPropertyChanging("_FullDeviceLock",value);
			_p_fulldevicelock =  value ;
			SendPropertyChanged("_FullDeviceLock");
		}
	}
	/// <summary>
	/// The parameter is the concrete base type because the method reads protected fields of another
	/// instance. A null source returns early and leaves every field as it was. The method writes
	/// fields and not properties, so no change notification is sent and overrides of the properties
	/// are bypassed.
	/// </summary>
	protected virtual void InternalCopy(DeviceSelectedPrefs_Base existingobject){
		if (existingobject == null) 
			return;
		// Nullable<T> is a struct, so each assignment copies the value. Later changes to the
		// source do not reach this object.
		_p_id = existingobject._p_id;
		_p_branchid = existingobject._p_branchid;
		_p_deviceid = existingobject._p_deviceid;
		_p_portrait = existingobject._p_portrait;
		_p_landscape = existingobject._p_landscape;
		_p_autorotate = existingobject._p_autorotate;
		_p_stretchimages = existingobject._p_stretchimages;
		_p_wifiautoconnect = existingobject._p_wifiautoconnect;
		_p_chargeralarm = existingobject._p_chargeralarm;
		_p_earphonesalarm = existingobject._p_earphonesalarm;
		_p_autohidebuttons = existingobject._p_autohidebuttons;
		_p_autohidebuttonsonvideo = existingobject._p_autohidebuttonsonvideo;
		_p_hidevideocontrols = existingobject._p_hidevideocontrols;
		_p_blocksettings = existingobject._p_blocksettings;
		_p_blockcamera = existingobject._p_blockcamera;
		_p_blockplaystore = existingobject._p_blockplaystore;
		_p_blockbrowsers = existingobject._p_blockbrowsers;
		_p_simcardalarm = existingobject._p_simcardalarm;
		_p_enablestorehours = existingobject._p_enablestorehours;
		_p_textureviewvideo = existingobject._p_textureviewvideo;
		_p_fulldevicelock = existingobject._p_fulldevicelock;
	}
	/// <summary>
	/// A null source returns without any change or notification. Every other call assigns all
	/// twenty-one properties through their setters, so a full copy raises twenty-one changing and
	/// changed pairs. This happens even when a value is already equal, because the setters do not
	/// check.
	/// </summary>
	public virtual void Copy(IDeviceSelectedPrefs existingobject) {
		if (existingobject == null) 
			return;
		// The source is read through its interface properties. If a derived type overrides a
		// getter, the override's value is what gets copied.
		_ID = existingobject._ID;
		_BranchID = existingobject._BranchID;
		_DeviceID = existingobject._DeviceID;
		_Portrait = existingobject._Portrait;
		_Landscape = existingobject._Landscape;
		_AutoRotate = existingobject._AutoRotate;
		_StretchImages = existingobject._StretchImages;
		_WiFiAutoConnect = existingobject._WiFiAutoConnect;
		_ChargerAlarm = existingobject._ChargerAlarm;
		_EarphonesAlarm = existingobject._EarphonesAlarm;
		_AutoHideButtons = existingobject._AutoHideButtons;
		_AutoHideButtonsOnVideo = existingobject._AutoHideButtonsOnVideo;
		_HideVideoControls = existingobject._HideVideoControls;
		_BlockSettings = existingobject._BlockSettings;
		_BlockCamera = existingobject._BlockCamera;
		_BlockPlayStore = existingobject._BlockPlayStore;
		_BlockBrowsers = existingobject._BlockBrowsers;
		_SimCardAlarm = existingobject._SimCardAlarm;
		_EnableStoreHours = existingobject._EnableStoreHours;
		_TextureViewVideo = existingobject._TextureViewVideo;
		_FullDeviceLock = existingobject._FullDeviceLock;
	}
	/// <summary>
	/// A null argument gives false. Otherwise the checks run in declaration order and stop at the
	/// first mismatch, so later properties are not read once one differs.
	/// </summary>
	public virtual bool IsEqual(IDeviceSelectedPrefs existingobject) {
		if (existingobject == null) 
			return false;
		// The lifted != on Nullable<T> treats two nulls as equal and null against any value as
		// unequal. For example, two unset _ID values pass this check, but null against any Guid
		// returns false.
		if (this._ID != existingobject._ID)
			return false;
		if (this._BranchID != existingobject._BranchID)
			return false;
		if (this._DeviceID != existingobject._DeviceID)
			return false;
		// For example, _Portrait null on this side and false on the other makes != true, so the
		// method returns false. An unset flag and an explicit false count as different.
		if (this._Portrait != existingobject._Portrait)
			return false;
		if (this._Landscape != existingobject._Landscape)
			return false;
		if (this._AutoRotate != existingobject._AutoRotate)
			return false;
		if (this._StretchImages != existingobject._StretchImages)
			return false;
		if (this._WiFiAutoConnect != existingobject._WiFiAutoConnect)
			return false;
		if (this._ChargerAlarm != existingobject._ChargerAlarm)
			return false;
		if (this._EarphonesAlarm != existingobject._EarphonesAlarm)
			return false;
		if (this._AutoHideButtons != existingobject._AutoHideButtons)
			return false;
		if (this._AutoHideButtonsOnVideo != existingobject._AutoHideButtonsOnVideo)
			return false;
		if (this._HideVideoControls != existingobject._HideVideoControls)
			return false;
		if (this._BlockSettings != existingobject._BlockSettings)
			return false;
		if (this._BlockCamera != existingobject._BlockCamera)
			return false;
		if (this._BlockPlayStore != existingobject._BlockPlayStore)
			return false;
		if (this._BlockBrowsers != existingobject._BlockBrowsers)
			return false;
		if (this._SimCardAlarm != existingobject._SimCardAlarm)
			return false;
		if (this._EnableStoreHours != existingobject._EnableStoreHours)
			return false;
		if (this._TextureViewVideo != existingobject._TextureViewVideo)
			return false;
		if (this._FullDeviceLock != existingobject._FullDeviceLock)
			return false;
		// Reaching this line means all twenty-one pairs matched, counting nulls that matched as
		// equal.
		return true;
	}
	/// <summary>
	/// The members are named exactly like the properties and follow the same order as the fields,
	/// Copy and IsEqual. With default numbering _ID is 0 and _FullDeviceLock is 20. Inserting a
	/// member shifts the numbers of every member after it.
	/// </summary>
	public enum Fields {
		_ID, 
		_BranchID, 
		_DeviceID, 
		_Portrait, 
		_Landscape, 
		_AutoRotate, 
		_StretchImages, 
		_WiFiAutoConnect, 
		_ChargerAlarm, 
		_EarphonesAlarm, 
		_AutoHideButtons, 
		_AutoHideButtonsOnVideo, 
		_HideVideoControls, 
		_BlockSettings, 
		_BlockCamera, 
		_BlockPlayStore, 
		_BlockBrowsers, 
		_SimCardAlarm, 
		_EnableStoreHours, 
		_TextureViewVideo, 
		_FullDeviceLock
	}
}
}

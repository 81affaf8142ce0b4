/*
 * Maps one row of the DevicePrefs table onto an object holding 24 nullable values: two Guid keys
 * and 22 bool flags. Data comes in from a DataRow through ParseRow or from a reader wrapper
 * through ReadReader. It goes out to a DataRow through ToRow, or to named SQL parameters that
 * BuildDataParams creates and UpdateDataParameters fills, whose names match the placeholders in
 * the insert and update text. Every public setter raises a changing and a changed notification, so
 * loading and copying through properties notify listeners, while InternalCopy writes the backing
 * fields silently. Copy, GetCopy and IsEqual treat all 24 values, the ID included, as the object's
 * state.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Marked serializable and bound by the Table attribute to DevicePrefs, the same name that
	/// PhysicalTableName returns and that the insert text hard-codes; renaming the table means
	/// changing all three together.
	/// </summary>
	[Serializable]
	[PersistentLib.Table("DevicePrefs")]
	public class DevicePrefs: PersistentTable, IDevicePrefs
	{
		/// <summary>
		/// One member per persistent property, named like the properties and listed in the same
		/// order as the columns in the insert text. The implicit values therefore run from 0 for
		/// _ID to 23 for _KioskMode, and inserting a member in the middle renumbers every member
		/// after it.
		/// </summary>
		public enum Fields
		{
		_ID,
		_CompanyID,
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
		_FullDeviceLock,
		_ClearDevice,
		_DataAutoConnect,
		_LockDropDown,
		_KioskMode,

		}
		protected static string DefaultInsertQuery = "Insert into DevicePrefs ( ID, CompanyID, Portrait, Landscape, AutoRotate, StretchImages, WiFiAutoConnect, ChargerAlarm, EarphonesAlarm, AutoHideButtons, AutoHideButtonsOnVideo, HideVideoControls, BlockSettings, BlockCamera, BlockPlayStore, BlockBrowsers, SimCardAlarm, EnableStoreHours, TextureViewVideo, FullDeviceLock, ClearDevice, DataAutoConnect, LockDropDown, KioskMode) Values ( @ID, @CompanyID, @Portrait, @Landscape, @AutoRotate, @StretchImages, @WiFiAutoConnect, @ChargerAlarm, @EarphonesAlarm, @AutoHideButtons, @AutoHideButtonsOnVideo, @HideVideoControls, @BlockSettings, @BlockCamera, @BlockPlayStore, @BlockBrowsers, @SimCardAlarm, @EnableStoreHours, @TextureViewVideo, @FullDeviceLock, @ClearDevice, @DataAutoConnect, @LockDropDown, @KioskMode )";

protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, Portrait = @Portrait, Landscape = @Landscape, AutoRotate = @AutoRotate, StretchImages = @StretchImages, WiFiAutoConnect = @WiFiAutoConnect, ChargerAlarm = @ChargerAlarm, EarphonesAlarm = @EarphonesAlarm, AutoHideButtons = @AutoHideButtons, AutoHideButtonsOnVideo = @AutoHideButtonsOnVideo, HideVideoControls = @HideVideoControls, BlockSettings = @BlockSettings, BlockCamera = @BlockCamera, BlockPlayStore = @BlockPlayStore, BlockBrowsers = @BlockBrowsers, SimCardAlarm = @SimCardAlarm, EnableStoreHours = @EnableStoreHours, TextureViewVideo = @TextureViewVideo, FullDeviceLock = @FullDeviceLock, ClearDevice = @ClearDevice, DataAutoConnect = @DataAutoConnect, LockDropDown = @LockDropDown, KioskMode = @KioskMode";

		#region Constructor

		/// <summary>
		/// Leaves all 24 values null and does not call InitializeObject; the copy helpers below
		/// make that call themselves.
		/// </summary>
		public DevicePrefs() {  }

		#endregion

		#region Persistent Properties

        	/// <summary>
        	/// Every persistent property follows this pattern: a Column attribute carrying the
        	/// column name and the property's type, a Parameter attribute giving the placeholder,
        	/// SQL type and source column, and a virtual getter and setter over a protected backing
        	/// field. The two Guid keys map to UniqueIdentifier and every flag maps to Bit.
        	/// </summary>
        	[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{
			get { return _p_id; }
			// SendPropertyChanging receives the incoming value before the field changes, and
			// SendPropertyChanged fires after the change. No equality check is made, so setting
			// the same value again still raises both calls.
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		}
    		/// <summary>
    		/// Protected, so subclasses and InternalCopy can write it directly, which skips both
    		/// notifications.
    		/// </summary>
    		protected Guid? _p_id;
        	/// <summary>
        	/// Second Guid value; like _ID it is compared in IsEqual and copied on every copy path,
        	/// so two objects with different company values are never equal.
        	/// </summary>
        	[Column("CompanyID", typeof(Guid?), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{
			get { return _p_companyid; }
			set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); }
		}
    		protected Guid? _p_companyid;
        	/// <summary>
        	/// First of the 22 flags. Each is a nullable bool and so has three states, true, false
        	/// and null, and IsEqual treats null and false as different.
        	/// </summary>
        	[Column("Portrait", typeof(bool?), false)]
		[Parameter("@Portrait", SqlDbType.Bit, "Portrait")]
		public virtual bool? _Portrait
		{
			get { return _p_portrait; }
			set { SendPropertyChanging("_Portrait", value); _p_portrait = value; SendPropertyChanged("_Portrait"); }
		}
    		protected bool? _p_portrait;
        	[Column("Landscape", typeof(bool?), false)]
		[Parameter("@Landscape", SqlDbType.Bit, "Landscape")]
		public virtual bool? _Landscape
		{
			get { return _p_landscape; }
			set { SendPropertyChanging("_Landscape", value); _p_landscape = value; SendPropertyChanged("_Landscape"); }
		}
    		protected bool? _p_landscape;
        	[Column("AutoRotate", typeof(bool?), false)]
		[Parameter("@AutoRotate", SqlDbType.Bit, "AutoRotate")]
		public virtual bool? _AutoRotate
		{
			get { return _p_autorotate; }
			set { SendPropertyChanging("_AutoRotate", value); _p_autorotate = value; SendPropertyChanged("_AutoRotate"); }
		}
    		protected bool? _p_autorotate;
        	[Column("StretchImages", typeof(bool?), false)]
		[Parameter("@StretchImages", SqlDbType.Bit, "StretchImages")]
		public virtual bool? _StretchImages
		{
			get { return _p_stretchimages; }
			set { SendPropertyChanging("_StretchImages", value); _p_stretchimages = value; SendPropertyChanged("_StretchImages"); }
		}
    		protected bool? _p_stretchimages;
        	[Column("WiFiAutoConnect", typeof(bool?), false)]
		[Parameter("@WiFiAutoConnect", SqlDbType.Bit, "WiFiAutoConnect")]
		public virtual bool? _WiFiAutoConnect
		{
			get { return _p_wifiautoconnect; }
			set { SendPropertyChanging("_WiFiAutoConnect", value); _p_wifiautoconnect = value; SendPropertyChanged("_WiFiAutoConnect"); }
		}
    		protected bool? _p_wifiautoconnect;
        	[Column("ChargerAlarm", typeof(bool?), false)]
		[Parameter("@ChargerAlarm", SqlDbType.Bit, "ChargerAlarm")]
		public virtual bool? _ChargerAlarm
		{
			get { return _p_chargeralarm; }
			set { SendPropertyChanging("_ChargerAlarm", value); _p_chargeralarm = value; SendPropertyChanged("_ChargerAlarm"); }
		}
    		protected bool? _p_chargeralarm;
        	[Column("EarphonesAlarm", typeof(bool?), false)]
		[Parameter("@EarphonesAlarm", SqlDbType.Bit, "EarphonesAlarm")]
		public virtual bool? _EarphonesAlarm
		{
			get { return _p_earphonesalarm; }
			set { SendPropertyChanging("_EarphonesAlarm", value); _p_earphonesalarm = value; SendPropertyChanged("_EarphonesAlarm"); }
		}
    		protected bool? _p_earphonesalarm;
        	[Column("AutoHideButtons", typeof(bool?), false)]
		[Parameter("@AutoHideButtons", SqlDbType.Bit, "AutoHideButtons")]
		public virtual bool? _AutoHideButtons
		{
			get { return _p_autohidebuttons; }
			set { SendPropertyChanging("_AutoHideButtons", value); _p_autohidebuttons = value; SendPropertyChanged("_AutoHideButtons"); }
		}
    		protected bool? _p_autohidebuttons;
        	[Column("AutoHideButtonsOnVideo", typeof(bool?), false)]
		[Parameter("@AutoHideButtonsOnVideo", SqlDbType.Bit, "AutoHideButtonsOnVideo")]
		public virtual bool? _AutoHideButtonsOnVideo
		{
			get { return _p_autohidebuttonsonvideo; }
			set { SendPropertyChanging("_AutoHideButtonsOnVideo", value); _p_autohidebuttonsonvideo = value; SendPropertyChanged("_AutoHideButtonsOnVideo"); }
		}
    		protected bool? _p_autohidebuttonsonvideo;
        	[Column("HideVideoControls", typeof(bool?), false)]
		[Parameter("@HideVideoControls", SqlDbType.Bit, "HideVideoControls")]
		public virtual bool? _HideVideoControls
		{
			get { return _p_hidevideocontrols; }
			set { SendPropertyChanging("_HideVideoControls", value); _p_hidevideocontrols = value; SendPropertyChanged("_HideVideoControls"); }
		}
    		protected bool? _p_hidevideocontrols;
        	[Column("BlockSettings", typeof(bool?), false)]
		[Parameter("@BlockSettings", SqlDbType.Bit, "BlockSettings")]
		public virtual bool? _BlockSettings
		{
			get { return _p_blocksettings; }
			set { SendPropertyChanging("_BlockSettings", value); _p_blocksettings = value; SendPropertyChanged("_BlockSettings"); }
		}
    		protected bool? _p_blocksettings;
        	[Column("BlockCamera", typeof(bool?), false)]
		[Parameter("@BlockCamera", SqlDbType.Bit, "BlockCamera")]
		public virtual bool? _BlockCamera
		{
			get { return _p_blockcamera; }
			set { SendPropertyChanging("_BlockCamera", value); _p_blockcamera = value; SendPropertyChanged("_BlockCamera"); }
		}
    		protected bool? _p_blockcamera;
        	[Column("BlockPlayStore", typeof(bool?), false)]
		[Parameter("@BlockPlayStore", SqlDbType.Bit, "BlockPlayStore")]
		public virtual bool? _BlockPlayStore
		{
			get { return _p_blockplaystore; }
			set { SendPropertyChanging("_BlockPlayStore", value); _p_blockplaystore = value; SendPropertyChanged("_BlockPlayStore"); }
		}
    		protected bool? _p_blockplaystore;
        	[Column("BlockBrowsers", typeof(bool?), false)]
		[Parameter("@BlockBrowsers", SqlDbType.Bit, "BlockBrowsers")]
		public virtual bool? _BlockBrowsers
		{
			get { return _p_blockbrowsers; }
			set { SendPropertyChanging("_BlockBrowsers", value); _p_blockbrowsers = value; SendPropertyChanged("_BlockBrowsers"); }
		}
    		protected bool? _p_blockbrowsers;
        	[Column("SimCardAlarm", typeof(bool?), false)]
		[Parameter("@SimCardAlarm", SqlDbType.Bit, "SimCardAlarm")]
		public virtual bool? _SimCardAlarm
		{
			get { return _p_simcardalarm; }
			set { SendPropertyChanging("_SimCardAlarm", value); _p_simcardalarm = value; SendPropertyChanged("_SimCardAlarm"); }
		}
    		protected bool? _p_simcardalarm;
        	[Column("EnableStoreHours", typeof(bool?), false)]
		[Parameter("@EnableStoreHours", SqlDbType.Bit, "EnableStoreHours")]
		public virtual bool? _EnableStoreHours
		{
			get { return _p_enablestorehours; }
			set { SendPropertyChanging("_EnableStoreHours", value); _p_enablestorehours = value; SendPropertyChanged("_EnableStoreHours"); }
		}
    		protected bool? _p_enablestorehours;
        	[Column("TextureViewVideo", typeof(bool?), false)]
		[Parameter("@TextureViewVideo", SqlDbType.Bit, "TextureViewVideo")]
		public virtual bool? _TextureViewVideo
		{
			get { return _p_textureviewvideo; }
			set { SendPropertyChanging("_TextureViewVideo", value); _p_textureviewvideo = value; SendPropertyChanged("_TextureViewVideo"); }
		}
    		protected bool? _p_textureviewvideo;
        	[Column("FullDeviceLock", typeof(bool?), false)]
		[Parameter("@FullDeviceLock", SqlDbType.Bit, "FullDeviceLock")]
		public virtual bool? _FullDeviceLock
		{
			get { return _p_fulldevicelock; }
			set { SendPropertyChanging("_FullDeviceLock", value); _p_fulldevicelock = value; SendPropertyChanged("_FullDeviceLock"); }
		}
    		protected bool? _p_fulldevicelock;
        	[Column("ClearDevice", typeof(bool?), false)]
		[Parameter("@ClearDevice", SqlDbType.Bit, "ClearDevice")]
		public virtual bool? _ClearDevice
		{
			get { return _p_cleardevice; }
			set { SendPropertyChanging("_ClearDevice", value); _p_cleardevice = value; SendPropertyChanged("_ClearDevice"); }
		}
    		protected bool? _p_cleardevice;
        	[Column("DataAutoConnect", typeof(bool?), false)]
		[Parameter("@DataAutoConnect", SqlDbType.Bit, "DataAutoConnect")]
		public virtual bool? _DataAutoConnect
		{
			get { return _p_dataautoconnect; }
			set { SendPropertyChanging("_DataAutoConnect", value); _p_dataautoconnect = value; SendPropertyChanged("_DataAutoConnect"); }
		}
    		protected bool? _p_dataautoconnect;
        	[Column("LockDropDown", typeof(bool?), false)]
		[Parameter("@LockDropDown", SqlDbType.Bit, "LockDropDown")]
		public virtual bool? _LockDropDown
		{
			get { return _p_lockdropdown; }
			set { SendPropertyChanging("_LockDropDown", value); _p_lockdropdown = value; SendPropertyChanged("_LockDropDown"); }
		}
    		protected bool? _p_lockdropdown;
        	/// <summary>
        	/// Last of the 24 columns. A new column has to be added the same way to the enum, both
        	/// SQL strings, InternalCopy, Copy, IsEqual, ParseRow, ReadReader, ToRow,
        	/// BuildDataParams and UpdateDataParameters, because each of them lists the fields by
        	/// hand.
        	/// </summary>
        	[Column("KioskMode", typeof(bool?), false)]
		[Parameter("@KioskMode", SqlDbType.Bit, "KioskMode")]
		public virtual bool? _KioskMode
		{
			get { return _p_kioskmode; }
			set { SendPropertyChanging("_KioskMode", value); _p_kioskmode = value; SendPropertyChanged("_KioskMode"); }
		}
    		protected bool? _p_kioskmode;
       #endregion

		#region Persistent Attributes

    		/// <summary>
    		/// Returns a literal rather than reading the Table attribute, so the two must be kept
    		/// equal by hand.
    		/// </summary>
    		public override string PhysicalTableName {  get { return "DevicePrefs"; } }

    		/// <summary>
    		/// Returns the shared static text, so a reassignment of DefaultInsertQuery is seen by
    		/// every instance on its next read.
    		/// </summary>
    		public override string InsertCommandText {  get { return DefaultInsertQuery; } }

    		/// <summary>
    		/// Like InsertCommandText, it reads the static field on each call rather than caching
    		/// it.
    		/// </summary>
    		public override string UpdateCommandSetText {  get { return DefaultUpdateSetQuery; } }

		#endregion

		#region Persistent Operations

        	/// <summary>
        	/// Copies all 24 backing fields straight from another DevicePrefs, bypassing the
        	/// setters, so neither notification fires and listeners see no change. A null source
        	/// leaves this object untouched. The nullable values are value types, so later edits to
        	/// either object do not reach the other.
        	/// </summary>
        	protected virtual void InternalCopy(DevicePrefs existingobject)
        	{
            		if (existingobject == null)
        		{
            			return;
        		}
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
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
			_p_cleardevice = existingobject._p_cleardevice;
			_p_dataautoconnect = existingobject._p_dataautoconnect;
			_p_lockdropdown = existingobject._p_lockdropdown;
			_p_kioskmode = existingobject._p_kioskmode;
			}

        	/// <summary>
        	/// Goes through properties on both sides, so each of the 24 assignments raises a
        	/// changing and a changed notification here. Any overridden getter on the source or
        	/// setter on this object takes part. The ID is copied too, so the target takes over the
        	/// source's identity. A null source returns before anything is written.
        	/// </summary>
        	public virtual void Copy(IDevicePrefs existingobject)
        	{
            		if (existingobject == null)
        		{
            			return;
        		}
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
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
			_ClearDevice = existingobject._ClearDevice;
			_DataAutoConnect = existingobject._DataAutoConnect;
			_LockDropDown = existingobject._LockDropDown;
			_KioskMode = existingobject._KioskMode;
			}

		/// <summary>
		/// Compares all 24 values in turn and returns false at the first difference, or at once
		/// when the argument is null. The != on nullable types is lifted: two nulls count as equal,
		/// while null against a value counts as different. For example, _Portrait null against
		/// false makes != true, so the method returns false. The ID is included, so objects with
		/// identical flags but different IDs are not equal.
		/// </summary>
		public virtual bool IsEqual(IDevicePrefs existingobject)
		{
			if (existingobject == null)
			{
				return false;
			}
			if (_ID != existingobject._ID)
			{
				return false;
			}
			if (_CompanyID != existingobject._CompanyID)
			{
				return false;
			}
			if (_Portrait != existingobject._Portrait)
			{
				return false;
			}
			if (_Landscape != existingobject._Landscape)
			{
				return false;
			}
			if (_AutoRotate != existingobject._AutoRotate)
			{
				return false;
			}
			if (_StretchImages != existingobject._StretchImages)
			{
				return false;
			}
			if (_WiFiAutoConnect != existingobject._WiFiAutoConnect)
			{
				return false;
			}
			if (_ChargerAlarm != existingobject._ChargerAlarm)
			{
				return false;
			}
			if (_EarphonesAlarm != existingobject._EarphonesAlarm)
			{
				return false;
			}
			if (_AutoHideButtons != existingobject._AutoHideButtons)
			{
				return false;
			}
			if (_AutoHideButtonsOnVideo != existingobject._AutoHideButtonsOnVideo)
			{
				return false;
			}
			if (_HideVideoControls != existingobject._HideVideoControls)
			{
				return false;
			}
			if (_BlockSettings != existingobject._BlockSettings)
			{
				return false;
			}
			if (_BlockCamera != existingobject._BlockCamera)
			{
				return false;
			}
			if (_BlockPlayStore != existingobject._BlockPlayStore)
			{
				return false;
			}
			if (_BlockBrowsers != existingobject._BlockBrowsers)
			{
				return false;
			}
			if (_SimCardAlarm != existingobject._SimCardAlarm)
			{
				return false;
			}
			if (_EnableStoreHours != existingobject._EnableStoreHours)
			{
				return false;
			}
			if (_TextureViewVideo != existingobject._TextureViewVideo)
			{
				return false;
			}
			if (_FullDeviceLock != existingobject._FullDeviceLock)
			{
				return false;
			}
			if (_ClearDevice != existingobject._ClearDevice)
			{
				return false;
			}
			if (_DataAutoConnect != existingobject._DataAutoConnect)
			{
				return false;
			}
			if (_LockDropDown != existingobject._LockDropDown)
			{
				return false;
			}
			if (_KioskMode != existingobject._KioskMode)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads every column by its mixed-case name and assigns through the setters, so loading
		/// raises notifications for all 24 properties. Each unboxing cast succeeds only when
		/// GetRowValue returns null or a boxed value of exactly that type. A boxed int in a bit
		/// column, for instance, would throw InvalidCastException partway through, leaving the
		/// earlier properties already set.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
			_CompanyID = (Guid?)PersistentObject.GetRowValue(row, "CompanyID");
			_Portrait = (bool?)PersistentObject.GetRowValue(row, "Portrait");
			_Landscape = (bool?)PersistentObject.GetRowValue(row, "Landscape");
			_AutoRotate = (bool?)PersistentObject.GetRowValue(row, "AutoRotate");
			_StretchImages = (bool?)PersistentObject.GetRowValue(row, "StretchImages");
			_WiFiAutoConnect = (bool?)PersistentObject.GetRowValue(row, "WiFiAutoConnect");
			_ChargerAlarm = (bool?)PersistentObject.GetRowValue(row, "ChargerAlarm");
			_EarphonesAlarm = (bool?)PersistentObject.GetRowValue(row, "EarphonesAlarm");
			_AutoHideButtons = (bool?)PersistentObject.GetRowValue(row, "AutoHideButtons");
			_AutoHideButtonsOnVideo = (bool?)PersistentObject.GetRowValue(row, "AutoHideButtonsOnVideo");
			_HideVideoControls = (bool?)PersistentObject.GetRowValue(row, "HideVideoControls");
			_BlockSettings = (bool?)PersistentObject.GetRowValue(row, "BlockSettings");
			_BlockCamera = (bool?)PersistentObject.GetRowValue(row, "BlockCamera");
			_BlockPlayStore = (bool?)PersistentObject.GetRowValue(row, "BlockPlayStore");
			_BlockBrowsers = (bool?)PersistentObject.GetRowValue(row, "BlockBrowsers");
			_SimCardAlarm = (bool?)PersistentObject.GetRowValue(row, "SimCardAlarm");
			_EnableStoreHours = (bool?)PersistentObject.GetRowValue(row, "EnableStoreHours");
			_TextureViewVideo = (bool?)PersistentObject.GetRowValue(row, "TextureViewVideo");
			_FullDeviceLock = (bool?)PersistentObject.GetRowValue(row, "FullDeviceLock");
			_ClearDevice = (bool?)PersistentObject.GetRowValue(row, "ClearDevice");
			_DataAutoConnect = (bool?)PersistentObject.GetRowValue(row, "DataAutoConnect");
			_LockDropDown = (bool?)PersistentObject.GetRowValue(row, "LockDropDown");
			_KioskMode = (bool?)PersistentObject.GetRowValue(row, "KioskMode");
		}

		/// <summary>
		/// Fills the object passed in, not this one, and the cast throws InvalidCastException if
		/// item is not a DevicePrefs. Column names are given in upper case here, unlike the
		/// mixed-case names in ParseRow and ToRow. Values are assigned through item's setters, so
		/// its notifications fire, and the same unboxing rule as in ParseRow applies to each value
		/// GetField returns.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((DevicePrefs)item)._ID = (Guid?)reader.GetField("ID");
			((DevicePrefs)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((DevicePrefs)item)._Portrait = (bool?)reader.GetField("PORTRAIT");
			((DevicePrefs)item)._Landscape = (bool?)reader.GetField("LANDSCAPE");
			((DevicePrefs)item)._AutoRotate = (bool?)reader.GetField("AUTOROTATE");
			((DevicePrefs)item)._StretchImages = (bool?)reader.GetField("STRETCHIMAGES");
			((DevicePrefs)item)._WiFiAutoConnect = (bool?)reader.GetField("WIFIAUTOCONNECT");
			((DevicePrefs)item)._ChargerAlarm = (bool?)reader.GetField("CHARGERALARM");
			((DevicePrefs)item)._EarphonesAlarm = (bool?)reader.GetField("EARPHONESALARM");
			((DevicePrefs)item)._AutoHideButtons = (bool?)reader.GetField("AUTOHIDEBUTTONS");
			((DevicePrefs)item)._AutoHideButtonsOnVideo = (bool?)reader.GetField("AUTOHIDEBUTTONSONVIDEO");
			((DevicePrefs)item)._HideVideoControls = (bool?)reader.GetField("HIDEVIDEOCONTROLS");
			((DevicePrefs)item)._BlockSettings = (bool?)reader.GetField("BLOCKSETTINGS");
			((DevicePrefs)item)._BlockCamera = (bool?)reader.GetField("BLOCKCAMERA");
			((DevicePrefs)item)._BlockPlayStore = (bool?)reader.GetField("BLOCKPLAYSTORE");
			((DevicePrefs)item)._BlockBrowsers = (bool?)reader.GetField("BLOCKBROWSERS");
			((DevicePrefs)item)._SimCardAlarm = (bool?)reader.GetField("SIMCARDALARM");
			((DevicePrefs)item)._EnableStoreHours = (bool?)reader.GetField("ENABLESTOREHOURS");
			((DevicePrefs)item)._TextureViewVideo = (bool?)reader.GetField("TEXTUREVIEWVIDEO");
			((DevicePrefs)item)._FullDeviceLock = (bool?)reader.GetField("FULLDEVICELOCK");
			((DevicePrefs)item)._ClearDevice = (bool?)reader.GetField("CLEARDEVICE");
			((DevicePrefs)item)._DataAutoConnect = (bool?)reader.GetField("DATAAUTOCONNECT");
			((DevicePrefs)item)._LockDropDown = (bool?)reader.GetField("LOCKDROPDOWN");
			((DevicePrefs)item)._KioskMode = (bool?)reader.GetField("KIOSKMODE");
		}

		/// <summary>
		/// Writes into the row the caller supplies and returns that same row. BeforeToRow runs
		/// before any column is set and AfterToRow runs after all 24, so those hooks see the row
		/// before and after it is filled.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
			PersistentObject.SetRowValue(row, "Portrait", _Portrait);
			PersistentObject.SetRowValue(row, "Landscape", _Landscape);
			PersistentObject.SetRowValue(row, "AutoRotate", _AutoRotate);
			PersistentObject.SetRowValue(row, "StretchImages", _StretchImages);
			PersistentObject.SetRowValue(row, "WiFiAutoConnect", _WiFiAutoConnect);
			PersistentObject.SetRowValue(row, "ChargerAlarm", _ChargerAlarm);
			PersistentObject.SetRowValue(row, "EarphonesAlarm", _EarphonesAlarm);
			PersistentObject.SetRowValue(row, "AutoHideButtons", _AutoHideButtons);
			PersistentObject.SetRowValue(row, "AutoHideButtonsOnVideo", _AutoHideButtonsOnVideo);
			PersistentObject.SetRowValue(row, "HideVideoControls", _HideVideoControls);
			PersistentObject.SetRowValue(row, "BlockSettings", _BlockSettings);
			PersistentObject.SetRowValue(row, "BlockCamera", _BlockCamera);
			PersistentObject.SetRowValue(row, "BlockPlayStore", _BlockPlayStore);
			PersistentObject.SetRowValue(row, "BlockBrowsers", _BlockBrowsers);
			PersistentObject.SetRowValue(row, "SimCardAlarm", _SimCardAlarm);
			PersistentObject.SetRowValue(row, "EnableStoreHours", _EnableStoreHours);
			PersistentObject.SetRowValue(row, "TextureViewVideo", _TextureViewVideo);
			PersistentObject.SetRowValue(row, "FullDeviceLock", _FullDeviceLock);
			PersistentObject.SetRowValue(row, "ClearDevice", _ClearDevice);
			PersistentObject.SetRowValue(row, "DataAutoConnect", _DataAutoConnect);
			PersistentObject.SetRowValue(row, "LockDropDown", _LockDropDown);
			PersistentObject.SetRowValue(row, "KioskMode", _KioskMode);
			AfterToRow(row);
			return row;
		}

            	/// <summary>
            	/// Replaces DataParams with a fresh dictionary on each call, dropping any
            	/// parameters and values built earlier. Only the name, SQL type and SourceColumn
            	/// are set here, not values. Each key equals the parameter's own name and its
            	/// placeholder in both SQL strings, and each SourceColumn equals the column name
            	/// that ToRow writes.
            	/// </summary>
            	public override void BuildDataParams()
            	{
            		DataParams = new SqlParamDictionary();
            		IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
               		param.SourceColumn = "ID"; DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
               		param.SourceColumn = "CompanyID"; DataParams.Add("@CompanyID", param);
			param = SqlFactory.CreateParam("@Portrait", SqlDbType.Bit);
               		param.SourceColumn = "Portrait"; DataParams.Add("@Portrait", param);
			param = SqlFactory.CreateParam("@Landscape", SqlDbType.Bit);
               		param.SourceColumn = "Landscape"; DataParams.Add("@Landscape", param);
			param = SqlFactory.CreateParam("@AutoRotate", SqlDbType.Bit);
               		param.SourceColumn = "AutoRotate"; DataParams.Add("@AutoRotate", param);
			param = SqlFactory.CreateParam("@StretchImages", SqlDbType.Bit);
               		param.SourceColumn = "StretchImages"; DataParams.Add("@StretchImages", param);
			param = SqlFactory.CreateParam("@WiFiAutoConnect", SqlDbType.Bit);
               		param.SourceColumn = "WiFiAutoConnect"; DataParams.Add("@WiFiAutoConnect", param);
			param = SqlFactory.CreateParam("@ChargerAlarm", SqlDbType.Bit);
               		param.SourceColumn = "ChargerAlarm"; DataParams.Add("@ChargerAlarm", param);
			param = SqlFactory.CreateParam("@EarphonesAlarm", SqlDbType.Bit);
               		param.SourceColumn = "EarphonesAlarm"; DataParams.Add("@EarphonesAlarm", param);
			param = SqlFactory.CreateParam("@AutoHideButtons", SqlDbType.Bit);
               		param.SourceColumn = "AutoHideButtons"; DataParams.Add("@AutoHideButtons", param);
			param = SqlFactory.CreateParam("@AutoHideButtonsOnVideo", SqlDbType.Bit);
               		param.SourceColumn = "AutoHideButtonsOnVideo"; DataParams.Add("@AutoHideButtonsOnVideo", param);
			param = SqlFactory.CreateParam("@HideVideoControls", SqlDbType.Bit);
               		param.SourceColumn = "HideVideoControls"; DataParams.Add("@HideVideoControls", param);
			param = SqlFactory.CreateParam("@BlockSettings", SqlDbType.Bit);
               		param.SourceColumn = "BlockSettings"; DataParams.Add("@BlockSettings", param);
			param = SqlFactory.CreateParam("@BlockCamera", SqlDbType.Bit);
               		param.SourceColumn = "BlockCamera"; DataParams.Add("@BlockCamera", param);
			param = SqlFactory.CreateParam("@BlockPlayStore", SqlDbType.Bit);
               		param.SourceColumn = "BlockPlayStore"; DataParams.Add("@BlockPlayStore", param);
			param = SqlFactory.CreateParam("@BlockBrowsers", SqlDbType.Bit);
               		param.SourceColumn = "BlockBrowsers"; DataParams.Add("@BlockBrowsers", param);
			param = SqlFactory.CreateParam("@SimCardAlarm", SqlDbType.Bit);
               		param.SourceColumn = "SimCardAlarm"; DataParams.Add("@SimCardAlarm", param);
			param = SqlFactory.CreateParam("@EnableStoreHours", SqlDbType.Bit);
               		param.SourceColumn = "EnableStoreHours"; DataParams.Add("@EnableStoreHours", param);
			param = SqlFactory.CreateParam("@TextureViewVideo", SqlDbType.Bit);
               		param.SourceColumn = "TextureViewVideo"; DataParams.Add("@TextureViewVideo", param);
			param = SqlFactory.CreateParam("@FullDeviceLock", SqlDbType.Bit);
               		param.SourceColumn = "FullDeviceLock"; DataParams.Add("@FullDeviceLock", param);
			param = SqlFactory.CreateParam("@ClearDevice", SqlDbType.Bit);
               		param.SourceColumn = "ClearDevice"; DataParams.Add("@ClearDevice", param);
			param = SqlFactory.CreateParam("@DataAutoConnect", SqlDbType.Bit);
               		param.SourceColumn = "DataAutoConnect"; DataParams.Add("@DataAutoConnect", param);
			param = SqlFactory.CreateParam("@LockDropDown", SqlDbType.Bit);
               		param.SourceColumn = "LockDropDown"; DataParams.Add("@LockDropDown", param);
			param = SqlFactory.CreateParam("@KioskMode", SqlDbType.Bit);
               		param.SourceColumn = "KioskMode"; DataParams.Add("@KioskMode", param);
    		}

		/// <summary>
		/// Pushes the current property values into the given dictionary by key, using the same 24
		/// keys that BuildDataParams creates. It works on the list passed in, which need not be
		/// DataParams. Values are taken at call time, so later property changes do not reach the
		/// parameters until it is called again.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			PersistentObject.SetParameterValue(paramlist, "@Portrait", _Portrait);
			PersistentObject.SetParameterValue(paramlist, "@Landscape", _Landscape);
			PersistentObject.SetParameterValue(paramlist, "@AutoRotate", _AutoRotate);
			PersistentObject.SetParameterValue(paramlist, "@StretchImages", _StretchImages);
			PersistentObject.SetParameterValue(paramlist, "@WiFiAutoConnect", _WiFiAutoConnect);
			PersistentObject.SetParameterValue(paramlist, "@ChargerAlarm", _ChargerAlarm);
			PersistentObject.SetParameterValue(paramlist, "@EarphonesAlarm", _EarphonesAlarm);
			PersistentObject.SetParameterValue(paramlist, "@AutoHideButtons", _AutoHideButtons);
			PersistentObject.SetParameterValue(paramlist, "@AutoHideButtonsOnVideo", _AutoHideButtonsOnVideo);
			PersistentObject.SetParameterValue(paramlist, "@HideVideoControls", _HideVideoControls);
			PersistentObject.SetParameterValue(paramlist, "@BlockSettings", _BlockSettings);
			PersistentObject.SetParameterValue(paramlist, "@BlockCamera", _BlockCamera);
			PersistentObject.SetParameterValue(paramlist, "@BlockPlayStore", _BlockPlayStore);
			PersistentObject.SetParameterValue(paramlist, "@BlockBrowsers", _BlockBrowsers);
			PersistentObject.SetParameterValue(paramlist, "@SimCardAlarm", _SimCardAlarm);
			PersistentObject.SetParameterValue(paramlist, "@EnableStoreHours", _EnableStoreHours);
			PersistentObject.SetParameterValue(paramlist, "@TextureViewVideo", _TextureViewVideo);
			PersistentObject.SetParameterValue(paramlist, "@FullDeviceLock", _FullDeviceLock);
			PersistentObject.SetParameterValue(paramlist, "@ClearDevice", _ClearDevice);
			PersistentObject.SetParameterValue(paramlist, "@DataAutoConnect", _DataAutoConnect);
			PersistentObject.SetParameterValue(paramlist, "@LockDropDown", _LockDropDown);
			PersistentObject.SetParameterValue(paramlist, "@KioskMode", _KioskMode);
		}
        	#region Helper Methods

        	/// <summary>
        	/// Calls InitializeObject with the source first, then copies the 24 values through the
        	/// interface overload. The explicit cast to IDevicePrefs is what picks that overload.
        	/// Without it, the call would bind to this same method and recurse until the stack
        	/// overflowed.
        	/// </summary>
        	public virtual void Copy( DevicePrefs existingobject)
        	{
                	InitializeObject(existingobject);
            		Copy((IDevicePrefs)existingobject);
            	}

        	/// <summary>
        	/// Creates a DevicePrefs and copies into it. Because this has static type DevicePrefs,
        	/// newobject.Copy(this) binds to the Copy(DevicePrefs) overload, so InitializeObject
        	/// runs before the values are copied. This implementation builds a plain DevicePrefs
        	/// even when called on a subclass; Copy&lt;T&gt; covers that case.
        	/// </summary>
        	public virtual DevicePrefs Copy()
        	{
            		DevicePrefs newobject = new DevicePrefs();
 			newobject.Copy(this);
            		return (DevicePrefs)newobject;
        	}

       		/// <summary>
       		/// Lets a caller ask for a derived type, which needs a public parameterless
       		/// constructor. The copy call binds to Copy(DevicePrefs) and, being virtual, runs T's
       		/// override if it has one. For example, Copy&lt;DevicePrefs&gt;() gives the same result
       		/// as Copy().
       		/// </summary>
       		public virtual T Copy<T>() where T:DevicePrefs, new()
        	{
            		T newobject = new T();
            		newobject.Copy(this);
            		return (T)newobject;
        	}

		/// <summary>
		/// Builds a new XmlSerializer for DevicePrefs on every call rather than keeping one; being
		/// private, it is reachable only from this class.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(DevicePrefs));
		}
		#endregion

		#endregion

		#region IPersistantObject Interface

		/// <summary>
		/// Casts to IDevicePrefs and copies through the setters. Unlike GetCopy and
		/// Copy(DevicePrefs), it does not call InitializeObject. A null argument passes the cast
		/// and the copy returns without change, while an object that does not implement
		/// IDevicePrefs throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IDevicePrefs)existing);
		}

		/// <summary>
		/// Builds a new DevicePrefs, initialises it from this object, then copies the values.
		/// copy.Copy(this) binds to Copy(DevicePrefs), which calls InitializeObject(this) once more
		/// before the 24 values are copied through the setters, so the copy raises notifications on
		/// itself as it fills.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			DevicePrefs copy = new DevicePrefs();
			copy.InitializeObject(this); // Do not remove this line
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// Casts and delegates to the field-by-field comparison. A null argument reaches it as null
		/// and yields false, while an object that does not implement IDevicePrefs throws
		/// InvalidCastException instead of returning false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IDevicePrefs)copy);
		}

		#endregion
	}
}

/*
 * Holds one row of device preference settings as a table object: two Guid values and twenty-two
 * nullable on/off flags. Each value lives in a protected nullable backing field and is exposed
 * through a virtual property. Each property's setter raises a property-changing notification
 * before the store and a property-changed notification after it, using helpers from the base
 * class. Values move between objects in two ways: InternalCopy writes another DevicePrefs_Base's
 * backing fields without notifications, while Copy assigns through the setters from any
 * IDevicePrefs and so raises them. IsEqual compares all twenty-four values one by one, treating
 * null as a value of its own.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// Every member below is virtual, so a derived class can replace any property or the copy and
    /// compare methods, and Copy and IsEqual then run those replacements.
    /// </summary>
    public class DevicePrefs_Base: BaseTable, IDevicePrefs
    {
        /// <summary>
        /// One member per property, named exactly like the property and like the string passed to
        /// its change notifications. Because no explicit values are given, members number from 0,
        /// so _ID is 0, _CompanyID is 1 and _KioskMode is 23. The enum, the backing fields,
        /// InternalCopy, Copy and IsEqual all name the same twenty-four values in the same order,
        /// and a value left out of one of them is simply skipped by that step.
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
        
        #region repository

        /// <summary>
        /// All backing stores are nullable, so each setting has a null state distinct from false.
        /// Nothing in this class gives them an initial value, so they start as null. They are
        /// protected, so derived classes can read or write them directly without raising
        /// notifications.
        /// </summary>
        protected Guid? _p_id;
        protected Guid? _p_companyid;
        protected Boolean? _p_portrait;
        protected Boolean? _p_landscape;
        protected Boolean? _p_autorotate;
        protected Boolean? _p_stretchimages;
        protected Boolean? _p_wifiautoconnect;
        protected Boolean? _p_chargeralarm;
        protected Boolean? _p_earphonesalarm;
        protected Boolean? _p_autohidebuttons;
        protected Boolean? _p_autohidebuttonsonvideo;
        protected Boolean? _p_hidevideocontrols;
        protected Boolean? _p_blocksettings;
        protected Boolean? _p_blockcamera;
        protected Boolean? _p_blockplaystore;
        protected Boolean? _p_blockbrowsers;
        protected Boolean? _p_simcardalarm;
        protected Boolean? _p_enablestorehours;
        protected Boolean? _p_textureviewvideo;
        protected Boolean? _p_fulldevicelock;
        protected Boolean? _p_cleardevice;
        protected Boolean? _p_dataautoconnect;
        protected Boolean? _p_lockdropdown;
        protected Boolean? _p_kioskmode;
        
        /// <summary>
        /// Copies the other object's backing fields straight across, bypassing the setters, so no
        /// changing or changed notifications are raised. The parameter is typed as DevicePrefs_Base
        /// rather than the interface, which is what lets it reach the protected fields. Guid? and
        /// Boolean? are value types, so the two objects share no state afterwards.
        /// </summary>
        protected virtual void InternalCopy(DevicePrefs_Base existingobject)
        {
            // A null source leaves this object as it was rather than clearing it.
            if (existingobject == null) return;
            // The identifier is copied along with the settings, so both objects end with the same
            // _ID.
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

        #endregion  //  repository

        #region IDevicePrefs implementation
        
        /// <summary>
        /// Like every property below, the getter returns the backing field unchanged, and the
        /// setter raises the changing notification with the name and incoming value, stores the
        /// value, then raises the changed notification.
        /// </summary>
        public virtual Guid? _ID
        {
            get { return _p_id; }
            set
            {
                // Raised before the store, so a listener here still reads the old value through
                // the getter while being handed the new one. There is no check that the value
                // differs, so assigning the current value again still raises both notifications.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                // Raised only once the field holds the new value, so a listener reading _ID at
                // this point sees it.
                SendPropertyChanged("_ID");
                }
        }
        
        /// <summary>
        /// Accepts any Guid? without checks, null included; it is copied and compared exactly like
        /// _ID.
        /// </summary>
        public virtual Guid? _CompanyID
        {
            get { return _p_companyid; }
            set
            {
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
                }
        }
        
        /// <summary>
        /// The string passed to both notifications is the only name listeners receive, so it has to
        /// match the property name exactly for them to recognise which value changed.
        /// </summary>
        public virtual Boolean? _Portrait
        {
            get { return _p_portrait; }
            set
            {
                SendPropertyChanging("_Portrait", value);
                _p_portrait = value;
                SendPropertyChanged("_Portrait");
                }
        }
        
        public virtual Boolean? _Landscape
        {
            get { return _p_landscape; }
            set
            {
                SendPropertyChanging("_Landscape", value);
                _p_landscape = value;
                SendPropertyChanged("_Landscape");
                }
        }
        
        public virtual Boolean? _AutoRotate
        {
            get { return _p_autorotate; }
            set
            {
                SendPropertyChanging("_AutoRotate", value);
                _p_autorotate = value;
                SendPropertyChanged("_AutoRotate");
                }
        }
        
        public virtual Boolean? _StretchImages
        {
            get { return _p_stretchimages; }
            set
            {
                SendPropertyChanging("_StretchImages", value);
                _p_stretchimages = value;
                SendPropertyChanged("_StretchImages");
                }
        }
        
        public virtual Boolean? _WiFiAutoConnect
        {
            get { return _p_wifiautoconnect; }
            set
            {
                SendPropertyChanging("_WiFiAutoConnect", value);
                _p_wifiautoconnect = value;
                SendPropertyChanged("_WiFiAutoConnect");
                }
        }
        
        public virtual Boolean? _ChargerAlarm
        {
            get { return _p_chargeralarm; }
            set
            {
                SendPropertyChanging("_ChargerAlarm", value);
                _p_chargeralarm = value;
                SendPropertyChanged("_ChargerAlarm");
                }
        }
        
        public virtual Boolean? _EarphonesAlarm
        {
            get { return _p_earphonesalarm; }
            set
            {
                SendPropertyChanging("_EarphonesAlarm", value);
                _p_earphonesalarm = value;
                SendPropertyChanged("_EarphonesAlarm");
                }
        }
        
        public virtual Boolean? _AutoHideButtons
        {
            get { return _p_autohidebuttons; }
            set
            {
                SendPropertyChanging("_AutoHideButtons", value);
                _p_autohidebuttons = value;
                SendPropertyChanged("_AutoHideButtons");
                }
        }
        
        public virtual Boolean? _AutoHideButtonsOnVideo
        {
            get { return _p_autohidebuttonsonvideo; }
            set
            {
                SendPropertyChanging("_AutoHideButtonsOnVideo", value);
                _p_autohidebuttonsonvideo = value;
                SendPropertyChanged("_AutoHideButtonsOnVideo");
                }
        }
        
        public virtual Boolean? _HideVideoControls
        {
            get { return _p_hidevideocontrols; }
            set
            {
                SendPropertyChanging("_HideVideoControls", value);
                _p_hidevideocontrols = value;
                SendPropertyChanged("_HideVideoControls");
                }
        }
        
        public virtual Boolean? _BlockSettings
        {
            get { return _p_blocksettings; }
            set
            {
                SendPropertyChanging("_BlockSettings", value);
                _p_blocksettings = value;
                SendPropertyChanged("_BlockSettings");
                }
        }
        
        public virtual Boolean? _BlockCamera
        {
            get { return _p_blockcamera; }
            set
            {
                SendPropertyChanging("_BlockCamera", value);
                _p_blockcamera = value;
                SendPropertyChanged("_BlockCamera");
                }
        }
        
        public virtual Boolean? _BlockPlayStore
        {
            get { return _p_blockplaystore; }
            set
            {
                SendPropertyChanging("_BlockPlayStore", value);
                _p_blockplaystore = value;
                SendPropertyChanged("_BlockPlayStore");
                }
        }
        
        public virtual Boolean? _BlockBrowsers
        {
            get { return _p_blockbrowsers; }
            set
            {
                SendPropertyChanging("_BlockBrowsers", value);
                _p_blockbrowsers = value;
                SendPropertyChanged("_BlockBrowsers");
                }
        }
        
        public virtual Boolean? _SimCardAlarm
        {
            get { return _p_simcardalarm; }
            set
            {
                SendPropertyChanging("_SimCardAlarm", value);
                _p_simcardalarm = value;
                SendPropertyChanged("_SimCardAlarm");
                }
        }
        
        public virtual Boolean? _EnableStoreHours
        {
            get { return _p_enablestorehours; }
            set
            {
                SendPropertyChanging("_EnableStoreHours", value);
                _p_enablestorehours = value;
                SendPropertyChanged("_EnableStoreHours");
                }
        }
        
        public virtual Boolean? _TextureViewVideo
        {
            get { return _p_textureviewvideo; }
            set
            {
                SendPropertyChanging("_TextureViewVideo", value);
                _p_textureviewvideo = value;
                SendPropertyChanged("_TextureViewVideo");
                }
        }
        
        public virtual Boolean? _FullDeviceLock
        {
            get { return _p_fulldevicelock; }
            set
            {
                SendPropertyChanging("_FullDeviceLock", value);
                _p_fulldevicelock = value;
                SendPropertyChanged("_FullDeviceLock");
                }
        }
        
        public virtual Boolean? _ClearDevice
        {
            get { return _p_cleardevice; }
            set
            {
                SendPropertyChanging("_ClearDevice", value);
                _p_cleardevice = value;
                SendPropertyChanged("_ClearDevice");
                }
        }
        
        public virtual Boolean? _DataAutoConnect
        {
            get { return _p_dataautoconnect; }
            set
            {
                SendPropertyChanging("_DataAutoConnect", value);
                _p_dataautoconnect = value;
                SendPropertyChanged("_DataAutoConnect");
                }
        }
        
        public virtual Boolean? _LockDropDown
        {
            get { return _p_lockdropdown; }
            set
            {
                SendPropertyChanging("_LockDropDown", value);
                _p_lockdropdown = value;
                SendPropertyChanged("_LockDropDown");
                }
        }
        
        /// <summary>
        /// Last of the twenty-two flags; it sits last in the enum, the field list, both copy
        /// methods and IsEqual, so it is the final value copied and compared.
        /// </summary>
        public virtual Boolean? _KioskMode
        {
            get { return _p_kioskmode; }
            set
            {
                SendPropertyChanging("_KioskMode", value);
                _p_kioskmode = value;
                SendPropertyChanged("_KioskMode");
                }
        }
        
        /// <summary>
        /// Copies every value from any IDevicePrefs implementation by assigning through this
        /// object's setters. Each of the twenty-four assignments therefore raises a changing and a
        /// changed notification, forty-eight in all, even where the value already matches. Because
        /// the setters are virtual, a derived class's overrides run for each assignment.
        /// </summary>
        public virtual void Copy(IDevicePrefs existingobject)
        {
            // A null source is ignored, and no notifications are raised.
            if( existingobject == null) return;
            // The identifier is copied too, so afterwards this object carries the source's _ID as
            // well as its settings, and its listeners hear about that change first.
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
        /// Returns true only when all twenty-four values match, reading both sides through their
        /// properties, so overrides on either object take part. Checks run in declaration order and
        /// stop at the first mismatch, so later properties are not read once one differs.
        /// </summary>
        public virtual Boolean IsEqual(IDevicePrefs existingobject)
        {
            // A null argument is never equal, even to an object whose values are all null.
            if (existingobject == null) return false;
            // Comparisons between nullable values are lifted: two nulls count as equal, while null
            // against any value counts as different. Two records with the same settings but
            // different _ID values are therefore unequal.
            if (_ID != existingobject._ID) return false;
            if (_CompanyID != existingobject._CompanyID) return false;
            // For example, true here and true there passes, but false here and null there fails,
            // so an unset flag never matches one that is set, even to false.
            if (_Portrait != existingobject._Portrait) return false;
            if (_Landscape != existingobject._Landscape) return false;
            if (_AutoRotate != existingobject._AutoRotate) return false;
            if (_StretchImages != existingobject._StretchImages) return false;
            if (_WiFiAutoConnect != existingobject._WiFiAutoConnect) return false;
            if (_ChargerAlarm != existingobject._ChargerAlarm) return false;
            if (_EarphonesAlarm != existingobject._EarphonesAlarm) return false;
            if (_AutoHideButtons != existingobject._AutoHideButtons) return false;
            if (_AutoHideButtonsOnVideo != existingobject._AutoHideButtonsOnVideo) return false;
            if (_HideVideoControls != existingobject._HideVideoControls) return false;
            if (_BlockSettings != existingobject._BlockSettings) return false;
            if (_BlockCamera != existingobject._BlockCamera) return false;
            if (_BlockPlayStore != existingobject._BlockPlayStore) return false;
            if (_BlockBrowsers != existingobject._BlockBrowsers) return false;
            if (_SimCardAlarm != existingobject._SimCardAlarm) return false;
            if (_EnableStoreHours != existingobject._EnableStoreHours) return false;
            if (_TextureViewVideo != existingobject._TextureViewVideo) return false;
            if (_FullDeviceLock != existingobject._FullDeviceLock) return false;
            if (_ClearDevice != existingobject._ClearDevice) return false;
            if (_DataAutoConnect != existingobject._DataAutoConnect) return false;
            if (_LockDropDown != existingobject._LockDropDown) return false;
            if (_KioskMode != existingobject._KioskMode) return false;
            // Reached only when none of the twenty-four checks found a difference.
            return true;
        }
        
        #endregion  //  IDevicePrefs implementation

    }  //  end of DevicePrefs_Base class
}  //  end of namespace BririLor

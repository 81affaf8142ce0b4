using PersistentLib;
using System;
using System.ComponentModel;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {

        public DevicePrefs_Ex _DevicePrefs { get { return _p_DevicePrefs; } set { _p_DevicePrefs = value; SendPropertyChanged("_DevicePrefs"); } }
        public DevicePrefs_Ex _OldDevicePrefs { get { return _p_OldDevicePrefs; } set { _p_OldDevicePrefs = value; SendPropertyChanged("_OldDevicePrefs"); } }

        /// <summary>
        /// Snapshots the current prefs into a new object with a fresh ID. SaveDevicePrefs compares
        /// against this copy to detect changes.
        /// </summary>
        public void _CopyDevicePrefs2Old()
        {
            _OldDevicePrefs = new DevicePrefs_Ex();
            _OldDevicePrefs._ID = Guid.NewGuid();
            _OldDevicePrefs._CompanyID = _Company._ID;
            _OldDevicePrefs._Portrait = _DevicePrefs._Portrait;
            _OldDevicePrefs._Landscape = _DevicePrefs._Landscape;
            _OldDevicePrefs._AutoRotate = _DevicePrefs._AutoRotate;
            _OldDevicePrefs._StretchImages = _DevicePrefs._StretchImages;
            _OldDevicePrefs._WiFiAutoConnect = _DevicePrefs._WiFiAutoConnect;
            _OldDevicePrefs._ChargerAlarm = _DevicePrefs._ChargerAlarm;
            _OldDevicePrefs._EarphonesAlarm = _DevicePrefs._EarphonesAlarm;
            _OldDevicePrefs._AutoHideButtons = _DevicePrefs._AutoHideButtons;
            _OldDevicePrefs._AutoHideButtonsOnVideo = _DevicePrefs._AutoHideButtonsOnVideo;
            _OldDevicePrefs._HideVideoControls = _DevicePrefs._HideVideoControls;
            _OldDevicePrefs._BlockSettings = _DevicePrefs._BlockSettings;
            _OldDevicePrefs._BlockCamera = _DevicePrefs._BlockCamera;
            _OldDevicePrefs._BlockPlayStore = _DevicePrefs._BlockPlayStore;
            _OldDevicePrefs._BlockBrowsers = _DevicePrefs._BlockBrowsers;
            _OldDevicePrefs._SimCardAlarm = _DevicePrefs._SimCardAlarm;
            _OldDevicePrefs._EnableStoreHours = _DevicePrefs._EnableStoreHours;
            _OldDevicePrefs._TextureViewVideo = _DevicePrefs._TextureViewVideo;
            _OldDevicePrefs._FullDeviceLock = _DevicePrefs._FullDeviceLock;
            _OldDevicePrefs._KioskMode = _DevicePrefs._KioskMode;
            _OldDevicePrefs._ClearDevice = _DevicePrefs._ClearDevice;
            _OldDevicePrefs._DataAutoConnect = _DevicePrefs._DataAutoConnect;
            _OldDevicePrefs._LockDropDown = _DevicePrefs._LockDropDown;
            _OldDevicePrefs.SqlFactory = _DevicePrefs.SqlFactory;
        }

        public bool SaveDevicePrefs()
        {
            bool ret = false;
            try
            {
                // Any field added to the prefs must be added to this comparison, to the copy below
                // and to _CopyDevicePrefs2Old, or changes to it are never detected or saved.
                if (_OldDevicePrefs._AutoHideButtons != _DevicePrefs._AutoHideButtons ||
                _OldDevicePrefs._AutoHideButtonsOnVideo != _DevicePrefs._AutoHideButtonsOnVideo ||
                _OldDevicePrefs._AutoRotate != _DevicePrefs._AutoRotate ||
                _OldDevicePrefs._BlockBrowsers != _DevicePrefs._BlockBrowsers ||
                _OldDevicePrefs._BlockCamera != _DevicePrefs._BlockCamera ||
                _OldDevicePrefs._BlockPlayStore != _DevicePrefs._BlockPlayStore ||
                _OldDevicePrefs._BlockSettings != _DevicePrefs._BlockSettings ||
                _OldDevicePrefs._ChargerAlarm != _DevicePrefs._ChargerAlarm ||
                _OldDevicePrefs._EarphonesAlarm != _DevicePrefs._EarphonesAlarm ||
                _OldDevicePrefs._EnableStoreHours != _DevicePrefs._EnableStoreHours ||
                _OldDevicePrefs._HideVideoControls != _DevicePrefs._HideVideoControls ||
                _OldDevicePrefs._Landscape != _DevicePrefs._Landscape ||
                _OldDevicePrefs._Portrait != _DevicePrefs._Portrait ||
                _OldDevicePrefs._SimCardAlarm != _DevicePrefs._SimCardAlarm ||
                _OldDevicePrefs._StretchImages != _DevicePrefs._StretchImages ||
                _OldDevicePrefs._WiFiAutoConnect != _DevicePrefs._WiFiAutoConnect ||
                _OldDevicePrefs._TextureViewVideo != _DevicePrefs._TextureViewVideo ||
                _OldDevicePrefs._FullDeviceLock != _DevicePrefs._FullDeviceLock ||
                _OldDevicePrefs._KioskMode != _DevicePrefs._KioskMode ||
                _OldDevicePrefs._ClearDevice != _DevicePrefs._ClearDevice||_OldDevicePrefs._DataAutoConnect!=_DevicePrefs._DataAutoConnect||
                _OldDevicePrefs._LockDropDown != _DevicePrefs._LockDropDown
                )
                {
                    // The snapshot is refreshed before Update, so a second save with no edits
                    // returns false.
                    _OldDevicePrefs._Portrait = _DevicePrefs._Portrait;
                    _OldDevicePrefs._Landscape = _DevicePrefs._Landscape;
                    _OldDevicePrefs._AutoRotate = _DevicePrefs._AutoRotate;
                    _OldDevicePrefs._StretchImages = _DevicePrefs._StretchImages;
                    _OldDevicePrefs._WiFiAutoConnect = _DevicePrefs._WiFiAutoConnect;
                    _OldDevicePrefs._ChargerAlarm = _DevicePrefs._ChargerAlarm;
                    _OldDevicePrefs._EarphonesAlarm = _DevicePrefs._EarphonesAlarm;
                    _OldDevicePrefs._AutoHideButtons = _DevicePrefs._AutoHideButtons;
                    _OldDevicePrefs._AutoHideButtonsOnVideo = _DevicePrefs._AutoHideButtonsOnVideo;
                    _OldDevicePrefs._HideVideoControls = _DevicePrefs._HideVideoControls;
                    _OldDevicePrefs._BlockSettings = _DevicePrefs._BlockSettings;
                    _OldDevicePrefs._BlockCamera = _DevicePrefs._BlockCamera;
                    _OldDevicePrefs._BlockPlayStore = _DevicePrefs._BlockPlayStore;
                    _OldDevicePrefs._BlockBrowsers = _DevicePrefs._BlockBrowsers;
                    _OldDevicePrefs._SimCardAlarm = _DevicePrefs._SimCardAlarm;
                    _OldDevicePrefs._EnableStoreHours = _DevicePrefs._EnableStoreHours;
                    _OldDevicePrefs._TextureViewVideo = _DevicePrefs._TextureViewVideo;
                    _OldDevicePrefs._FullDeviceLock = _DevicePrefs._FullDeviceLock;
                    _OldDevicePrefs._KioskMode = _DevicePrefs._KioskMode;
                    _OldDevicePrefs._ClearDevice = _DevicePrefs._ClearDevice;
                    _OldDevicePrefs._DataAutoConnect = _DevicePrefs._DataAutoConnect;
                    _OldDevicePrefs._LockDropDown = _DevicePrefs._LockDropDown;
                    _DevicePrefs.Update();
                    ret = true;
                }
                return ret;
            }
            catch (Exception ex)
            {
                // On exception this returns whatever ret already held, which is false unless
                // Update had finished.
                return ret;
            }
        }


        public bool _SavingDeviceSettings { get { return _p_SavingDeviceSettings; } set { _p_SavingDeviceSettings = value; SendPropertyChanged("_SavingDeviceSettings"); } }
        /// <summary>
        /// Saves colour, button icons, battery limit, social links, times, detail settings and
        /// prefs. Returns true unless an exception is thrown, even when nothing changed.
        /// </summary>
        public bool saveDeviceSettings(string backgroundColor)
        {
            try
            {
                bool companypropUpdated = false;
                bool iconsUpdated = false;
                bool socialUpdated = false;
                bool timesUpdated = false;
                bool myDetailsUpdated = false;
                bool prefsUpdated = false;

                if (_User._Company._Color != backgroundColor)
                {
                    _User._Company._Color = backgroundColor;
                    _User._Company.Update();
                    companypropUpdated = true;
                }
                iconsUpdated = _SelectedCountry.SaveButtonIcons(_Environment);

                // The battery limit is saved whenever it differs, but it does not count toward the
                // settings-version bump below.
                if (_CompanyConfig._MyBatteryTempLimit != _CompanyConfig._BatteryTempLimit)
                {
                    _CompanyConfig._BatteryTempLimit = _CompanyConfig._MyBatteryTempLimit;
                    _CompanyConfig.Update();
                }

                socialUpdated = SaveSocialMe();
                timesUpdated = SaveTimes();
                myDetailsUpdated = SaveDeviceDetailSettings();
                // prefsUpdated is not part of the condition below, so a prefs-only change does not
                // call UpdateDeviceSettingsVersion.
                prefsUpdated = SaveDevicePrefs();

                if (companypropUpdated || iconsUpdated || socialUpdated || timesUpdated || myDetailsUpdated)
                {
                    UpdateDeviceSettingsVersion();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }


    }
}

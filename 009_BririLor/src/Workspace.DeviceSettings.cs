/*
 * Holds the device settings screen's data and saves it: the company's device preference flags,
 * plus the selected country's social links, times and device-detail settings. LoadAsyncSettings
 * reads all of them on a background task and copies the preferences into the _OldDevicePrefs
 * snapshot. The screen then edits _DevicePrefs and the My* fields of the other objects.
 * saveDeviceSettings stores the background colour, the button icons and the battery limit, then
 * calls the four Save helpers, each of which writes only when the edited values differ from the
 * stored ones. When the colour, icons, links, times or detail settings changed, it asks the
 * service to mark the country as changed.
 */
using PersistentLib;
using System;
using System.ComponentModel;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {

        /// <summary>
        /// The preferences as the screen edits them. SaveDevicePrefs compares them flag by flag
        /// with _OldDevicePrefs to decide whether to store them. They may be null after loading,
        /// which is why LoadAsyncSettings checks for null.
        /// </summary>
        public DevicePrefs_Ex _DevicePrefs { get { return _p_DevicePrefs; } set { _p_DevicePrefs = value; SendPropertyChanged("_DevicePrefs"); } }
        /// <summary>
        /// A snapshot of the flags as last stored. It is a separate object with its own new _ID, so
        /// editing _DevicePrefs leaves it unchanged. _CopyDevicePrefs2Old rebuilds it and a
        /// successful SaveDevicePrefs refreshes it.
        /// </summary>
        public DevicePrefs_Ex _OldDevicePrefs { get { return _p_OldDevicePrefs; } set { _p_OldDevicePrefs = value; SendPropertyChanged("_OldDevicePrefs"); } }

        /// <summary>
        /// Builds a fresh snapshot from _DevicePrefs, which must be non-null; LoadAsyncSettings
        /// calls it only after checking. All 22 flags are copied. The copy here, the comparison in
        /// SaveDevicePrefs and the refresh after its Update must list the same flags, or an edit to
        /// a missing flag goes unnoticed.
        /// </summary>
        public void _CopyDevicePrefs2Old()
        {
            _OldDevicePrefs = new DevicePrefs_Ex();
            _OldDevicePrefs._ID = Guid.NewGuid();
            // The snapshot takes the workspace company's ID, not a company ID read from
            // _DevicePrefs.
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

        /// <summary>
        /// Returns true only when at least one of the 22 flags differs from the snapshot and Update
        /// returned without throwing, and false when nothing changed. Both _DevicePrefs and
        /// _OldDevicePrefs must be set, otherwise the first comparison throws and the exception is
        /// rethrown.
        /// </summary>
        public bool SaveDevicePrefs()
        {
            bool ret = false;
            try
            {
                // Example: the user ticks KioskMode, so _KioskMode differs from the snapshot and
                // Update is called once on the whole preferences object.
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
                    // The snapshot is refreshed after Update went through, so a second save with no
                    // edits returns false, and an edit whose Update failed is saved by the next save.
                    _DevicePrefs.Update();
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
                    ret = true;
                }
                return ret;
            }
            catch (Exception ex)
            {
                // As the other settings' saves, a failed Update reaches saveDeviceSettings, which
                // reports the save as failed.
                throw;
            }
        }


        /// <summary>
        /// The settings the devices load: the company's device preferences and the selected country's social
        /// links, times and device-detail settings. Settings already read are read again only on reload; failures are
        /// caught, and resolved is set even on failure.
        /// </summary>
        public async void LoadAsyncSettings(bool reload)
        {
            // With reload false, any call after a finished load does nothing, even if that load
            // failed. A call made while a load is still running is not stopped here, because
            // _SettingsResolved is set only in finally.
            if (_SettingsResolved && !reload)
                return;
            // The lookups run one after another inside the task, and a lookup that throws skips
            // those after it. For example, if the SocialMe lookup throws, the times and
            // device-detail settings keep their previous values.
            var loadTask = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                _DevicePrefs = DevicePrefs_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
                // The snapshot is taken only when a record exists, since _CopyDevicePrefs2Old
                // reads every flag of _DevicePrefs.
                if (_DevicePrefs != null)
                    _CopyDevicePrefs2Old();
                _SocialMe = SocialMe_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value);
                _TimeSetting = TimeSetting_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value);
                _DeviceDetailSettings = DeviceDetailSettings_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value);
                return true;
            });
            _LoadingSettings = true;
            try
            {
                // Being async void, the method returns to its caller at this await. Callers learn
                // that the load finished from _LoadingSettings and _SettingsResolved.
                await loadTask;
            }
            catch { }
            finally
            {
                _LoadingSettings = false;
                _SettingsResolved = true;
            }
        }

        public bool _SavingDeviceSettings { get { return _p_SavingDeviceSettings; } set { _p_SavingDeviceSettings = value; SendPropertyChanged("_SavingDeviceSettings"); } }
        /// <summary>
        /// Returns true when every step ran and false as soon as one throws. Steps before the
        /// failing one have already called their Update, and this method does not undo them. The
        /// background colour is written only when it differs from the company's stored colour.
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
                // SaveButtonIcons reports whether it stored anything, and its result counts toward
                // the version update below.
                iconsUpdated = _SelectedCountry.SaveButtonIcons(_Environment);

                // _MyBatteryTempLimit is the edited value and _BatteryTempLimit the stored one. A
                // change here is stored but sets none of the flags checked before
                // UpdateDeviceSettingsVersion.
                if (_CompanyConfig._MyBatteryTempLimit != _CompanyConfig._BatteryTempLimit)
                {
                    _CompanyConfig._BatteryTempLimit = _CompanyConfig._MyBatteryTempLimit;
                    _CompanyConfig.Update();
                }

                // These four helpers return false when their object is null or unchanged, so a
                // save with no edits runs none of their Updates.
                socialUpdated = SaveSocialMe();
                timesUpdated = SaveTimes();
                myDetailsUpdated = SaveDeviceDetailSettings();
                prefsUpdated = SaveDevicePrefs();

                // Example: only the social links changed, so socialUpdated alone is true and the
                // service is told once, after all stores have run.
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


    

        /// <summary>
        /// The country's social links, as the settings screen edits them (_MyFacebook and the like).
        /// </summary>
        public SocialMe_Ex _SocialMe { get { return _p_SocialMe; } set { _p_SocialMe = value; SendPropertyChanged("_SocialMe"); } }
        private SocialMe_Ex _p_SocialMe;

        /// <summary>
        /// The country's TryMe and SocialMe times, as the settings screen edits them.
        /// </summary>
        public TimeSetting_Ex _TimeSetting { get { return _p_TimeSetting; } set { _p_TimeSetting = value; SendPropertyChanged("_TimeSetting"); } }
        private TimeSetting_Ex _p_TimeSetting;

        /// <summary>
        /// The country's device-detail counts: _DetailsNo and _DetailsToShow as stored,
        /// _MyDetailsNo and _MyDetailsToShow as edited.
        /// </summary>
        public DeviceDetailSettings_Ex _DeviceDetailSettings { get { return _p_DeviceDetailSettings; } set { _p_DeviceDetailSettings = value; SendPropertyChanged("_DeviceDetailSettings"); } }

        /// <summary>
        /// Stores the edited social links when any differs from the stored one; false when nothing changed or
        /// none are loaded.
        /// </summary>
        private bool SaveSocialMe()
        {
            SocialMe_Ex s = _SocialMe;
            if (s == null || (s._MyFacebook == s._Facebook && s._MyGooglePlus == s._GooglePlus && s._MyTwitter == s._Twitter &&
                s._MyYoutube == s._Youtube && s._MyEshop == s._Eshop && s._MyWebPage == s._WebPage))
                return false;
            // Copying the edited values over the stored ones before Update makes the next
            // comparison equal, so a repeat save with no new edits returns false.
            s._Facebook = s._MyFacebook;
            s._GooglePlus = s._MyGooglePlus;
            s._Twitter = s._MyTwitter;
            s._Youtube = s._MyYoutube;
            s._Eshop = s._MyEshop;
            s._WebPage = s._MyWebPage;
            s.Update();
            return true;
        }

        /// <summary>
        /// Stores the edited TryMe and SocialMe times when either changed.
        /// </summary>
        private bool SaveTimes()
        {
            TimeSetting_Ex t = _TimeSetting;
            if (t == null || (t._MyTryMeTime == t._TryMeTime && t._MySocialMeTime == t._SocialMeTime))
                return false;
            // Example: _MyTryMeTime changed but _MySocialMeTime did not; both values are copied
            // anyway and the record is updated once.
            t._TryMeTime = t._MyTryMeTime;
            t._SocialMeTime = t._MySocialMeTime;
            t.Update();
            return true;
        }

        /// <summary>
        /// Stores the edited number of device details and how many of them are shown, when either changed.
        /// </summary>
        private bool SaveDeviceDetailSettings()
        {
            DeviceDetailSettings_Ex d = _DeviceDetailSettings;
            if (d == null || (d._MyDetailsNo == d._DetailsNo && d._MyDetailsToShow == d._DetailsToShow))
                return false;
            // When no settings were loaded for the country the method returns false; it does not
            // create a record.
            d._DetailsNo = d._MyDetailsNo;
            d._DetailsToShow = d._MyDetailsToShow;
            d.Update();
            return true;
        }

        /// <summary>
        /// Tells the service that the country's settings changed, so its devices load them again.
        /// </summary>
        private void UpdateDeviceSettingsVersion()
        {
            // The country's ID is sent as a string together with _Environment, and a new service
            // client is made for each call.
            new MyServices.MyServices().UpdateCountryLastChange(_SelectedCountry._ID.ToString(), _Environment);
        }
    }
}

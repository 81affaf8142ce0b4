/*
 * Declares a set of device preference switches owned by a company Guid, covering orientation,
 * display, connection, alarms, blocking and lock modes, with Copy and IsEqual each taking a second
 * IDevicePrefs. IDeviceSelectedPrefs repeats the first eighteen of these switches under the same
 * names and types. It keys them by branch and device instead of company and lacks the last four.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDevicePrefs
    {
        System.Nullable<Guid> _ID { get; set; }
        System.Nullable<Guid> _CompanyID { get; set; }
        /// <summary>
        /// Each switch is a bool?, so null gives a third state besides on and off.
        /// </summary>
        System.Nullable<bool> _Portrait { get; set; }
        System.Nullable<bool> _Landscape { get; set; }
        System.Nullable<bool> _AutoRotate { get; set; }
        System.Nullable<bool> _StretchImages { get; set; }
        System.Nullable<bool> _WiFiAutoConnect { get; set; }
        System.Nullable<bool> _ChargerAlarm { get; set; }
        System.Nullable<bool> _EarphonesAlarm { get; set; }
        System.Nullable<bool> _AutoHideButtons { get; set; }
        System.Nullable<bool> _AutoHideButtonsOnVideo { get; set; }
        System.Nullable<bool> _HideVideoControls { get; set; }
        System.Nullable<bool> _BlockSettings { get; set; }
        System.Nullable<bool> _BlockCamera { get; set; }
        System.Nullable<bool> _BlockPlayStore { get; set; }
        System.Nullable<bool> _BlockBrowsers { get; set; }
        System.Nullable<bool> _SimCardAlarm { get; set; }
        System.Nullable<bool> _EnableStoreHours { get; set; }
        System.Nullable<bool> _TextureViewVideo { get; set; }
        System.Nullable<bool> _FullDeviceLock { get; set; }
        /// <summary>
        /// This switch and the three below it have no counterpart in IDeviceSelectedPrefs.
        /// </summary>
        System.Nullable<bool> _ClearDevice { get; set; }
        System.Nullable<bool> _DataAutoConnect { get; set; }
        System.Nullable<bool> _LockDropDown { get; set; }
        System.Nullable<bool> _KioskMode { get; set; }

        void Copy(IDevicePrefs existingobject);

        bool IsEqual(IDevicePrefs existingobject);
    }
}

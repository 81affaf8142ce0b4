/*
 * Declares device preference switches for one device in one branch, both keyed by Guid, with Copy
 * and IsEqual each taking a second IDeviceSelectedPrefs. Its eighteen bool? switches have the same
 * names and types as the first eighteen in IDevicePrefs. An implementation can therefore move
 * values between the two by name without any type conversion.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDeviceSelectedPrefs
    {
        System.Nullable<Guid> _ID { get; set; }
        System.Nullable<Guid> _BranchID { get; set; }
        System.Nullable<Guid> _DeviceID { get; set; }
        /// <summary>
        /// On any switch, null is a third state beside true and false.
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
        /// <summary>
        /// This is the last switch shared with IDevicePrefs.
        /// </summary>
        System.Nullable<bool> _FullDeviceLock { get; set; }

        void Copy(IDeviceSelectedPrefs existingobject);

        bool IsEqual(IDeviceSelectedPrefs existingobject);
    }
}

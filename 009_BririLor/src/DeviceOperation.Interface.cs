/*
 * Declares a record that ties a branch and a device by Guid to an operation string and a
 * timestamp, with Copy and IsEqual over a second IDeviceOperation.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDeviceOperation
    {
        System.Nullable<Guid> _ID { get; set; }
        System.Nullable<Guid> _BranchID { get; set; }
        System.Nullable<Guid> _DeviceID { get; set; }
        string _Operation { get; set; }
        /// <summary>
        /// This timestamp is a string, unlike the long change timestamp on IDevice, so no time type
        /// is enforced here.
        /// </summary>
        string _Timestamp { get; set; }

        void Copy(IDeviceOperation existingobject);

        bool IsEqual(IDeviceOperation existingobject);
    }
}

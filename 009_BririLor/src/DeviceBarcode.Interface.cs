/*
 * Declares a barcode string tied to a device Guid, with Copy and IsEqual each taking a second
 * IDeviceBarcode.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDeviceBarcode
    {
        System.Nullable<Guid> _DeviceID { get; set; }
        string _Barcode { get; set; }

        void Copy(IDeviceBarcode existingobject);

        bool IsEqual(IDeviceBarcode existingobject);
    }
}

/*
 * Declares a named and described detail entry tied to a device Guid, with two int? numbers and a
 * selected flag, and with Copy and IsEqual taking a second IDeviceDetail.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDeviceDetail
    {
        System.Nullable<Guid> _ID { get; set; }
        System.Nullable<Guid> _DeviceID { get; set; }
        string _Name { get; set; }
        string _Description { get; set; }
        System.Nullable<int> _No { get; set; }
        System.Nullable<int> _ContentNo { get; set; }
        /// <summary>
        /// As a bool?, this flag has null as a third state beside true and false.
        /// </summary>
        System.Nullable<bool> _Selected { get; set; }

        void Copy(IDeviceDetail existingobject);

        bool IsEqual(IDeviceDetail existingobject);
    }
}

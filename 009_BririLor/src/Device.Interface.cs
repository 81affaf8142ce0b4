/*
 * Declares a device record with its own Guid key and Guid links to an OS, a brand and a company,
 * plus an active flag, text fields and a long change timestamp, with Copy and IsEqual over a
 * second IDevice.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDevice
    {
        System.Nullable<Guid> _ID { get; set; }
        string _Name { get; set; }
        System.Nullable<Guid> _OsID { get; set; }
        System.Nullable<Guid> _BrandID { get; set; }
        System.Nullable<bool> _Active { get; set; }
        System.Nullable<Guid> _CompanyID { get; set; }
        string _Code { get; set; }
        string _Description { get; set; }
        /// <summary>
        /// Price is held as a string, so this contract puts no numeric format on it.
        /// </summary>
        string _Price { get; set; }
        System.Nullable<long> _LastChangeTimestamp { get; set; }

        void Copy(IDevice existingobject);

        bool IsEqual(IDevice existingobject);
    }
}

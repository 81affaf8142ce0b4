/*
 * Declares a settings record keyed by Guid and tied to a country Guid, holding two int? values
 * about details, with Copy and IsEqual each taking a second IDeviceDetailSettings.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDeviceDetailSettings
    {
        System.Nullable<Guid> _ID { get; set; }
        System.Nullable<Guid> _CountryID { get; set; }
        System.Nullable<int> _DetailsNo { get; set; }
        System.Nullable<int> _DetailsToShow { get; set; }

        void Copy(IDeviceDetailSettings existingobject);

        bool IsEqual(IDeviceDetailSettings existingobject);
    }
}

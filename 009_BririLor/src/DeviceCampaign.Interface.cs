/*
 * Declares a record with its own Guid key that links a branch, a device and a campaign by Guid,
 * with Copy and IsEqual each taking a second IDeviceCampaign.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDeviceCampaign
    {
        System.Nullable<Guid> _ID { get; set; }
        System.Nullable<Guid> _BranchID { get; set; }
        System.Nullable<Guid> _DeviceID { get; set; }
        System.Nullable<Guid> _CampaignID { get; set; }

        void Copy(IDeviceCampaign existingobject);

        bool IsEqual(IDeviceCampaign existingobject);
    }
}

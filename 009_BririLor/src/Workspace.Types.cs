using System;
using System.Collections.Generic;

namespace BririLor
{
    public partial class Workspace
    {
        /// <summary>
        /// Filters of the device-state-log query, sent as JSON to MyServices (GetDeviceSteLogs, GetSubscriptionStates).
        /// </summary>
        public class GetDeviceSteLogsRequest
        {
            public string CompanyID { get; set; }
            public string fromDate { get; set; }
            public string toDate { get; set; }
            public int state { get; set; }
            public int ignore { get; set; }
            public int resolved { get; set; }
            public int reason { get; set; }
            public int storeHours { get; set; }
            public string storeId { get; set; }
            public string storeGroupId { get; set; }
            public string deviceId { get; set; }
            public string deviceGroupId { get; set; }
            public bool allStoresSelected { get; set; }
            public bool oneStoreSelected { get; set; }
            public bool StoreGroupSelected { get; set; }
            public bool allDevicesSelected { get; set; }
            public bool oneDeviceSelected { get; set; }
            public bool DeviceGroupSelected { get; set; }
            public string Environment { get; set; }
        }

        /// <summary>
        /// Filters of the proof-of-play query, sent as JSON to MyServices.GetProofOfPlays.
        /// </summary>
        public class GetProofOfPlaysRequest
        {
            public string CompanyID { get; set; }
            public string fromDate { get; set; }
            public string toDate { get; set; }
            public string storeId { get; set; }
            public string Environment { get; set; }
        }

        /// <summary>
        /// One position of a spot replacement: its device, number and paired device.
        /// </summary>
        public class BundleOperationsPosition
        {
            public BundleOperationsPosition() { }

            public BundleOperationsPosition(string deviceID, int no, string pairedDeviceID)
            {
                _DeviceID = deviceID;
                _No = no;
                _PairedDeviceID = pairedDeviceID;
            }

            public string _DeviceID { get; set; }
            public int _No { get; set; }
            public string _PairedDeviceID { get; set; }
        }

        /// <summary>
        /// The positions of a spot replacement, sent as one JSON string to BundleOperations.StorePlanReplaceSpot.
        /// </summary>
        public class BundleOperationsPositions
        {
            public BundleOperationsPositions() { }

            public BundleOperationsPositions(List<BundleOperationsPosition> positions)
            {
                _Positions = positions;
            }

            public List<BundleOperationsPosition> _Positions { get; set; } = new List<BundleOperationsPosition>();
        }
    

        /// <summary>
        /// Selection of the store and device details query, sent as JSON to MyServices.getBranchDeviceDetailsData.
        /// </summary>
        public class getBranchDeviceDetailsDataRequest
        {
            public bool selectionByStore { get; set; }
            public string storeID { get; set; }
            public string deviceID { get; set; }
            public string companyID { get; set; }
            public string Environment { get; set; }
            public List<string> deviceIDs { get; set; } = new List<string>();
            public List<string> storeIDs { get; set; } = new List<string>();
        }

        /// <summary>
        /// The column headers an employee import sheet must have, in this order.
        /// </summary>
        public enum ImportEmployeesColumn
        {
            Code,
            FirstName,
            LastName,
            Active,
            Phone,
            Email
        }
    }
}

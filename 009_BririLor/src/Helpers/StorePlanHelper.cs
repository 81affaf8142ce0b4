/*
 * Creates, pairs, clears and re-points store-plan positions, writing each change straight to the
 * database through the entity's Insert and Update calls. A position is built or wiped in memory
 * first: clearPosition resets its telemetry and sync fields, then the caller sets or nulls the
 * device and saves. Pairing links a main position to a second position through the main's
 * _PairPositionID. Most operations then stamp the branch's _SpChangeTimestamp when a timestamp is
 * given. Unless the change came from the server, they ask the services layer to force a sync for
 * the affected device under the branch's company ID. The public bool and object wrappers turn any
 * exception into false or null.
 */
using PersistentLib;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririLor.Helpers
{
    public static class StorePlanHelper
    {
        /// <summary>
        /// Integer status codes from 0 to 3; the methods below reset _CecStatus to null, not to
        /// UNKNOWN.
        /// </summary>
        public static class CecMonitorStatus
        {
            public static int STATUS_ON = 3;
            public static int STATUS_STANDBY = 2;
            public static int STATUS_OFF = 1;
            public static int UNKNOWN = 0;
        }

        public static Position_Ex createPosition(Branch_Ex branch, Guid spotID, int posNo, DateTime? timestamp, SqlServerFactory sf)
        {
            try
            {
                // A posNo of zero or less returns null before anything is inserted.
                if (posNo > 0)
                {
                    Position_Ex pos = new Position_Ex();
                    pos._ID = Guid.NewGuid();
                    pos._SpotID = spotID;
                    pos._BranchID = branch._ID;
                    pos._CountryID = branch._CountryID;
                    pos._Code = posNo;
                    pos._PosChanged = true;
                    pos._Mode = 0;
                    pos._ServerTimestamp = null;
                    // The same 1/0 pair that clearPosition writes, so a new position starts in the
                    // same state as a cleared one.
                    pos._LastChangeTimestamp = 1;
                    pos._LastSyncedTimestamp = 0;
                    pos._AppUpdated = false;
                    pos._SignalType = null;
                    pos._SignalStrength = null;
                    pos._IsPaired = false;
                    pos._PairPositionID = null;
                    pos._CecStatus = null;

                    pos.SqlFactory = sf;
                    pos.Insert();

                    // The branch row is updated only after the insert has run. Any exception from
                    // either step lands in the catch and yields null.
                    if (timestamp.HasValue)
                        updateSpChangeTimestamp(branch, timestamp.Value);

                    return pos;
                }
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        public static bool addDevice(Position_Ex position, Guid deviceID, Branch_Ex _Branch, DateTime? timestamp, string Environment, bool fromServer)
        {
            try
            {
                // clearPosition changes and returns the same instance. A single Update then saves
                // the cleared fields and the new device ID together.
                position = clearPosition(position);

                position._DeviceID = deviceID;
                position.Update();

                if (timestamp.HasValue)
                    updateSpChangeTimestamp(_Branch, timestamp.Value);

                // Only client-side changes trigger a forced sync, and only for the one device just
                // assigned.
                if (!fromServer)
                {
                    List<string> deviceIDs = new List<string>();
                    deviceIDs.Add(deviceID.ToString());

                    forceSyncTabletsForTvAdvisorFromClient(Environment, _Branch._CompanyID.ToString(), deviceIDs);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool removeDevice(Position_Ex position, Branch_Ex _Branch, DateTime timestamp, string Environment, bool fromServer)
        {
            try
            {
                // The ID is read before it is nulled. If _DeviceID is a null Guid?, ToString gives
                // "", so the empty check below skips the sync.
                string deviceIDStr = position._DeviceID.ToString();
                position = clearPosition(position);

                position._DeviceID = null;
                position.Update();

                // Unlike addDevice, the timestamp here is required, so the branch is always
                // updated.
                updateSpChangeTimestamp(_Branch, timestamp);

                if (!fromServer)
                {
                    if (!String.IsNullOrEmpty(deviceIDStr))
                    {
                        List<string> deviceIDs = new List<string>();
                        deviceIDs.Add(deviceIDStr);

                        forceSyncTabletsForTvAdvisorFromClient(Environment, _Branch._CompanyID.ToString(), deviceIDs);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static Position_Ex createPairedPosition(Branch_Ex branch, Position_Ex myMainPosition, DateTime? timestamp, SqlServerFactory sf)
        {
            try
            {
                // The new row copies spot, branch, country and code from the main position and is
                // marked _IsPaired. Its own _PairPositionID stays null, so the link runs only from
                // the main to this row.
                Position_Ex pos = new Position_Ex();
                pos._ID = Guid.NewGuid();
                pos._SpotID = myMainPosition._SpotID;
                pos._BranchID = myMainPosition._BranchID;
                pos._CountryID = myMainPosition._CountryID;
                pos._Code = myMainPosition._Code;
                pos._PosChanged = true;
                pos._Mode = 0;
                pos._ServerTimestamp = null;
                pos._LastChangeTimestamp = 1;
                pos._LastSyncedTimestamp = 0;
                pos._AppUpdated = false;
                pos._SignalType = null;
                pos._SignalStrength = null;
                pos._PairPositionID = null;
                pos._IsPaired = true;
                pos._CecStatus = null;

                pos.SqlFactory = sf;
                pos.Insert();

                // The main position is updated only after the paired row has been inserted. Its
                // link therefore never points at a row that failed to insert.
                myMainPosition._PairPositionID = pos._ID;
                myMainPosition.Update();

                if (timestamp.HasValue)
                    updateSpChangeTimestamp(branch, timestamp.Value);

                return pos;
            }
            catch
            {
                return null;
            }
        }

        public static bool addPairedDevice(Position_Ex position, Position_Ex myMainPosition, Guid deviceID, Branch_Ex _Branch, DateTime? timestamp, string Environment, bool fromServer)
        {
            try
            {
                // Every step runs in addPairedDeviceCode, which lets exceptions propagate; this
                // wrapper turns them into false.
                addPairedDeviceCode(position, myMainPosition, deviceID, _Branch, timestamp,  Environment,  fromServer);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void addPairedDeviceCode(Position_Ex position, Position_Ex myMainPosition, Guid deviceID, Branch_Ex _Branch, DateTime? timestamp, string Environment, bool fromServer)
        {
            var services = new MyServices.MyServices();
            position = clearPosition(position);

            position._DeviceID = deviceID;
            // The first Update saves the cleared fields with _LastChangeTimestamp = 1. The second
            // overwrites that value with the current time.
            position.Update();

            // One reading of the clock is shared by the paired position, the main position and
            // both overlay updates, so all of them carry the same millisecond value.
            long timeInMillis = TimeHelper.TimeInMillis;

            position._LastChangeTimestamp = timeInMillis;
            position.Update();

            // _DeviceID was just set from a non-nullable Guid, so in practice this test depends on
            // _BranchID.
            if (position._BranchID.HasValue && position._DeviceID.HasValue)
            {
                services.UpdateOverlayTimestampByStoreDevice(position._BranchID.ToString(), position._DeviceID.ToString(), timeInMillis, Environment);
            }

            // The main position is optional. When it is null, only the paired position and the
            // branch are touched.
            if (myMainPosition != null)
            {
                myMainPosition._LastChangeTimestamp = timeInMillis;
                myMainPosition.Update();

                if(myMainPosition._BranchID.HasValue && myMainPosition._DeviceID.HasValue)
                {
                    services.UpdateOverlayTimestampByStoreDevice(myMainPosition._BranchID.ToString(), myMainPosition._DeviceID.ToString(), timeInMillis, Environment);
                }
            }

            if (timestamp.HasValue)
                updateSpChangeTimestamp(_Branch, timestamp.Value);

            if (!fromServer)
            {
                List<string> deviceIDs = new List<string>();
                deviceIDs.Add(deviceID.ToString());

                forceSyncTabletsForTvAdvisorFromClient(Environment, _Branch._CompanyID.ToString(), deviceIDs);
            }
        }

        public static bool removePairedDevice(Position_Ex position, Position_Ex myMainPosition, Branch_Ex _Branch, DateTime timestamp, string Environment, bool fromServer)
        {
            try
            {
                // Gives "" when no device is set, which suppresses the forced sync below.
                string deviceIDStr = position._DeviceID.ToString();
                position = clearPosition(position);
                position._DeviceID = null;
                position.Update();

                // The paired position keeps the value 1 from clearPosition. Only the main position
                // gets the current time and, if it has a branch and a device, an overlay timestamp
                // update.
                if (myMainPosition != null)
                {
                    long timeInMillis = TimeHelper.TimeInMillis;
                    myMainPosition._LastChangeTimestamp = timeInMillis;
                    myMainPosition.Update();

                    if (myMainPosition._BranchID.HasValue && myMainPosition._DeviceID.HasValue)
                    {
                        var services = new MyServices.MyServices();
                        services.UpdateOverlayTimestampByStoreDevice(myMainPosition._BranchID.Value.ToString(), myMainPosition._DeviceID.Value.ToString(), timeInMillis, Environment);
                    }
                }

                updateSpChangeTimestamp(_Branch, timestamp);

                if (!fromServer)
                {
                    if (!String.IsNullOrEmpty(deviceIDStr))
                    {
                        List<string> deviceIDs = new List<string>();
                        deviceIDs.Add(deviceIDStr);

                        forceSyncTabletsForTvAdvisorFromClient(Environment, _Branch._CompanyID.ToString(), deviceIDs);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves immediately. Any failure propagates to the calling method's catch.
        /// </summary>
        public static void updateSpChangeTimestamp(Branch_Ex _Branch, DateTime timestamp)
        {
            _Branch._SpChangeTimestamp = timestamp;
            _Branch.Update();
        }

        /// <summary>
        /// Only telemetry and sync fields are reset, in memory and without saving. Device, branch,
        /// spot, code and pairing fields are left as they are.
        /// </summary>
        public static Position_Ex clearPosition(Position_Ex position)
        {
            position._ComID = null;
            position._Imei = null;
            position._BatteryLevel = null;
            position._BatteryState = null;
            position._Mode = 0;
            position._ServerTimestamp = null;
            position._BatteryTemp = null;
            position._UpTime = null;
            position._Longitude = null;
            position._Latitude = null;
            position._LastSyncedTimestamp = 0;
            position._LastChangeTimestamp = 1;
            position._AppUpdated = false;
            position._SignalType = null;
            position._SignalStrength = null;
            position._CecStatus = null;

            return position;
        }

        /// <summary>
        /// Copies exactly the set of fields that clearPosition resets, from oldPos onto pos, in
        /// memory only. The caller must call Update to save.
        /// </summary>
        public static void copyDataOfPosition(Position_Ex pos, Position_Ex oldPos)
        {
            pos._ComID = oldPos._ComID;
            pos._Imei = oldPos._Imei;
            pos._BatteryLevel = oldPos._BatteryLevel;
            pos._BatteryState = oldPos._BatteryState;
            pos._Mode = oldPos._Mode;
            pos._ServerTimestamp = oldPos._ServerTimestamp;
            pos._BatteryTemp = oldPos._BatteryTemp;
            pos._UpTime = oldPos._UpTime;
            pos._Latitude = oldPos._Latitude;
            pos._Longitude = oldPos._Longitude;
            pos._LastSyncedTimestamp = oldPos._LastSyncedTimestamp;
            pos._LastChangeTimestamp = oldPos._LastChangeTimestamp;
            pos._AppUpdated = oldPos._AppUpdated;
            pos._SignalStrength = oldPos._SignalStrength;
            pos._SignalType = oldPos._SignalType;
            pos._CecStatus = oldPos._CecStatus;
        }

        /// <summary>
        /// A new services instance is created per call, and the device list is passed as an array.
        /// </summary>
        public static void forceSyncTabletsForTvAdvisorFromClient(string Environment, string companyId, List<string> deviceIds)
        {
            var services = new MyServices.MyServices();
            services.ForceSyncForAndroidIfDeviceIsTvAdvisorDadAsync(Environment, deviceIds.ToArray(), companyId);
        }

    }
}

/*
 * Builds and stores audit records for bundle operations on store plans and on where content or
 * campaigns are placed. Each public method resolves the caller's selected IDs against the
 * workspace's loaded collections (_Devices, _Branches, _Spots, _AllContents, _AllCampaigns,
 * _VideoWalls) and wraps each match as a BoObject inside numbered BoSteps of a BoLog. It then
 * serializes that log to JSON with JavaScriptSerializer and inserts a BundleOperationsLog_Ex row
 * whose task state starts as Running. The campaign and removal where-logs share WhereSteps for
 * their store and target steps and InsertBoLog for the row, while the other methods repeat the
 * same sequence inline. The log ID comes from the caller, and the inserted record is returned.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PersistentLib;
using BririLor.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Script.Serialization;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
	{
        /// <summary>
        /// Records a device swap as three steps: the device being replaced, the stores, then the
        /// new device. Every ID must match a loaded item, because FirstOrDefault yields null for an
        /// unknown ID and the property access that follows throws, so nothing is inserted.
        /// </summary>
        public BundleOperationsLog_Ex LogStorePlanReplace(Guid ID, string UserID, string CountryID, string OldDeviceID, string NewDeviceID, List<string> StoresIDs)
        {
            var bol = new BoLog();

            #region BoStep1
            var bos1 = new BoStep(1, "Selected Device to Replace", "");
            // The lookup compares text with _ID.ToString(), so the caller's string must match that
            // form exactly, including letter case.
            var device1 = _Devices.FirstOrDefault(i => i._ID.ToString() == OldDeviceID);
            // The first argument is the runtime class name of the matched item, so a subclass
            // instance is logged under its own class name.
            var boo1 = new BoObject(device1.GetType().Name, OldDeviceID, device1._Name, device1._Code);
            bos1._BoObjects.Add(boo1);
            bol._BoSteps.Add(bos1);
            #endregion

            #region BoStep2
            var bos2 = new BoStep(2, "Selected Store(s)", "");
            // An empty list still adds step 2, with no objects in it; a null list throws at the
            // foreach.
            foreach (var storeID in StoresIDs)
            {
                var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                bos2._BoObjects.Add(boo);
            }
            bol._BoSteps.Add(bos2);
            #endregion

            #region BoStep3
            var bos3 = new BoStep(3, "Selected Device to Insert", "");
            var device3 = _Devices.FirstOrDefault(i => i._ID.ToString() == NewDeviceID);
            var boo3 = new BoObject(device3.GetType().Name, NewDeviceID, device3._Name, device3._Code);
            bos3._BoObjects.Add(boo3);
            bol._BoSteps.Add(bos3);
            #endregion

            // Serialization runs only after every step has been added, so the JSON holds the
            // complete log, with the steps in the order they were added.
            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(bol);

            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            // new Guid throws on text that is not a GUID. Because this runs before Insert, a bad
            // user or country ID means no row is written.
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            // The _Type text tells this operation apart from the others in the StorePlan group.
            boLog._Type = "StorePlan Replace";
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.StorePlan;
            // UTC is used, so the timestamp does not depend on the server's time zone.
            boLog._Timestamp = DateTime.UtcNow;
            boLog._Json = json;
            // The record starts as Running, stored as the enum member's name rather than its
            // number.
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            // Insert is the last call, and the same instance is then handed back to the caller.
            boLog.Insert();

            return boLog;
        }
        /// <summary>
        /// Logs an insert at the end of a spot in four steps: the device, the spot, the stores,
        /// then a step-4 option text. _Type is the same StorePlan Insert used by the create and
        /// replace variants, so step 4 is the only place the three differ.
        /// </summary>
        public BundleOperationsLog_Ex LogStorePlanInsertEnd(Guid ID, string UserID, string CountryID, string DeviceID, List<string> StoreIDs, string SpotID, bool insertMainPositionSelected)
        {
            var bol = new BoLog();

            #region BoStep1
            var bos1 = new BoStep(1, "Selected Device to Insert", "");
            var device1 = _Devices.FirstOrDefault(i => i._ID.ToString() == DeviceID);
            var boo1 = new BoObject(device1.GetType().Name, DeviceID, device1._Name, device1._Code);
            bos1._BoObjects.Add(boo1);
            bol._BoSteps.Add(bos1);
            #endregion

            #region BoStep2
            var bos2 = new BoStep(2, "Selected Spot", "");
            var spot = _Spots.FirstOrDefault(i => i._ID.ToString() == SpotID);
            var boSpot = new BoObject(spot.GetType().Name, SpotID, spot._Name, null);
            bos2._BoObjects.Add(boSpot);
            bol._BoSteps.Add(bos2);
            #endregion

            #region BoStep3
            var bos3 = new BoStep(3, "Selected Store(s)", "");
            foreach (var storeID in StoreIDs)
            {
                var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                bos3._BoObjects.Add(boo);
            }
            bol._BoSteps.Add(bos3);
            #endregion

            #region BoStep4
            // Example: with insertMainPositionSelected true the text is "Create End - Main
            // Position"; with false it is "Create End - Paired Position".
            var mainOrPaired = "Create End";
            if (insertMainPositionSelected) mainOrPaired += " - Main Position";
            else mainOrPaired += " - Paired Position";

            var bos4 = new BoStep(4, "Position Option", "");
            // This object refers to no stored item, so its ID is empty and the option text goes in
            // the name slot.
            var boo4 = new BoObject("Position Option", "", mainOrPaired, null);
            bos4._BoObjects.Add(boo4);
            bol._BoSteps.Add(bos4);
            #endregion

            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(bol);

            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            boLog._Type = "StorePlan Insert";
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.StorePlan;
            boLog._Timestamp = DateTime.UtcNow;
            boLog._Json = json;
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            boLog.Insert();

            return boLog;
        }
        /// <summary>
        /// Uses the same four steps as LogStorePlanInsertEnd, except that the option text names the
        /// position being created.
        /// </summary>
        public BundleOperationsLog_Ex LogStorePlanInsertCreate(Guid ID, string UserID, string CountryID, string DeviceID, List<string> StoreIDs, string SpotID, string PositionNo, bool insertMainPositionSelected)
        {
            var bol = new BoLog();

            #region BoStep1
            var bos1 = new BoStep(1, "Selected Device to Insert", "");
            var device1 = _Devices.FirstOrDefault(i => i._ID.ToString() == DeviceID);
            var boo1 = new BoObject(device1.GetType().Name, DeviceID, device1._Name, device1._Code);
            bos1._BoObjects.Add(boo1);
            bol._BoSteps.Add(bos1);
            #endregion

            #region BoStep2
            var bos2 = new BoStep(2, "Selected Spot", "");
            var spot = _Spots.FirstOrDefault(i => i._ID.ToString() == SpotID);
            var boSpot = new BoObject(spot.GetType().Name, SpotID, spot._Name, null);
            bos2._BoObjects.Add(boSpot);
            bol._BoSteps.Add(bos2);
            #endregion

            #region BoStep3
            var bos3 = new BoStep(3, "Selected Store(s)", "");
            foreach (var storeID in StoreIDs)
            {
                var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                bos3._BoObjects.Add(boo);
            }
            bol._BoSteps.Add(bos3);
            #endregion

            #region BoStep4
            // PositionNo is joined as given. With "3" and the paired flag off, the text is "Create
            // Position (3) - Paired Position"; a null PositionNo yields "Create Position ()".
            var mainOrPaired = "Create Position (" + PositionNo + ")";
            if (insertMainPositionSelected) mainOrPaired += " - Main Position";
            else mainOrPaired += " - Paired Position";

            var bos4 = new BoStep(4, "Position Option", "");
            var boo4 = new BoObject("Position Option", "", mainOrPaired, null);
            bos4._BoObjects.Add(boo4);
            bol._BoSteps.Add(bos4);
            #endregion

            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(bol);

            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            boLog._Type = "StorePlan Insert";
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.StorePlan;
            boLog._Timestamp = DateTime.UtcNow;
            boLog._Json = json;
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            boLog.Insert();

            return boLog;
        }
        /// <summary>
        /// Same as LogStorePlanInsertCreate, except that the option text starts with Replace
        /// Position, for example "Replace Position (5) - Main Position". _Type stays StorePlan
        /// Insert.
        /// </summary>
        public BundleOperationsLog_Ex LogStorePlanInsertReplace(Guid ID, string UserID, string CountryID, string DeviceID, List<string> StoreIDs, string SpotID, string PositionNo, bool insertMainPositionSelected)
        {
            var bol = new BoLog();

            #region BoStep1
            var bos1 = new BoStep(1, "Selected Device to Insert", "");
            var device1 = _Devices.FirstOrDefault(i => i._ID.ToString() == DeviceID);
            var boo1 = new BoObject(device1.GetType().Name, DeviceID, device1._Name, device1._Code);
            bos1._BoObjects.Add(boo1);
            bol._BoSteps.Add(bos1);
            #endregion

            #region BoStep2
            var bos2 = new BoStep(2, "Selected Spot", "");
            var spot = _Spots.FirstOrDefault(i => i._ID.ToString() == SpotID);
            var boSpot = new BoObject(spot.GetType().Name, SpotID, spot._Name, null);
            bos2._BoObjects.Add(boSpot);
            bol._BoSteps.Add(bos2);
            #endregion

            #region BoStep3
            var bos3 = new BoStep(3, "Selected Store(s)", "");
            foreach (var storeID in StoreIDs)
            {
                var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                bos3._BoObjects.Add(boo);
            }
            bol._BoSteps.Add(bos3);
            #endregion

            #region BoStep4
            var mainOrPaired = "Replace Position (" + PositionNo + ")";
            if (insertMainPositionSelected) mainOrPaired += " - Main Position";
            else mainOrPaired += " - Paired Position";

            var bos4 = new BoStep(4, "Position Option", "");
            var boo4 = new BoObject("Position Option", "", mainOrPaired, null);
            bos4._BoObjects.Add(boo4);
            bol._BoSteps.Add(bos4);
            #endregion

            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(bol);

            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            boLog._Type = "StorePlan Insert";
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.StorePlan;
            boLog._Timestamp = DateTime.UtcNow;
            boLog._Json = json;
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            boLog.Insert();

            return boLog;
        }

        /// <summary>
        /// Logs a removal in two steps: all selected devices, each with its code, then the stores.
        /// The record is written with _Type StorePlan Remove.
        /// </summary>
        public BundleOperationsLog_Ex LogStorePlanRemove(Guid ID, string UserID, string CountryID, List<string> DevicesIDs, List<string> StoresIDs)
        {
            var bol = new BoLog();

            #region BoStep1
            var bos1 = new BoStep(1, "Selected Device(s)", "");

            // Every device ID must resolve; one unknown ID throws, and no record is written.
            foreach (var deviceID in DevicesIDs)
            {
                var device1 = _Devices.FirstOrDefault(i => i._ID.ToString() == deviceID);
                var boo1 = new BoObject(device1.GetType().Name, deviceID, device1._Name, device1._Code);
                bos1._BoObjects.Add(boo1);
            }
            bol._BoSteps.Add(bos1);
            #endregion

            #region BoStep2
            var bos2 = new BoStep(2, "Selected Store(s)", "");
            foreach (var storeID in StoresIDs)
            {
                var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                bos2._BoObjects.Add(boo);
            }
            bol._BoSteps.Add(bos2);
            #endregion

            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(bol);

            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            boLog._Type = "StorePlan Remove";
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.StorePlan;
            boLog._Timestamp = DateTime.UtcNow;
            boLog._Json = json;
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            boLog.Insert();

            return boLog;
        }
        
        /// <summary>
        /// Logs a spot's position layout being applied to stores. The steps are the spot, then one
        /// or two objects per position taken from bos, then the stores. _Type is Replace Spot, but
        /// _TypeGroup stays StorePlan.
        /// </summary>
        public BundleOperationsLog_Ex LogStorePlanReplaceSpot(Guid ID, string UserID, string CountryID, string SpotID, List<string> StoresIDs, BundleOperationsPositions bos)
        {
            var bol = new BoLog();

            #region BoStep1
            var bos1 = new BoStep(1, "Selected Spot", "");
            var spot = _Spots.FirstOrDefault(i => i._ID.ToString() == SpotID);
            var boSpot = new BoObject(spot.GetType().Name, SpotID, spot._Name, null);
            bos1._BoObjects.Add(boSpot);
            bol._BoSteps.Add(bos1);
            #endregion

            #region BoStep2
            // This instance is used only for its Position_Ex type name on the position objects;
            // none of its fields are read.
            var p = new Position_Ex();
            var bos2 = new BoStep(2, "Spot Positions", "");
            foreach (var bop in bos._Positions)
            {
                string deviceName_0 = "";
                // A blank or missing device ID leaves the name empty, giving "Device: " instead of
                // a failure. A non-blank ID that matches no device throws.
                if (bop._DeviceID != null && bop._DeviceID.Trim() != "")
                {
                    var device1 = _Devices.FirstOrDefault(i => i._ID.ToString() == bop._DeviceID);
                    deviceName_0 = device1._Name;
                }
                // Each position object gets a fresh random GUID as its ID, so these IDs match no
                // stored item and change on every call, and the position number goes in the code
                // slot. Example: position 2 with main device A and paired device B yields "Device:
                // A" and "Paired: B", both with code "2"; a position with neither device yields
                // only "Device: ".
                var boo = new BoObject(p.GetType().Name, Guid.NewGuid().ToString(), "Device: " + deviceName_0, bop._No.ToString());
                bos2._BoObjects.Add(boo);

                // The paired check skips a null, empty or whitespace-only ID, as the main check
                // does.
                if (!string.IsNullOrWhiteSpace(bop._PairedDeviceID))
                {
                    // There is no empty-name fallback here, so any paired ID that reaches this
                    // lookup must match a loaded device.
                    var device2 = _Devices.FirstOrDefault(i => i._ID.ToString() == bop._PairedDeviceID);
                    var deviceName = device2._Name;
                    var boo3 = new BoObject(p.GetType().Name, Guid.NewGuid().ToString(), "Paired: " + deviceName, bop._No.ToString());
                    bos2._BoObjects.Add(boo3);
                }
            }
            bol._BoSteps.Add(bos2);
            #endregion

            #region BoStep3
            var bos3 = new BoStep(3, "Selected Store(s)", "");
            foreach (var storeID in StoresIDs)
            {
                var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                bos3._BoObjects.Add(boo);
            }
            bol._BoSteps.Add(bos3);
            #endregion

            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(bol);

            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            boLog._Type = "Replace Spot";
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.StorePlan; 
            boLog._Timestamp = DateTime.UtcNow;
            boLog._Json = json;
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            boLog.Insert();

            return boLog;
        }

        /// <summary>
        /// Logs where one content item is being added. Step 1 is the content. When SpotIDs is
        /// present, steps 2 and 3 are spots then stores, and selection is ignored. Otherwise
        /// selection true puts stores first and false puts the targets first; the targets are video
        /// walls when VideoSyncIDs is non-null and devices when it is null. StoreIDs must be
        /// non-null in every branch.
        /// </summary>
        public BundleOperationsLog_Ex LogAddContentWhere(Guid ID, string UserID, bool selection, string CountryID, string ContentID, List<string> StoreIDs, List<string> DeviceIDs, List<string> VideoSyncIDs, List<string> SpotIDs, int spotPositionsSelection)
        {
            var bol = new BoLog();

            #region BoStep1
            var bos1 = new BoStep(1, "Selected Content", "");
            var content = _AllContents.FirstOrDefault(i => i._ID.ToString() == ContentID);
            // The code slot for the content is always the text "0".
            var boo1 = new BoObject(content.GetType().Name, ContentID, content._Name, 0.ToString());
            bos1._BoObjects.Add(boo1);
            bol._BoSteps.Add(bos1);
            #endregion

            BoStep bos2;
            BoStep bos3;
            if (SpotIDs != null)
            {
                var bos2Title = "Selected Spot(s)";
                // Example: a spotPositionsSelection of 1 gives "Selected Spot(s) Main Positions";
                // a value outside 0 to 2 leaves the title bare.
                if (spotPositionsSelection == 0) bos2Title += " All Positions";
                else if (spotPositionsSelection == 1) bos2Title += " Main Positions";
                else if (spotPositionsSelection == 2) bos2Title += " Paired Positions";
                #region BoStep2
                bos2 = new BoStep(2, bos2Title, "");
                foreach (var spotID in SpotIDs)
                {
                    var spot = _Spots.FirstOrDefault(i => i._ID.ToString() == spotID);
                    // Spots carry an empty string as their code where stores carry null, so the
                    // JSON shows "" for spots and null for stores.
                    var boo2 = new BoObject(spot.GetType().Name, spotID, spot._Name, "");
                    bos2._BoObjects.Add(boo2);
                }
                bol._BoSteps.Add(bos2);
                #endregion

                #region BoStep3
                // In the spot branch, stores always come third.
                bos3 = new BoStep(3, "Selected Store(s)", "");
                foreach (var storeID in StoreIDs)
                {
                    var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                    var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                    bos3._BoObjects.Add(boo);
                }
                bol._BoSteps.Add(bos3);
                #endregion
            }
            else {
                // The selection flag decides only which comes first: the stores step or the target
                // step.
                if (selection)
                {
                    #region BoStep2
                    bos2 = new BoStep(2, "Selected Store(s)", "");
                    foreach (var storeID in StoreIDs)
                    {
                        var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                        var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                        bos2._BoObjects.Add(boo);
                    }
                    bol._BoSteps.Add(bos2);
                    #endregion

                    #region BoStep3
                    // A non-null VideoSyncIDs takes precedence, and DeviceIDs is then not read.
                    // Even an empty VideoSyncIDs list wins, producing an empty video-sync step.
                    if (VideoSyncIDs == null)
                    {
                        bos3 = new BoStep(3, "Selected Device(s)", "");
                        foreach (var deviceID in DeviceIDs)
                        {
                            var device = _Devices.FirstOrDefault(i => i._ID.ToString() == deviceID);
                            var boo = new BoObject(device.GetType().Name, deviceID, device._Name, null);
                            bos3._BoObjects.Add(boo);
                        }
                        bol._BoSteps.Add(bos3);
                    }
                    else
                    {
                        bos3 = new BoStep(3, "Selected Video Sync(s)", "");
                        foreach (var vsID in VideoSyncIDs)
                        {
                            // Video wall IDs are integers. Each string is parsed with int.Parse,
                            // which throws on non-numeric text, and the parse runs again for each
                            // wall compared.
                            var vs = _VideoWalls.FirstOrDefault(i => i._ID == int.Parse(vsID));
                            var boo = new BoObject(vs.GetType().Name, vsID, vs._Name, null);
                            bos3._BoObjects.Add(boo);
                        }
                        bol._BoSteps.Add(bos3);
                    }
                    #endregion
                }
                else
                {
                    #region BoStep2                
                    if (VideoSyncIDs == null)
                    {
                        // With selection false, the targets become step 2 and the stores follow as
                        // step 3.
                        bos2 = new BoStep(2, "Selected Device(s)", "");
                        foreach (var deviceID in DeviceIDs)
                        {
                            var device = _Devices.FirstOrDefault(i => i._ID.ToString() == deviceID);
                            var boo = new BoObject(device.GetType().Name, deviceID, device._Name, null);
                            bos2._BoObjects.Add(boo);
                        }
                        bol._BoSteps.Add(bos2);
                    }
                    else
                    {
                        bos2 = new BoStep(2, "Selected Video Sync(s)", "");
                        foreach (var vsID in VideoSyncIDs)
                        {
                            var vs = _VideoWalls.FirstOrDefault(i => i._ID == int.Parse(vsID));
                            var boo = new BoObject(vs.GetType().Name, vsID, vs._Name, null);
                            bos2._BoObjects.Add(boo);
                        }
                        bol._BoSteps.Add(bos2);
                    }
                    #endregion

                    #region BoStep3
                    bos3 = new BoStep(3, "Selected Store(s)", "");
                    foreach (var storeID in StoreIDs)
                    {
                        var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                        var boo = new BoObject(store.GetType().Name, storeID, store._Name, null);
                        bos3._BoObjects.Add(boo);
                    }
                    bol._BoSteps.Add(bos3);
                    #endregion
                }
            }

            // The record built below carries the same values InsertBoLog produces for the type
            // Where Add.
            var serializer = new JavaScriptSerializer();
            string json = serializer.Serialize(bol);

            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            boLog._Type = "Where Add";
            // Where logs use the Where group, unlike the store-plan methods above.
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.Where;
            boLog._Timestamp = DateTime.UtcNow;
            boLog._Json = json;
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            boLog.Insert();

            return boLog;
        }
    

        /// <summary>
        /// Logs where campaigns are added: the campaigns, then the same store, device, video-sync or spot steps as
        /// LogAddContentWhere, under _TypeGroup 1.
        /// </summary>
        public BundleOperationsLog_Ex LogAddCampaignsWhere(Guid ID, string UserID, bool selection, string CountryID, List<string> CampaignIDs, List<string> StoreIDs, List<string> DeviceIDs, List<string> VideoSyncIDs, List<string> SpotIDs, int spotPositionsSelection)
        {
            var bol = new BoLog();
            // Step 1 lists every campaign, each with code "0". An empty CampaignIDs gives an empty
            // step 1, and a null list throws.
            var bos1 = new BoStep(1, "Selected Campaign(s)", "");
            foreach (var campaignID in CampaignIDs)
            {
                var campaign = _AllCampaigns.FirstOrDefault(i => i._ID.ToString() == campaignID);
                bos1._BoObjects.Add(new BoObject(campaign.GetType().Name, campaignID, campaign._Name, 0.ToString()));
            }
            bol._BoSteps.Add(bos1);
            // WhereSteps returns exactly two steps, already numbered 2 and 3, so they follow step
            // 1.
            bol._BoSteps.AddRange(WhereSteps(selection, StoreIDs, DeviceIDs, VideoSyncIDs, SpotIDs, spotPositionsSelection));
            // InsertBoLog always writes the Where group, which fits both where-add and
            // where-remove logs.
            return InsertBoLog(ID, UserID, CountryID, "Where Add", bol);
        }

        /// <summary>
        /// Logs where a content or a campaign is removed: the content or campaign, then the same store, device,
        /// video-sync or spot steps as the where-add logs, under _TypeGroup 1.
        /// </summary>
        public BundleOperationsLog_Ex LogRemoveContentCampaignWhere(Guid ID, string UserID, bool selection, string CountryID, string ContentOrCampaignID, bool isContent, List<string> StoreIDs, List<string> DeviceIDs, List<string> VideoSyncIDs, List<string> SpotIDs, int spotPositionsSelection)
        {
            var bol = new BoLog();
            var bos1 = new BoStep(1, isContent ? "Selected Content" : "Selected Campaign", "");
            // The flag picks which collection is searched. An ID that exists only in the other
            // collection yields null and throws on the next line.
            var item = (isContent ? _AllContents : _AllCampaigns).FirstOrDefault(i => i._ID.ToString() == ContentOrCampaignID);
            // The runtime type name stored here is what shows in the JSON whether a content item
            // or a campaign was removed.
            bos1._BoObjects.Add(new BoObject(item.GetType().Name, ContentOrCampaignID, item._Name, 0.ToString()));
            bol._BoSteps.Add(bos1);
            bol._BoSteps.AddRange(WhereSteps(selection, StoreIDs, DeviceIDs, VideoSyncIDs, SpotIDs, spotPositionsSelection));
            return InsertBoLog(ID, UserID, CountryID, "Where Remove", bol);
        }

        /// <summary>
        /// Steps 2 and 3 of a where log, laid out as in LogAddContentWhere.
        /// </summary>
        private List<BoStep> WhereSteps(bool selection, List<string> StoreIDs, List<string> DeviceIDs, List<string> VideoSyncIDs, List<string> SpotIDs, int spotPositionsSelection)
        {
            // Both candidate steps are built with number 0 and renumbered once their order is
            // known.
            var steps = new List<BoStep>();
            // The stores step is always built, and built first, so an unknown store ID throws
            // before any target is looked up.
            BoStep stores = new BoStep(0, "Selected Store(s)", "");
            foreach (var storeID in StoreIDs)
            {
                var store = _Branches.FirstOrDefault(i => i._ID.ToString() == storeID);
                stores._BoObjects.Add(new BoObject(store.GetType().Name, storeID, store._Name, null));
            }
            BoStep targets;
            if (SpotIDs != null)
            {
                var title = "Selected Spot(s)";
                if (spotPositionsSelection == 0) title += " All Positions";
                else if (spotPositionsSelection == 1) title += " Main Positions";
                else if (spotPositionsSelection == 2) title += " Paired Positions";
                targets = new BoStep(0, title, "");
                foreach (var spotID in SpotIDs)
                {
                    var spot = _Spots.FirstOrDefault(i => i._ID.ToString() == spotID);
                    targets._BoObjects.Add(new BoObject(spot.GetType().Name, spotID, spot._Name, ""));
                }
                // Clearing selection puts spots first and stores second whatever the caller
                // passed, matching the spot branch of LogAddContentWhere. The bool is a local
                // copy, so the caller's value is unchanged.
                selection = false;
            }
            else if (VideoSyncIDs == null)
            {
                targets = new BoStep(0, "Selected Device(s)", "");
                foreach (var deviceID in DeviceIDs)
                {
                    var device = _Devices.FirstOrDefault(i => i._ID.ToString() == deviceID);
                    targets._BoObjects.Add(new BoObject(device.GetType().Name, deviceID, device._Name, null));
                }
            }
            else
            {
                targets = new BoStep(0, "Selected Video Sync(s)", "");
                foreach (var vsID in VideoSyncIDs)
                {
                    // Each ID is parsed with int.Parse for every wall compared; non-numeric text
                    // throws.
                    var vs = _VideoWalls.FirstOrDefault(i => i._ID == int.Parse(vsID));
                    targets._BoObjects.Add(new BoObject(vs.GetType().Name, vsID, vs._Name, null));
                }
            }
            // Example: selection true with devices gives [stores, devices]; selection false, or
            // any spot case, gives [targets, stores].
            steps.Add(selection ? stores : targets);
            steps.Add(selection ? targets : stores);
            // Numbering after ordering makes the first step 2 and the second 3, whichever kind
            // each one is.
            steps[0]._No = 2;
            steps[1]._No = 3;
            return steps;
        }

        /// <summary>
        /// Writes the where-group record for the campaign and removal loggers. It sets the caller's
        /// ID, the parsed user and country GUIDs, the given type text, the current UTC time, the
        /// JSON of bol and a Running task state, then calls Insert. A malformed user or country ID
        /// throws before Insert, so no row is written.
        /// </summary>
        private BundleOperationsLog_Ex InsertBoLog(Guid ID, string UserID, string CountryID, string type, BoLog bol)
        {
            var boLog = new BundleOperationsLog_Ex();
            boLog._ID = ID;
            boLog._UserID = new Guid(UserID);
            boLog._CountryID = new Guid(CountryID);
            boLog._Type = type;
            boLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.Where;
            boLog._Timestamp = DateTime.UtcNow;
            // Serializing here, after the caller has added every step, means the stored JSON holds
            // the complete log.
            boLog._Json = new JavaScriptSerializer().Serialize(bol);
            boLog._TaskState = PmHelper.TaskState.Running.ToString();
            boLog.SqlFactory = _SqlFactory;
            boLog.Insert();
            return boLog;
        }
    }
}

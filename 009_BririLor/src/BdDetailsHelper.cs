/*
 * Propagates a change timestamp after a device's details change. It stamps the overlays linked to
 * the device's video-wall and campaign content and marks the device's position as changed, then
 * does the same for a paired video-wall position. It then walks the app packets assigned to the
 * device and stamps the positions of the devices that show their campaigns, reached through
 * device-campaign links or through video-wall tiles in the same branch. Finally it finds the
 * device's parent group devices and stamps their positions when they carry matching app content.
 * Queries are built as strings, quoted by SqlEscape, and run through the supplied
 * SqlServerFactory.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BririLor
{
    public static class BdDetailsHelper
    {
        /// <summary>
        /// BranchID and DeviceID must be GUID strings. If one is not, new Guid throws a
        /// FormatException, but only after the first two overlay updates have already run. The same
        /// TimeInMillis is written everywhere except in the final parent-device update.
        /// </summary>
        public static void UpdateTiemstampsFromBdDetails(string BranchID, string DeviceID, long TimeInMillis, SqlServerFactory sf)
        {
            // The two overlay queries differ only in how they reach the campaign: through
            // video-wall tiles, or through devicecampaign rows.
            string updateCampaingQuery  = getOverlayUpdateTimestampFromBdDetailsForVideoWallSync(TimeInMillis, BranchID, DeviceID);           
            sf.ExecuteNonQuery(updateCampaingQuery);

            string updatecontentQuery = getOverlayUpdateTimestampFromBdDetailsForContent(TimeInMillis, BranchID, DeviceID);           
            sf.ExecuteNonQuery(updatecontentQuery);


            Position_Ex.UpdateLastChangeTimestamp(sf, TimeInMillis, new Guid(BranchID), new Guid(DeviceID));


            //videowall pair
            Position_Ex tpos = Position_Ex.FindByBranchDevice(sf, new Guid(BranchID), new Guid(DeviceID));
            // Only a position whose nullable _IsPaired is true has a partner. The partner is
            // looked up by this position's ID within the same branch and is skipped if it has no
            // device.
            if (tpos != null && tpos._IsPaired != null && tpos._IsPaired.Value)
            {
                Position_Ex tpairedpos = Position_Ex.FindByBranchPaired(sf, new Guid(BranchID), tpos._ID.Value);
                if (tpairedpos != null && tpairedpos._DeviceID != null)
                {
                    // The partner's branch and device are turned back into strings so the same
                    // query builders can be reused.
                    string pairedupdateCampaingQuery = getOverlayUpdateTimestampFromBdDetailsForVideoWallSync(TimeInMillis, tpairedpos._BranchID.ToString(), tpairedpos._DeviceID.ToString());
                    sf.ExecuteNonQuery(pairedupdateCampaingQuery);

                    string pairedupdatecontentQuery = getOverlayUpdateTimestampFromBdDetailsForContent(TimeInMillis, tpairedpos._BranchID.ToString(), tpairedpos._DeviceID.ToString());
                    sf.ExecuteNonQuery(pairedupdatecontentQuery);

                    Position_Ex.UpdateLastChangeTimestamp(sf, TimeInMillis, tpairedpos._BranchID.Value, tpairedpos._DeviceID.Value);
                }

            }
            //videowall pair


            List<PmAppPacketDevice_Ex> pktdevices = PmAppPacketDevice_Ex.FindByDevice(sf, new Guid(DeviceID)); 
            // Each packet assigned to the device lists content IDs. Each ID that resolves to a
            // campaign decides which devices get their position stamped.
            if (pktdevices != null && pktdevices.Count > 0)
            {
                foreach (PmAppPacketDevice_Ex pktdev in pktdevices)
                {
                    List<PmAppCnt_Ex> pktitems = PmAppCnt_Ex.FindByAppPacket(sf, pktdev._PmAppPacketID.Value);
                    foreach (PmAppCnt_Ex pktitem in pktitems)
                    {
                        Campaign_Ex campgn = Campaign_Ex.Find(sf, pktitem._ContentID.Value);
                        if (campgn != null)
                        {
                            // Ordinary campaigns reach devices through DeviceCampaign rows for
                            // this branch. Video-wall campaigns reach them through the tiles of
                            // walls placed in this branch.
                            if (campgn._IsVideoWall.Value == false)
                            {
                                List<DeviceCampaign_Ex> Campdevices = DeviceCampaign_Ex.FindByBranchCampaign(sf, new Guid(BranchID), campgn._ID.Value);
                                foreach (DeviceCampaign_Ex Campdevice in Campdevices)
                                {                                   
                                    Position_Ex.UpdateLastChangeTimestamp(sf, TimeInMillis, new Guid(BranchID), Campdevice._DeviceID.Value);
                                }
                            }
                            else if (campgn._IsVideoWall.Value == true)
                            {
                                List<VideoWallWhere_Ex> wallwheres = VideoWallWhere_Ex.FindByContent(sf, campgn._ID.Value);
                                foreach(VideoWallWhere_Ex wallwhere in wallwheres)
                                {
                                    // Wall placements in other branches are ignored, because the
                                    // stamp is always written under the given BranchID.
                                    if (wallwhere._BranchID == new Guid(BranchID))
                                    {                                       
                                        List<VideoWallTile_Ex> videowalltiles = VideoWallTile_Ex.FindByVideoWall(sf, wallwhere._VideoWallID.Value);
                                        foreach (VideoWallTile_Ex vdowalltile in videowalltiles)
                                        {
                                            // Tiles without an assigned device are skipped.
                                            if(vdowalltile._DeviceID !=null)
                                            {
                                            Position_Ex.UpdateLastChangeTimestamp(sf, TimeInMillis, new Guid(BranchID) , vdowalltile._DeviceID.Value);                             
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }


            // This is a self-join. child is the group row for this device, and the joined row is
            // its parent group, whose DeviceID is returned. Rows without a parent are excluded.
            string mastergroupdeviceQuery = "SELECT TvAdvisorGroup.DeviceID FROM TvAdvisorGroup as child " +
                        "\r\n                        JOIN TvAdvisorGroup ON TvAdvisorGroup.ID=child.ParentID" +
                        "\r\n                        WHERE child.DeviceID='" + SqlEscape(DeviceID) +
                        "' AND child.ParentID IS NOT NULL";
            System.Data.DataSet mastergrps = sf.ExecuteDataSet(mastergroupdeviceQuery);
            List<string> resultset_master_devices = new List<string>();
            if (mastergrps != null && mastergrps.Tables != null && mastergrps.Tables.Count > 0)
            {
                // Duplicates are dropped, so each parent device appears only once in the list.
                foreach (System.Data.DataRow d in mastergrps.Tables[0].Rows)
                    if (!resultset_master_devices.Contains(d[0].ToString()))
                        resultset_master_devices.Add(d[0].ToString());
            }
            if (resultset_master_devices != null && resultset_master_devices.Count > 0)
            {
                string devids = "(";
                foreach (string s in resultset_master_devices)
                {
                    // IndexOf finds the last element correctly only because the list holds no
                    // duplicates. For example, two IDs a and b produce ('a','b').
                    if (resultset_master_devices.IndexOf(s) == resultset_master_devices.Count - 1)
                        devids = devids + "'" + SqlEscape(s) + "')";
                    else
                        devids = devids + "'" + SqlEscape(s) + "',";
                }
                // tm is read from TimeHelper at this moment, not taken from the TimeInMillis
                // argument.
                long tm = TimeHelper.TimeInMillis;
                // Stamps each parent device position that shows video-wall content or has a
                // device-campaign link, where that content belongs to a PmApp with UiID 4. The
                // UNION merges both sets of position IDs.
                string updatemasterdevice = "UPDATE Position SET LastChangeTimestamp=" + tm.ToString() + " WHERE ID IN (SELECT Position.ID FROM Position " +
                            "\r\n                                     JOIN VideoWallTile ON VideoWallTile.DeviceID=Position.DeviceID" +
                            "\r\n                                     JOIN VideoWallWhere ON VideoWallWhere.VideoWallID=VideoWallTile.VideoWallID AND VideoWallWhere.BranchID=Position.BranchID" +
                            "\r\n                                     JOIN PmAppCnt ON PmAppCnt.ContentID=VideoWallWhere.ContentID" +
                            "\r\n                                     JOIN PmApp ON PmApp.ID=PmAppCnt.AppID" +
                            "\r\n                                     WHERE PmApp.UiID=4 AND Position.DeviceID IN " + devids +

                            " UNION" +

                            "\r\n                                     SELECT Position.ID FROM Position " +
                            "\r\n                                     JOIN DeviceCampaign ON DeviceCampaign.BranchID=Position.BranchID AND DeviceCampaign.DeviceID=Position.DeviceID" +
                            "\r\n                                     JOIN Campaign ON Campaign.ID=DeviceCampaign.CampaignID" +
                            "\r\n                                     JOIN PmAppCnt ON PmAppCnt.ContentID=Campaign.ID" +
                            "\r\n                                     JOIN PmApp ON PmApp.ID=PmAppCnt.AppID" +
                            "\r\n                                     WHERE PmApp.UiID=4 AND Position.DeviceID IN " + devids + ")";
                // The UPDATE is sent through ExecuteDataSet, and any returned DataSet is
                // discarded.
                sf.ExecuteDataSet(updatemasterdevice);
            }
        }

        /// <summary>
        /// Builds, but does not run, an UPDATE that sets changetimestamp on overlays whose content
        /// is a campaign placed on a video wall in storeID with a tile on deviceID. The timestamp
        /// is written as a quoted literal.
        /// </summary>
        public static string getOverlayUpdateTimestampFromBdDetailsForVideoWallSync(long TimeInMillis, string storeID, string deviceID)
        {
            string sql = "update cntoverlay set changetimestamp='" + TimeInMillis.ToString() + "' where id in" +
                                                                       "\r\n                                                                (select cntoverlay.id from cntoverlay " +
                                                                       "\r\n                                                                join campaign on campaign.id=cntoverlay.contentid" +
                                                                       "\r\n                                                                join videowallwhere on campaign.id=videowallwhere.contentid" +
                                                                       "\r\n                                                                join videowalltile on videowalltile.videowallid=videowallwhere.videowallid" +
                                                                       "\r\n                                                                where videowallwhere.branchid='" + SqlEscape(storeID) + "' " +
                                                                       "\r\n                                                                and videowalltile.deviceid='" + SqlEscape(deviceID) + "')";
            return sql;
        }

        /// <summary>
        /// Has the same shape as the video-wall query, but reaches the campaign through
        /// devicecampaign rows for storeID and deviceID instead of through video-wall tiles.
        /// </summary>
        public static string getOverlayUpdateTimestampFromBdDetailsForContent(long TimeInMillis, string storeID, string deviceID)
        {
            string sql = "update cntoverlay set changetimestamp='" + TimeInMillis.ToString() + "' where id in" +
                    "\r\n                                                                            (select cntoverlay.id from cntoverlay " +
                    "\r\n                                                                            join campaign on campaign.id=cntoverlay.contentid" +
                    "\r\n                                                                            join devicecampaign on devicecampaign.campaignid=campaign.id" +
                    "\r\n                                                                            where devicecampaign.branchid='" + SqlEscape(storeID) + "' " +
                    "\r\n                                                                            and devicecampaign.deviceid='" + SqlEscape(deviceID) + "')";
            return sql;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL string literal; for example, a'b
        /// becomes a''b. A null input stays null, and concatenation then treats it as empty.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

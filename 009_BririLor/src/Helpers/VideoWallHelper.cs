/*
 * Marks every device shown on a video wall as changed in each store where that wall is set up. A
 * synchronous method does the updates, and an async wrapper runs it on a worker thread with its
 * own database factory.
 */
using DataVirtualization;
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BririLor.Helpers
{
    public static class VideoWallHelper
    {
        /// <summary>
        /// Nothing happens if either list is null or empty. Otherwise one update runs per tile with
        /// a device and per location with a branch. For example, 3 such tiles and 2 such locations
        /// give 6 calls. The clock is read on each call, so the timestamps can differ slightly.
        /// </summary>
        public static void updateLastChangeOfWallDevices(int wallID, SqlServerFactory sf)
        {
            List<VideoWallTile_Ex> tiles = VideoWallTile_Ex.FindByVideoWall(sf, wallID);
            List<VideoWallWhere_Ex> wallins = VideoWallWhere_Ex.FindByWall(sf, wallID);

            if (tiles != null && tiles.Count > 0 && wallins != null && wallins.Count > 0)
            {
                foreach (VideoWallTile_Ex tile in tiles)
                {
                    if (tile._DeviceID.HasValue)
                    {
                        foreach (VideoWallWhere_Ex setup in wallins)
                        {
                            if (setup._BranchID.HasValue)
                            {
                                Position_Ex.UpdateLastChangeTimestamp(sf, TimeHelper.TimeInMillis, setup._BranchID.Value, tile._DeviceID.Value);
                            }
                        }
                    }
                }
            }
        }

        public static async Task<bool> updateLastChangeOfWallDevicesAsync(int wallID, string constr)
        {
            // The factory is built from the connection string inside the task and disposed there.
            // Exceptions inside the task become false.
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    using (SqlServerFactory sf = new SqlServerFactory(constr))
                    {
                        updateLastChangeOfWallDevices(wallID, sf);
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            try
            {
                var result = await t;

                return result;
            }
            catch
            {
                return false;
            }
        }
    }
}

/*
 * Holds parameterized SQL texts about video walls, their tiles, stores and positions, plus helpers
 * that bind parameters and run them. Each executor creates parameters whose names must match those
 * in its query text (@ID or @VideoWallID for the wall, @BranchID or @DeviceID for the Guid) and
 * returns the raw DataSet. Most queries return one count row, and the conflict queries return
 * branch rows.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BririLor.Helpers
{
    public static class WallQueriesHelper
    {
        /// <summary>
        /// Counts position rows, not distinct devices. A device with two positions in the given
        /// branch counts twice.
        /// </summary>
        public static string CountExistingDevicesOfVideoWallInStore = @"select count(*) as DevicesOfWallExistInStore from videowall
                                                                        join videowalltile on videowalltile.videowallid=videowall.id
                                                                        join position on position.deviceid= videowalltile.deviceid
                                                                        where videowall.id= @ID and position.branchid= @BranchID";

        public static string GetStoreConflictOfVideoWallDevices = @"select b.*
                                                                    from videowalltile t
                                                                    join videowalltile t2 on t.deviceid = t2.deviceid
                                                                    join videowallwhere w on t2.videowallid = w.videowallid
                                                                    join branch b on w.branchid = b.id
                                                                    where t.videowallid = @VideoWallID and t2.videowallid <> @VideoWallID and b.id=@BranchID";

        /// <summary>
        /// The same query as above without the branch filter, so it covers every store of the
        /// conflicting walls.
        /// </summary>
        public static string GetStoresConflictOfVideoWallDevicesTask = @"select b.*
                                                                        from videowalltile t
                                                                        join videowalltile t2 on t.deviceid = t2.deviceid
                                                                        join videowallwhere w on t2.videowallid = w.videowallid
                                                                        join branch b on w.branchid = b.id
                                                                        where t.videowallid = @VideoWallID and t2.videowallid <> @VideoWallID";

        public static string FindVwMissingPositions =
@"select count(*) as VwMissingPositions from Position 
                                                        right join
                                                        (select videowallwhere.branchid, @DeviceID as deviceid from videowallwhere where videowallwhere.videowallid=@VideoWallID) x
                                                        on position.branchid = x.branchid and position.deviceid=x.deviceid
                                                        where position.id is null";
        /// <summary>
        /// Counts one row per combination of this wall's location, another wall in the same branch
        /// and that wall's tile holding the device. A device on one other wall that shares 2
        /// branches therefore counts 2.
        /// </summary>
        public static string FindConflictDevicesOfOtherWallsInSameStores = @"select count(*) as DevicesExistingInOtherWallInSameStore
                                                        from videowallwhere w --our vw
                                                        join videowallwhere w2 on w.branchid = w2.branchid --all vws in same branches
                                                        join videowalltile t on w2.videowallid = t.videowallid --our devices
                                                        where t.deviceid = @DeviceID --new device
                                                        and w.videowallid = @ID --our vw
                                                        and w2.videowallid <> @ID --only other vws";

        public static DataSet executeCountExistingDevicesOfVideoWallInStore(SqlServerFactory sf, int wallID, Guid StoreID)
        {
            List<IDbDataParameter> pars = new List<IDbDataParameter>();

            var p = sf.CreateParam("@ID", SqlDbType.Int); p.Value = wallID; pars.Add(p);
            var p2 = sf.CreateParam("@BranchID", SqlDbType.UniqueIdentifier); p2.Value = StoreID; pars.Add(p2);

            DataSet ds = sf.ExecuteDataSet(WallQueriesHelper.CountExistingDevicesOfVideoWallInStore, pars);
            return ds;
        }
        public static DataSet executeGetStoreConflictOfVideoWallDevices(SqlServerFactory sf, int wallID, Guid StoreID)
        {
            List<IDbDataParameter> pars = new List<IDbDataParameter>();

            var p = sf.CreateParam("@VideoWallID", SqlDbType.Int); p.Value = wallID; pars.Add(p);
            var p2 = sf.CreateParam("@BranchID", SqlDbType.UniqueIdentifier); p2.Value = StoreID; pars.Add(p2);

            DataSet ds = sf.ExecuteDataSet(WallQueriesHelper.GetStoreConflictOfVideoWallDevices, pars);
            return ds;
        }
        public static void executeGetStoresConflictOfVideoWallDevicesTask()
        {

        }


        /// <summary>
        /// Reads the VwMissingPositions column of the single result row; zero means every branch of
        /// the wall has a position for the device.
        /// </summary>
        public static DataSet executeFindVwMissingPositions(SqlServerFactory sf, int wallID, Guid DeviceID)
        {
            List<IDbDataParameter> pars = new List<IDbDataParameter>();

            var p = sf.CreateParam("@VideoWallID", SqlDbType.Int); p.Value = wallID; pars.Add(p);
            var p2 = sf.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier); p2.Value = DeviceID; pars.Add(p2);

            DataSet ds = sf.ExecuteDataSet(WallQueriesHelper.FindVwMissingPositions, pars);
            return ds;
        }

        public static DataSet executeFindConflictDevicesOfOtherWallsInSameStores(SqlServerFactory sf, int wallID, Guid DeviceID)
        {
            List<IDbDataParameter> pars = new List<IDbDataParameter>();

            var p = sf.CreateParam("@ID", SqlDbType.Int); p.Value = wallID; pars.Add(p);
            var p2 = sf.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier); p2.Value = DeviceID; pars.Add(p2);

            DataSet ds = sf.ExecuteDataSet(WallQueriesHelper.FindConflictDevicesOfOtherWallsInSameStores, pars);
            return ds;
        }

    }
}

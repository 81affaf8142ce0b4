/*
 * Holds process-wide settings and helpers for a device-status app: a lazily computed work-folder
 * path, two-way conversion between device mode names and numbers, a reflection-based mapper from
 * DataTable rows to typed objects, and SQL text pieces. The static properties are plain settable
 * values that callers share across the whole process. The query strings are meant to be
 * concatenated. A count or fetch base that leaves "from (" open is followed by " and …" filter
 * fragments, then AS_MY_TABLE to close the derived table, then an optional " Where MyTable…"
 * fragment, an order-by fragment and the OFFSET/FETCH part.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace BririLor
{
    /// <summary>
    /// Static members only, so every value set here is seen by all callers in the process.
    /// </summary>
    public static class MyGlobal
    {
        /// <summary>
        /// Cache for WorkFolder: null until the getter first runs, then holds the computed path for
        /// the rest of the process.
        /// </summary>
        private static string _workfolder = null;

        public static string StorageKey { get; set; }
        public static string AppsStorageKey { get; set; }
        /// <summary>
        /// Computed on first read and reused afterwards; the getter only builds the path string and
        /// does not create the directory.
        /// </summary>
        public static string WorkFolder
        {
            get
            {
                if (_workfolder == null)
                {
                    // Resolves to "<LocalApplicationData>\Temp", so the result has the form
                    // "<LocalApplicationData>\Temp\ProductMeApp\".
                    var tempfolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp");
                    var appfolder = "ProductMeApp";
                    // The trailing backslash is appended so callers can concatenate a file name
                    // directly onto WorkFolder.
                    _workfolder = System.IO.Path.Combine(tempfolder, appfolder) + "\\";
                }
                return _workfolder;
            }
        }

        /// <summary>
        /// The numeric values are the same codes that GetDeviceMode returns, GetDeviceModeString
        /// accepts and the Mode='n' SQL fragments below compare against.
        /// </summary>
        public enum DeviceMode
        {
            Closed = 0, Unlocked = 1, Show = 2, Protection = 3, Sleeping = 4, Alarming = 5
        }

        /// <summary>
        /// Recomputed on each read: 5 * 60 * 1000 = 300000 milliseconds.
        /// </summary>
        public static int _DeviceIntervalDefaultValue
        {
            get
            {
                return 5 * 60 * 1000; // 5 minute in msec
            }
        }

        /// <summary>
        /// Maps a mode name to its numeric code by exact, case-sensitive match. Any string without
        /// a case, including "Closed", null and differently cased names, keeps the initial 0. For
        /// example, "Show" gives 2 but "show" gives 0, the same as an empty string.
        /// </summary>
        public static int GetDeviceMode(string mode)
        {
            int retVal = 0;
            switch (mode)
            {
                case "":
                    retVal = 0;
                    break;
                case "Unlocked":
                    retVal = 1;
                    break;
                case "Show":
                    retVal = 2;
                    break;
                case "Protection":
                    retVal = 3;
                    break;
                case "Sleeping":
                    retVal = 4;
                    break;
                case "Alarming":
                    retVal = 5;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Inverse of GetDeviceMode. Null and any number outside 0–5 fall back to "Closed", so
        /// GetDeviceModeString(6) returns "Closed". GetDeviceModeString(GetDeviceMode("Alarming"))
        /// round-trips to "Alarming".
        /// </summary>
        public static string GetDeviceModeString(int? mode)
        {
            var retVal = "Closed";
            if (mode != null)
                switch (mode)
                {
                    case 0:
                        retVal = "Closed";
                        break;
                    case 1:
                        retVal = "Unlocked";
                        break;
                    case 2:
                        retVal = "Show";
                        break;
                    case 3:
                        retVal = "Protection";
                        break;
                    case 4:
                        retVal = "Sleeping";
                        break;
                    case 5:
                        retVal = "Alarming";
                        break;
                }
            return retVal;
        }

        /// <summary>
        /// Plain settable value with no logic here; it reads 0 until a caller assigns it.
        /// </summary>
        public static int _PmConfigOverHeatTemp { get; set; }

        #region DataTable Extensions

        /// <summary>
        /// Builds one new TSource per row and copies each column whose name and type match a
        /// property of TSource. Properties without a matching column keep their default values, and
        /// an empty table gives an empty list.
        /// </summary>
        public static List<TSource> ToList<TSource>(this DataTable dataTable) where TSource : new()
        {
            var dataList = new List<TSource>();

            // NonPublic is included, so private instance properties are filled too; static
            // properties are never touched.
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var classType = typeof(TSource);
            // Leading underscores are removed from property names, and nullable types are
            // unwrapped to their underlying type. A property "_Mode" of type int? therefore
            // becomes {Name="Mode", Type=Int32} and can match an Int32 column named "Mode".
            var classProperties = classType.GetProperties(flags).Cast<PropertyInfo>().Select(aProp => new { Name = aProp.Name.TrimStart('_'), Type = Nullable.GetUnderlyingType(aProp.PropertyType) ?? aProp.PropertyType }).ToList();
            // Each column is described by its name and its DataType, in the same anonymous shape
            // as the property descriptions, so the two lists can be compared.
            var dataTablePropertyNames = dataTable.Columns.Cast<DataColumn>().Select(aHeader => new { Name = aHeader.ColumnName, Type = aHeader.DataType }).ToList();
            // Anonymous types compare by value, so a property matches only when both the trimmed
            // name (case-sensitive) and the type equal a column's. A "Mode" column of type String
            // will not fill an int property. Intersect also drops duplicates: if "Id" and "_Id"
            // both trim to the same name and type, only one entry survives.
            var commonProperties = classProperties.Intersect(dataTablePropertyNames).ToList();//Find common properties between TSource class properties and DataTable columns

            // Rows are copied into a list before iteration; each row is mapped independently.
            foreach (DataRow dataRow in dataTable.AsEnumerable().ToList())
            {
                // The new() constraint is what allows a fresh instance per row here.
                var aTSource = new TSource();
                foreach (var aProperty in commonProperties)
                {
                    // The setter is looked up with the same flags, trimmed name and unwrapped type
                    // that produced the match.
                    var propertyInfos = classType.GetProperties(flags).First(aProp => aProp.Name.TrimStart('_') == aProperty.Name && (Nullable.GetUnderlyingType(aProp.PropertyType) ?? aProp.PropertyType) == aProperty.Type);
                    // DBNull is turned into a CLR null before assignment; any other cell value is
                    // passed through as stored, so its runtime type must suit the property.
                    var value = (dataRow[aProperty.Name] == DBNull.Value) ? null : dataRow[aProperty.Name]; //if database field is nullable
                    // PropertyInfo.SetValue throws when the property has no set accessor, so a
                    // matching column requires a settable property.
                    propertyInfos.SetValue(aTSource, value, null);
                }
                // Objects are added in the table's row order.
                dataList.Add(aTSource);
            }
            return dataList;
        }
        #endregion

        /// <summary>
        /// Plain settable value with no logic here; it is null until a caller assigns it.
        /// </summary>
        public static string _SelectedEnvironment { get; set; }

        #region Query

        /// <summary>
        /// StatusCountOnOf* are complete statements that count Position rows in one scope: country,
        /// branch, device, or a combination of these. They do not use AS_MY_TABLE.
        /// </summary>
        public static string StatusCountOnOfAll = "Select count(*) as StatusCount from Position where CountryID=@CountryID";
        public static string StatusCountOnOfOneStore = "Select count(*) as StatusCount from Position where BranchID=@BranchID";
        public static string StatusCountOnOfOneDevice = "Select count(*) as StatusCount from Position where DeviceID=@DeviceID";
        public static string StatusCountOnOfOneStoreOneDevice = "Select count(*) as StatusCount from Position where DeviceID=@DeviceID and BranchID = @BranchID";
        /// <summary>
        /// Group scopes resolve branch and device IDs through GroupItem membership, using one group
        /// for branches and one for devices.
        /// </summary>
        public static string StatusCountOnOfGroup = @"Select count(*) as StatusCount from Position
                    where BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and
                    DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID)";
        public static string StatusCountOnOfStoreGroup = @"Select count(*) as StatusCount from Position
                    where BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID)";
        public static string StatusCountOnOfStoreGroupOneDevice = @"Select count(*) as StatusCount from Position
                    where BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and DeviceID=@DeviceID";
        public static string StatusCountOnOfDeviceGroup = @"Select count(*) as StatusCount from Position
                    where DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID)";
        public static string StatusCountOnOfDeviceGroupOneStore = @"Select count(*) as StatusCount from Position
                    where DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID) and BranchID=@BranchID ";

        /// <summary>
        /// Appended to a StatusCountOnOf* query to count rows at or after a caller-supplied cutoff.
        /// A row with a null ServerTimestamp satisfies neither this nor the offline fragment,
        /// because SQL comparisons with null are never true.
        /// </summary>
        public static string StatusCountOnlineTimestampQueryPart = " and ServerTimestamp >= @ServerTimestamp";

        public static string StatusCountOfflineTimestampQueryPart = " and ServerTimestamp < @ServerTimestamp";

        /// <summary>
        /// This base leaves "from (" open, so filters go before AS_MY_TABLE. Because
        /// AppUpdateStatus is left-joined, a position without a status row gets null
        /// RunningAppVersion and null MaxVersion, since the subquery then matches no
        /// ApplicationVersion row. The inner joins drop positions whose CountryID or DeviceID has
        /// no Country or Device row.
        /// </summary>
        public static string StatusCountAll = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.CountryID=@CountryID and Position.ServerTimestamp is not null";

        /// <summary>
        /// Same derived table as StatusCountAll, scoped to one branch instead of one country.
        /// </summary>
        public static string StatusCountOneStore = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID=@BranchID and Position.ServerTimestamp is not null";

        /// <summary>
        /// Same derived table, scoped to one device across all branches and countries.
        /// </summary>
        public static string StatusCountOneDevice = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.DeviceID=@DeviceID and ServerTimestamp is not null";

        /// <summary>
        /// Same derived table, narrowed to a single device at a single branch.
        /// </summary>
        public static string StatusCountOneStoreOneDevice = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.DeviceID=@DeviceID and Position.BranchID = @BranchID and Position.ServerTimestamp is not null";
        public static string StatusCountGroup = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and
                    Position.DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID) and Position.ServerTimestamp is not null";
        /// <summary>
        /// Branch-group scope only; devices are unrestricted.
        /// </summary>
        public static string StatusCountStoreGroup = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and Position.ServerTimestamp is not null";
        /// <summary>
        /// Branch group combined with one specific device.
        /// </summary>
        public static string StatusCountStoreGroupOneDevice = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and Position.DeviceID=@DeviceID and Position.ServerTimestamp is not null";

        /// <summary>
        /// Device-group scope only; branches are unrestricted.
        /// </summary>
        public static string StatusCountDeviceGroup = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID) and Position.ServerTimestamp is not null";
        /// <summary>
        /// Device group combined with one specific branch.
        /// </summary>
        public static string StatusCountDeviceGroupOneStore = @"Select count(*) as StatusCount from (Select Position.*,
                    (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
                    AppUpdateStatus.Version as RunningAppVersion
                    from Position
                    inner join Country on Country.ID=Position.CountryID
                    inner join Device on Device.ID=Position.DeviceID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID) and Position.BranchID=@BranchID and Position.ServerTimestamp is not null";

        /// <summary>
        /// Fetch base that also leaves "(" open for AS_MY_TABLE. MaxLastChangeTimestamp is the
        /// larger of the Country and Device LastChangeTimestamp values, because MAX over the
        /// two-row UNION ALL ignores nulls. StatusBranchName and DeviceName are exposed so the
        /// order-by fragments can sort on them. Rows need non-null BranchID, DeviceID and
        /// ServerTimestamp.
        /// </summary>
        public static string FetchWithOffsetAll = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode,
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position
                    join Branch on Branch.ID = Position.BranchID
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where [Position].CountryID = @CountryID and Position.BranchID is not null and Position.DeviceID is not null and ServerTimestamp is not null";

        /// <summary>
        /// Same projection as FetchWithOffsetAll, filtered to one branch.
        /// </summary>
        public static string FetchWithOffsetOneStore = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode,
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position 
                    join Branch on Branch.ID = Position.BranchID 
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID = @BranchID and Position.DeviceID is not null and ServerTimestamp is not null";

        /// <summary>
        /// Same projection, filtered to one device at any branch.
        /// </summary>
        public static string FetchWithOffsetOneDevice = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode,
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position 
                    join Branch on Branch.ID = Position.BranchID 
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID is not null and Position.DeviceID = @DeviceID and ServerTimestamp is not null";
        /// <summary>
        /// Same projection, filtered to one device at one branch.
        /// </summary>
        public static string FetchWithOffsetOneStoreOneDevice = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode,
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position 
                    join Branch on Branch.ID = Position.BranchID
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.DeviceID = @DeviceID and Position.BranchID = @BranchID and ServerTimestamp is not null";

        /// <summary>
        /// Same projection, with both branch and device restricted through GroupItem membership.
        /// </summary>
        public static string FetchWithOffsetGroup = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode,
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position
                    join Branch on Branch.ID = Position.BranchID
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and
                    Position.DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID) and ServerTimestamp is not null";

        /// <summary>
        /// Branch-group filter; any device qualifies as long as DeviceID is not null.
        /// </summary>
        public static string FetchWithOffsetStoreGroup = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode,
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position 
                    join Branch on Branch.ID = Position.BranchID
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and Position.DeviceID is not null and ServerTimestamp is not null";
        /// <summary>
        /// Branch-group filter combined with a single device.
        /// </summary>
        public static string FetchWithOffsetStoreGroupOneDevice = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode, 
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position 
                    join Branch on Branch.ID = Position.BranchID
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.BranchID in (Select ItemID from GroupItem where GroupID = @BranchGroupID) and Position.DeviceID = @DeviceID and ServerTimestamp is not null";

        /// <summary>
        /// Device-group filter; any branch qualifies as long as BranchID is not null.
        /// </summary>
        public static string FetchWithOffsetDeviceGroup = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode,
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position 
                    join Branch on Branch.ID = Position.BranchID 
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID) and Position.BranchID is not null and ServerTimestamp is not null";
        /// <summary>
        /// Device-group filter combined with a single branch.
        /// </summary>
        public static string FetchWithOffsetDeviceGroupOneStore = @"Select * from (Select
            (SELECT Max(v) FROM (SELECT LastChangeTimestamp as MaxTimestamp from Country where ID=Position.CountryID
            UNION ALL    
            SELECT LastChangeTimestamp as MaxTimestamp from Device where ID=Position.DeviceID)
			AS value(v)) as MaxLastChangeTimestamp,
            (SELECT Max(ApplicationVersion.Code) FROM ApplicationVersion WHERE ApplicationVersion.Application=AppUpdateStatus.ApplicationCode) as MaxVersion,
            AppUpdateStatus.Version as RunningAppVersion, AppUpdateStatus.ApplicationCode as RunningAppCode, 
            Branch.Name as StatusBranchName, Device.Name as DeviceName, Position.* from Position 
                    join Branch on Branch.ID = Position.BranchID
                    join Device on Device.ID = Position.DeviceID
                    join Country on Country.ID = Position.CountryID
                    left outer join AppUpdateStatus on appupdatestatus.BranchID=position.BranchID and appupdatestatus.DeviceID=position.DeviceID
                    where Position.DeviceID in (Select ItemID from GroupItem where GroupID = @DeviceGroupID) and Position.BranchID = @BranchID and ServerTimestamp is not null";

        /// <summary>
        /// Order-by fragments go after AS_MY_TABLE and name columns of MyTable; none specifies a
        /// direction, so all sort ascending. The State and LastOnline variants produce the same
        /// ordering, by ServerTimestamp.
        /// </summary>
        public static string FetchQueryOrderByState = " order by ServerTimestamp";
        public static string FetchQueryOrderByStore = " order by StatusBranchName";
        public static string FetchQueryOrderByDevice = " order by DeviceName";
        public static string FetchQueryOrderByMode = " order by Mode";
        public static string FetchQueryOrderByBatteryState = " order by BatteryState";
        public static string FetchQueryOrderByBatteryLevel = " order by BatteryLevel";
        /// <summary>
        /// The SP sort key is the PosChanged column, the same column tested by the
        /// StatusChartQuerySp* fragments.
        /// </summary>
        public static string FetchQueryOrderBySP = " order by PosChanged";
        public static string FetchQueryOrderByTemp = " order by BatteryTemp";
        public static string FetchQueryOrderByLastOnline = " order by ServerTimestamp";
        public static string FetchQueryOrderByUpTime = " order by UpTime";
        public static string FetchQueryOrderBySignalType = " order by SignalType";
        public static string FetchQueryOrderBySignalStrength = " order by SignalStrength";

        public static string StatusPositionsQueryFetchLastPart = @" OFFSET @StartIndex ROWS FETCH NEXT @ItemsLimit ROWS ONLY";

        /// <summary>
        /// These " and …" fragments reference inner columns, so they go before AS_MY_TABLE. They
        /// compare against quoted literals rather than parameters.
        /// </summary>
        public static string StatusChartQueryCharging = " and BatteryState='1'";
        public static string StatusChartQueryNotCharging = " and BatteryState='0'";
        /// <summary>
        /// Applied corresponds to PosChanged='0' and not applied to '1'.
        /// </summary>
        public static string StatusChartQuerySpApplied = " and PosChanged='0'";
        public static string StatusChartQuerySpNotApplied = " and PosChanged='1'";
        /// <summary>
        /// Mode codes 0–5 here match the DeviceMode values and the GetDeviceMode mapping.
        /// </summary>
        public static string StatusChartQueryClosed = " and Mode='0'";
        public static string StatusChartQueryUnlocked = " and Mode='1'";
        public static string StatusChartQueryShow = " and Mode='2'";
        public static string StatusChartQueryProtection = " and Mode='3'";
        public static string StatusChartQuerySleeping = " and Mode='4'";
        public static string StatusChartQueryAlarming = " and Mode='5'";
        /// <summary>
        /// SignalType codes: 4 is Ethernet, 3 is WiFi, and 0, 1 and 2 are 2G, 3G and 4G.
        /// </summary>
        public static string StatusChartQueryConnectionEthernet = " and SignalType='4'";
        public static string StatusChartQueryConnectionWiFi = " and SignalType='3'";
        public static string StatusChartQueryConnection2G = " and SignalType='0'";
        public static string StatusChartQueryConnection3G = " and SignalType='1'";
        public static string StatusChartQueryConnection4G = " and SignalType='2'";
        /// <summary>
        /// Starts with Where and refers to MyTable, so it belongs directly after AS_MY_TABLE. Rows
        /// with a null MaxVersion or RunningAppVersion match neither this nor the not-updated
        /// fragment.
        /// </summary>
        public static string StatusChartQueryAppUpdated = " Where MyTable.MaxVersion<=MyTable.RunningAppVersion";
        public static string StatusChartQueryAppNotUpdated = " Where MyTable.MaxVersion>MyTable.RunningAppVersion";
        /// <summary>
        /// Relies on the Country and Device joins present in both base kinds. A position counts as
        /// synced only when its LastSyncedTimestamp is at or after all three change timestamps.
        /// </summary>
        public static string StatusChartQuerySynced = @" and (Position.LastSyncedTimestamp>=Country.LastChangeTimestamp
                                                                and Position.LastSyncedTimestamp>=Device.LastChangeTimestamp 
                                                                and Position.LastSyncedTimestamp>=Position.LastChangeTimestamp)";
        /// <summary>
        /// Complement of the synced fragment for non-null values. A null LastSyncedTimestamp makes
        /// every comparison unknown, so such a row matches neither fragment.
        /// </summary>
        public static string StatusChartQueryNoSynced = @" and (Position.LastSyncedTimestamp<Country.LastChangeTimestamp
                                                                    or Position.LastSyncedTimestamp<Device.LastChangeTimestamp
                                                                    or Position.LastSyncedTimestamp<Position.LastChangeTimestamp)";

        #endregion

        /// <summary>
        /// Closes the parenthesis left open after "from (" in the StatusCount* and FetchWithOffset*
        /// bases and names the derived table MyTable. For example, StatusCountOneStore +
        /// StatusChartQueryCharging + AS_MY_TABLE counts charging positions in one branch.
        /// </summary>
        public static string AS_MY_TABLE = ") as MyTable ";
    }
}

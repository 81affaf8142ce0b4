using System;

namespace BririLor
{
    /// <summary>
    /// One slice of a status chart: a status label and how many stores, devices or servers have it.
    /// </summary>
    public class StatusData
    {
        public string Status { get; set; }
        public int Number { get; set; }
    }

    /// <summary>
    /// Sort direction shown in a column header of the store status list.
    /// </summary>
    public enum SortState
    {
        Nothing,
        Ascending,
        Descending
    }

    /// <summary>
    /// Sort direction shown in a column header of the store-server monitor.
    /// </summary>
    public enum StoreServerSortState
    {
        Nothing,
        Ascending,
        Descending
    }

    /// <summary>
    /// Sortable columns of the store-server monitor; the names are the header names sent to the service.
    /// </summary>
    public enum StoreServerSortColumn
    {
        Status,
        Store,
        Sync,
        AppUpdated,
        LastOnline,
        CpuColumn,
        RamColumn,
        SpaceColumn
    }

    /// <summary>
    /// The column a status list is sorted by, and its direction.
    /// </summary>
    public class SortColumnItem
    {
        public string _column { get; set; }
        public bool _ascending { get; set; }
    }
}

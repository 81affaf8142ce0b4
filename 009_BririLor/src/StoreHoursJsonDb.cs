using System.Collections.Generic;

namespace BririLor
{
    /// <summary>
    /// The week of a store-hours schedule, stored as JSON in StoreHours.Schedule.
    /// </summary>
    public class StoreHoursJsonDb
    {
        public List<StoreHoursDay> _Days { get; set; } = new List<StoreHoursDay>();
    }

    /// <summary>
    /// One day of a store-hours schedule; days are numbered 1 to 7.
    /// </summary>
    public class StoreHoursDay
    {
        public int _Day { get; set; }
    }
}

using System;
using System.Collections.Generic;

namespace BririLor
{
    /// <summary>
    /// Device-state-log statistics of one subscription at one price: one item per subscription state.
    /// </summary>
    public class DslStatistic
    {
        public int SubscriptionID { get; set; }
        public double StartPrice { get; set; }
        /// <summary>
        /// StartPrice after the company's pricing steps, set by Workspace.calculatePriceFromDsl for the users the company prices for.
        /// </summary>
        public double FinalPrice { get; set; }
        public double ShowPerc { get; set; }
        public double ShowPercWithIgnored { get; set; }
        public List<DslStatisticItem> Items { get; set; } = new List<DslStatisticItem>();
    }

    /// <summary>
    /// Seconds shown and not shown for one store and device within one subscription state.
    /// </summary>
    public class DslStatisticItem
    {
        public Guid BranchID { get; set; }
        public string StoreCode { get; set; }
        public string StoreName { get; set; }
        public Guid DeviceID { get; set; }
        public string DeviceCode { get; set; }
        public string DeviceName { get; set; }
        public double TotalSeconds { get; set; }
        public double ShowSeconds { get; set; }
        public double NotShowSeconds { get; set; }
        public double ShowSecondsWithIgnored { get; set; }
        public double NotShowSecondsWithIgnored { get; set; }
        public double ShowPerc { get; set; }
        public double NotShowPerc { get; set; }
        public double ShowPercWithIgnored { get; set; }
        public string TotalTxt { get; set; }
        public string ShowTxt { get; set; }
    }

    /// <summary>
    /// Totals over all statistics of a device-state-log query, with the period it covers.
    /// </summary>
    public class DslGeneralStats
    {
        public List<DslStatistic> statistics { get; set; } = new List<DslStatistic>();
        public DateTime? from { get; set; }
        public DateTime? to { get; set; }
        public double TotalSeconds { get; set; }
        public double ShowSeconds { get; set; }
        public double ShowSecondsWithIgnored { get; set; }
        public double ShowPerc { get; set; }
        public double ShowPercWithIgnored { get; set; }
        public string TotalTxt { get; set; }
        public string ShowTxt { get; set; }
        public string ShowTxtWithIgnored { get; set; }
    }
}

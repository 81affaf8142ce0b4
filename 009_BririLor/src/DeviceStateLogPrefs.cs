using System.Collections.Generic;

namespace BririLor
{
    /// <summary>
    /// Company preferences for the device-state-log statistics, stored as JSON in
    /// CompanyConfig.DeviceStateLogJson.
    /// </summary>
    public class DeviceStateLogPrefs
    {
        /// <summary>
        /// IDs (as text) of the users whose statistics are priced.
        /// </summary>
        public List<string> CalcPricesUsers { get; set; } = new List<string>();

        /// <summary>
        /// Pricing steps: from a show percentage up, the percent of the start price charged.
        /// </summary>
        public List<DslPriceStep> PricesPolicy { get; set; } = new List<DslPriceStep>();

        public bool mustCalcPrices(string userId)
        {
            return CalcPricesUsers != null && CalcPricesUsers.Contains(userId);
        }
    }

    public class DslPriceStep
    {
        public double FromShowPerc { get; set; }
        public double PricePerc { get; set; }
    }
}

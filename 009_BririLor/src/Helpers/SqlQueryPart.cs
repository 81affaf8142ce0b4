using System;
using System.Collections.Generic;
using System.Linq;

namespace BririLor.Helpers
{
    /// <summary>
    /// Sql query params
    /// </summary>
    public class SqlQueryPart
    {
        /// <summary>
        /// Query part with get only status for synced positions
        /// </summary>
        public static String StatusChartQuerySyncedFilterPart = " (Position.LastSyncedTimestamp>=Country.LastChangeTimestamp\r\n                                                                and Position.LastSyncedTimestamp>=Position.LastChangeTimestamp\r\n                                                                and Position.LastSyncedTimestamp>=Device.LastChangeTimestamp)";

        /// <summary>
        /// Query part with get only status for not synced positions
        /// </summary>
        public static String StatusChartQueryNoSyncedFilterPart = " (Position.LastSyncedTimestamp<Country.LastChangeTimestamp\r\n                                                                   or Position.LastSyncedTimestamp<Position.LastChangeTimestamp\r\n                                                                   or Position.LastSyncedTimestamp<Device.LastChangeTimestamp)";

        /// <summary>
        /// Construct new Instance
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="Values">Values</param>
        /// <param name="Operator">Operator( and, or )</param>
        public SqlQueryPart(String Name, List<String> Values, String Operator)
        {
            _Name = Name;
            _Values = Values;
            _Operator = Operator;
        }

        /// <summary>
        /// Name
        /// </summary>
        public String _Name { get; set; }

        /// <summary>
        /// Values
        /// </summary>
        public List<String> _Values { get; set; }

        /// <summary>
        /// Operator( and, or )
        /// </summary>
        public String _Operator { get; set; }        

        /// <summary>
        /// For building query part from values and operator
        /// </summary>
        public String _QueryPart
        {
            // Produces Name=v1 op Name=v2 and so on. With "or" the whole part is wrapped in
            // parentheses, e.g. name "Id", values 1, 2, 3 and "or" give "( Id=1 or Id=2 or Id=3)".
            // Values are inserted exactly as given, so text values must already carry their SQL
            // quotes.
            get
            {
                String queryPart = "";
                // A null or empty value list gives an empty string, so a caller must leave the
                // part out rather than join it with another condition.
                if (_Values != null && _Values.Count > 0)
                {
                    // The match is case-sensitive: only "or" adds parentheses, so "OR" or "and"
                    // produce an unwrapped part.
                    if (_Operator == "or") queryPart = "( ";
                    for (int i = 0; i < _Values.Count; i++ )
                    {
                        // A single value skips this branch and takes the last-item branch, e.g.
                        // "Id" with value 1 and "or" gives "( Id=1)".
                        if(i == 0 && _Values.Count > 1)
                        {
                            queryPart = queryPart + _Name + "=" + _Values[i] + " " + _Operator + " ";
                        }
                        else if (i == _Values.Count - 1)
                        {
                            if (_Operator == "or") queryPart = queryPart + _Name + "=" + _Values[i] + ")";
                            else queryPart = queryPart + _Name + "=" + _Values[i];
                        }
                        else
                        {
                            queryPart = queryPart + _Name + "=" + _Values[i] + " " + _Operator + " ";
                        }
                    }
                }
                else
                {
                    queryPart = "";
                }


                return queryPart;
            }
        }
    }
}

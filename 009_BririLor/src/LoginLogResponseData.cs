/*
 * Data contracts for a login-history response: the last login time, entry counts for the last week
 * and month, per-country counts as name/times pairs, and the list of LoginLog entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BririLor
{
    [DataContract]
    public class LoginLogResponseData
    {
        /// <summary>
        /// Both lists start empty; LastLogin stays DateTime.MinValue and the counts stay 0 until
        /// set.
        /// </summary>
        public LoginLogResponseData()
        {
            LogInCountries = new List<LogInCountry>();
            LogInList = new List<LoginLog>();
        }

        [DataMember]
        public DateTime LastLogin { get; set; }        //  Last Entrance
        [DataMember]
        public int LastWeekTimes { get; set; }     //  total entries for the last week
        [DataMember]
        public int LastMonthTimes { get; set; }    //  total entries for the last month
        [DataMember]
        public List<LogInCountry> LogInCountries { get; set; }
        [DataMember]
        public List<LoginLog> LogInList { get; set; }
    }

    [DataContract]
    public class LogInCountry
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Times { get; set; }
    }
}

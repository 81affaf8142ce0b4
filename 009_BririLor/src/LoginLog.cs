/*
 * Holds one login event as a serializable data contract. It records the company, country and user
 * involved, the caller's IP and host name, location details down to coordinates and ISP, and a
 * timestamp. Every value except TimeStamp is a plain string, so nothing here checks its form.
 * TimeStampLocal is worked out on each read and is left out of serialization.
 */
using System;

namespace BririLor
{
    [System.Runtime.Serialization.DataContract()]
    public class LoginLog
    {
        public LoginLog()
        {
        }

        [System.Runtime.Serialization.DataMember()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string CompanyID { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string CompanyName { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string CountryID { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string CountryName { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string UserName { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string IP { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string HostName { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Country { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string CountryCode { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Region { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string City { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Lon { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Lat { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public string Isp { get; set; }
        [System.Runtime.Serialization.DataMember()]
        public DateTime TimeStamp { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember()]
        public DateTime TimeStampLocal { get { return TimeStamp.ToLocalTime(); } }

    }
}

/*
 * Sensor status shapes. SensorStatusInfo and GetSensorStatusResponse are data contracts whose
 * members serialize under their own field names, with the response wrapping an array of statuses
 * under Data. SensorInfo holds a parallel set of plain fields with short names and no
 * serialization attributes, and nothing here converts between the two.
 */
using System;
using System.Web;
using System.Runtime.Serialization;


namespace BririLor
{
    [DataContract]
    public class SensorStatusInfo
    {
        [DataMember]
        public string SensorId;

        [DataMember]
        public string CollectorId;

        [DataMember]
        public string CollectorName;

        [DataMember]
        public bool BatteryLow;

        [DataMember]
        public DateTime Updated;

        [DataMember]
        public DateTime LocalTime;

        [DataMember]
        public int UpdateDiffSecs;

        [DataMember]
        public int UpdateIntSecs;

        [DataMember]
        public int ErrorTotal;

        [DataMember]
        public string Errors;

        [DataMember]
        public string TzCode;
    }
    [DataContract]
    public class GetSensorStatusResponse
    {
        [DataMember]
        public SensorStatusInfo[] Data;
    }

    
    

    public class SensorInfo
    {
        public string cser;
        public string cname;
        public int tz_min;
        public string sser;
        public string sname;
        public int batt;
        public DateTime updated;
        public DateTime localime;
        public DateTime colltime;
        public int diff;
        public int upload_interval;
        public int errtot;
        public string errors;
        public string tzcode;
    }







}

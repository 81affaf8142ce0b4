/*
 * Turns a filter of device and branch IDs into an XML string and back, using one XmlSerializer
 * built once and shared by both directions. The constructor starts both lists empty, so a filter
 * with no entries still has non-null lists.
 */
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BririLor
{
    [XmlType("Filter")]
    public class CountMeFilterXml
    {
        /// <summary>
        /// XmlElement on a list writes each item as its own Devices element directly under the
        /// root, with no wrapper element.
        /// </summary>
        [XmlElement("Devices")]
        public List<DeviceID> _Devices { get; set; }
        [XmlElement("Branches")]
        public List<BranchID> _Branches { get; set; }

        public CountMeFilterXml() 
        {
            this._Devices = new List<DeviceID>();
            this._Branches = new List<BranchID>();
        }

        private static XmlSerializer xs = new XmlSerializer(typeof(CountMeFilterXml));

        public string GetXml()
        {
            // StringWriter reports UTF-16, so the XML declaration names that encoding.
            using (StringWriter writer = new StringWriter())
            {
                xs.Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static CountMeFilterXml LoadFromXml(string xmlstring)
        {
            using (StringReader reader = new StringReader(xmlstring))
            using (XmlTextReader txtreader = new XmlTextReader(reader))
            {
                // DTDs are skipped and no external resources are resolved while parsing. If the
                // result is not a CountMeFilterXml, the as cast gives null.
                txtreader.DtdProcessing = DtdProcessing.Ignore;
                txtreader.XmlResolver = null;
                return xs.Deserialize(txtreader) as CountMeFilterXml;
            }
        }
    }

    [XmlType("DeviceID")]
    public class DeviceID
    {
        [XmlAttribute("ID")]
        public string _ID { get; set; }
    }
    [XmlType("BranchID")]
    public class BranchID
    {
        [XmlAttribute("ID")]
        public string _ID { get; set; }
    }
}

/*
 * Holds a list of Detail entries, each with an ID, number, name and description; the constructor
 * starts the list empty, not null.
 */
using System.Collections.Generic;
using System.Web;

namespace BririLor
{
    public class DeviceDetailsJson
    {
        public DeviceDetailsJson()
        {
            this.Details = new List<Detail>();
        }
        public List<Detail> Details { get; set; }
    }
    public class Detail
    {
        public string ID { get; set; }
        public int No { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}

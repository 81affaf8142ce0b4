using System.Collections.Generic;

namespace BririLor
{
    /// <summary>
    /// People counted by one device: the total and the counts per time and store.
    /// </summary>
    public class CountMeResult
    {
        public Device_Ex _Device { get; set; }
        public int _Count { get; set; }
        public List<UserCount_Ex> _Results { get; set; }
    }
}

namespace BririLor
{
    /// <summary>
    /// One row of a store-plan import sheet (columns Spot, No, IsPaired, Device), with the check results shown beside it.
    /// The cells are filled as text by Extensions.ImportSpDataSetToList.
    /// </summary>
    public class ImportSpRow
    {
        public int _Index { get; set; }
        public string _Spot { get; set; }
        public string _No { get; set; }
        public string _IsPaired { get; set; }
        public string _Device { get; set; }
        public bool _SpotError { get; set; }
        public bool _NoError { get; set; }
        public bool _IsPairedError { get; set; }
        public bool _DeviceError { get; set; }
    }
}

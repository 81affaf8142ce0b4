using System;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A sensor collector: the box in a store that gathers its sensors' counts and sends them on.
    /// Collectors are kept by the sensor service, not in a table of this database, so this is a
    /// plain notifying class.
    /// </summary>
    public class Collector_Ex : BaseTable, IComparable<Collector_Ex>
    {
        /// <summary>
        /// Collectors are listed by name.
        /// </summary>
        public int CompareTo(Collector_Ex that)
        {
            return String.Compare(_Name, that._Name, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// The collector's serial number.
        /// </summary>
        public string _Serial
        {
            get { return _p_Serial; }
            set { _p_Serial = value; SendPropertyChanged("_Serial"); }
        }
        private string _p_Serial;

        public string _Name
        {
            get { return _p_Name; }
            set { _p_Name = value; SendPropertyChanged("_Name"); }
        }
        private string _p_Name;

        /// <summary>
        /// The time zone name of the collector's store.
        /// </summary>
        public string _Timezone
        {
            get { return _p_Timezone; }
            set { _p_Timezone = value; SendPropertyChanged("_Timezone"); }
        }
        private string _p_Timezone;

        /// <summary>
        /// The collector's own time zone setting, as the sensor service names it.
        /// </summary>
        public string _Tzone
        {
            get { return _p_Tzone; }
            set { _p_Tzone = value; SendPropertyChanged("_Tzone"); }
        }
        private string _p_Tzone;

        /// <summary>
        /// The owning company's id as lower-case text.
        /// </summary>
        public string _CompanyId
        {
            get { return _p_CompanyId; }
            set { _p_CompanyId = value; SendPropertyChanged("_CompanyId"); }
        }
        private string _p_CompanyId;

        /// <summary>
        /// The id of the store (branch) it is installed in, as lower-case text; null when none.
        /// </summary>
        public string _StoreId
        {
            get { return _p_StoreId; }
            set { _p_StoreId = value; SendPropertyChanged("_StoreId"); }
        }
        private string _p_StoreId;

        /// <summary>
        /// The name of that store, filled in from the loaded branches.
        /// </summary>
        public string _StoreName
        {
            get { return _p_StoreName; }
            set { _p_StoreName = value; SendPropertyChanged("_StoreName"); }
        }
        private string _p_StoreName;

        /// <summary>
        /// Set while the collector is being deleted.
        /// </summary>
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set { _p_Deleting = value; SendPropertyChanged("_Deleting"); }
        }
        private bool _p_Deleting;
    }
}

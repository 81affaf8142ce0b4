using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BriveTec.Helpers;

namespace BririLor
{
    /// <summary>
    /// The sensor collectors of the company, kept by the web services.
    /// </summary>
    public partial class Workspace
    {
        public bool _CollectorsResolved { get { return _p_CollectorsResolved; } set { _p_CollectorsResolved = value; SendPropertyChanged("_CollectorsResolved"); } }
        private bool _p_CollectorsResolved;

        /// <summary>
        /// The collectors the list shows (the screen has no search box): all of them.
        /// </summary>
        public ObservableCollection<Collector_Ex> _SearchedCollectors
        {
            get
            {
                if (_Collectors == null)
                    return new ObservableCollection<Collector_Ex>();
                return new ObservableCollection<Collector_Ex>(_Collectors);
            }
        }

        /// <summary>
        /// The company's collectors as the services hold them; null when they cannot be read.
        /// </summary>
        public List<Collector_Ex> LoadCollectors()
        {
            try
            {
                MyServices.MyServices services = new MyServices.MyServices();
                string json = services.GetCollectors(_Company._ID.ToString().ToLower(), _Environment);
                return (List<Collector_Ex>)JsonHelper.Deserialize(json, typeof(List<Collector_Ex>));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A loaded collector has the serial already when it holds it as given or as the services keep it,
        /// with eight zeros in front.
        /// </summary>
        private bool SameSerial(Collector_Ex c, string serial)
        {
            return c._Serial == serial || c._Serial == "00000000" + serial;
        }

        /// <summary>
        /// Returns "sameSerial" or "sameName" when a loaded collector has the serial or the name already,
        /// "failed" when the services refuse it, else "ok".
        /// </summary>
        public string SaveNewCollector(string name, string serial, string timezone, string tzone, string storeId)
        {
            if (_Collectors != null && _Collectors.Any(c => SameSerial(c, serial)))
                return "sameSerial";
            if (_Collectors != null && _Collectors.Any(c => c._Name == name))
                return "sameName";
            try
            {
                Collector_Ex collector = new Collector_Ex() { _Name = name, _Serial = serial, _Timezone = timezone, _Tzone = tzone, _StoreId = storeId, _CompanyId = _Company._ID.ToString().ToLower() };
                MyServices.MyServices services = new MyServices.MyServices();
                return services.InsertCollector(JsonHelper.Serialize(collector), _Environment) ? "ok" : "failed";
            }
            catch
            {
                return "failed";
            }
        }

        /// <summary>
        /// Returns "sameName" when another loaded collector has the name, "failed" when the services refuse
        /// the change, else "ok". The collector itself is changed by the caller.
        /// </summary>
        public string UpdateCollector(Collector_Ex collector, string name, string timezone, string tzone, string storeId)
        {
            if (_Collectors != null && _Collectors.Any(c => c != collector && c._Name == name))
                return "sameName";
            try
            {
                Collector_Ex changed = new Collector_Ex() { _Name = name, _Serial = collector._Serial, _Timezone = timezone, _Tzone = tzone, _StoreId = storeId, _CompanyId = collector._CompanyId };
                MyServices.MyServices services = new MyServices.MyServices();
                return services.UpdateCollector(JsonHelper.Serialize(changed), _Environment) ? "ok" : "failed";
            }
            catch
            {
                return "failed";
            }
        }

        public bool DeleteCollector(Collector_Ex collector)
        {
            try
            {
                MyServices.MyServices services = new MyServices.MyServices();
                return services.DeleteCollector(collector._Serial, _Environment);
            }
            catch
            {
                return false;
            }
        }
    }
}

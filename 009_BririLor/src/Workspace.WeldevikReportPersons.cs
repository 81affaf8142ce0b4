using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BriveTec.Helpers;
using BririLor.WeldevikReportPersons;

namespace BririLor
{
    /// <summary>
    /// The persons who receive the devices report, kept by the web services.
    /// </summary>
    public partial class Workspace
    {
        public class GetWeldevikReportPersonsRequest
        {
            public string CompanyID { get; set; }
            public string Environment { get; set; }
        }

        public class WeldevikReportPersonResponse
        {
            public string ID { get; set; }
            public string Email { get; set; }
            public string Name { get; set; }
            public int Type { get; set; }
            public List<Guid> StoreIDs { get; set; }
        }

        public string _SearchWeldevikReportPersonText { get { return _p_SearchWeldevikReportPersonText; } set { _p_SearchWeldevikReportPersonText = value; SendPropertyChanged("_SearchWeldevikReportPersonText"); SendPropertyChanged("_FilteredWeldevikReportPersons"); } }

        /// <summary>
        /// The persons whose e-mail contains the search text, case-insensitive.
        /// </summary>
        public ObservableCollection<WeldevikDeviceReportPerson> _FilteredWeldevikReportPersons
        {
            get
            {
                if (_WeldevikReportPersons == null)
                    return new ObservableCollection<WeldevikDeviceReportPerson>();
                return new ObservableCollection<WeldevikDeviceReportPerson>(_WeldevikReportPersons.Where(c => (c._Email ?? "").ToUpper().Contains((_SearchWeldevikReportPersonText ?? "").Trim().ToUpper())));
            }
        }

        /// <summary>
        /// The report persons of the company, highest type first and then by e-mail, each with the stores of
        /// the country it covers and those it does not; failures are caught, and resolved is set even on failure.
        /// </summary>
        public async void LoadWeldevikReportPersonsAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<WeldevikDeviceReportPerson>>.Factory.StartNew(() =>
            {
                var request = new GetWeldevikReportPersonsRequest() { CompanyID = _Company._ID.ToString().ToUpper(), Environment = _Environment };
                var services = new MyServices.MyServices();
                string json = services.getWeldevikReportPersons(JsonHelper.Serialize(request));
                var persons = (List<WeldevikReportPersonResponse>)JsonHelper.Deserialize(json, typeof(List<WeldevikReportPersonResponse>));
                return persons.Select(p => NewWeldevikReportPerson(p)).ToList();
            });
            _LoadingWeldevikReportPersons = true;
            try
            {
                var result = await loadTask;
                result.Sort();
                _WeldevikReportPersons = result;
            }
            catch { }
            finally
            {
                _LoadingWeldevikReportPersons = false;
                _WeldevikReportPersonsResolved = true;
            }
        }

        /// <summary>
        /// A report person as the services hold it, loaded or just added, with the stores it covers and the
        /// other stores of the country free to add.
        /// </summary>
        public WeldevikDeviceReportPerson NewWeldevikReportPerson(WeldevikReportPersonResponse p)
        {
            List<Guid> storeIDs = p.StoreIDs ?? new List<Guid>();
            return new WeldevikDeviceReportPerson()
            {
                _ID = p.ID,
                _Email = p.Email,
                _Name = p.Name,
                _Type = p.Type,
                _Stores = _Branches.Where(b => storeIDs.Contains(b._ID.Value)).OrderBy(b => b._Name).ToList(),
                _AllStores = _Branches.Where(b => !storeIDs.Contains(b._ID.Value)).OrderBy(b => b._Name).ToList()
            };
        }
    }
}

/*
 * Keeps the state behind a list of Ralleria_Ex records for the workspace's company. It loads the
 * records on a background task sorted by name, tracks which one is selected, and deletes one along
 * with its related data. Setting _SelectedRalleria goes through SendPropertyChanged, which raises
 * the event and then hands the new selection the workspace's environment, library and a reference
 * back to this space before starting its data load. PmSpace must be set before any loading,
 * selecting or deleting.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PersistentLib;
using System.Threading.Tasks;
using BririLor;
using System.Linq;

namespace QuameVio
{
    public class RalleriaSpace : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        public void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            // Only a non-null selection is wired up and loaded; clearing the selection just raises
            // the event.
            if (propertyName == "_SelectedRalleria")
            {
                if (_SelectedRalleria != null)
                {
                    _SelectedRalleria._Environment = PmSpace._Environment;
                    _SelectedRalleria.ralleriaSpace = this;
                    _SelectedRalleria._Library = PmSpace._Library;
                    _SelectedRalleria.LoadDataAsync();
                }
            }
        }

        #endregion


        #region Members

        public Workspace PmSpace { get; set; }

        public PmApp_Ex MyPmApp { get; set; }

        private string _p_NewRalleriaName;
        public string _NewRalleriaName
        {
            get { return _p_NewRalleriaName; }
            set { _p_NewRalleriaName = value; SendPropertyChanged("_NewRalleriaName"); }
        }

        private bool _p_SavingNewRalleria;
        public bool _SavingNewRalleria
        {
            get { return _p_SavingNewRalleria; }
            set { _p_SavingNewRalleria = value; SendPropertyChanged("_SavingNewRalleria"); }
        }

        private ObservableCollection<Ralleria_Ex> _p_RalleriaList;
        public ObservableCollection<Ralleria_Ex> _RalleriaList
        {
            get { return _p_RalleriaList; }
            set { _p_RalleriaList = value; SendPropertyChanged("_RalleriaList"); }
        }

        private bool _p_LoadingRalleriaList;
        public bool _LoadingRalleriaList
        {
            get { return _p_LoadingRalleriaList; }
            set { _p_LoadingRalleriaList = value; SendPropertyChanged("_LoadingRalleriaList"); }
        }

        private Ralleria_Ex _p_SelectedRalleria;
        public Ralleria_Ex _SelectedRalleria
        {
            get { return _p_SelectedRalleria; }
            set { _p_SelectedRalleria = value; SendPropertyChanged("_SelectedRalleria"); }
        }

        #endregion


        #region Methods

        /// <summary>
        /// async void, so callers cannot await it; any failure, including a company with no ID, is
        /// swallowed and _RalleriaList keeps its previous value.
        /// </summary>
        public async void LoadRalleriaListAsync()
        {
            Task<List<Ralleria_Ex>> t1 = Task<List<Ralleria_Ex>>.Factory.StartNew(() =>
            {
                return Ralleria_Ex.FindByCompany(PmSpace._SqlFactory, ((Company)PmSpace._Company)._ID.Value);
            });

            // The flag is true for as long as the await runs and is reset in finally whether or
            // not the query succeeds.
            _LoadingRalleriaList = true;
            try
            {
                List<Ralleria_Ex> ralleriaList = await t1;
                // Replaces the whole collection instead of editing it, so bindings get a single
                // _RalleriaList change.
                _RalleriaList = new ObservableCollection<Ralleria_Ex>(from i in ralleriaList orderby i._Name select i);
            }
            catch { }
            finally { _LoadingRalleriaList = false; }
        }

        /// <summary>
        /// Removes the rows keyed by the item's ID before deleting the item itself. Returns false
        /// if any step throws, including when _ID is null, and steps that already ran are not
        /// undone.
        /// </summary>
        public bool DeleteRalleria(Ralleria_Ex pickUp)
        {
            try
            {
                //===== Delete data stored on PmAppData table
                PmAppData_Ex.DeleteByAppPacket(PmSpace._SqlFactory, pickUp._ID.Value);

                //===== Delete btnIcons
                PmAppBtnIcon_Ex.DeleteByAppPacket(PmSpace._SqlFactory, pickUp._ID.Value);

                //===== Delete the app packet and update timestamps
                var myServices = new BririLor.MyServices.MyServices();
                myServices.DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(pickUp._ID.ToString(), PmSpace._Environment);

                //===== Delete the Ralleria
                pickUp.Delete();

                return true;

            }
            catch { return false; }
        }

        #endregion
    }
}

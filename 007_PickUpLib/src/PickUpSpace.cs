/*
 * Keeps the selection and list state for pick-ups and devices inside one workspace, and raises
 * change notifications for bound listeners. Nearly every setter stores its value and then calls
 * SendPropertyChanged, which also wires a newly selected pick-up to the workspace's environment,
 * library and this object before starting its load. Choosing device data builds and loads a
 * matching custom-data object the same way. The pick-up list is queried by company on a background
 * task, sorted by name and swapped in whole, and deletion removes the dependent rows, tells the
 * content service, then deletes the pick-up. PmSpace must be set before any of this is used.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using PersistentLib;
using BririLor;

namespace PickUpLib
{
    public class PickUpSpace : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Listeners are notified first, so handlers for "_SelectedPickUp" see the new pick-up
        /// before it has its environment, library or back-reference.
        /// </summary>
        public void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

            // Only this property name triggers the wiring; a null selection skips it and nothing
            // is loaded.
            if (propertyName == "_SelectedPickUp" && _SelectedPickUp != null)
            {
                _SelectedPickUp._Environment = this.PmSpace._Environment;
                _SelectedPickUp.pickUpSpace = this;
                _SelectedPickUp._Library = this.PmSpace._Library;
                _SelectedPickUp.LoadDataAsync();
            }
        }
        /// <summary>
        /// Supplies the SQL factory, company, environment and library that the selection setters,
        /// the list load and deletion read, so a null workspace throws there.
        /// </summary>
        public BririLor.Workspace PmSpace { get; set; }
        public PmApp_Ex MyPmApp { get; set; }
        private BririLor.Device_Ex _p_SelectedDeviceData;
        public BririLor.Device_Ex _SelectedDeviceData
        {
            get { 
                return this._p_SelectedDeviceData;                    
            }
            set {
                this._p_SelectedDeviceData = value;
                SendPropertyChanged("_SelectedDeviceData");

                // A non-null device gets a fresh custom-data object keyed by its ID; a null device
                // clears it.
                if (_p_SelectedDeviceData != null)
                {     
                    PickUpCustomDataDevice c = new PickUpCustomDataDevice();
                    c._ID = _p_SelectedDeviceData._ID.Value;
                    c.SqlFactory = this.PmSpace._SqlFactory;
                    c._MyPmApp = MyPmApp;
                    c._Library = this.PmSpace._Library;

                    // The property setter already notifies, so listeners hear
                    // "_SelectedCustomDataDevice" once on assignment and again after its load has
                    // been started.
                    _SelectedCustomDataDevice = c;
                    _SelectedCustomDataDevice.LoadDataAsync();
                    SendPropertyChanged("_SelectedCustomDataDevice");
                }
                else
                {
                    _SelectedCustomDataDevice = null;
                    SendPropertyChanged("_SelectedCustomDataDevice");
                }
            }
        }

        private PickUpCustomDataDevice _p_SelectedCustomDataDevice;
        public PickUpCustomDataDevice _SelectedCustomDataDevice
        {
            get
            {
                return this._p_SelectedCustomDataDevice;
            }
            set
            {
                this._p_SelectedCustomDataDevice = value;
                SendPropertyChanged("_SelectedCustomDataDevice");
            }
        }
        
        
        private String _p_NewPickUpName;
        public String _NewPickUpName
        {
            get
            {
                return this._p_NewPickUpName;
            }
            set
            {
                this._p_NewPickUpName = value;
                SendPropertyChanged("_NewPickUpName");
            }
        }

        private Boolean _p_SavingNewPickUp;
        public Boolean _SavingNewPickUp
        {
            get
            {
                return this._p_SavingNewPickUp;
            }
            set
            {
                this._p_SavingNewPickUp = value;
                SendPropertyChanged("_SavingNewPickUp");
            }
        }

        private ObservableCollection<PickUp_Ex> _p_PickUpsList;
        public ObservableCollection<PickUp_Ex> _PickUpsList
        {
            get
            {
                return this._p_PickUpsList;
            }
            set
            {
                this._p_PickUpsList = value;
                SendPropertyChanged("_PickUpsList");
            }
        }

        private Boolean _p_LoadingPickUpsList;
        public Boolean _LoadingPickUpsList
        {
            get
            {
                return this._p_LoadingPickUpsList;
            }
            set
            {
                this._p_LoadingPickUpsList = value;
                SendPropertyChanged("_LoadingPickUpsList");
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it; they watch _LoadingPickUpsList, which stays
        /// true until the query finishes or fails.
        /// </summary>
        public async void LoadPickUpsListAsync()
        {
            Task<List<PickUp_Ex>> dt =
            Task<List<PickUp_Ex>>.Factory.StartNew(() =>
            {               
                // Runs on a thread-pool thread and reads PmSpace when it starts, so the workspace
                // has to be set before the call.
                return PickUp_Ex.FindByCompany(this.PmSpace._SqlFactory, PmSpace._Company._ID.Value);         
            });

            this._LoadingPickUpsList = true;
            
            try
            {
                var result = await dt;
                // A new collection replaces the old one instead of being filled in place, so
                // listeners get a single "_PickUpsList" change. For example, names "Beta", "Alpha"
                // come out as "Alpha", "Beta".
                this._PickUpsList = new ObservableCollection<PickUp_Ex>(result.OrderBy(i => i._Name));
            }
            catch
            {
                // A failed query leaves the current list as it is.
            }
            finally { this._LoadingPickUpsList = false; }
        }
        private PickUp_Ex _p_SelectedPickUp;
        public PickUp_Ex _SelectedPickUp
        {
            get
            {
                return this._p_SelectedPickUp;
            }
            set
            {
                this._p_SelectedPickUp = value;
                // Assigning a non-null pick-up here starts its data load through
                // SendPropertyChanged.
                SendPropertyChanged("_SelectedPickUp");
            }
        }

        /// <summary>
        /// Returns true only when every step finishes without an exception. A null pick-up throws
        /// at its first ID access, which is caught, so the result is false.
        /// </summary>
        public Boolean DeletePickUp(PickUp_Ex pickUp)
        {
            try
            {
                // The data, button icon and device rows tied to the package ID are removed before
                // the pick-up itself.
                PmAppData_Ex.DeleteByAppPacket(this.PmSpace._SqlFactory, pickUp._ID.Value);
                PmAppBtnIcon_Ex.DeleteByAppPacket(this.PmSpace._SqlFactory, pickUp._ID.Value);
                PmAppPacketDevice_Ex.DeleteByAppPacket(this.PmSpace._SqlFactory, pickUp._ID.Value);
                BririLor.MyServices.MyServices cn = new BririLor.MyServices.MyServices();
                // The content service is told to drop the package under both its ID and its
                // secondary ID, each through a proxy of its own.
                cn.DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(pickUp._ID.ToString(), this.PmSpace._Environment);
                new BririLor.MyServices.MyServices().DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(pickUp._SecID.ToString(), this.PmSpace._Environment);
                // The pick-up's own record is deleted last, after its dependent rows and the
                // service calls.
                pickUp.Delete();
                return true;
            }
            catch
            {
                // Steps that ran before the failure are not undone.
                return false;
            }
        }
       
    }
}

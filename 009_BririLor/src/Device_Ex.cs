using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Collections.ObjectModel;
using System.Linq;

namespace BririLor
{
    /// <summary>
    /// A device of a company (Device row): a player in a store, with its details (name and
    /// description pairs, DeviceDetail rows), its barcodes and the selection state the screens
    /// keep on it.
    /// </summary>
    [Serializable]
    public class Device_Ex : Device, IComparable<Device_Ex>
    {
        /// <summary>
        /// Devices are listed by name.
        /// </summary>
        public int CompareTo(Device_Ex that)
        {
            return String.Compare(_Name, that._Name, StringComparison.CurrentCulture);
        }

        #region UI state
        /// <summary>
        /// Set when the device is picked as a "where" of the selected content.
        /// </summary>
        [XmlIgnore]
        public bool _ContentWhereSelected
        {
            get { return _p_ContentWhereSelected; }
            set { _p_ContentWhereSelected = value; SendPropertyChanged("_ContentWhereSelected"); }
        }
        private bool _p_ContentWhereSelected;

        /// <summary>
        /// Set when the device is picked for removal from the "where" of contents.
        /// </summary>
        [XmlIgnore]
        public bool _WhereRemoveSelected
        {
            get { return _p_WhereRemoveSelected; }
            set { _p_WhereRemoveSelected = value; SendPropertyChanged("_WhereRemoveSelected"); }
        }
        private bool _p_WhereRemoveSelected;

        /// <summary>
        /// Set when the device is picked for removal from store plans.
        /// </summary>
        [XmlIgnore]
        public bool _StorePlanRemoveSelected
        {
            get { return _p_StorePlanRemoveSelected; }
            set { _p_StorePlanRemoveSelected = value; SendPropertyChanged("_StorePlanRemoveSelected"); }
        }
        private bool _p_StorePlanRemoveSelected;

        /// <summary>
        /// Set when the device is picked on the device details (pricing) screen.
        /// </summary>
        [XmlIgnore]
        public bool _BdDetailsSelected
        {
            get { return _p_BdDetailsSelected; }
            set { _p_BdDetailsSelected = value; SendPropertyChanged("_BdDetailsSelected"); }
        }
        private bool _p_BdDetailsSelected;

        [XmlIgnore]
        public bool _BdDetailsCanSelectMultiple
        {
            get { return _p_BdDetailsCanSelectMultiple; }
            set { _p_BdDetailsCanSelectMultiple = value; SendPropertyChanged("_BdDetailsCanSelectMultiple"); }
        }
        private bool _p_BdDetailsCanSelectMultiple;

        /// <summary>
        /// Set when the device is attached to the selected campaign.
        /// </summary>
        [XmlIgnore]
        public bool _IsAttached
        {
            get { return _p_IsAttached; }
            set { _p_IsAttached = value; SendPropertyChanged("_IsAttached"); }
        }
        private bool _p_IsAttached;

        /// <summary>
        /// Set when the device is picked on the questionnaire dashboard.
        /// </summary>
        [XmlIgnore]
        public bool _IsQuest
        {
            get { return _p_IsQuest; }
            set { _p_IsQuest = value; SendPropertyChanged("_IsQuest"); }
        }
        private bool _p_IsQuest;

        /// <summary>
        /// Set when the device is picked on the CountMe dashboard.
        /// </summary>
        [XmlIgnore]
        public bool _IsCountMe
        {
            get { return _p_IsCountMe; }
            set { _p_IsCountMe = value; SendPropertyChanged("_IsCountMe"); }
        }
        private bool _p_IsCountMe;

        [XmlIgnore]
        public bool _SavingDetails
        {
            get { return _p_SavingDetails; }
            set { _p_SavingDetails = value; SendPropertyChanged("_SavingDetails"); }
        }
        private bool _p_SavingDetails;

        [XmlIgnore]
        public bool _DeletingDetails
        {
            get { return _p_DeletingDetails; }
            set { _p_DeletingDetails = value; SendPropertyChanged("_DeletingDetails"); }
        }
        private bool _p_DeletingDetails;

        [XmlIgnore]
        public bool _RevertingChanges
        {
            get { return _p_RevertingChanges; }
            set { _p_RevertingChanges = value; SendPropertyChanged("_RevertingChanges"); }
        }
        private bool _p_RevertingChanges;

        [XmlIgnore]
        public bool _SavingBarcode
        {
            get { return _p_SavingBarcode; }
            set { _p_SavingBarcode = value; SendPropertyChanged("_SavingBarcode"); }
        }
        private bool _p_SavingBarcode;

        [XmlIgnore]
        public ObservableCollection<Branch_Ex> _MyBranches
        {
            get { return _p_MyBranches; }
            set { _p_MyBranches = value; SendPropertyChanged("_MyBranches"); }
        }
        private ObservableCollection<Branch_Ex> _p_MyBranches;

        /// <summary>
        /// The device's operating system, read on first use from _OsID.
        /// </summary>
        [XmlIgnore]
        public OS_Ex _MyOS
        {
            get
            {
                if (_p_MyOS == null && _OsID.HasValue && SqlFactory != null)
                {
                    _p_MyOS = OS_Ex.Find(SqlFactory, _OsID.Value);
                }
                return _p_MyOS;
            }
            set { _p_MyOS = value; SendPropertyChanged("_MyOS"); }
        }
        private OS_Ex _p_MyOS;
        #endregion

        #region editing
        /// <summary>
        /// The edited name, code and description; each starts as the stored value.
        /// </summary>
        [XmlIgnore]
        public string _NewName
        {
            get { if (_p_NewName == null) _p_NewName = _Name; return _p_NewName; }
            set { _p_NewName = value; SendPropertyChanged("_NewName"); }
        }
        private string _p_NewName;

        [XmlIgnore]
        public string _NewCode
        {
            get { if (_p_NewCode == null) _p_NewCode = _Code; return _p_NewCode; }
            set { _p_NewCode = value; SendPropertyChanged("_NewCode"); }
        }
        private string _p_NewCode;

        [XmlIgnore]
        public string _NewDescription
        {
            get { if (_p_NewDescription == null) _p_NewDescription = _Description; return _p_NewDescription; }
            set { _p_NewDescription = value; SendPropertyChanged("_NewDescription"); }
        }
        private string _p_NewDescription;

        /// <summary>
        /// The barcode being typed in.
        /// </summary>
        [XmlIgnore]
        public string _NewBarcode
        {
            get { return _p_NewBarcode; }
            set { _p_NewBarcode = value; SendPropertyChanged("_NewBarcode"); }
        }
        private string _p_NewBarcode;

        /// <summary>
        /// The stored details, read on first use in their order.
        /// </summary>
        [XmlIgnore]
        public List<DeviceDetail_Ex> _MyDetails
        {
            get
            {
                if (_p_MyDetails == null && _ID.HasValue && SqlFactory != null)
                {
                    _p_MyDetails = DeviceDetail_Ex.FindByDevice(SqlFactory, _ID.Value).OrderBy(i => i._No).ToList();
                }
                return _p_MyDetails;
            }
            set { _p_MyDetails = value; _p_Details = null; SendPropertyChanged("_MyDetails"); SendPropertyChanged("_Details"); }
        }
        private List<DeviceDetail_Ex> _p_MyDetails;

        /// <summary>
        /// The details as they are being edited: the stored ones in their order plus the ones
        /// added; the order of this list is what SaveBasicDetails stores.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<DeviceDetail_Ex> _Details
        {
            get
            {
                if (_p_Details == null && _MyDetails != null)
                {
                    _p_Details = new ObservableCollection<DeviceDetail_Ex>(_MyDetails);
                }
                return _p_Details;
            }
            set { _p_Details = value; SendPropertyChanged("_Details"); }
        }
        private ObservableCollection<DeviceDetail_Ex> _p_Details;

        [XmlIgnore]
        public ObservableCollection<DeviceBarcode_Ex> _Barcodes
        {
            get
            {
                if (_p_Barcodes == null && _ID.HasValue && SqlFactory != null)
                {
                    _p_Barcodes = new ObservableCollection<DeviceBarcode_Ex>(DeviceBarcode_Ex.GetByDevice(SqlFactory, _ID.Value));
                }
                return _p_Barcodes;
            }
            set { _p_Barcodes = value; SendPropertyChanged("_Barcodes"); }
        }
        private ObservableCollection<DeviceBarcode_Ex> _p_Barcodes;

        /// <summary>
        /// Adds an empty, unselected detail at the end of the edited list.
        /// </summary>
        public void AddDetails()
        {
            DeviceDetail_Ex detail = new DeviceDetail_Ex();
            detail.SqlFactory = SqlFactory;
            detail._ID = Guid.NewGuid();
            detail._DeviceID = _ID;
            detail._No = _Details.Count;
            detail._Selected = false;
            detail._IsNew = true;
            _Details.Add(detail);
        }

        /// <summary>
        /// Deletes the details; a detail not saved yet is only dropped. Returns the deleted
        /// (index 0) and the failed (index 1) details, or null on a failure of the whole step.
        /// </summary>
        public List<List<DeviceDetail_Ex>> DeleteDetails(List<DeviceDetail_Ex> details)
        {
            try
            {
                List<DeviceDetail_Ex> deleted = new List<DeviceDetail_Ex>();
                List<DeviceDetail_Ex> failed = new List<DeviceDetail_Ex>();
                bool stored = false;
                foreach (DeviceDetail_Ex detail in details)
                {
                    try
                    {
                        if (!detail._IsNew)
                        {
                            detail.SqlFactory = SqlFactory;
                            detail.Delete();
                            stored = true;
                        }
                        deleted.Add(detail);
                    }
                    catch
                    {
                        failed.Add(detail);
                    }
                }
                if (stored)
                {
                    UpdateLastChangeTimestamp(SqlFactory, TimeHelper.TimeInMillis, _ID.Value);
                }
                return new List<List<DeviceDetail_Ex>> { deleted, failed };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Drops the unsaved edits: the row and its details are read again.
        /// </summary>
        public bool RevertChanges()
        {
            try
            {
                Device_Ex stored = new Device_Ex();
                stored.SqlFactory = SqlFactory;
                stored._ID = _ID;
                stored = stored.SelectSingleRow<Device_Ex>(SelectBy_ID, stored.BuildParams__ID, ReadReader_ALL);
                if (stored == null) return false;
                if (stored != this) Copy((IDevice)stored);
                _p_NewName = null;
                _p_NewCode = null;
                _p_NewDescription = null;
                _p_MyOS = null;
                _MyDetails = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the edited name, code, description and system, and the details in the order of
        /// the edited list (details without a name are left out), then tells the devices of the
        /// country that it changed. Returns "exist" when another device of the company has the
        /// name, "sameCode" when one has the code, "failed" on a failure, else "ok".
        /// </summary>
        public string SaveBasicDetails(Guid osID, string countryID, string environment)
        {
            try
            {
                List<Device_Ex> others = FindByCompany(SqlFactory, _CompanyID.Value).FindAll(i => i._ID != _ID);
                if (others.Exists(i => i._Name == _NewName)) return "exist";
                if (!String.IsNullOrEmpty(_NewCode) && others.Exists(i => i._Code == _NewCode)) return "sameCode";

                _Name = _NewName;
                _Code = _NewCode;
                _Description = _NewDescription;
                _OsID = osID;
                _LastChangeTimestamp = TimeHelper.TimeInMillis;
                Update();
                _p_MyOS = null;

                List<DeviceDetail_Ex> saved = new List<DeviceDetail_Ex>();
                foreach (DeviceDetail_Ex detail in _Details)
                {
                    if (String.IsNullOrWhiteSpace(detail._Name)) continue;
                    detail.SqlFactory = SqlFactory;
                    detail._DeviceID = _ID;
                    detail._No = saved.Count;
                    if (detail._IsNew)
                    {
                        detail.Insert();
                        detail._IsNew = false;
                    }
                    else
                    {
                        detail.Update();
                    }
                    saved.Add(detail);
                }
                _p_MyDetails = saved;
                _Details = new ObservableCollection<DeviceDetail_Ex>(saved);

                new MyServices.MyServices().UpdateCountryLastChangeAsync(countryID, environment);
                return "ok";
            }
            catch
            {
                return "failed";
            }
        }
        #endregion

        public override object RowID { get { return _ID; } }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Key condition for Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The finders select every column of the table, so the row is read by column name
        /// through the record's own reader.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Device)item).ReadReader(item, reader);
        }

        private static string SelectBy_ID = "select * from Device where ID=@ID";
        private static string SelectBy_CompanyID = "select * from Device where CompanyID=@CompanyID";
        private static string SelectBy_CompanyID_Active = "select * from Device where CompanyID=@CompanyID and Active=@Active";
        private static string SelectBy_CompanyID_OSCode = "select * from Device where CompanyID=@CompanyID and OsID in (select ID from OS where Code=@Code)";
        private static string UpdateLastChangeTimestamp_ID = "update Device set LastChangeTimestamp=@LastChangeTimestamp where ID=@ID";

        public static Device_Ex Find(ISqlFactory sf, Guid id)
        {
            Device_Ex item = new Device_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<Device_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        public static List<Device_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            Device_Ex item = new Device_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<Device_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
        }

        /// <summary>
        /// The active (or the inactive) devices of a company.
        /// </summary>
        public static List<Device_Ex> FindByCompanyActive(ISqlFactory sf, Guid companyid, bool active)
        {
            Device_Ex item = new Device_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            item._Active = active;
            return item.SelectList<Device_Ex>(SelectBy_CompanyID_Active, item.BuildParams__CompanyID_Active, ReadReader_ALL);
        }

        /// <summary>
        /// The devices of a company whose system has the code (OS.Code).
        /// </summary>
        public static List<Device_Ex> FindByCompanyOS(ISqlFactory sf, int oscode, Guid companyid)
        {
            Device_Ex item = new Device_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<Device_Ex>(SelectBy_CompanyID_OSCode, () =>
            {
                List<IDbDataParameter> paramlist = item.BuildParams__CompanyID();
                IDbDataParameter Code_param = sf.CreateParam("@Code", SqlDbType.Int);
                SetParameterValue(Code_param, oscode);
                paramlist.Add(Code_param);
                return paramlist;
            }, ReadReader_ALL);
        }

        /// <summary>
        /// Stamps the device as changed, so that it reloads its data.
        /// </summary>
        public static int UpdateLastChangeTimestamp(ISqlFactory sf, long timestamp, Guid id)
        {
            Device_Ex item = new Device_Ex();
            item.SqlFactory = sf;
            item._LastChangeTimestamp = timestamp;
            item._ID = id;
            return sf.ExecuteNonQuery(UpdateLastChangeTimestamp_ID, item.BuildParams__LastChangeTimestamp_ID());
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID_Active()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            IDbDataParameter Active_param = SqlFactory.CreateParam("@Active", SqlDbType.Bit);
            SetParameterValue(Active_param, _Active);
            paramlist.Add(Active_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__LastChangeTimestamp_ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter LastChangeTimestamp_param = SqlFactory.CreateParam("@LastChangeTimestamp", SqlDbType.BigInt);
            SetParameterValue(LastChangeTimestamp_param, _LastChangeTimestamp);
            paramlist.Add(LastChangeTimestamp_param);
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}

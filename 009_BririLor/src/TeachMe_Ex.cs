/*
 * Maps rows of the TeachMe table to objects and writes them back, and adds editing state for a
 * screen that manages one such record: its categories, templates and button icon. The static
 * finders build a throwaway instance to carry the SqlFactory and the key values, then run a select
 * whose rows ReadReader_ALL fills in by column position. LoadDataAsync fills the category,
 * template and icon properties on a background task. The edit methods (AddCategory,
 * RemoveCategories, ReorderCategories, RmoveButtonIcon, SaveTemplateAsync) write to the database
 * and then call UpdateLastChangeTimestamp to tell a remote service that this record changed.
 * Property setters raise SendPropertyChanged so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace BririLor
{
    [Serializable]
    public class TeachMe_Ex : TeachMe
    {

        #region persistence
        /// <summary>
        /// The row key is the _ID Guid, the same column that pk's where clause matches on.
        /// </summary>
        public override object RowID
        {
            get { return _ID; }
        }

        /// <summary>
        /// The Updating/Deleting events are raised before the base Update or Delete runs; the
        /// Updated/Deleted events are raised after it returns, so they are skipped if the base call
        /// throws.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// SelectAll has no parameters, so BuildParams_ supplies an empty list; each row is read
        /// into a new item through ReadReader_ALL.
        /// </summary>
        public static List<TeachMe_Ex> FindAll(ISqlFactory sf)
        {
            TeachMe_Ex item = new TeachMe_Ex();
            item.SqlFactory = sf;
            List<TeachMe_Ex> list = item.SelectList<TeachMe_Ex>(SelectAll, new ParamsBuilder(item.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return list;
        }

        /// <summary>
        /// Fills the fields from a DataRow by column index, in the same 0–8 order as the SelectAll
        /// and SelectBy_ID column lists.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            TeachMe_Ex obj = (TeachMe_Ex)item;
            obj._ID = (Guid?)GetRowValue(row, 0);
            obj._CompanyID = (Guid?)GetRowValue(row, 1);
            obj._Name = (string)GetRowValue(row, 2);
            obj._Description = (string)GetRowValue(row, 3);
            obj._Type = (byte?)GetRowValue(row, 4);
            obj._IdentifyUser = (bool?)GetRowValue(row, 5);
            obj._AskForAck = (bool?)GetRowValue(row, 6);
            obj._TemplateID = (Guid?)GetRowValue(row, 7);
            obj._AppID = (Guid?)GetRowValue(row, 8);
        }

        /// <summary>
        /// Reads fields by position, so the column order of every select used with it must be ID,
        /// CompanyID, Name, Description, Type, IdentifyUser, AskForAck, TemplateID, AppID.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            TeachMe_Ex obj = (TeachMe_Ex)item;
            obj._ID = (Guid?)reader.GetField(0);
            obj._CompanyID = (Guid?)reader.GetField(1);
            obj._Name = (string)reader.GetField(2);
            obj._Description = (string)reader.GetField(3);
            obj._Type = (byte?)reader.GetField(4);
            obj._IdentifyUser = (bool?)reader.GetField(5);
            obj._AskForAck = (bool?)reader.GetField(6);
            obj._TemplateID = (Guid?)reader.GetField(7);
            obj._AppID = (Guid?)reader.GetField(8);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        public static TeachMe_Ex Find(ISqlFactory sf, Guid id)
        {
            TeachMe_Ex item = new TeachMe_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            TeachMe_Ex found = item.SelectSingleRow<TeachMe_Ex>(SelectBy_ID, new ParamsBuilder(item.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return found;
        }

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// SelectBy_CompanyID selects with "*", so this relies on the table's own column order
        /// matching the positions ReadReader_ALL reads.
        /// </summary>
        public static List<TeachMe_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            TeachMe_Ex item = new TeachMe_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            List<TeachMe_Ex> list = item.SelectList<TeachMe_Ex>(SelectBy_CompanyID, new ParamsBuilder(item.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
            return list;
        }

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _ID);
            parameters.Add(param);
            return parameters;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, _CompanyID);
            parameters.Add(param);
            return parameters;
        }

        /// <summary>
        /// pk is the where clause that limits the update to this row's ID.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
                On_Updating();
            int result = Update((string)null, pk);
            if (On_Updated != null)
                On_Updated();
            return result;
        }

        /// <summary>
        /// Deletes the row matched by pk, with the delete events around the call.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();
            int result = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return result;
        }

        private static string SelectAll = "Select TeachMe.ID, TeachMe.CompanyID, TeachMe.Name, TeachMe.Description, TeachMe.Type, TeachMe.IdentifyUser, TeachMe.AskForAck, TeachMe.TemplateID, TeachMe.AppID from TeachMe ";
        private static string SelectBy_ID = "Select TeachMe.ID, TeachMe.CompanyID, TeachMe.Name, TeachMe.Description, TeachMe.Type, TeachMe.IdentifyUser, TeachMe.AskForAck, TeachMe.TemplateID, TeachMe.AppID from TeachMe where ID = @ID ";
        private static string SelectBy_CompanyID = "Select * from TeachMe where CompanyID=@CompanyID";
        private static string pk = "ID = @ID ";
        #endregion

        #region propp
        /// <summary>
        /// Read from the application settings on every access; it is passed to the remote service
        /// together with the record's ID.
        /// </summary>
        [XmlIgnore]
        public string _Environment
        {
            get
            {
                return System.Configuration.ConfigurationManager.AppSettings["Environment"];
            }

        }

        #endregion

        #region some functions

        /// <summary>
        /// Starts the service call without awaiting it, so true means only that the client was
        /// created and the call was started; false comes back when either of those steps throws.
        /// </summary>
        public bool UpdateLastChangeTimestamp()
        {
            try
            {
                BririLor.MyServices.MyServices MyService = new MyServices.MyServices();
              MyService.UpdatePositionsLastSyncTimestampFromAppPacketAsync(_ID.ToString(), _Environment);

                return true;
            }
            catch
            {
                return false;
            }
        }


        bool _p_Deleting;
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set { _p_Deleting = value; SendPropertyChanged("_Deleting"); }
        }
        #endregion



        /// <summary>
        /// Returns one of three strings: "used" when the content lookup yields null or any rows,
        /// "ok" when it yields an empty list, and "failed" when it throws.
        /// </summary>
        public string CheckUsedInContent()
        {
            try
            {
                var appCntList = PmAppCnt_Ex.FindByAppPacket(SqlFactory, (Guid)_ID);

                // Example: a null list gives "used", a list of 2 items gives "used", and an empty
                // list falls through to "ok".
                if (appCntList == null || (appCntList != null && appCntList.Count > 0))
                    return "used";

                return "ok";
            }
            catch
            {
                return "failed";
            }
        }


        #region loading data
        bool _p_LoadingData;
        [XmlIgnore]
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set { _p_LoadingData = value; SendPropertyChanged("_LoadingData"); }
        }
        /// <summary>
        /// The database work runs on a background task that catches its own exceptions and returns
        /// false. The template selection and icon notifications then run back in the caller's
        /// context. _LoadingData is true while the task is awaited and is reset in finally even if
        /// the code after the await throws.
        /// </summary>
        public async void LoadDataAsync()
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    //my
                    _MyCategories = new ObservableCollection<TMCateg_Ex>((TMCateg_Ex.FindByTeachMe(SqlFactory, (Guid)this._ID).OrderBy(i => i._No)));
                    // the company's categories, to add from
                    _AllTMCategories = TMCateg_Ex.FindByCompany(SqlFactory, (Guid)_CompanyID).OrderBy(i => i._Name).ToList();

                    // The merged list holds the global templates first, in the order returned,
                    // followed by the company's own templates sorted by name.
                    var AllDefaultTemplates = PmAppTemplate_Ex.FindByAppGlobalAll(SqlFactory, (Guid)_AppID);
                    var CustomerTemplates = PmAppTemplate_Ex.FindByAppCustomer(SqlFactory, (Guid)_AppID, (Guid)_CompanyID).OrderBy(i => i._Name).ToList();
                    var merge = new List<PmAppTemplate_Ex>();
                    merge.AddRange(AllDefaultTemplates);
                    merge.AddRange(CustomerTemplates);
                    _Templates = new ObservableCollection<PmAppTemplate_Ex>(merge);

                    //selected btn icon
                    var iconDefault = PmAppBtnIcon_Ex.FindByAppDefault(SqlFactory, (Guid)_AppID);
                    var mycustomicon = PmAppBtnIcon_Ex.FindByAppPacket(SqlFactory, (Guid)this._ID);

                    // The record's own icon takes precedence; the app default is used only when no
                    // own icon is found.
                    if (mycustomicon != null)
                        _ButtonIcon = mycustomicon;
                    else
                        _ButtonIcon = iconDefault;

                    return true;
                }
                catch
                {
                    return false;
                }
            });


            _LoadingData = true;
            try
            {
                // The selection below runs whether the task returned true or false, using whatever
                // properties it managed to set.
                var result = await task;

                if (_Templates != null)
                {
                    // With a stored _TemplateID, the template with that ID is chosen. With none,
                    // the first template flagged as default is chosen, which matches how
                    // SaveTemplateAsync stores the global default as a null ID.
                    if (_TemplateID != null)
                        _MyTemplate = _Templates.FirstOrDefault(i => i._ID == _TemplateID);
                    else
                        _MyTemplate = _Templates.FirstOrDefault(i => (bool)i._IsDefault);
                    // Both properties point to the same object here, so the _SelectedTemplate
                    // setter sees no change and does not start a save.
                    _SelectedTemplate = _MyTemplate;
                }

                // Raised again with the icon's inner properties so views bound to its image and
                // company refresh after the background load.
                SendPropertyChanged("_ButtonIcon");
                if (_ButtonIcon != null)
                {
                    _ButtonIcon.SendPropertyChanged("_Blob");
                    _ButtonIcon.SendPropertyChanged("_CompanyID");
                }
            }
            finally
            {
                _LoadingData = false;
            }
        }
        #endregion

        #region cateories
        TMCateg_Ex _p_SelectedCateg;
        [XmlIgnore]
        public TMCateg_Ex _SelectedCateg
        {
            get { return _p_SelectedCateg; }
            // A non-null selection starts loading that category's data for this record's ID.
            set
            {
                _p_SelectedCateg = value;
                if (_p_SelectedCateg != null)
                    _p_SelectedCateg.LoadDataAsync((Guid)_ID);

                SendPropertyChanged("_SelectedCateg");
            }
        }

        ObservableCollection<TMCateg_Ex> _p_MyCategories;
        [XmlIgnore]
        public ObservableCollection<TMCateg_Ex> _MyCategories
        {
            get { return _p_MyCategories; }
            set { _p_MyCategories = value; SendPropertyChanged("_MyCategories"); }
        }
        List<TMCateg_Ex> _p_AllTMCategories;
        public List<TMCateg_Ex> _AllTMCategories
        {
            get { return _p_AllTMCategories; }
            // _SearchedTMCategories is computed from this list, so its change is also announced.
            set
            {
                _p_AllTMCategories = value;
                SendPropertyChanged("_AllTMCategories");
                SendPropertyChanged("_SearchedTMCategories");
            }
        }
        string _p_SearchTMCategoriesText;
        public string _SearchTMCategoriesText
        {
            get { return _p_SearchTMCategoriesText; }
            set
            {
                _p_SearchTMCategoriesText = value;
                SendPropertyChanged("_SearchTMCategoriesText");
                SendPropertyChanged("_SearchedTMCategories");
            }
        }
        /// <summary>
        /// Builds a new collection on every read. Blank or whitespace-only search text returns all
        /// categories; otherwise names are matched case-insensitively on the trimmed text. For
        /// example, " ab " matches "Cabin" but not "Cart".
        /// </summary>
        public ObservableCollection<TMCateg_Ex> _SearchedTMCategories
        {
            get
            {
                if (_AllTMCategories != null)
                {
                    if ((_SearchTMCategoriesText ?? "").Trim() == "")
                        return new ObservableCollection<TMCateg_Ex>(_AllTMCategories);
                    else
                        return new ObservableCollection<TMCateg_Ex>((_AllTMCategories ?? new List<TMCateg_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchTMCategoriesText ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<TMCateg_Ex>();
                }
            }
        }

        bool _p_AddingCateg;
        [XmlIgnore]
        public bool _AddingCateg
        {
            get { return _p_AddingCateg; }
            set { _p_AddingCateg = value; SendPropertyChanged("_AddingCateg"); }
        }

        /// <summary>
        /// There are three outcomes: the inserted link when the category was not yet attached, an
        /// empty TMCategTM_Ex when it already was, and null when anything throws.
        /// </summary>
        public TMCategTM_Ex AddCategory(TMCateg_Ex categ)
        {
            try
            {
                // Reloaded from the database so the duplicate check and the next number use the
                // current stored state rather than the in-memory list.
                _MyCategories = new ObservableCollection<TMCateg_Ex>((TMCateg_Ex.FindByTeachMe(SqlFactory, (Guid)this._ID).OrderBy(i => i._No)));
                TMCateg_Ex cat = _MyCategories.FirstOrDefault(i => i._ID == categ._ID);
                if (cat == null)
                {
                    var TMcateg = new TMCategTM_Ex();
                    TMcateg._TeachMeID = this._ID;
                    TMcateg._TMCategID = categ._ID;
                    // The new link goes after the last one. For example, existing numbers 0, 1 and
                    // 4 give 5, and an empty list gives 0. The sum passes through byte before
                    // becoming short.
                    if (_MyCategories.Count > 0)
                        TMcateg._No = (short)(byte)(_MyCategories.Max(i => i._No) + 1);
                    else
                        TMcateg._No = (short)0;

                    TMcateg._WhoChangeTimestamp = DateTime.UtcNow;

                    TMcateg.SqlFactory = this.SqlFactory;
                    // The remote timestamp is updated only after the insert succeeds, since an
                    // insert exception jumps to the catch.
                    TMcateg.Insert();
                    UpdateLastChangeTimestamp();
                    return TMcateg;
                }
                else return new TMCategTM_Ex();
                    
            }
            catch
            {
                return null;
            }
        }

        bool _p_RemovingCategories;
        [XmlIgnore]
        public bool _RemovingCategories
        {
            get { return _p_RemovingCategories; }
            set { _p_RemovingCategories = value; SendPropertyChanged("_RemovingCategories"); }
        }
        /// <summary>
        /// For each category, its media for this record are deleted before the link row. If one
        /// deletion throws, the earlier deletions stay done, false is returned, and the timestamp
        /// is not updated.
        /// </summary>
        public bool RemoveCategories(List<TMCateg_Ex> list)
        {
            try
            {
                foreach (TMCateg_Ex cat in list)
                {
                    TMMedia_Ex.DeleteByTeachMeCateg(SqlFactory, (Guid)this._ID, (Guid)cat._ID);
                    TMCategTM_Ex.DeleteByTeachMeCateg(SqlFactory, (Guid)this._ID, (Guid)cat._ID);
                }
                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each category's position in _MyCategories as its _No and saves it, so the
        /// collection's current order becomes the stored order.
        /// </summary>
        public bool ReorderCategories()
        {
            try
            {
                foreach (TMCateg_Ex categ in _MyCategories)
                {
                    // The position is found by ID. For three categories in the order C, A, B, the
                    // numbers stored are C=0, A=1, B=2; if two entries share an ID, both receive
                    // the index of the first.
                    var No = _MyCategories.IndexOf(_MyCategories.Where(X => X._ID == categ._ID).First());
                    categ._No = (short)No;
                    categ.Update();
                }
                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region more

        #region buttoicon

        PmAppBtnIcon_Ex _p_ButtonIcon;
        [XmlIgnore]
        public PmAppBtnIcon_Ex _ButtonIcon
        {
            get { return _p_ButtonIcon; }
            set { _p_ButtonIcon = value; SendPropertyChanged("_ButtonIcon"); }
        }


        bool _p_RemovingButtonIcon;
        [XmlIgnore]
        public bool _RemovingButtonIcon
        {
            get { return _p_RemovingButtonIcon; }
            set { _p_RemovingButtonIcon = value; SendPropertyChanged("_RemovingButtonIcon"); }
        }
        public bool RmoveButtonIcon()
        {
            try
            {
                // Only the packet's own icon is deleted; the shared app default icon is kept.
                var mycustomicon = PmAppBtnIcon_Ex.FindByAppPacket(SqlFactory, (Guid)this._ID);
                if (mycustomicon != null)
                    mycustomicon.Delete();
                // After any own icon is removed, the displayed icon falls back to the app default,
                // which may be null.
                _ButtonIcon = PmAppBtnIcon_Ex.FindByAppDefault(SqlFactory, (Guid)_AppID);
                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region templates
        ObservableCollection<PmAppTemplate_Ex> _p_Templates;
        [XmlIgnore]
        public ObservableCollection<PmAppTemplate_Ex> _Templates
        {
            get { return _p_Templates; }
            set { _p_Templates = value; SendPropertyChanged("_Templates"); }
        }
        /// <summary>
        /// Holds the template last loaded or saved. Its setter raises no notification because it is
        /// only compared against in the _SelectedTemplate setter and SaveTemplateAsync.
        /// </summary>
        PmAppTemplate_Ex _p_MyTemplate;
        [XmlIgnore]
        public PmAppTemplate_Ex _MyTemplate
        {
            get { return _p_MyTemplate; }
            set { _p_MyTemplate = value; }
        }

        PmAppTemplate_Ex _p_SelectedTemplate;
        [XmlIgnore]
        public PmAppTemplate_Ex _SelectedTemplate
        {
            get { return _p_SelectedTemplate; }
            // A save starts only when the new selection is non-null and is a different object from
            // _MyTemplate, so restoring _MyTemplate never triggers another save.
            set
            {
                _p_SelectedTemplate = value;
                SendPropertyChanged("_SelectedTemplate");

                if (_p_SelectedTemplate != null && _p_SelectedTemplate != _MyTemplate)
                    SaveTemplateAsync(_p_SelectedTemplate);

            }
        }

        bool _p_SavingSelectedTemplate;
        [XmlIgnore]
        public bool _SavingSelectedTemplate
        {
            get { return _p_SavingSelectedTemplate; }
            set { _p_SavingSelectedTemplate = value; SendPropertyChanged("_SavingSelectedTemplate"); }
        }
        /// <summary>
        /// Saves the chosen template on a background task. On success the choice becomes
        /// _MyTemplate; on failure the selection is reset to _MyTemplate, which notifies views
        /// without starting another save.
        /// </summary>
        public async void SaveTemplateAsync(PmAppTemplate_Ex template)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // A global default template (flagged default and belonging to no company) is
                    // stored as a null ID; any other template is stored by its ID. This requires
                    // _IsDefault to have a value.
                    if ((bool)template._IsDefault && template._CompanyID == null)
                        _TemplateID = null;
                    else
                        _TemplateID = template._ID;

                    Update();
                    UpdateLastChangeTimestamp();

                    return true;
                }
                catch
                {
                    return false;
                }
            });


            _SavingSelectedTemplate = true;
            try
            {
                var result = await task;

                if (result)
                    _MyTemplate = _SelectedTemplate;
                else
                    _SelectedTemplate = _MyTemplate;
            }
            finally
            {
                _SavingSelectedTemplate = false;
            }
        }


        #endregion
        #endregion
    }
}

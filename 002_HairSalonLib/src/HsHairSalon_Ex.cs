/*
 * Extends the HsHairSalon record with database lookups by ID and by company, Update and Delete
 * wrappers that raise events, and a set of bindable properties behind a company dashboard.
 * LoadDataAsync fills the shared lists of stores, users, offers and rewards from the database. The
 * search-text properties and their filtered views read those lists. The selection flags on the
 * listed items decide which IDs LoadCustomersResults, LoadOffersResults and LoadRewardsResults
 * post to the HTTP API named by the ApiLink app setting. importProducts writes product points from
 * an .xls sheet into the database, matching stores against the loaded list, and ExportData fetches
 * customers, offers and redemptions from the API and writes them to an Excel workbook as three
 * sheets.
 */
using PersistentLib;
using BririLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Threading.Tasks;
using HairSalonLib;
using System.Net.Http;
using System.Configuration;
using System.Web.Script.Serialization;
using static HairSalonLib.ApiHelperLib;
using Excel;

namespace HairSalonLib
{
    /// <summary>
    /// XmlIgnore on the public dashboard properties keeps the loaded lists, search texts and
    /// results out of XML serialization; _Environment and the import progress properties carry no
    /// such mark and are serialized with the record.
    /// </summary>
    [Serializable]
    public class HsHairSalon_Ex : HsHairSalon
    {
        #region Primary key

        private static String pk = @"ID = @ID ";

        /// <summary>
        /// Gives _ID to the base class as the identity of this row.
        /// </summary>
        public override object RowID
        {
            get { return _ID; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with no arguments around Update and Delete. The -ing events fire before the
        /// database call and the -ed events only after it returns, so a call that throws raises the
        /// first event but not the second. Handlers get no context, so they must read the instance
        /// itself.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        #endregion

        #region Parameters

        /// <summary>
        /// Adds no parameters, matching SelectAll, which has no placeholders.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

        #endregion

        #region SelectAll
        /// <summary>
        /// The column order here fixes the indexes 0 to 4 read by ReadReader_ALL and ParseRow_ALL,
        /// so changing one means changing the others.
        /// </summary>
        private static String SelectAll = @"Select HsHairSalon.ID, HsHairSalon.CompanyID, HsHairSalon.Name, HsHairSalon.AppID, HsHairSalon.TemplateID from HsHairSalon ";

        /// <summary>
        /// Builds a throwaway instance only to carry the SQL factory into SelectList; the rows come
        /// back as a list, each read by ReadReader_ALL.
        /// </summary>
        public static List<HsHairSalon_Ex> FindAll(ISqlFactory sf)
        {
            HsHairSalon_Ex item = new HsHairSalon_Ex();
            item.SqlFactory = sf;
            return item.SelectList<HsHairSalon_Ex>(SelectAll, new ParamsBuilder(item.BuildParams_), new ReaderHandler(ReadReader_ALL));
        }
        /// <summary>
        /// Fills the five fields from a DataRow by column position, in the same order as the SELECT
        /// lists. The casts need ID, CompanyID, AppID and TemplateID to come back as GUIDs or null,
        /// and Name as a string.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((HsHairSalon_Ex)item)._ID = (Guid?)GetRowValue(row, (int)0);
            ((HsHairSalon_Ex)item)._CompanyID = (Guid?)GetRowValue(row, (int)1);
            ((HsHairSalon_Ex)item)._Name = (string)GetRowValue(row, (int)2);
            ((HsHairSalon_Ex)item)._AppID = (Guid?)GetRowValue(row, (int)3);
            ((HsHairSalon_Ex)item)._TemplateID = (Guid?)GetRowValue(row, (int)4);

        }
        /// <summary>
        /// Same mapping as ParseRow_ALL, but read from an open reader; FindAll, Find and
        /// FindByCompany all use it. Reads are positional, so the Select * in SelectBy_CompanyID
        /// relies on the table's own column order being ID, CompanyID, Name, AppID, TemplateID.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((HsHairSalon_Ex)item)._ID = (Guid?)reader.GetField((int)0);
            ((HsHairSalon_Ex)item)._CompanyID = (Guid?)reader.GetField((int)1);
            ((HsHairSalon_Ex)item)._Name = (string)reader.GetField((int)2);
            ((HsHairSalon_Ex)item)._AppID = (Guid?)reader.GetField((int)3);
            ((HsHairSalon_Ex)item)._TemplateID = (Guid?)reader.GetField((int)4);

        }
        #endregion

        #region SelectBy_ID

        /// <summary>
        /// Same columns and order as SelectAll, so ReadReader_ALL can read its rows.
        /// </summary>
        private static String SelectBy_ID = @"Select HsHairSalon.ID, HsHairSalon.CompanyID, HsHairSalon.Name, HsHairSalon.AppID, HsHairSalon.TemplateID from HsHairSalon where ID = @ID ";

        #region Parameters

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, @"@ID", this._ID);
        }

        #endregion

        /// <summary>
        /// The id is stored on a throwaway instance because BuildParams__ID reads this._ID when
        /// SelectSingleRow asks for parameters, so the assignment must come before the select call.
        /// </summary>
        public static HsHairSalon_Ex Find(ISqlFactory sf, Guid id)
        {
            HsHairSalon_Ex item = new HsHairSalon_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<HsHairSalon_Ex>(SelectBy_ID, new ParamsBuilder(item.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
        }

        #endregion

        #region SelectBy_CompanyID

        private static String SelectBy_CompanyID = @"Select * from HsHairSalon Where CompanyID=@CompanyID";

        #region Parameters

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, @"@CompanyID", this._CompanyID);
        }

        #endregion

        public static HsHairSalon_Ex FindByCompany(ISqlFactory sf, Guid companyid)
        {
            HsHairSalon_Ex item = new HsHairSalon_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectSingleRow<HsHairSalon_Ex>(SelectBy_CompanyID, new ParamsBuilder(item.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
        }

        #endregion
        #region BuildParams

        /// <summary>
        /// The unfiltered query has no placeholders, so the list stays empty.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();



            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param;

            param = SqlFactory.CreateParam(@"@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._ID);
            paramlist.Add(param);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param;

            param = SqlFactory.CreateParam(@"@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param, this._CompanyID);
            paramlist.Add(param);

            return paramlist;
        }
        #endregion

        #region Update

        /// <summary>
        /// Returns whatever count the base Update reports, unchanged; the only addition is the pair
        /// of update events on either side.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
                On_Updating();

            int retVal = Update(null, pk);

            if (On_Updated != null)
                On_Updated();

            return retVal;
        }

        #endregion


        #region Delete

        /// <summary>
        /// Same event wrapping as Update, around the base Delete with the same key condition.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();

            int retVal = Delete(pk);

            if (On_Deleted != null)
                On_Deleted();

            return retVal;
        }

        #endregion


        #region Properties - Application Variables

        /// <summary>
        /// Media library handed to each store when it is selected; see _SelectedDataStore.
        /// </summary>
        [XmlIgnore]
        private ObservableCollection<LibraryMedia_Ex> _p_Library;
        [XmlIgnore]
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return this._p_Library; }
            set
            {
                this._p_Library = value;
                SendPropertyChanged("_Library");
            }
        }

        /// <summary>
        /// Sent as the Environment field of every API request built here; it raises no change
        /// notification.
        /// </summary>
        public string _Environment { get; set; }

        [XmlIgnore]
        private bool _p_LoadingData;
        /// <summary>
        /// True only while LoadDataAsync awaits its worker task, and reset to false whether that
        /// task succeeds or fails.
        /// </summary>
        [XmlIgnore]
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set
            {
                _p_LoadingData = value;
                SendPropertyChanged("_LoadingData");
            }
        }

        [XmlIgnore]
        private PmApp_Ex _p_MyApp;
        [XmlIgnore]
        public PmApp_Ex _MyApp
        {
            get { return this._p_MyApp; }
            set
            {
                this._p_MyApp = value;
            }
        }

        /// <summary>
        /// Runs every database lookup on a thread-pool task and sets _LoadingData around the wait.
        /// Because the method is async void, callers have nothing to await, and _LoadingData going
        /// back to false is the only completion signal. The properties are assigned inside the
        /// task, so their change notifications are raised from a worker thread.
        /// </summary>
        public async void LoadDataAsync(Guid AppID)
        {
            // Any exception inside the task ends it with false, including the one thrown when
            // _CompanyID is null and .Value is read. Properties assigned before the failure keep
            // their new values; for example, _AllStores stays loaded if the user lookup throws.
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _MyApp = PmApp_Ex.Find(SqlFactory, AppID);

                    var stores = Branch_Ex.FindByCompany(SqlFactory, _CompanyID.Value);
                    if (stores != null)
                    {
                        var id = new List<HairSalonStore>();
                        foreach (var i in stores)
                            id.Add(new HairSalonStore(i));

                        // Each branch is wrapped in a HairSalonStore, and the list is sorted by
                        // name before it is assigned, so every store view built from it comes out
                        // in name order.
                        _AllStores = id.OrderBy(i => i._Name).ToList();
                    }
                    else
                        _AllStores = new List<HairSalonStore>();


                    // Users are sorted by mobile number, the same field the user search views
                    // filter on.
                    _AllUsers = HsUser_Ex.FindByCompany(SqlFactory, _CompanyID.Value).OrderBy(i => i._Mobile).ToList();

                    //rewards
                    _AllRewards = HsReward_Ex.FindByCompanyWithStoreName(SqlFactory, _CompanyID.Value);

                    _AllOffers = HsOffer_Ex.FindByCompanyWithStoreName(SqlFactory, _CompanyID.Value);


                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // Set after the task has been started, so the work may already be running when the
            // flag turns true.
            _LoadingData = true;
            try
            {
                // The task catches its own exceptions and returns false, so this await completes
                // normally either way and the finally block always clears the flag.
                var result = await task;
            }
            finally
            {
                _LoadingData = false;
            }
        }

        [XmlIgnore]
        private String _p_SearchDataStoreText;
        /// <summary>
        /// Setting the text also notifies _SearchedDataStores, whose getter recomputes the filtered
        /// list on every read.
        /// </summary>
        [XmlIgnore]
        public String _SearchDataStoreText
        {
            get { return this._p_SearchDataStoreText; }
            set
            {
                this._p_SearchDataStoreText = value;
                SendPropertyChanged("_SearchDataStoreText");
                SendPropertyChanged("_SearchedDataStores");
            }
        }

        /// <summary>
        /// Builds a new collection from _AllStores on each read. A null or empty text returns all
        /// stores; any other text returns stores whose name or code contains the trimmed text,
        /// compared upper-cased. Example: " cut " becomes "CUT" and matches a store named "Haircut
        /// Bar" or one with code "cut1". Text made only of spaces trims to empty, which every
        /// non-null name or code contains, so all such stores are returned.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HairSalonStore> _SearchedDataStores
        {
            get
            {
                if (_AllStores != null)
                {
                    if (String.IsNullOrEmpty(_SearchDataStoreText))
                        return new ObservableCollection<HairSalonStore>(_AllStores);
                    else
                        return new ObservableCollection<HairSalonStore>(_AllStores.ToList().FindAll(c => ((c._Name != null && c._Name.ToUpper().Contains((_SearchDataStoreText ?? "").Trim().ToUpper())) || (c._Code != null && c._Code.ToUpper().Contains((_SearchDataStoreText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HairSalonStore>();
                }
            }
        }

        [XmlIgnore]
        private HairSalonStore _p_SelectedDataStore;
        /// <summary>
        /// Selecting a store gives it its own copy of the _Library collection and then calls its
        /// product, offer and reward loads without awaiting them. _Library must be set first,
        /// because the ObservableCollection constructor throws on a null list. Setting null skips
        /// both steps but still sends the notification.
        /// </summary>
        [XmlIgnore]
        public HairSalonStore _SelectedDataStore
        {
            get { return this._p_SelectedDataStore; }
            set
            {
                this._p_SelectedDataStore = value;

                if(_p_SelectedDataStore!=null)
                {
                    _p_SelectedDataStore._Library = new ObservableCollection<LibraryMedia_Ex>(_Library);

                    _p_SelectedDataStore.LoadProductsDataAsync();
                    _p_SelectedDataStore.LoadOffersDataAsync();
                    _p_SelectedDataStore.LoadRewardsDataAsync();
                }

                SendPropertyChanged("_SelectedDataStore");
            }
        }

        [XmlIgnore]
        private List<HairSalonStore> _p_AllStores;
        /// <summary>
        /// The four store views are computed from this list, so each one is notified when the list
        /// is replaced; changing the list in place raises nothing.
        /// </summary>
        [XmlIgnore]
        public List<HairSalonStore> _AllStores
        {
            get { return this._p_AllStores; }
            set
            {
                this._p_AllStores = value;
                SendPropertyChanged("_SearchedDataStores");
                SendPropertyChanged("_SearchedDashCustStores");
                SendPropertyChanged("_SearchedDashOffersStores");
                SendPropertyChanged("_SearchedDashRewardsStores");
            }
        }

        [XmlIgnore]
        private List<HsUser_Ex> _p_AllUsers;
        /// <summary>
        /// Replacing the user list notifies the three dashboard user views built from it.
        /// </summary>
        [XmlIgnore]
        public List<HsUser_Ex> _AllUsers
        {
            get { return this._p_AllUsers; }
            set
            {
                this._p_AllUsers = value;
                SendPropertyChanged("_SearchedDashCustUsers");
                SendPropertyChanged("_SearchedDashOffersUsers");
                SendPropertyChanged("_SearchedDashRewardsUsers");
            }
        }

        

        

        //dash customer

        [XmlIgnore]
        private String _p_SearchDashCustStoreText;
        /// <summary>
        /// Search text for the store picker of the customers dashboard; it feeds only
        /// _SearchedDashCustStores.
        /// </summary>
        [XmlIgnore]
        public String _SearchDashCustStoreText
        {
            get { return this._p_SearchDashCustStoreText; }
            set
            {
                this._p_SearchDashCustStoreText = value;
                SendPropertyChanged("_SearchDashCustStoreText");
                SendPropertyChanged("_SearchedDashCustStores");
            }
        }

        /// <summary>
        /// Same name-or-code filter as _SearchedDataStores, driven by _SearchDashCustStoreText. The
        /// collection wraps the same store objects as _AllStores, so ticks set on them through
        /// _CustomersFilterSel survive re-filtering and new reads.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HairSalonStore> _SearchedDashCustStores   
        {
            get
            {
                if (_AllStores != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashCustStoreText))
                        return new ObservableCollection<HairSalonStore>(_AllStores);
                    else
                        return new ObservableCollection<HairSalonStore>(_AllStores.ToList().FindAll(c => ((c._Name != null && c._Name.ToUpper().Contains((_SearchDashCustStoreText ?? "").Trim().ToUpper())) || (c._Code != null && c._Code.ToUpper().Contains((_SearchDashCustStoreText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HairSalonStore>();
                }
            }
        }

        [XmlIgnore]
        private String _p_SearchDashCustUserText;
        [XmlIgnore]
        public String _SearchDashCustUserText
        {
            get { return this._p_SearchDashCustUserText; }
            set
            {
                this._p_SearchDashCustUserText = value;
                SendPropertyChanged("_SearchDashCustUserText");
                SendPropertyChanged("_SearchedDashCustUsers");
            }
        }

        /// <summary>
        /// Filters users only by mobile number: the trimmed, upper-cased text must appear inside
        /// _Mobile. Example: text "012" matches mobile "5550123" but not "501 2". Users with a null
        /// mobile drop out whenever any text is set.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HsUser_Ex> _SearchedDashCustUsers
        {
            get
            {
                if (_AllUsers != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashCustUserText))
                        return new ObservableCollection<HsUser_Ex>(_AllUsers);
                    else
                        return new ObservableCollection<HsUser_Ex>(_AllUsers.ToList().FindAll(c => ((c._Mobile != null && c._Mobile.ToUpper().Contains((_SearchDashCustUserText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HsUser_Ex>();
                }
            }
        }

        [XmlIgnore]
        private bool _p_LoadingCustomersResults;
        [XmlIgnore]
        public bool _LoadingCustomersResults
        {
            get { return _p_LoadingCustomersResults; }
            set
            {
                _p_LoadingCustomersResults = value;
                SendPropertyChanged("_LoadingCustomersResults");
            }
        }

        /// <summary>
        /// Collects the ticked user and store IDs from the current filtered views and posts them,
        /// with the company and environment, to getDashboardUsers. It returns the users sorted by
        /// branch name and then by mobile. Only ticked items still visible under the current search
        /// text are sent. Any exception yields null, whether it comes from the request, from the
        /// parsing, or from sorting a null Users list, so callers must check for null rather than
        /// catch.
        /// </summary>
        public async Task<List<HsDashboardUser>> LoadCustomersResults()
        {
            try
            {
                List<string> selUsers = _SearchedDashCustUsers.ToList().FindAll(i => i._CustomersFilterSel).Select(i => i._ID.ToString()).ToList();
                List<string> selStores = _SearchedDashCustStores.ToList().FindAll(i => i._CustomersFilterSel).Select(i => i._ID.ToString()).ToList();

                // When every listed user is ticked, the list is sent empty instead of in full. The
                // same rule applies to stores below. This is done only when no search text is set,
                // so "every" means every user, not only those matching a search.
                if (String.IsNullOrEmpty(_SearchDashCustUserText) && selUsers.Count == _SearchedDashCustUsers.Count)
                    selUsers.Clear();
                // Example: with no store search and all 4 stores ticked, selStores holds 4 IDs,
                // matches the view count of 4, and is cleared; with 3 of 4 ticked, those 3 IDs are
                // sent.
                if (String.IsNullOrEmpty(_SearchDashCustStoreText) && selStores.Count == _SearchedDashCustStores.Count)
                    selStores.Clear();


                GetDashboardUsersRequest request = new GetDashboardUsersRequest();
                // Calling ToString on a null nullable Guid gives an empty string rather than an
                // exception, so a missing company ID reaches the server as "".
                request.CompanyID = _CompanyID.ToString();
                request.Environment = _Environment;
                request.StoreIDs = new List<string>(selStores);
                request.UserIDs = new List<string>(selUsers);
                string response = await getUsers(request);

                // The limit is raised to the largest value because the serializer rejects input
                // longer than its limit, which a large user list could exceed.
                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue;
                var myResponse = (GetDashboardUsersResponse)js.Deserialize(response, typeof(GetDashboardUsersResponse));

                if (myResponse.Users != null)
                {
                    foreach (var user in myResponse.Users)
                    {
                        // Fills the text form of the terms flag and converts the registration time
                        // to local time; DateTime.ToLocalTime treats a value of unspecified kind
                        // as UTC.
                        if (user.TermsAccepted)
                            user.TermsAcceptedText = "Yes";
                        else
                            user.TermsAcceptedText = "No";

                        user.RegTimestamp = user.RegTimestamp.ToLocalTime();
                    }
                }

                return myResponse.Users.OrderBy(i => i.BranchName).ThenBy(i => i.Mobile).ToList();
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Posts the request as UTF-8 JSON to api/HairSalonController/getDashboardUsers under the
        /// ApiLink base address. It returns the response body, or null when the status is not a
        /// success code; network errors reach the caller. The relative path resolves against the
        /// base address by URI rules, so the configured link needs a trailing slash to keep its own
        /// last path segment. A missing ApiLink setting makes the Uri constructor throw.
        /// </summary>
        private async Task<String> getUsers(GetDashboardUsersRequest request)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(ConfigurationManager.AppSettings["ApiLink"]);

            // Add an Accept header for JSON format.
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            String result = null;

            // List data response.
            HttpResponseMessage response = await client.PostAsync("api/HairSalonController/getDashboardUsers", content);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsStringAsync();
            }
            return result;
        }

        [XmlIgnore]
        private ObservableCollection<HsDashboardUser> _p_DashboardUsersResults;
        /// <summary>
        /// LoadCustomersResults returns its list instead of storing it, so the result only appears
        /// here, with its notification, when something assigns it through this setter.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HsDashboardUser> _DashboardUsersResults
        {
            get { return this._p_DashboardUsersResults; }
            set
            {
                this._p_DashboardUsersResults = value;
                SendPropertyChanged("_DashboardUsersResults");
            }
        }

        //dash offers

        [XmlIgnore]
        private String _p_SearchDashOfferStoreText;
        /// <summary>
        /// Search text for the store picker of the offers dashboard; it feeds only
        /// _SearchedDashOffersStores.
        /// </summary>
        [XmlIgnore]
        public String _SearchDashOfferStoreText
        {
            get { return this._p_SearchDashOfferStoreText; }
            set
            {
                this._p_SearchDashOfferStoreText = value;
                SendPropertyChanged("_SearchDashOfferStoreText");
                SendPropertyChanged("_SearchedDashOffersStores");
            }
        }

        /// <summary>
        /// Same name-or-code store filter, driven by _SearchDashOfferStoreText.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HairSalonStore> _SearchedDashOffersStores
        {
            get
            {
                if (_AllStores != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashOfferStoreText))
                        return new ObservableCollection<HairSalonStore>(_AllStores);
                    else
                        return new ObservableCollection<HairSalonStore>(_AllStores.ToList().FindAll(c => ((c._Name != null && c._Name.ToUpper().Contains((_SearchDashOfferStoreText ?? "").Trim().ToUpper())) || (c._Code != null && c._Code.ToUpper().Contains((_SearchDashOfferStoreText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HairSalonStore>();
                }
            }
        }

        [XmlIgnore]
        private String _p_SearchDashOfferUserText;
        [XmlIgnore]
        public String _SearchDashOfferUserText
        {
            get { return this._p_SearchDashOfferUserText; }
            set
            {
                this._p_SearchDashOfferUserText = value;
                SendPropertyChanged("_SearchDashOfferUserText");
                SendPropertyChanged("_SearchedDashOffersUsers");
            }
        }

        /// <summary>
        /// Same mobile-number filter as the customers view. The offers dashboard keeps its ticks in
        /// _OffersFilterSel on the same user objects, so each dashboard's selection is independent
        /// of the others.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HsUser_Ex> _SearchedDashOffersUsers
        {
            get
            {
                if (_AllUsers != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashOfferUserText))
                        return new ObservableCollection<HsUser_Ex>(_AllUsers);
                    else
                        return new ObservableCollection<HsUser_Ex>(_AllUsers.ToList().FindAll(c => ((c._Mobile != null && c._Mobile.ToUpper().Contains((_SearchDashOfferUserText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HsUser_Ex>();
                }
            }
        }

        [XmlIgnore]
        private List<HsOffer_Ex> _p_AllOffers;
        /// <summary>
        /// Replacing the offer list notifies _SearchedDashOffers, the only view built from it.
        /// </summary>
        [XmlIgnore]
        public List<HsOffer_Ex> _AllOffers
        {
            get { return this._p_AllOffers; }
            set
            {
                this._p_AllOffers = value;
                SendPropertyChanged("_SearchedDashOffers");

            }
        }

        [XmlIgnore]
        private String _p_SearchDashOffersText;
        [XmlIgnore]
        public String _SearchDashOffersText
        {
            get { return this._p_SearchDashOffersText; }
            set
            {
                this._p_SearchDashOffersText = value;
                SendPropertyChanged("_SearchDashOffersText");
                SendPropertyChanged("_SearchedDashOffers");
            }
        }

        /// <summary>
        /// Filters offers by name only, using the trimmed, upper-cased text; offers with a null
        /// name drop out whenever text is set.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HsOffer_Ex> _SearchedDashOffers
        {
            get
            {
                if (_AllOffers != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashOffersText))
                        return new ObservableCollection<HsOffer_Ex>(_AllOffers);
                    else
                        return new ObservableCollection<HsOffer_Ex>(_AllOffers.ToList().FindAll(c => ((c._Name != null && c._Name.ToUpper().Contains((_SearchDashOffersText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HsOffer_Ex>();
                }
            }
        }

        [XmlIgnore]
        private bool _p_LoadingOffersResults;
        [XmlIgnore]
        public bool _LoadingOffersResults
        {
            get { return _p_LoadingOffersResults; }
            set
            {
                _p_LoadingOffersResults = value;
                SendPropertyChanged("_LoadingOffersResults");
            }
        }

        /// <summary>
        /// Same flow as LoadCustomersResults, with a third list of ticked offers, posted to
        /// getDashboardOffers; the results are sorted by store name and then by user mobile. A
        /// failed call, or a response without an Offers list, ends in the catch and returns null.
        /// </summary>
        public async Task<List<HsDashboardOffer>> LoadOffersResults()
        {
            try
            {
                List<string> selUsers = _SearchedDashOffersUsers.ToList().FindAll(i => i._OffersFilterSel).Select(i => i._ID.ToString()).ToList();
                List<string> selStores = _SearchedDashOffersStores.ToList().FindAll(i => i._OffersFilterSel).Select(i => i._ID.ToString()).ToList();
                // Offers are ticked through _FilterSel, a flag on the offer objects themselves.
                List<string> selOffers = _SearchedDashOffers.ToList().FindAll(i => i._FilterSel).Select(i => i._ID.ToString()).ToList();

                // A full selection in any of the three lists, with no search text set, is sent as an empty list.
                if (String.IsNullOrEmpty(_SearchDashOfferUserText) && selUsers.Count == _SearchedDashOffersUsers.Count)
                    selUsers.Clear();
                if (String.IsNullOrEmpty(_SearchDashOfferStoreText) && selStores.Count == _SearchedDashOffersStores.Count)
                    selStores.Clear();
                // Example: with search text "gel" showing 2 of 10 offers and both ticked, the text
                // is set, so the list is not cleared and exactly those 2 IDs are sent.
                if (String.IsNullOrEmpty(_SearchDashOffersText) && selOffers.Count == _SearchedDashOffers.Count)
                    selOffers.Clear();

                GetDashboardOffersRequest request = new GetDashboardOffersRequest();
                request.CompanyID = _CompanyID.ToString();
                request.Environment = _Environment;
                request.StoreIDs = new List<string>(selStores);
                request.UserIDs = new List<string>(selUsers);
                request.OfferIDs = new List<string>(selOffers);
                string response = await getOffers(request);

                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue;
                var myResponse = (GetDashboardOffersResponse)js.Deserialize(response, typeof(GetDashboardOffersResponse));

                // No per-item adjustment is made here; dates are returned as the serializer
                // produced them.
                return myResponse.Offers.OrderBy(i => i.StoreName).ThenBy(i => i.UserMobile).ToList();
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Identical to getUsers except for the getDashboardOffers path.
        /// </summary>
        private async Task<String> getOffers(GetDashboardOffersRequest request)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(ConfigurationManager.AppSettings["ApiLink"]);

            // Add an Accept header for JSON format.
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            String result = null;

            // List data response.
            HttpResponseMessage response = await client.PostAsync("api/HairSalonController/getDashboardOffers", content);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsStringAsync();
            }
            return result;
        }

        [XmlIgnore]
        private ObservableCollection<HsDashboardOffer> _p_DashboardOffersResults;
        [XmlIgnore]
        public ObservableCollection<HsDashboardOffer> _DashboardOffersResults
        {
            get { return this._p_DashboardOffersResults; }
            set
            {
                this._p_DashboardOffersResults = value;
                SendPropertyChanged("_DashboardOffersResults");
            }
        }


        [XmlIgnore]
        private List<HsReward_Ex> _p_AllRewards;
        /// <summary>
        /// Replacing the rewards list notifies _SearchedDashRewards, the only view built from it.
        /// </summary>
        [XmlIgnore]
        public List<HsReward_Ex> _AllRewards
        {
            get { return this._p_AllRewards; }
            set
            {
                this._p_AllRewards = value;
                SendPropertyChanged("_SearchedDashRewards");

            }
        }

        //dash rewards

        [XmlIgnore]
        private String _p_SearchDashRewardsStoreText;
        [XmlIgnore]
        public String _SearchDashRewardsStoreText
        {
            get { return this._p_SearchDashRewardsStoreText; }
            set
            {
                this._p_SearchDashRewardsStoreText = value;
                SendPropertyChanged("_SearchDashRewardsStoreText");
                SendPropertyChanged("_SearchedDashRewardsStores");
            }
        }

        /// <summary>
        /// Name-or-code store filter for the rewards dashboard, driven by
        /// _SearchDashRewardsStoreText.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HairSalonStore> _SearchedDashRewardsStores
        {
            get
            {
                if (_AllStores != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashRewardsStoreText))
                        return new ObservableCollection<HairSalonStore>(_AllStores);
                    else
                        return new ObservableCollection<HairSalonStore>(_AllStores.ToList().FindAll(c => ((c._Name != null && c._Name.ToUpper().Contains((_SearchDashRewardsStoreText ?? "").Trim().ToUpper())) || (c._Code != null && c._Code.ToUpper().Contains((_SearchDashRewardsStoreText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HairSalonStore>();
                }
            }
        }

        [XmlIgnore]
        private String _p_SearchDashRewardsUserText;
        [XmlIgnore]
        public String _SearchDashRewardsUserText
        {
            get { return this._p_SearchDashRewardsUserText; }
            set
            {
                this._p_SearchDashRewardsUserText = value;
                SendPropertyChanged("_SearchDashRewardsUserText");
                SendPropertyChanged("_SearchedDashRewardsUsers");
            }
        }

        /// <summary>
        /// Mobile-number user filter for the rewards dashboard; its ticks live in
        /// _RewardsFilterSel.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HsUser_Ex> _SearchedDashRewardsUsers
        {
            get
            {
                if (_AllUsers != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashRewardsUserText))
                        return new ObservableCollection<HsUser_Ex>(_AllUsers);
                    else
                        return new ObservableCollection<HsUser_Ex>(_AllUsers.ToList().FindAll(c => ((c._Mobile != null && c._Mobile.ToUpper().Contains((_SearchDashRewardsUserText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HsUser_Ex>();
                }
            }
        }

        [XmlIgnore]
        private String _p_SearchDashRewardsText;
        [XmlIgnore]
        public String _SearchDashRewardsText
        {
            get { return this._p_SearchDashRewardsText; }
            set
            {
                this._p_SearchDashRewardsText = value;
                SendPropertyChanged("_SearchDashRewardsText");
                SendPropertyChanged("_SearchedDashRewards");
            }
        }

        /// <summary>
        /// Filters rewards by name only, using the trimmed, upper-cased text.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<HsReward_Ex> _SearchedDashRewards
        {
            get
            {
                if (_AllRewards != null)
                {
                    if (String.IsNullOrEmpty(_SearchDashRewardsText))
                        return new ObservableCollection<HsReward_Ex>(_AllRewards);
                    else
                        return new ObservableCollection<HsReward_Ex>(_AllRewards.ToList().FindAll(c => ((c._Name != null && c._Name.ToUpper().Contains((_SearchDashRewardsText ?? "").Trim().ToUpper())))));

                }
                else
                {
                    return new ObservableCollection<HsReward_Ex>();
                }
            }
        }

        [XmlIgnore]
        private bool _p_LoadingRewardsResults;
        [XmlIgnore]
        public bool _LoadingRewardsResults
        {
            get { return _p_LoadingRewardsResults; }
            set
            {
                _p_LoadingRewardsResults = value;
                SendPropertyChanged("_LoadingRewardsResults");
            }
        }

        /// <summary>
        /// Redemption counterpart of LoadOffersResults. Ticked rewards come from _FilterSel on the
        /// reward objects, and users and stores from their _RewardsFilterSel flags; the request
        /// goes to getDashboardRedemptions. It returns null on any exception, including a response
        /// without a Redemptions list.
        /// </summary>
        public async Task<List<HsDashboardRedemption>> LoadRewardsResults()
        {
            try
            {
                List<string> selUsers = _SearchedDashRewardsUsers.ToList().FindAll(i => i._RewardsFilterSel).Select(i => i._ID.ToString()).ToList();
                List<string> selStores = _SearchedDashRewardsStores.ToList().FindAll(i => i._RewardsFilterSel).Select(i => i._ID.ToString()).ToList();
                List<string> selRewards = _SearchedDashRewards.ToList().FindAll(i => i._FilterSel).Select(i => i._ID.ToString()).ToList();

                // A full selection in any of the three lists, with no search text set, is sent as an empty list.
                if (String.IsNullOrEmpty(_SearchDashRewardsUserText) && selUsers.Count == _SearchedDashRewardsUsers.Count)
                    selUsers.Clear();
                if (String.IsNullOrEmpty(_SearchDashRewardsStoreText) && selStores.Count == _SearchedDashRewardsStores.Count)
                    selStores.Clear();
                if (String.IsNullOrEmpty(_SearchDashRewardsText) && selRewards.Count == _SearchedDashRewards.Count)
                    selRewards.Clear();

                GetDashboardRedemptionsRequest request = new GetDashboardRedemptionsRequest();
                request.CompanyID = _CompanyID.ToString();
                request.Environment = _Environment;
                request.StoreIDs = new List<string>(selStores);
                request.UserIDs = new List<string>(selUsers);
                request.RewardIDs = new List<string>(selRewards);
                string response = await getRewards(request);

                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue;
                var myResponse = (GetDashboardRedemptionsResponse)js.Deserialize(response, typeof(GetDashboardRedemptionsResponse));

                return myResponse.Redemptions.OrderBy(i => i.StoreName).ThenBy(i => i.UserMobile).ToList();
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Identical to getUsers except for the getDashboardRedemptions path.
        /// </summary>
        private async Task<String> getRewards(GetDashboardRedemptionsRequest request)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(ConfigurationManager.AppSettings["ApiLink"]);

            // Add an Accept header for JSON format.
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            String result = null;

            // List data response.
            HttpResponseMessage response = await client.PostAsync("api/HairSalonController/getDashboardRedemptions", content);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsStringAsync();
            }
            return result;
        }

        [XmlIgnore]
        private ObservableCollection<HsDashboardRedemption> _p_DashboardRewardsResults;
        [XmlIgnore]
        public ObservableCollection<HsDashboardRedemption> _DashboardRewardsResults
        {
            get { return this._p_DashboardRewardsResults; }
            set
            {
                this._p_DashboardRewardsResults = value;
                SendPropertyChanged("_DashboardRewardsResults");
            }
        }

        //import

        [XmlIgnore]
        private bool _p_ImportingProducts;
        /// <summary>
        /// importProducts does not change this flag; it only changes the three progress properties
        /// below.
        /// </summary>
        [XmlIgnore]
        public bool _ImportingProducts
        {
            get { return _p_ImportingProducts; }
            set
            {
                _p_ImportingProducts = value;
                SendPropertyChanged("_ImportingProducts");
            }
        }

        [XmlIgnore]
        private String _p_ImportProductsProgressTxt;
        /// <summary>
        /// Set from inside importProducts on whatever thread runs the import, so the notifications
        /// come from that thread too.
        /// </summary>
        public String _ImportProductsProgressTxt
        {
            get { return this._p_ImportProductsProgressTxt; }
            set
            {
                this._p_ImportProductsProgressTxt = value;
                SendPropertyChanged("_ImportProductsProgressTxt");
            }
        }

        [XmlIgnore]
        private String _p_ImportProductsProgressPerc;
        public String _ImportProductsProgressPerc
        {
            get { return this._p_ImportProductsProgressPerc; }
            set
            {
                this._p_ImportProductsProgressPerc = value;
                SendPropertyChanged("_ImportProductsProgressPerc");
            }
        }

        [XmlIgnore]
        private int _p_ImportProductsProgress;
        public int _ImportProductsProgress
        {
            get { return this._p_ImportProductsProgress; }
            set
            {
                this._p_ImportProductsProgress = value;
                SendPropertyChanged("_ImportProductsProgress");
            }
        }

        /// <summary>
        /// This returns true when the file was read and every cell of a known store was saved, and
        /// false on any exception.
        /// </summary>
        public bool importProducts(String filePath)
        {
            // The sheet layout must be: row 0 holds product codes, row 1 holds product names, and
            // each row from row 2 starts with a store name in column 0, followed by that store's
            // points for each product column. Both handles start as null so the catch can close
            // whichever one was opened.
            FileStream stream = null;
            IExcelDataReader excelReader = null;
            try
            {
                // Only paths whose text after the last dot is exactly "xls" are opened, with the
                // binary reader; "Data.XLS" or an .xlsx path leaves excelReader null.
                if (filePath.Split('.').Last() == "xls")
                {
                    stream = File.Open(filePath, FileMode.Open, FileAccess.Read);

                    excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                }

                if (excelReader != null)
                {
                    // The header rows are read as plain data because both the code row and the
                    // name row are needed by index.
                    excelReader.IsFirstRowAsColumnNames = false;
                    var result = excelReader.AsDataSet();

                    _ImportProductsProgress = 0;
                    _ImportProductsProgressPerc = "0%";
                    _ImportProductsProgressTxt = "Importing data";

                    // Example: a sheet of 12 rows and 6 columns gives tot = (12 - 2) * (6 - 1) =
                    // 50 cells. With fewer than 3 rows or a single column no cell is visited, so
                    // the division by tot below never runs when tot is zero or negative.
                    Int32 tot = ((result.Tables[0].Rows.Count - 2) * (result.Tables[0].Columns.Count - 1));
                    int counter = 0;

                    // Loaded once, before the loops. Products inserted during this run are not
                    // added to it, so matching only sees products that existed before the import.
                    List<HsProduct_Ex> allProducts = HsProduct_Ex.FindByCompany(SqlFactory, _CompanyID.Value);

                    for (var row = 2; row < result.Tables[0].Rows.Count; row++)
                    {
                        // A store is matched by exact, case-sensitive name against the stores
                        // loaded by LoadDataAsync. This means _AllStores has to be loaded before
                        // an import. A row whose store is not found is skipped.
                        var store = _AllStores.Find(i => i._Name == result.Tables[0].Rows[row].ItemArray.ElementAt(0).ToString());
                        if (store == null)
                            continue;
                        for (var col = 1; col < result.Tables[0].Columns.Count; col++)
                        {
                            // A product is matched by exact name within the row's store, so the
                            // same product name under two stores gives two separate product
                            // records. The code in row 0 is used only when a product is created.
                            var productName = result.Tables[0].Rows[1].ItemArray.ElementAt(col).ToString();
                            var aProduct = allProducts.FirstOrDefault(i => i._Name == productName && i._BranchID == store._ID);

                            if (aProduct == null)
                            {
                                // A new product gets a fresh GUID and is active, under this
                                // salon's company and the row's store; a blank cell leaves _Points
                                // unset rather than zero. SqlFactory is passed on so its Insert
                                // reaches the same database.
                                aProduct = new HsProduct_Ex();
                                aProduct._ID = Guid.NewGuid();
                                aProduct._CompanyID = this._CompanyID;
                                aProduct._BranchID = store._ID;
                                aProduct._Active = true;
                                aProduct.SqlFactory = SqlFactory;

                                aProduct._Code = result.Tables[0].Rows[0].ItemArray.ElementAt(col).ToString();
                                aProduct._Name = productName;

                                var a = result.Tables[0].Rows[row].ItemArray.ElementAt(col).ToString();
                                // Int32.Parse accepts only whole numbers, so a cell such as 2.5
                                // throws and the catch returns false; cells handled before it have
                                // already gone through Insert or Update.
                                if (!String.IsNullOrEmpty(a))
                                    aProduct._Points = Int32.Parse(a);

                                aProduct.Insert();
                            }
                            else
                            {
                                // For an existing product only the points change, and Update runs
                                // even when the cell is blank.
                                var a = result.Tables[0].Rows[row].ItemArray.ElementAt(col).ToString();
                                if (!String.IsNullOrEmpty(a))
                                    aProduct._Points = Int32.Parse(a);

                                aProduct.Update();
                            }

                            counter++;

                            // Percentage of processed cells, rounded to a whole number; Math.Round
                            // on a decimal rounds halves to even. Example: 1 of 8 cells gives
                            // 12.5, which becomes 12, and 3 of 8 gives 37.5, which becomes 38.
                            // Rows skipped for an unknown store add nothing to counter, so the
                            // final value stays below 100 when any row is skipped.
                            _ImportProductsProgress = (int)Math.Round((decimal)((counter) * (int)100) / (decimal)tot);
                            _ImportProductsProgressPerc = _ImportProductsProgress.ToString() + "%";

                            // Delay 
                            System.Threading.Thread.Sleep(1);
                        }
                    }

                    excelReader.Close();
                    stream.Close();
                    return true;
                }

                excelReader.Close();
                stream.Close();
                return true;
            }
            catch (Exception exc)
            {
                // Closes whatever was opened before the failure; the exception itself is dropped
                // and only false reaches the caller.
                if (excelReader != null)
                    excelReader.Close();
                if (stream != null)
                    stream.Close();

                return false;
            }
        }

        /// <summary>
        /// Posts the company, environment and optional date range to the exportData endpoint, fills
        /// the text and local-time fields of the returned users, and writes the workbook at
        /// filePath. Any exception is written to the console and reported as false. A non-success
        /// status makes callExportData return null, which fails at deserialization and also ends in
        /// the catch.
        /// </summary>
        public async Task<bool> ExportData(String filePath, DateTime? from, DateTime? to)
        {
            try
            {
                ExportDataRequest request = new ExportDataRequest();
                request.CompanyID = _CompanyID.ToString();
                request.Environment = _Environment;
                request.From = from;
                request.To = to;
                string response = await callExportData(request);

                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue;
                var myResponse = (ExportDataResponse)js.Deserialize(response, typeof(ExportDataResponse));

                if (myResponse.Users != null)
                {
                    foreach (var user in myResponse.Users)
                    {
                        if (user.TermsAccepted)
                            user.TermsAcceptedText = "Yes";
                        else
                            user.TermsAcceptedText = "No";

                        user.RegTimestamp = user.RegTimestamp.ToLocalTime();
                    }
                }

                // A null Users, Offers or Redemptions list throws while its sheet is written,
                // which ends in the catch with false after any existing file at filePath has
                // already been deleted.
                exportDataToExcel(myResponse, filePath);

                return true;
            }
            catch(Exception exc)
            {
                Console.WriteLine(exc.Message);
                return false;
            }

        }

        /// <summary>
        /// Same request pattern as getUsers, against api/HairSalonController/exportData.
        /// </summary>
        private async Task<String> callExportData(ExportDataRequest request)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(ConfigurationManager.AppSettings["ApiLink"]);

            // Add an Accept header for JSON format.
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            String result = null;

            // List data response.
            HttpResponseMessage response = await client.PostAsync("api/HairSalonController/exportData", content);
            if (response.IsSuccessStatusCode)
            {
                result = await response.Content.ReadAsStringAsync();
            }
            return result;
        }

        /// <summary>
        /// Deletes any existing file first, so the package starts from an empty workbook rather
        /// than editing the old one; it then adds the three sheets and saves once at the end. The
        /// FileInfo is recreated after the delete because FileInfo caches its Exists state, and the
        /// package decides from that state whether to open an existing file.
        /// </summary>
        private void exportDataToExcel(ExportDataResponse data, String filePath)
        {
            FileInfo fi = new FileInfo(filePath);
            if(fi.Exists)
            {
                fi.Delete();
                fi = new FileInfo(filePath);
            }

            using (OfficeOpenXml.ExcelPackage excel = new OfficeOpenXml.ExcelPackage(fi))//open a spreadsheet
            {
                foreach (var aSheet in excel.Workbook.Worksheets)
                    excel.Workbook.Worksheets.Delete(aSheet);

                // Each sheet is written from cell (1,1), and the sheet order follows these Add
                // calls.
                var usersWorksheet = excel.Workbook.Worksheets.Add("Customers");
                PutDataCustomers(usersWorksheet, 1, 1, data.Users);

                var offersWorksheet = excel.Workbook.Worksheets.Add("Offers");
                PutDataOffers(offersWorksheet, 1, 1, data.Offers);

                var rewardsWorksheet = excel.Workbook.Worksheets.Add("Rewards");
                PutDataRewards(rewardsWorksheet, 1, 1, data.Redemptions);


                //save
                excel.Save();
            }     
        }

        /// <summary>
        /// Selects the given range and styles the selection as bold 12-point text. Rows and columns
        /// are 1-based, and the range stays selected on the sheet afterwards.
        /// </summary>
        private void FormatAsHeaders(OfficeOpenXml.ExcelWorksheet ws, int FromRow, int FromColumn, int ToRow, int ToColumn)
        {
            ws.Select(OfficeOpenXml.ExcelCellBase.GetAddress(FromRow, FromColumn, ToRow, ToColumn));

            ws.SelectedRange.Style.Font.Size = (float)12;
            ws.SelectedRange.Style.Font.Bold = true;
        }

        /// <summary>
        /// Writes a header row at row1 and one row per user below it; a is the row offset and b the
        /// column offset, reset after each user. Example: 3 users starting at (1,1) fill rows 2 to
        /// 4 in columns 1 to 5, and the auto-fit range covers rows 1 to 4. The registration cell
        /// gets a date number format so the stored DateTime displays as a date.
        /// </summary>
        private void PutDataCustomers(OfficeOpenXml.ExcelWorksheet worksheet, int row1, int col1, List<HsDashboardUser> data)
        {
            String[] cAttNames = new String[5] { "Store", "Customer", "ValidUserPoints", "Terms Accepted", "Registered" }; ;
            for (int i = 0; i < cAttNames.Length; i++)
                worksheet.Cells[row1, col1 + i].Value = cAttNames[i];

            FormatAsHeaders(worksheet, row1, col1, row1, col1 + cAttNames.Length - 1);

            int a = 1, b = 0;
            foreach (HsDashboardUser item in data)
            {
                worksheet.Cells[row1 + a, col1 + b++].Value = item.BranchName;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.Mobile;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.ValidUserPoints;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.TermsAcceptedText;
                
                worksheet.Cells[row1 + a, col1 + b].Style.Numberformat.Format = "dd/MM/yyy";
                worksheet.Cells[row1 + a, col1 + b++].Value = item.RegTimestamp;
                

                a++;
                b = 0;
            }

            worksheet.Cells[row1, col1, row1 + data.Count, col1 + cAttNames.Length - 1].AutoFitColumns();
        }

        /// <summary>
        /// Same layout as PutDataCustomers with six columns; both the timestamp and the valid-until
        /// cells get the date format.
        /// </summary>
        private void PutDataOffers(OfficeOpenXml.ExcelWorksheet worksheet, int row1, int col1, List<HsDashboardOffer> data)
        {
            String[] cAttNames = new String[6] { "Store", "Customer", "Offer", "Points", "Timestamp", "Valid Until" };
            for (int i = 0; i < cAttNames.Length; i++)
                worksheet.Cells[row1, col1 + i].Value = cAttNames[i];

            FormatAsHeaders(worksheet, row1, col1, row1, col1 + cAttNames.Length - 1);

            int a = 1, b = 0;
            foreach (HsDashboardOffer item in data)
            {
                worksheet.Cells[row1 + a, col1 + b++].Value = item.StoreName;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.UserMobile;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.OfferName;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.Points;
                
                worksheet.Cells[row1 + a, col1 + b].Style.Numberformat.Format = "dd/MM/yyy";
                worksheet.Cells[row1 + a, col1 + b++].Value = item.Timestamp;

                worksheet.Cells[row1 + a, col1 + b].Style.Numberformat.Format = "dd/MM/yyy";
                worksheet.Cells[row1 + a, col1 + b++].Value = item.ValidUntil;
                
                
                a++;
                b = 0;
            }

            worksheet.Cells[row1, col1, row1 + data.Count, col1 + cAttNames.Length - 1].AutoFitColumns();
        }

        /// <summary>
        /// Same layout with five columns for redemptions; only the timestamp cell gets the date
        /// format.
        /// </summary>
        private void PutDataRewards(OfficeOpenXml.ExcelWorksheet worksheet, int row1, int col1, List<HsDashboardRedemption> data)
        {
            String[] cAttNames = new String[5] { "Store", "Customer", "Reward", "Points", "Timestamp" }; ;
            for (int i = 0; i < cAttNames.Length; i++)
                worksheet.Cells[row1, col1 + i].Value = cAttNames[i];

            FormatAsHeaders(worksheet, row1, col1, row1, col1 + cAttNames.Length - 1);

            int a = 1, b = 0;
            foreach (HsDashboardRedemption item in data)
            {
                worksheet.Cells[row1 + a, col1 + b++].Value = item.StoreName;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.UserMobile;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.RewardName;
                worksheet.Cells[row1 + a, col1 + b++].Value = item.Points;


                worksheet.Cells[row1 + a, col1 + b].Style.Numberformat.Format = "dd/MM/yyy";
                worksheet.Cells[row1 + a, col1 + b++].Value = item.Timestamp;
                

                a++;
                b = 0;
            }

            worksheet.Cells[row1, col1, row1 + data.Count, col1 + cAttNames.Length - 1].AutoFitColumns();
        }

        #endregion
    }
}

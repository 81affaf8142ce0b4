/*
 * Extends the MenuApp row into the object a menu editing screen binds to: it holds the menu items,
 * the menu's languages with their names, the list of all languages, the logo, the button icon and
 * an editable idle time, plus busy flags, and each setter raises PropertyChanged. LoadDataAsync
 * queries these on a worker task and assigns the lists after the await, and choosing an item
 * starts that item's own load. RemoveLang and RmoveButtonIcon change rows and then call
 * UpdateLastChangeTimestamp, which issues a remote call without waiting. FindByCompany reads menus
 * by company, and Update and Delete work on the ID key with events around them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PersistentLib;
using BririLor;

namespace MenuLib
{
    /// <summary>
    /// A menu with what its screens edit: the menu items, the languages, the logo, the button icon
    /// and the idle time.
    /// </summary>
    [Serializable()]
    public class MenuApp_Ex : MenuApp, IComparable<MenuApp_Ex>
    {
        public int CompareTo(MenuApp_Ex that)
        {
            // Orders by _Name with culture-aware string comparison; a null _Name on this object
            // throws a NullReferenceException, while a null _Name on the other sorts first.
            return this._Name.CompareTo(that._Name);
        }

        /// <summary>
        /// Passed unchanged as the second argument of the timestamp call; nothing in this class
        /// sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string _Environment { get; set; }

        /// <summary>
        /// Not filled by LoadDataAsync; it only holds what a caller assigns.
        /// </summary>
        private ObservableCollection<LibraryMedia_Ex> _p_Library;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            set
            {
                _p_Library = value;
                SendPropertyChanged("_Library");
            }
        }

        /// <summary>
        /// Starts the sync-timestamp call without waiting for it. True means only that the call was
        /// issued.
        /// </summary>
        public bool UpdateLastChangeTimestamp()
        {
            try
            {
                // A new client is created on each call.
                BririLor.MyServices.MyServices ws = new BririLor.MyServices.MyServices();
                // The call is started and not awaited, so only exceptions thrown while creating
                // the client or starting the call reach the catch and give false.
                ws.UpdatePositionsLastSyncTimestampFromAppPacketAsync(this._ID.ToString(), _Environment);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True from the start of the await in LoadDataAsync until its finally runs.
        /// </summary>
        private bool _p_LoadingData;
        [System.Xml.Serialization.XmlIgnore]
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set
            {
                _p_LoadingData = value;
                SendPropertyChanged("_LoadingData");
            }
        }

        /// <summary>
        /// Loads the menu items, the languages, the logo and the button icon on a background task,
        /// then selects the first item. A failed query leaves the lists empty.
        /// </summary>
        public async void LoadDataAsync()
        {
            // The worker reads SqlFactory and _ID and sets _ButtonIcon and _Logo directly, so
            // those two properties change on a background thread; the lists travel in the result
            // and are assigned only after the await.
            Task<LoadDataResult> StartTask = Task<LoadDataResult>.Factory.StartNew(() =>
            {
                LoadDataResult result = new LoadDataResult();
                // Starting with empty lists means a failure still hands back non-null lists, so
                // the code after the await can loop over them without checks.
                result.result = true;
                result._items = new List<MenuAppItem_Ex>();
                result._langs = new List<MenuAppLang_Ex>();
                result._languages = new List<Language_Ex>();

                try
                {
                    // A null _ID makes .Value throw here, which the catch turns into a result with
                    // empty lists.
                    result._items = MenuAppItem_Ex.FindByMenuType(SqlFactory, _ID.Value, MenuAppItem_Ex.DataObjectType.MENU_ITEM).OrderBy(i => i._OrderNo).ToList();

                    // Languages, with the names the list shows
                    List<Language_Ex> languages = Language_Ex.FindAll(SqlFactory).OrderBy(i => i._Name).ToList();
                    result._languages = languages;
                    // Lists assigned before an exception stay in the result, so a failure after
                    // the item query still returns the items.
                    result._langs = MenuAppLang_Ex.FindByMenu(SqlFactory, _ID.Value);
                    // A menu language whose LanguageID matches no language keeps a null _LangName.
                    foreach (MenuAppLang_Ex lang in result._langs)
                    {
                        Language_Ex language = languages.FirstOrDefault(i => i._ID == lang._LanguageID);
                        if (language != null)
                            lang._LangName = language._Name;
                    }

                    // Buttons Icon
                    PmAppBtnIcon_Ex DefaultBtnIcon = PmAppBtnIcon_Ex.FindByAppDefault(SqlFactory, _AppID.Value);
                    // The packet's own icon wins: with an own icon A and default D the screen
                    // shows A, and with no own icon it shows D; both are queried either way.
                    PmAppBtnIcon_Ex AppBtnIcon = PmAppBtnIcon_Ex.FindByAppPacket(SqlFactory, _ID.Value);
                    if (AppBtnIcon != null)
                        _ButtonIcon = AppBtnIcon;
                    else
                        _ButtonIcon = DefaultBtnIcon;

                    // Logo
                    List<PmAppData_Ex> objects = PmAppData_Ex.FindByAppPacketFiles(SqlFactory, _ID.Value);
                    // With no files the logo keeps its old value; with files but none of type
                    // LOGO_ICON, Find returns null and the logo is cleared.
                    if (objects != null && objects.Count > 0)
                        _Logo = objects.Find(i => i._Type == MenuApp_Ex.DataObjectType.LOGO_ICON);

                    return result;
                }
                catch
                {
                    result.result = false;
                    return result;
                }
            });

            // Raised after the task is started; the finally lowers it again even if the await
            // throws.
            _LoadingData = true;
            try
            {
                LoadDataResult result = await StartTask;

                // Each item gets its back reference before the collection is published to the
                // screen.
                foreach (MenuAppItem_Ex item in result._items)
                    item._MyMenuApp = this;
                _Languages = result._languages;
                _MyLanguages = new ObservableCollection<MenuAppLang_Ex>(result._langs);
                _MyMenuItems = new ObservableCollection<MenuAppItem_Ex>(result._items);
                // This assignment starts the first item's own load through the setter; an empty
                // list gives null and no load.
                _SelectedMenuAppItem = _MyMenuItems.FirstOrDefault();

                // Copies the stored idle time into the edit copy, so edits stay apart from
                // _IdleTime until saved.
                _MyIdleTime = _IdleTime;

                // Both were set on the worker thread, so they are raised again here; the icon's
                // _Blob and _CompanyID are also raised so bindings to those inner values refresh.
                SendPropertyChanged("_Logo");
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

        private bool _p_Deleting;
        [System.Xml.Serialization.XmlIgnore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set
            {
                _p_Deleting = value;
                SendPropertyChanged("_Deleting");
            }
        }

        /// <summary>
        /// "used" when a content or campaign holds the menu (or the lookup gives no list), "ok"
        /// when none does, "failed" when the lookup throws.
        /// </summary>
        public string CheckUsedInContent()
        {
            try
            {
                // A null _ID throws here and gives "failed".
                List<PmAppCnt_Ex> list = PmAppCnt_Ex.FindByAppPacket(SqlFactory, this._ID.Value);
                if (list == null || list.Count > 0)
                    return "used";

                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        #region menu items

        private ObservableCollection<MenuAppItem_Ex> _p_MyMenuItems;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<MenuAppItem_Ex> _MyMenuItems
        {
            get { return _p_MyMenuItems; }
            set
            {
                _p_MyMenuItems = value;
                SendPropertyChanged("_MyMenuItems");
            }
        }

        private MenuAppItem_Ex _p_SelectedMenuAppItem;
        /// <summary>
        /// Selecting an item loads its data the first time; later selections keep unsaved edits.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MenuAppItem_Ex _SelectedMenuAppItem
        {
            get { return _p_SelectedMenuAppItem; }
            set
            {
                _p_SelectedMenuAppItem = value;
                SendPropertyChanged("_SelectedMenuAppItem");
                if (_p_SelectedMenuAppItem != null)
                    _p_SelectedMenuAppItem.LoadDataAsync(false);
            }
        }

        #endregion

        #region languages

        private ObservableCollection<MenuAppLang_Ex> _p_MyLanguages;
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<MenuAppLang_Ex> _MyLanguages
        {
            get { return _p_MyLanguages; }
            set
            {
                _p_MyLanguages = value;
                SendPropertyChanged("_MyLanguages");
            }
        }

        private List<Language_Ex> _p_Languages;
        /// <summary>
        /// Every language, to choose the one to add.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Language_Ex> _Languages
        {
            get { return _p_Languages; }
            set
            {
                _p_Languages = value;
                SendPropertyChanged("_Languages");
            }
        }

        private Language_Ex _p_SelectedLanguage;
        /// <summary>
        /// The language chosen to be added to the menu.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Language_Ex _SelectedLanguage
        {
            get { return _p_SelectedLanguage; }
            set
            {
                _p_SelectedLanguage = value;
                SendPropertyChanged("_SelectedLanguage");
            }
        }

        private bool _p_AddingLang;
        [System.Xml.Serialization.XmlIgnore]
        public bool _AddingLang
        {
            get { return _p_AddingLang; }
            set
            {
                _p_AddingLang = value;
                SendPropertyChanged("_AddingLang");
            }
        }

        /// <summary>
        /// Deletes the menu's translations in this language, then the language itself. Throws when
        /// a delete fails.
        /// </summary>
        public void RemoveLang(MenuAppLang_Ex lang)
        {
            // A Guid's ToString gives the hyphenated lower-case form, and it must equal the
            // translation row's _Name exactly.
            string langID = lang._LanguageID.ToString();
            // _IsFile != true also picks rows whose _IsFile is null, so only rows marked as files
            // are skipped.
            List<PmAppData_Ex> translations = PmAppData_Ex.FindByAppPacket(SqlFactory, _ID.Value).FindAll(i => i._IsFile != true && i._Name == langID);
            // Translations go before the language row; if one delete throws, the language row and
            // the timestamp are left untouched.
            foreach (PmAppData_Ex translation in translations)
            {
                translation.SqlFactory = SqlFactory;
                translation.Delete();
            }

            lang.SqlFactory = SqlFactory;
            // This removes only the database row through the composite key; _MyLanguages is not
            // changed here.
            lang.Delete();

            // The result of the timestamp call is ignored, so RemoveLang does not report whether
            // it was issued.
            UpdateLastChangeTimestamp();
        }

        #endregion

        #region style

        private PmAppData_Ex _p_Logo;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppData_Ex _Logo
        {
            get { return _p_Logo; }
            set
            {
                _p_Logo = value;
                SendPropertyChanged("_Logo");
            }
        }

        private bool _p_RemovingLogo;
        [System.Xml.Serialization.XmlIgnore]
        public bool _RemovingLogo
        {
            get { return _p_RemovingLogo; }
            set
            {
                _p_RemovingLogo = value;
                SendPropertyChanged("_RemovingLogo");
            }
        }

        private PmAppBtnIcon_Ex _p_ButtonIcon;
        [System.Xml.Serialization.XmlIgnore]
        public PmAppBtnIcon_Ex _ButtonIcon
        {
            get { return _p_ButtonIcon; }
            set
            {
                _p_ButtonIcon = value;
                SendPropertyChanged("_ButtonIcon");
            }
        }

        private bool _p_RemovingButtonIcon;
        [System.Xml.Serialization.XmlIgnore]
        public bool _RemovingButtonIcon
        {
            get { return _p_RemovingButtonIcon; }
            set
            {
                _p_RemovingButtonIcon = value;
                SendPropertyChanged("_RemovingButtonIcon");
            }
        }

        /// <summary>
        /// Deletes the menu's own icon and falls back to the app default.
        /// </summary>
        public bool RmoveButtonIcon()
        {
            try
            {
                // Only the packet's own icon is deleted; the shared app default icon is kept.
                PmAppBtnIcon_Ex mycustomicon = PmAppBtnIcon_Ex.FindByAppPacket(this.SqlFactory, _ID.Value);
                if (mycustomicon != null)
                    mycustomicon.Delete();
                // If the app has no default icon this sets null; a null _AppID throws after the
                // own icon has been deleted and gives false.
                this._ButtonIcon = PmAppBtnIcon_Ex.FindByAppDefault(this.SqlFactory, _AppID.Value);

                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private int? _p_MyIdleTime;
        /// <summary>
        /// The idle time as edited; it is saved into _IdleTime.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int? _MyIdleTime
        {
            get { return _p_MyIdleTime; }
            set
            {
                _p_MyIdleTime = value;
                SendPropertyChanged("_MyIdleTime");
            }
        }

        private bool _p_SavingIdleTime;
        [System.Xml.Serialization.XmlIgnore]
        public bool _SavingIdleTime
        {
            get { return _p_SavingIdleTime; }
            set
            {
                _p_SavingIdleTime = value;
                SendPropertyChanged("_SavingIdleTime");
            }
        }

        #endregion

        public class DataObjectType
        {
            public static string ITEM_IMAGE = "ITEM_IMAGE";
            public static string LOGO_ICON = "LOGO_ICON";
        }

        /// <summary>
        /// Carries the worker's lists back to the continuation; result is set to false when a query
        /// throws.
        /// </summary>
        public class LoadDataResult
        {
            public bool result;
            public List<MenuAppItem_Ex> _items;
            public List<MenuAppLang_Ex> _langs;
            public List<Language_Ex> _languages;
        }

        //
        // OTHER PROPERTIES
        //
        public override object RowID
        {
            // Identifies the row by _ID, the same column as the pk clause.
            get { return _ID; }
        }

        public static List<MenuApp_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            // A throwaway instance holds the factory and company id so that BuildParams__CompanyID
            // can read _CompanyID from it.
            MenuApp_Ex searchparam = new MenuApp_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            return searchparam.SelectList<MenuApp_Ex>(SelectBy_CompanyID, searchparam.BuildParams__CompanyID, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID = @"Select MenuApp.ID, MenuApp.CompanyID, MenuApp.AppID, MenuApp.Name, MenuApp.TemplateID, MenuApp.CurrencyID, MenuApp.IdleTime from MenuApp where CompanyID=@CompanyID";

        /// <summary>
        /// Fields 0 to 6 follow the column order of SelectBy_CompanyID; any change to that select
        /// must keep this order.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            (item as MenuApp_Ex)._ID = (Guid?)reader.GetField(0);
            (item as MenuApp_Ex)._CompanyID = (Guid?)reader.GetField(1);
            (item as MenuApp_Ex)._AppID = (Guid?)reader.GetField(2);
            (item as MenuApp_Ex)._Name = (string)reader.GetField(3);
            (item as MenuApp_Ex)._TemplateID = (Guid?)reader.GetField(4);
            (item as MenuApp_Ex)._CurrencyID = (Guid?)reader.GetField(5);
            (item as MenuApp_Ex)._IdleTime = (int?)reader.GetField(6);
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_CompanyID, _CompanyID);
            paramlist.Add(param_CompanyID);

            return paramlist;
        }

        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            // The pk clause limits the update to the row with this ID; On_Updating runs before and
            // On_Updated after, and an exception skips On_Updated.
            int retint = Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return retint;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            // Same pattern as Update: the row with this ID is deleted between the two events.
            int retint = Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return retint;
        }

        /// <summary>
        /// Only ID is in the key, so each update or delete touches at most the one menu with that
        /// ID.
        /// </summary>
        private static string pk = @"ID = @ID ";

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
    }
}

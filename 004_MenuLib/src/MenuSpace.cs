/*
 * Loads, filters, creates and deletes a company's MenuApp_Ex records for a bound view, raising
 * property-change notices so the UI refreshes. The load method runs the company query on a
 * background task, sets a busy flag while it waits, and then fills a name-sorted list. The search
 * text and the loaded list both notify the derived filtered collection, which bound views re-read
 * on each notice. SaveNewMenu and DeleteMenuApp read PmSpace, so it must be set before they are
 * called, while LoadMenuAppListAsync takes its workspace as an argument.
 */
using PersistentLib;
using BririLor;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace MenuLib
{
    public class MenuSpace : INotifyPropertyChanged
    {
        private ObservableCollection<LibraryMedia_Ex> _p_Library;
        private bool _p_LoadingMenuAppList;
        private List<MenuApp_Ex> _p_MenuAppList;
        private MenuApp_Ex _p_SelectedMenuApp;
        private bool _p_SavingNewMenu;
        private string _p_NewMenuName;

        public event PropertyChangedEventHandler PropertyChanged;

        public void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public Workspace PmSpace { get; set; }



        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            set { _p_Library = value; this.SendPropertyChanged("_Library"); }
        }


        public bool _LoadingMenuAppList
        {
            get { return _p_LoadingMenuAppList; }
            set { _p_LoadingMenuAppList = value; this.SendPropertyChanged("_LoadingMenuAppList"); }
        }
        /// <summary>
        /// Because this is async void, callers cannot await it or observe its completion, so the
        /// busy flag is the only sign that loading has finished.
        /// </summary>
        public async void LoadMenuAppListAsync(Workspace _PmSpace)
        {
            // The query task starts at once, so it may already be running before the busy flag is
            // raised just below.
            Task<List<MenuApp_Ex>> t1 = Task<List<MenuApp_Ex>>.Factory.StartNew(() =>
            {
                return MenuApp_Ex.FindByCompany(_PmSpace._SqlFactory, _PmSpace._Company._ID.Value);
            });

            _LoadingMenuAppList = true;
            try
            {
                List<MenuApp_Ex> _menuAppList = await t1;

                if ((_menuAppList != null) && (_menuAppList.Count > 0))
                {
                    _MenuAppList = new List<MenuApp_Ex>(from i in _menuAppList orderby i._Name select i);  

                    // The first item by name becomes selected; on an empty or null result the
                    // current selection is left unchanged.
                    _SelectedMenuApp = _MenuAppList.First();
                }
                else
                {
                    _MenuAppList = new List<MenuApp_Ex>();
                }
            }
            catch
            {
                // A failed query shows an empty list, as an empty result does.
                _MenuAppList = new List<MenuApp_Ex>();
            }
            finally
            {
                _LoadingMenuAppList = false;
            }
        }

        public List<MenuApp_Ex> _MenuAppList
        {
            get { return _p_MenuAppList; }
            // Only "_SearchedMenuAppList" is announced, so views bound to the filtered collection
            // rebuild it from the new list.
            set { _p_MenuAppList = value; this.SendPropertyChanged("_SearchedMenuAppList"); }
        }

        private string _p_SearchMenuAppListText = "";
        public string _SearchMenuAppListText
        {
            get { return _p_SearchMenuAppListText; }
            set { _p_SearchMenuAppListText = value; this.SendPropertyChanged("_SearchMenuAppListText"); this.SendPropertyChanged("_SearchedMenuAppList"); }
        }

        /// <summary>
        /// A new collection is built on every read, so changes to it are not kept. Matching is a
        /// case-insensitive substring test on the trimmed search text: " piz " matches "Pizza
        /// Menu". A whitespace-only search trims to "", which every name contains, so all items are
        /// returned.
        /// </summary>
        public ObservableCollection<MenuApp_Ex> _SearchedMenuAppList
        {
            get
            {
                if (_MenuAppList != null)
                {
                    if (String.IsNullOrEmpty(_SearchMenuAppListText))
                        return new ObservableCollection<MenuApp_Ex>(_MenuAppList);
                    else
                        return
                        new ObservableCollection<MenuApp_Ex>
                            ((_MenuAppList ?? new List<MenuApp_Ex>()).FindAll(delegate(MenuApp_Ex c) { return c._Name.ToUpper().Contains((_SearchMenuAppListText ?? "").Trim().ToUpper()); }));
                }
                else
                    return new ObservableCollection<MenuApp_Ex>();
            }
        }

        public MenuApp_Ex _SelectedMenuApp
        {
            get { return _p_SelectedMenuApp; }
            set { _p_SelectedMenuApp = value; this.SendPropertyChanged("_SelectedMenuApp"); }
        }


        public bool _SavingNewMenu
        {
            get { return _p_SavingNewMenu; }
            set { _p_SavingNewMenu = value; this.SendPropertyChanged("_SavingNewMenu"); }
        }
        public string _NewMenuName
        {
            get { return _p_NewMenuName; }
            set { _p_NewMenuName = value; this.SendPropertyChanged("_NewMenuName"); }
        }

        /// <summary>
        /// The list is reloaded from the database before the duplicate check, so the check runs
        /// against current rows. Names are compared exactly after trimming, so "Lunch" and "lunch"
        /// count as different. If the name already exists, a blank MenuApp_Ex is returned; any
        /// exception, including a null _NewMenuName, yields null.
        /// </summary>
        public MenuApp_Ex SaveNewMenu()
        {
            try
            {
                _MenuAppList = (from i in MenuApp_Ex.FindByCompany(PmSpace._SqlFactory, PmSpace._Company._ID.Value) orderby i._Name select i).ToList();

                MenuApp_Ex _findMapApp = _MenuAppList.FirstOrDefault(i => (i._Name == _NewMenuName.Trim()));
                if (_findMapApp != null)
                {
                    return new MenuApp_Ex();
                }
                else
                {
                    MenuApp_Ex _ma = new MenuApp_Ex()
                        {
                            _ID = Guid.NewGuid(),
                            _CompanyID = PmSpace._Company._ID,
                            _Name = _NewMenuName.Trim(),
                            _AppID = PmSpace._SelectedApp._ID,
                            _IdleTime = 1200
                        };
                    // The factory is assigned before Insert is called on the new record.
                    _ma.SqlFactory = PmSpace._SqlFactory;
                    _ma.Insert();
                    return _ma;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Dependent rows keyed by the menu ID are removed first and the menu record last. The
        /// method returns false if any step throws.
        /// </summary>
        public Boolean DeleteMenuApp(MenuApp_Ex menuApp)
        {
            try
            {
                PmAppData_Ex.DeleteByAppPacket(PmSpace._SqlFactory, menuApp._ID.Value);
                PmAppPacketDevice_Ex.DeleteByAppPacket(PmSpace._SqlFactory, menuApp._ID.Value);
                PmAppBtnIcon_Ex.DeleteByAppPacket(PmSpace._SqlFactory, menuApp._ID.Value);
                MenuAppItem_Ex.DeleteByMenuType(PmSpace._SqlFactory, menuApp._ID.Value, MenuAppItem_Ex.DataObjectType.MENU_ITEM);
                MenuAppItem_Ex.DeleteByMenuType(PmSpace._SqlFactory, menuApp._ID.Value, MenuAppItem_Ex.DataObjectType.ITEM_PRICE);
                MenuAppLang_Ex.DeleteByMenu(PmSpace._SqlFactory, menuApp._ID.Value);

                MyServices _ms = new MyServices();
                // The service call is not awaited, so the menu record is deleted without waiting
                // for the call to finish.
                _ms.DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(menuApp._ID.ToString(), PmSpace._Environment);

                menuApp.Delete();

                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BririLor
{
    /// <summary>
    /// The users of the company: store users (PmUser of one store), supervisors (PmUser of a country, no
    /// store) and the Butler administrators of the stores (ButlerUser). A user's name is its e-mail.
    /// </summary>
    public partial class Workspace
    {
        #region Loaders
        /// <summary>
        /// The store users of the selected country, sorted by user name; failures are caught, and resolved is set even
        /// on failure.
        /// </summary>
        public async void LoadStoreUsersAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<PmUser_Ex>>.Factory.StartNew(() =>
            {
                return PmUser_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).FindAll(i => IsStoreUser(i));
            });
            _LoadingBranchUsers = true;
            try
            {
                var result = await loadTask;
                _BranchUsers = new ObservableCollection<PmUser_Ex>(result.OrderBy(i => i._UserName));
            }
            catch { }
            finally
            {
                _LoadingBranchUsers = false;
                _BranchUsersResolved = true;
            }
        }

        public async void LoadCountryUsersAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<PmUser_Ex>>.Factory.StartNew(() =>
            {
                return PmUser_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).FindAll(i => IsCountryUser(i));
            });
            _LoadingCountryUsers = true;
            try
            {
                var result = await loadTask;
                _CountryUsers = new ObservableCollection<PmUser_Ex>(result.OrderBy(i => i._UserName));
            }
            catch { }
            finally
            {
                _LoadingCountryUsers = false;
                _CountryUsersResolved = true;
            }
        }

        public async void LoadButlerUsersAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<ButlerUser_Ex>>.Factory.StartNew(() =>
            {
                return ButlerUser_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value);
            });
            _LoadingButlerUsers = true;
            try
            {
                var result = await loadTask;
                _ButlerUsers = new ObservableCollection<ButlerUser_Ex>(result.OrderBy(i => i._Email));
            }
            catch { }
            finally
            {
                _LoadingButlerUsers = false;
                _ButlerUsersResolved = true;
            }
        }

        /// <summary>
        /// A store user belongs to a store of the selected country.
        /// </summary>
        private bool IsStoreUser(PmUser_Ex user)
        {
            return user._BranchID.HasValue && _Branches != null && _Branches.Any(b => b._ID == user._BranchID);
        }

        /// <summary>
        /// A supervisor belongs to a country and to no store.
        /// </summary>
        private bool IsCountryUser(PmUser_Ex user)
        {
            return !user._BranchID.HasValue && user._CountryID.HasValue;
        }
        #endregion

        #region New users
        /// <summary>
        /// The countries a supervisor can be created for, by name; read on first use.
        /// </summary>
        public ObservableCollection<LCountry_Ex> _AllCountries
        {
            get
            {
                if (_p_AllCountries == null && _SqlFactory != null)
                    _p_AllCountries = new ObservableCollection<LCountry_Ex>(LCountry_Ex.FindAll(_SqlFactory).OrderBy(i => i._Name));
                return _p_AllCountries;
            }
            set { _p_AllCountries = value; SendPropertyChanged("_AllCountries"); }
        }

        public bool _SavingBranchUser { get { return _p_SavingBranchUser; } set { _p_SavingBranchUser = value; SendPropertyChanged("_SavingBranchUser"); } }
        private bool _p_SavingBranchUser;
        public bool _SavingButlerUser { get { return _p_SavingButlerUser; } set { _p_SavingButlerUser = value; SendPropertyChanged("_SavingButlerUser"); } }
        private bool _p_SavingButlerUser;
        public bool _SavingCountryUser { get { return _p_SavingCountryUser; } set { _p_SavingCountryUser = value; SendPropertyChanged("_SavingCountryUser"); } }
        private bool _p_SavingCountryUser;
        /// <summary>
        /// Whether a Butler administrator is created with the new store user, for the same store and e-mail.
        /// </summary>
        public bool _CreateButlerUser { get { return _p_CreateButlerUser; } set { _p_CreateButlerUser = value; SendPropertyChanged("_CreateButlerUser"); } }
        private bool _p_CreateButlerUser;

        /// <summary>
        /// Creates the store user of _NewBranchUser with the e-mail _NewBranchUserEmail as its user name and
        /// puts it in _NewStoreUser; with _CreateButlerUser, also that store's Butler administrator
        /// (_NewButlerUser, whose _CreateMessage tells how that went). Returns "ok", "storeexist" when the
        /// store has a store user already, "exist" when the user name is taken, or "failed".
        /// </summary>
        public string SaveBranchUser()
        {
            try
            {
                string email = _NewBranchUserEmail.Trim();
                if (PmUser_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).Any(i => i._BranchID == _NewBranchUser._ID))
                    return "storeexist";
                if (PmUser_Ex.FindByUserName(_SqlFactory, email) != null)
                    return "exist";

                PmUser_Ex user = new PmUser_Ex();
                user._ID = Guid.NewGuid();
                user._UserName = email;
                user._Email = email;
                user._FirstName = _NewBranchUserName;
                user._Password = NewPassword();
                user._CompanyID = _Company._ID;
                user._CountryID = _NewBranchUser._CountryID;
                user._BranchID = _NewBranchUser._ID;
                user.SqlFactory = _SqlFactory;
                user.Insert();
                _NewStoreUser = user;

                if (_CreateButlerUser)
                    _NewButlerUser = NewButlerUser(_NewBranchUser, email);
                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        /// <summary>
        /// Creates the Butler administrator of _NewButlerUserSelectedStore with the e-mail
        /// _NewButlerUserEmail and puts it in _NewButlerUserCreated. Returns "ok", "storeexist", "exist" or
        /// "failed".
        /// </summary>
        public string SaveButlerUser()
        {
            try
            {
                ButlerUser_Ex butler = NewButlerUser(_NewButlerUserSelectedStore, _NewButlerUserEmail.Trim());
                if (butler._CreateMessage != "ok")
                    return butler._CreateMessage;
                _NewButlerUserCreated = butler;
                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        /// <summary>
        /// A store has one Butler administrator, and an e-mail names one Butler user.
        /// </summary>
        private ButlerUser_Ex NewButlerUser(Branch_Ex store, string email)
        {
            ButlerUser_Ex butler = new ButlerUser_Ex();
            if (ButlerUser_Ex.FindByCountry(_SqlFactory, store._CountryID.Value).Any(i => i._BranchID == store._ID))
            {
                butler._CreateMessage = "storeexist";
                return butler;
            }
            if (ButlerUser_Ex.FindByEmail(_SqlFactory, email) != null)
            {
                butler._CreateMessage = "exist";
                return butler;
            }
            butler._ID = Guid.NewGuid();
            butler._BranchID = store._ID;
            butler._Email = email;
            butler._Name = email;
            butler._ComID = _Company._ID.ToString();
            butler._Password = NewPassword();
            butler._PassChanged = false;
            butler.SqlFactory = _SqlFactory;
            butler.Insert();
            butler._CreateMessage = "ok";
            return butler;
        }

        /// <summary>
        /// Creates the supervisor of the country _NewCountryUser with the e-mail _NewCountryUserEmail; the
        /// company gets that country when it has not got it yet. Returns the new user, a user without _ID
        /// when the user name is taken, or null on error.
        /// </summary>
        public PmUser_Ex SaveCountryUser()
        {
            try
            {
                string email = _NewCountryUserEmail.Trim();
                if (PmUser_Ex.FindByUserName(_SqlFactory, email) != null)
                    return new PmUser_Ex();

                Country_Ex country = _Company._MyCountries.FirstOrDefault(i => i._Code == _NewCountryUser._Code);
                if (country == null)
                {
                    country = new Country_Ex();
                    country._ID = Guid.NewGuid();
                    country._Name = _NewCountryUser._Name;
                    country._Code = _NewCountryUser._Code;
                    country._CompanyID = _Company._ID;
                    country.SqlFactory = _SqlFactory;
                    country.Insert();
                }

                PmUser_Ex user = new PmUser_Ex();
                user._ID = Guid.NewGuid();
                user._UserName = email;
                user._Email = email;
                user._FirstName = _NewCountryUserName;
                user._Password = NewPassword();
                user._CompanyID = _Company._ID;
                user._CountryID = country._ID;
                user.SqlFactory = _SqlFactory;
                user.Insert();
                user._Country = country;
                return user;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The first password of a new user: eight letters and digits.
        /// </summary>
        private static string NewPassword()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }
        #endregion

        #region Delete users
        /// <summary>
        /// True when the user is the only store user of its store.
        /// </summary>
        public bool CheckLastStoreUser(PmUser_Ex user)
        {
            return _BranchUsers.Count(i => i._BranchID == user._BranchID) <= 1;
        }

        /// <summary>
        /// True when the user is the only Butler administrator of its store.
        /// </summary>
        public bool CheckLastButlerUser(ButlerUser_Ex user)
        {
            return _ButlerUsers.Count(i => i._BranchID == user._BranchID) <= 1;
        }

        public bool DeleteCountryUser(PmUser_Ex user)
        {
            return DeleteStoreUser(user);
        }

        public bool DeleteStoreUser(PmUser_Ex user)
        {
            try
            {
                user.SqlFactory = _SqlFactory;
                user.Delete();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// The user's role rows go with it.
        /// </summary>
        public bool DeleteButlerUser(ButlerUser_Ex user)
        {
            try
            {
                foreach (ButlerUserRole_Ex role in ButlerUserRole_Ex.FindByUser(_SqlFactory, user._ID.Value))
                    role.Delete();
                user.SqlFactory = _SqlFactory;
                user.Delete();
                return true;
            }
            catch { return false; }
        }
        #endregion
    }
}

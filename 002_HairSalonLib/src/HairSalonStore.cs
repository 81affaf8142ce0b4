/*
 * Backs the screens of one salon branch: it wraps a Branch_Ex and keeps products, offers and
 * rewards for it. For each of the three kinds, a load method runs the branch query on a pool
 * thread and turns any exception into a null result. On success it replaces the active and
 * inactive collections, then assigns the Show flag to itself so its setter rebuilds the displayed
 * copy. The activate and inactivate methods set the row's _Active flag and call Update, putting
 * the former flag back if anything throws. Selecting an offer or reward starts that item's own
 * load and switches the Save and Discard flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using PersistentLib;
using BririLor;

namespace HairSalonLib
{
    /// <summary>
    /// One store (branch) of the salon as the screens show it: its products, offers and rewards,
    /// each kept as an active and an inactive list, and the store's ticks on the three dashboards.
    /// It is not a table; the rows it loads and writes are HsProduct, HsOffer and HsReward.
    /// </summary>
    public class HairSalonStore : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every notifying setter in this class calls this after storing its value; with no
        /// handlers attached nothing is raised.
        /// </summary>
        public void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The results of ActivateInactivateProduct.
        /// </summary>
        public class ActivateInactivateProductResult
        {
            /// <summary>
            /// SUCCESS is returned after the Update, EXIST_IN_OFFER when an inactivation is
            /// refused, and FAILED when the offer lookup or the write throws.
            /// </summary>
            public static string SUCCESS = "SUCCESS";
            public static string EXIST_IN_OFFER = "EXIST_IN_OFFER";
            public static string FAILED = "FAILED";
        }

        /// <summary>
        /// _ID, _Name and _Code read through to this branch on each get, so they show its current
        /// values rather than a snapshot.
        /// </summary>
        private Branch_Ex branch;

        public HairSalonStore(Branch_Ex branch)
        {
            this.branch = branch;
            // Taken from the branch once; every query, update and new product in this class uses
            // this factory, and assigning SqlFactory later does not change the branch's own.
            this.SqlFactory = branch.SqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        /// <summary>
        /// The load methods read _ID.Value inside their try blocks, so a branch with no ID makes
        /// the load return null and leaves the lists as they were.
        /// </summary>
        public Guid? _ID { get { return branch._ID; } }
        public String _Name { get { return branch._Name; } }
        public String _Code { get { return branch._Code; } }

        private ObservableCollection<LibraryMedia_Ex> _p_Library;
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return this._p_Library; }
            set { this._p_Library = value; SendPropertyChanged("_Library"); }
        }

        #region Dashboard filters

        /// <summary>
        /// These three flags only store and announce the ticks; nothing in this class reads them.
        /// </summary>
        private bool _p_CustomersFilterSel;
        public bool _CustomersFilterSel
        {
            get { return _p_CustomersFilterSel; }
            set { _p_CustomersFilterSel = value; SendPropertyChanged("_CustomersFilterSel"); }
        }

        private bool _p_OffersFilterSel;
        public bool _OffersFilterSel
        {
            get { return _p_OffersFilterSel; }
            set { _p_OffersFilterSel = value; SendPropertyChanged("_OffersFilterSel"); }
        }

        private bool _p_RewardsFilterSel;
        public bool _RewardsFilterSel
        {
            get { return _p_RewardsFilterSel; }
            set { _p_RewardsFilterSel = value; SendPropertyChanged("_RewardsFilterSel"); }
        }

        #endregion

        #region Products

        /// <summary>
        /// Starts empty so a bound view has a collection before the first load finishes.
        /// </summary>
        private ObservableCollection<HsProduct_Ex> _p_MyProducts = new ObservableCollection<HsProduct_Ex>();
        /// <summary>
        /// A copy of the active or the inactive list, as _ShowActiveProducts selects.
        /// </summary>
        public ObservableCollection<HsProduct_Ex> _MyProducts
        {
            get { return this._p_MyProducts; }
            set { this._p_MyProducts = value; SendPropertyChanged("_MyProducts"); }
        }

        /// <summary>
        /// These setters raise no change event; a view sees new contents only when
        /// _ShowActiveProducts is set and _MyProducts is rebuilt from them.
        /// </summary>
        public ObservableCollection<HsProduct_Ex> _MyProductsActive { get; set; } = new ObservableCollection<HsProduct_Ex>();
        public ObservableCollection<HsProduct_Ex> _MyProductsInactive { get; set; } = new ObservableCollection<HsProduct_Ex>();

        private bool _p_ShowActiveProducts = true;
        public bool _ShowActiveProducts
        {
            get { return _p_ShowActiveProducts; }
            set
            {
                _p_ShowActiveProducts = value;
                SendPropertyChanged("_ShowActiveProducts");
                // Each switch builds a new collection, so adding to or removing from _MyProducts
                // does not touch the active or inactive list, and the reverse also holds.
                _MyProducts = new ObservableCollection<HsProduct_Ex>(value ? _MyProductsActive : _MyProductsInactive);
            }
        }

        private String _p_NewProductName;
        public String _NewProductName
        {
            get { return _p_NewProductName; }
            set { _p_NewProductName = value; SendPropertyChanged("_NewProductName"); }
        }

        private String _p_NewProductCode;
        public String _NewProductCode
        {
            get { return _p_NewProductCode; }
            set { _p_NewProductCode = value; SendPropertyChanged("_NewProductCode"); }
        }

        private int? _p_NewProductPoints;
        public int? _NewProductPoints
        {
            get { return _p_NewProductPoints; }
            set { _p_NewProductPoints = value; SendPropertyChanged("_NewProductPoints"); }
        }

        private bool _p_SavingProduct;
        public bool _SavingProduct
        {
            get { return _p_SavingProduct; }
            set { _p_SavingProduct = value; SendPropertyChanged("_SavingProduct"); }
        }

        /// <summary>
        /// Loads the store's active and inactive products off the UI thread; a failed load leaves
        /// the lists as they were.
        /// </summary>
        public async void LoadProductsDataAsync()
        {
            // Both queries run on one pool thread, each sorted by name; because the catch returns
            // null, the await below does not throw for query errors.
            var t = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Index 0 holds the active products and index 1 the inactive ones; the code
                    // below depends on this order.
                    return new List<HsProduct_Ex>[] {
                        HsProduct_Ex.FindByBranchActive(SqlFactory, _ID.Value).OrderBy(i => i._Name).ToList(),
                        HsProduct_Ex.FindByBranchInActive(SqlFactory, _ID.Value).OrderBy(i => i._Name).ToList() };
                }
                catch
                {
                    return null;
                }
            });

            var result = await t;
            if (result != null)
            {
                _MyProductsActive = new ObservableCollection<HsProduct_Ex>(result[0]);
                _MyProductsInactive = new ObservableCollection<HsProduct_Ex>(result[1]);
                // Assigning the flag to itself reruns its setter, so the shown list is rebuilt
                // from the new lists while the user stays on the same tab.
                _ShowActiveProducts = _ShowActiveProducts;
            }
        }

        /// <summary>
        /// Inserts a new active product of this store from the _NewProduct* fields.
        /// </summary>
        public HsProduct_Ex SaveProduct()
        {
            // Nothing here catches, so an exception from Insert reaches the caller; the
            // _NewProduct* fields are not cleared, and the new product joins no list in this
            // class.
            HsProduct_Ex prod = new HsProduct_Ex();
            prod.SqlFactory = SqlFactory;
            // The key is made here rather than by the database, so the returned object already
            // carries its ID once Insert succeeds.
            prod._ID = Guid.NewGuid();
            prod._CompanyID = branch._CompanyID;
            prod._BranchID = _ID;
            prod._Name = _NewProductName;
            prod._Code = _NewProductCode;
            prod._Points = _NewProductPoints;
            prod._Active = true;
            prod.Insert();
            return prod;
        }

        /// <summary>
        /// A product that belongs to an offer is not inactivated (EXIST_IN_OFFER). On a failed
        /// write the product keeps its former state.
        /// </summary>
        public string ActivateInactivateProduct(HsProduct_Ex prod, bool activate)
        {
            // Kept so that a failed Update does not leave the in-memory flag out of step with the
            // stored row.
            bool? old = prod._Active;
            try
            {
                // The lookup runs only when inactivating. If it throws, the result is FAILED and
                // _Active is restored to the same value it already had. Example: a product in two
                // offers gets a count of 2 and EXIST_IN_OFFER, with no write made.
                if (!activate && HsOfferProduct_Ex.FindByProduct(SqlFactory, prod._ID.Value).Count > 0)
                    return ActivateInactivateProductResult.EXIST_IN_OFFER;

                // The flag is set before Update so that the written row carries the new state.
                prod._Active = activate;
                prod.Update();
                return ActivateInactivateProductResult.SUCCESS;
            }
            catch
            {
                prod._Active = old;
                return ActivateInactivateProductResult.FAILED;
            }
        }

        #endregion

        #region Offers

        private ObservableCollection<HsOffer_Ex> _p_MyOffers = new ObservableCollection<HsOffer_Ex>();
        public ObservableCollection<HsOffer_Ex> _MyOffers
        {
            get { return this._p_MyOffers; }
            set { this._p_MyOffers = value; SendPropertyChanged("_MyOffers"); }
        }

        public ObservableCollection<HsOffer_Ex> _MyOffersActive { get; set; } = new ObservableCollection<HsOffer_Ex>();
        public ObservableCollection<HsOffer_Ex> _MyOffersInactive { get; set; } = new ObservableCollection<HsOffer_Ex>();

        private bool _p_ShowActiveOffers = true;
        public bool _ShowActiveOffers
        {
            get { return _p_ShowActiveOffers; }
            set
            {
                _p_ShowActiveOffers = value;
                SendPropertyChanged("_ShowActiveOffers");
                // Same copy rule as for products: the view edits a copy, not _MyOffersActive or
                // _MyOffersInactive.
                _MyOffers = new ObservableCollection<HsOffer_Ex>(value ? _MyOffersActive : _MyOffersInactive);
            }
        }

        private HsOffer_Ex _p_SelectedOffer;
        /// <summary>
        /// Selecting an offer loads its edit fields and products and enables Save and Discard.
        /// </summary>
        public HsOffer_Ex _SelectedOffer
        {
            get { return _p_SelectedOffer; }
            set
            {
                _p_SelectedOffer = value;
                if (_p_SelectedOffer != null)
                    _p_SelectedOffer.LoadDataAsync();
                // Both flags follow the selection; setting null clears Save and Discard together.
                _CanSaveOffer = _p_SelectedOffer != null;
                _CanDiscardChnagesOffer = _p_SelectedOffer != null;
                SendPropertyChanged("_SelectedOffer");
            }
        }

        private bool _p_CanSaveOffer;
        public bool _CanSaveOffer
        {
            get { return _p_CanSaveOffer; }
            set { _p_CanSaveOffer = value; SendPropertyChanged("_CanSaveOffer"); }
        }

        private bool _p_CanDiscardChnagesOffer;
        public bool _CanDiscardChnagesOffer
        {
            get { return _p_CanDiscardChnagesOffer; }
            set { _p_CanDiscardChnagesOffer = value; SendPropertyChanged("_CanDiscardChnagesOffer"); }
        }

        /// <summary>
        /// Loads the store's offers off the UI thread and splits them by their Active flag.
        /// </summary>
        public async void LoadOffersDataAsync()
        {
            var t = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Active and inactive offers come from one query here, split below; the
                    // products use two separate queries.
                    return HsOffer_Ex.FindByBranch(SqlFactory, _ID.Value).OrderBy(i => i._Name).ToList();
                }
                catch
                {
                    return null;
                }
            });

            var result = await t;
            if (result != null)
            {
                // Only an explicit true counts as active. Example: an offer whose _Active is null
                // goes to the inactive list.
                _MyOffersActive = new ObservableCollection<HsOffer_Ex>(result.FindAll(i => i._Active == true));
                _MyOffersInactive = new ObservableCollection<HsOffer_Ex>(result.FindAll(i => i._Active != true));
                // Reruns the setter so _MyOffers is rebuilt from the new lists on the current tab.
                _ShowActiveOffers = _ShowActiveOffers;
            }
        }

        /// <summary>
        /// Unlike products, offers have no blocking check; the result is true after a successful
        /// Update and false after any exception, with the former flag put back.
        /// </summary>
        public bool ActivateInactivateOffer(HsOffer_Ex offer, bool activate)
        {
            bool? old = offer._Active;
            try
            {
                offer._Active = activate;
                offer.Update();
                return true;
            }
            catch
            {
                offer._Active = old;
                return false;
            }
        }

        #endregion

        #region Rewards

        private ObservableCollection<HsReward_Ex> _p_MyRewards = new ObservableCollection<HsReward_Ex>();
        public ObservableCollection<HsReward_Ex> _MyRewards
        {
            get { return this._p_MyRewards; }
            set { this._p_MyRewards = value; SendPropertyChanged("_MyRewards"); }
        }

        public ObservableCollection<HsReward_Ex> _MyRewardsActive { get; set; } = new ObservableCollection<HsReward_Ex>();
        public ObservableCollection<HsReward_Ex> _MyRewardsInactive { get; set; } = new ObservableCollection<HsReward_Ex>();

        private bool _p_ShowActiveRewards = true;
        public bool _ShowActiveRewards
        {
            get { return _p_ShowActiveRewards; }
            set
            {
                _p_ShowActiveRewards = value;
                SendPropertyChanged("_ShowActiveRewards");
                // Rebuilt as a new copy on each switch, like the product and offer lists.
                _MyRewards = new ObservableCollection<HsReward_Ex>(value ? _MyRewardsActive : _MyRewardsInactive);
            }
        }

        private HsReward_Ex _p_SelectedReward;
        /// <summary>
        /// Selecting a reward loads its edit fields and enables Save and Discard.
        /// </summary>
        public HsReward_Ex _SelectedReward
        {
            get { return _p_SelectedReward; }
            set
            {
                _p_SelectedReward = value;
                if (_p_SelectedReward != null)
                    _p_SelectedReward.LoadDataAsync();
                // Save and Discard are enabled exactly while a reward is selected.
                _CanSaveReward = _p_SelectedReward != null;
                _CanDiscardChnagesReward = _p_SelectedReward != null;
                SendPropertyChanged("_SelectedReward");
            }
        }

        private bool _p_CanSaveReward;
        public bool _CanSaveReward
        {
            get { return _p_CanSaveReward; }
            set { _p_CanSaveReward = value; SendPropertyChanged("_CanSaveReward"); }
        }

        private bool _p_CanDiscardChnagesReward;
        public bool _CanDiscardChnagesReward
        {
            get { return _p_CanDiscardChnagesReward; }
            set { _p_CanDiscardChnagesReward = value; SendPropertyChanged("_CanDiscardChnagesReward"); }
        }

        /// <summary>
        /// Loads the store's rewards off the UI thread and splits them by their Active flag.
        /// </summary>
        public async void LoadRewardsDataAsync()
        {
            var t = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Sorted by name before the split, so both reward lists keep name order.
                    return HsReward_Ex.FindByBranch(SqlFactory, _ID.Value).OrderBy(i => i._Name).ToList();
                }
                catch
                {
                    return null;
                }
            });

            var result = await t;
            if (result != null)
            {
                _MyRewardsActive = new ObservableCollection<HsReward_Ex>(result.FindAll(i => i._Active == true));
                // A reward with a null or false _Active lands here.
                _MyRewardsInactive = new ObservableCollection<HsReward_Ex>(result.FindAll(i => i._Active != true));
                // The self-assignment rebuilds _MyRewards from the freshly loaded lists.
                _ShowActiveRewards = _ShowActiveRewards;
            }
        }

        /// <summary>
        /// Same pattern as ActivateInactivateOffer: true after Update, false after any exception,
        /// and the former _Active restored on failure.
        /// </summary>
        public bool ActivateInactivateReward(HsReward_Ex reward, bool activate)
        {
            bool? old = reward._Active;
            try
            {
                reward._Active = activate;
                reward.Update();
                return true;
            }
            catch
            {
                reward._Active = old;
                return false;
            }
        }

        #endregion
    }
}

/*
 * Holds the state of the replace-spot flow: the spot to replace, the positions found for it, and
 * the stores to apply the change to. Each of these has a summary getter that turns the current
 * choice into step text. The summary getters also set the show flags of their panels and buttons,
 * so reading them changes state and raises more change events. Setters for the spot, the store
 * list and the position collections raise the change of the summary and searched list that read
 * them, which is how the view learns to recompute. Spot and store lists are filtered by the search
 * texts on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;
using BririLor;
using System.ComponentModel.Design;
using BririLor.BundleOperations;
using Humanizer;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the selected spot, or null when none is selected. It is recomputed on every
        /// read, so a value set through the setter lasts only until the next read.
        /// </summary>
        public string _StorePlanReplaceSpotStep1Summary
        {
            get
            {
                if (_SelectedSpot2Replace != null)
                {
                    _p_StorePlanReplaceSpotStep1Summary = _SelectedSpot2Replace._Name;
                }
                else
                {
                    _p_StorePlanReplaceSpotStep1Summary = null;
                }

                return _p_StorePlanReplaceSpotStep1Summary;
            }
            set
            {
                _p_StorePlanReplaceSpotStep1Summary = value;
                SendPropertyChanged("_StorePlanReplaceSpotStep1Summary");
            }
        }




        /// <summary>
        /// Count of _ReplaceSpotPositions as text, with the positions button shown; for example,
        /// four positions give "4". With none, the summary is null and both the button and the list
        /// are hidden.
        /// </summary>
        public string _StorePlanReplaceSpotStep2Summary
        {
            get
            {
                if (_ReplaceSpotPositions != null && _ReplaceSpotPositions.Count > 0)
                {
                    _p_StorePlanReplaceSpotStep2Summary = _ReplaceSpotPositions.Count + "";
                    _ShowStorePlanReplaceSpotPositionsBtn = true;
                }
                else
                {
                    _p_StorePlanReplaceSpotStep2Summary = null;
                    _ShowStorePlanReplaceSpotPositionsBtn = false;
                    _ShowStorePlanReplaceSpotPositions = false;
                }

                return _p_StorePlanReplaceSpotStep2Summary;
            }
            set
            {
                _p_StorePlanReplaceSpotStep2Summary = value;
                SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
            }
        }

        /// <summary>
        /// Follows the same pattern as the remove flow's store summary, using
        /// _StorePlanReplaceSpotSelected. One selected store gives its name; several give their
        /// count plus a sorted copy in _StorePlanReplaceSpotSelectedStores with the button shown;
        /// none gives null. It reads the full store list, so stores hidden by the search are
        /// counted.
        /// </summary>
        public string _StorePlanReplaceSpotStep3Summary
        {
            get
            {
                if (_StorePlanReplaceSpotStores != null)
                {
                    int count = _StorePlanReplaceSpotStores.ToList().FindAll(i => i._StorePlanReplaceSpotSelected == true).Count;
                    if (count == 1)
                    {
                        _p_StorePlanReplaceSpotStep3Summary = _StorePlanReplaceSpotStores.FirstOrDefault(i => i._StorePlanReplaceSpotSelected == true)._Name;
                        _ShowSelectedStorePlanReplaceSpotStores = false;
                        _ShowSelectedStorePlanReplaceSpotStoresBtn = false;
                    }
                    else if (count > 1)
                    {
                        _p_StorePlanReplaceSpotStep3Summary = count + "";
                        _StorePlanReplaceSpotSelectedStores = new ObservableCollection<Branch_Ex>(_StorePlanReplaceSpotStores.ToList().FindAll(i => i._StorePlanReplaceSpotSelected == true).OrderBy(i => i._Name));
                        _ShowSelectedStorePlanReplaceSpotStoresBtn = true;
                    }
                    else
                    {
                        _p_StorePlanReplaceSpotStep3Summary = null;
                        _ShowSelectedStorePlanReplaceSpotStores = false;
                        _ShowSelectedStorePlanReplaceSpotStoresBtn = false;
                    }
                }
                else
                {
                    _p_StorePlanReplaceSpotStep3Summary = null;
                    _ShowSelectedStorePlanReplaceSpotStores = false;
                    _ShowSelectedStorePlanReplaceSpotStoresBtn = false;
                }
                
                return _p_StorePlanReplaceSpotStep3Summary;
            }
            set
            {
                _p_StorePlanReplaceSpotStep3Summary = value;
                SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
            }
        }

        /// <summary>
        /// Set by the step 2 summary getter: true while any position is listed.
        /// </summary>
        public bool _ShowStorePlanReplaceSpotPositionsBtn
        {
            get
            {
                return _p_ShowStorePlanReplaceSpotPositionsBtn;
            }
            set
            {
                _p_ShowStorePlanReplaceSpotPositionsBtn = value;
                SendPropertyChanged("_ShowStorePlanReplaceSpotPositionsBtn");
            }
        }

        public bool _ShowStorePlanReplaceSpotPositions
        {
            get
            {
                return _p_ShowStorePlanReplaceSpotPositions;
            }
            set
            {
                _p_ShowStorePlanReplaceSpotPositions = value;
                SendPropertyChanged("_ShowStorePlanReplaceSpotPositions");
            }
        }

        /// <summary>
        /// True only when more than one store is selected; set by the step 3 summary getter.
        /// </summary>
        public bool _ShowSelectedStorePlanReplaceSpotStoresBtn
        {
            get
            {
                return _p_ShowSelectedStorePlanReplaceSpotStoresBtn;
            }
            set
            {
                _p_ShowSelectedStorePlanReplaceSpotStoresBtn = value;
                SendPropertyChanged("_ShowSelectedStorePlanReplaceSpotStoresBtn");
            }
        }

        public bool _ShowSelectedStorePlanReplaceSpotStores
        {
            get
            {
                return _p_ShowSelectedStorePlanReplaceSpotStores;
            }
            set
            {
                _p_ShowSelectedStorePlanReplaceSpotStores = value;
                SendPropertyChanged("_ShowSelectedStorePlanReplaceSpotStores");
            }
        }

        /// <summary>
        /// Replaced only when more than one store is selected; with fewer, its panel flag is
        /// cleared instead.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanReplaceSpotSelectedStores
        {
            get
            {
                return _p_StorePlanReplaceSpotSelectedStores;
            }
            set
            {
                _p_StorePlanReplaceSpotSelectedStores = value;
                SendPropertyChanged("_StorePlanReplaceSpotSelectedStores");
            }
        }

        

        public bool _StorePlanReplaceSpotGridEnable
        {
            get
            {
                return _p_StorePlanReplaceSpotGridEnable;
            }
            set
            {
                _p_StorePlanReplaceSpotGridEnable = value;
                SendPropertyChanged("_StorePlanReplaceSpotGridEnable");
            }
        }

        /// <summary>
        /// Current step of the replace-spot flow.
        /// </summary>
        public int _StorePlanReplaceSpotActiveStep
        {
            get
            {
                return _p_StorePlanReplaceSpotActiveStep;
            }
            set
            {
                _p_StorePlanReplaceSpotActiveStep = value;
                SendPropertyChanged("_StorePlanReplaceSpotActiveStep");
            }
        }

        public bool _ReplacingStorePlanSpots
        {
            get
            {
                return _p_ReplacingStorePlanSpots;
            }
            set
            {
                _p_ReplacingStorePlanSpots = value;
                SendPropertyChanged("_ReplacingStorePlanSpots");
            }
        }

        /// <summary>
        /// Either spot search text raises the change of _StorePlanReplaceSpots so the list is
        /// rebuilt.
        /// </summary>
        public string _StorePlanReplaceSpotNameSearch
        {
            get
            {
                return _p_StorePlanReplaceSpotNameSearch;
            }
            set
            {
                _p_StorePlanReplaceSpotNameSearch = value;
                SendPropertyChanged("_StorePlanReplaceSpotNameSearch");
                SendPropertyChanged("_StorePlanReplaceSpots");
            }
        }

        public string _StorePlanReplaceSpotCategorySearch
        {
            get
            {
                return _p_StorePlanReplaceSpotCategorySearch;
            }
            set
            {
                _p_StorePlanReplaceSpotCategorySearch = value;
                SendPropertyChanged("_StorePlanReplaceSpotCategorySearch");
                SendPropertyChanged("_StorePlanReplaceSpots");
            }
        }

        /// <summary>
        /// Spots whose name and category name both contain the trimmed search texts, compared
        /// upper-case; a blank text matches all. Example: name "shelf" with a blank category gives
        /// every spot with "SHELF" in its name. The filtered branch reads each spot's
        /// _MyCategory._Name.
        /// </summary>
        public ObservableCollection<Spot_Ex> _StorePlanReplaceSpots
        {
            get
            {
                if (_Spots != null)
                {
                    // With both texts blank, every spot is returned without reading names or
                    // categories.
                    if ((_StorePlanReplaceSpotNameSearch ?? "").Trim() == "" && (_StorePlanReplaceSpotCategorySearch ?? "").Trim() == "")
                        return new ObservableCollection<Spot_Ex>(_Spots);
                    else
                        return new ObservableCollection<Spot_Ex>((_Spots.ToList() ?? new List<Spot_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StorePlanReplaceSpotNameSearch ?? "").Trim().ToUpper()) && c._MyCategory._Name.ToUpper().Contains((_StorePlanReplaceSpotCategorySearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Spot_Ex>();
                }
            }
        }

        public string _StorePlanReplaceSpotStoreNameSearch
        {
            get
            {
                return _p_StorePlanReplaceSpotStoreNameSearch;
            }
            set
            {
                _p_StorePlanReplaceSpotStoreNameSearch = value;
                SendPropertyChanged("_StorePlanReplaceSpotStoreNameSearch");
                SendPropertyChanged("_StorePlanReplaceSpotSearchStores");
            }
        }

        /// <summary>
        /// Stores whose name contains the trimmed store search, compared upper-case. A blank search
        /// returns all of them, and a missing store list gives an empty collection.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanReplaceSpotSearchStores
        {
            get
            {
                if (_StorePlanReplaceSpotStores != null)
                {
                    if ((_StorePlanReplaceSpotStoreNameSearch ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex>(_StorePlanReplaceSpotStores);
                    else
                        return new ObservableCollection<Branch_Ex>((_StorePlanReplaceSpotStores.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StorePlanReplaceSpotStoreNameSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }
        }

        /// <summary>
        /// Changing the spot refreshes the step 1 summary, which reads its name.
        /// </summary>
        public Spot_Ex _SelectedSpot2Replace
        {
            get
            {
                return _p_SelectedSpot2Replace;
            }
            set
            {
                _p_SelectedSpot2Replace = value;
                SendPropertyChanged("_SelectedSpot2Replace");
                SendPropertyChanged("_StorePlanReplaceSpotStep1Summary");
            }
        }

        /// <summary>
        /// Setting the store list refreshes the searched list and the step 3 summary, both derived
        /// from it.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanReplaceSpotStores
        {
            get
            {
                return _p_StorePlanReplaceSpotStores;
            }
            set
            {
                _p_StorePlanReplaceSpotStores = value;
                SendPropertyChanged("_StorePlanReplaceSpotStores");
                SendPropertyChanged("_StorePlanReplaceSpotSearchStores");
                SendPropertyChanged("_StorePlanReplaceSpotStep3Summary");
            }
        }

        public bool _LoadingStorePlanReplaceSpotStores
        {
            get
            {
                return _p_LoadingStorePlanReplaceSpotStores;
            }
            set
            {
                _p_LoadingStorePlanReplaceSpotStores = value;
                SendPropertyChanged("_LoadingStorePlanReplaceSpotStores");
            }
        }


        public int _NumOfPositions
        {
            get
            {
                return _p_NumOfPositions;
            }
            set
            {
                _p_NumOfPositions = value;
                SendPropertyChanged("_NumOfPositions");
            }
        }

        /// <summary>
        /// Created empty on first read, so readers never get null; the setter also raises the step
        /// 2 summary change.
        /// </summary>
        public ObservableCollection<Position_Ex> _ReplaceSpotAllPositions
        {
            get
            {
                if (_p_ReplaceSpotAllPositions == null)
                {
                    _p_ReplaceSpotAllPositions = new ObservableCollection<Position_Ex>();
                }
                return _p_ReplaceSpotAllPositions;
            }
            set
            {
                _p_ReplaceSpotAllPositions = value;
                SendPropertyChanged("_ReplaceSpotAllPositions");
                SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
            }
        }

        /// <summary>
        /// Created empty on first read, so readers never get null. Only assigning a new collection
        /// raises the summary change. Adding to or removing from the existing collection does not,
        /// so the summary keeps its old count until something else triggers a read.
        /// </summary>
        public ObservableCollection<Position_Ex> _ReplaceSpotPositions
        {
            get
            {
                if (_p_ReplaceSpotPositions == null)
                {
                    _p_ReplaceSpotPositions = new ObservableCollection<Position_Ex>();
                }
                return _p_ReplaceSpotPositions;
            }
            set
            {
                _p_ReplaceSpotPositions = value;
                SendPropertyChanged("_ReplaceSpotPositions");
                SendPropertyChanged("_StorePlanReplaceSpotStep2Summary");
            }
        }
    }
}

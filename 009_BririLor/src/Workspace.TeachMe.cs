/*
 * Holds the bound state of Workspace for the TeachMe and TeachMe category lists, in the same shape
 * as the PlayMe lists. Load...Async fills an _All... list from a pool-thread query for the current
 * company. The setter of that list refreshes a _Searched... collection, which is rebuilt from the
 * search text on each read. Selection setters start dependent loads or notifications, and
 * SaveTeachMe and DeleteTeachMe create and remove TeachMe records along with their related rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BririLor
{
    public partial class Workspace
    {
        //TeachMe
        public bool _LoadingTeachMeList { get { return _p_LoadingTeachMeList; } set { _p_LoadingTeachMeList = value; SendPropertyChanged("_LoadingTeachMeList"); } }
        /// <summary>
        /// Unlike the loading flag, this setter raises no change notification.
        /// </summary>
        public bool _TeachMeResolved { get { return _p_TeachMeResolved; } set { _p_TeachMeResolved = value; } }
        /// <summary>
        /// Results are sorted by name here rather than in the query; failures are caught, and resolved is set
        /// even on failure.
        /// </summary>
        public async void LoadTeachMeAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<TeachMe_Ex>>.Factory.StartNew(() =>
            {
                // A failure in this query, including a missing company ID, faults the task; the
                // await rethrows it into the empty catch, so _AllTeachMe keeps its previous value.
                return TeachMe_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
            });
            _LoadingTeachMeList = true;
            try
            {
                var result = await loadTask;
                _AllTeachMe = result.OrderBy(i => i._Name).ToList();
            }
            catch (Exception)
            {
            }
            finally
            {
                _LoadingTeachMeList = false;
                _TeachMeResolved = true;
            }
        }

        //TMCateg
        public bool _LoadingTMCategList { get { return _p_LoadingTMCategList; } set { _p_LoadingTMCategList = value; SendPropertyChanged("_LoadingTMCategList"); } }
        public bool _TMCategResolved { get { return _p_TMCategResolved; } set { _p_TMCategResolved = value; } }
        /// <summary>
        /// Loads TeachMe categories the same way: a failure leaves _AllTMCategories unchanged, and
        /// _TMCategResolved is set to true in either case.
        /// </summary>
        public async void LoadTMCategAsync()
        {
            var loadTask = System.Threading.Tasks.Task<List<TMCateg_Ex>>.Factory.StartNew(() =>
            {
                return TMCateg_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name).ToList();
            });
            _LoadingTMCategList = true;
            try
            {
                var result = await loadTask;
                _AllTMCategories = result.OrderBy(i => i._Name).ToList();
            }
            catch (Exception)
            {
            }
            finally
            {
                _LoadingTMCategList = false;
                _TMCategResolved = true;
            }
        }

        

        /// <summary>
        /// Setting the list also raises _SearchedteachMeList, so the filtered view is rebuilt.
        /// </summary>
        public List<TeachMe_Ex> _AllTeachMe { get { return _p_AllTeachMe; } set { _p_AllTeachMe = value; SendPropertyChanged("_AllTeachMe"); SendPropertyChanged("_SearchedteachMeList"); } }
        public string _SearchTeachMeText { get { return _p_SearchTeachMeText; } set { _p_SearchTeachMeText = value; SendPropertyChanged("_SearchTeachMeText"); SendPropertyChanged("_SearchedteachMeList"); } }
        /// <summary>
        /// Trimmed, case-insensitive containment on the name, so "  intro" matches "Intro Course";
        /// the collection is empty when nothing is loaded.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<TeachMe_Ex> _SearchedteachMeList { get { if (_AllTeachMe != null) { if ((_SearchTeachMeText ?? "").Trim() == "") { return new System.Collections.ObjectModel.ObservableCollection<TeachMe_Ex>(_AllTeachMe); } else { return new System.Collections.ObjectModel.ObservableCollection<TeachMe_Ex>((_AllTeachMe ?? new List<TeachMe_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchTeachMeText ?? "").Trim().ToUpper()))); } } else { return new System.Collections.ObjectModel.ObservableCollection<TeachMe_Ex>(); } } }

        public List<TMCateg_Ex> _AllTMCategories
        {
            get { return _p_AllTMCategories; }
            // Raises _SearchedTMCategories so the filtered categories are rebuilt from the new
            // list.
            set { _p_AllTMCategories = value; SendPropertyChanged("_AllTeachMeCategories"); SendPropertyChanged("_SearchedTMCategories"); }
        }
        public string _SearchTMCategoriesText
        {
            get { return _p_SearchTMCategoriesText; }
            set { _p_SearchTMCategoriesText = value; SendPropertyChanged("_SearchTMCategoriesText"); SendPropertyChanged("_SearchedTMCategories"); }
        }
        public System.Collections.ObjectModel.ObservableCollection<TMCateg_Ex> _SearchedTMCategories { get { if (_AllTMCategories != null) { if ((_SearchTMCategoriesText ?? "").Trim() == "") { return new System.Collections.ObjectModel.ObservableCollection<TMCateg_Ex>(_AllTMCategories); } else { return new System.Collections.ObjectModel.ObservableCollection<TMCateg_Ex>((_AllTMCategories ?? new List<TMCateg_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchTMCategoriesText ?? "").Trim().ToUpper()))); } } else { return new System.Collections.ObjectModel.ObservableCollection<TMCateg_Ex>(); } } }

        public TMCateg_Ex _SelectedTMCateg
        {
            get { return _p_SelectedTMCateg; }
            set
            {
                _p_SelectedTMCateg = value;
                SendPropertyChanged("_SelectedTMCateg");
                // Also notifies _GroupExpandBtnText so bindings read it again whenever the
                // category changes.
                SendPropertyChanged("_GroupExpandBtnText");
            }
        }
        public TeachMe_Ex _SelectedTeachMe
        {
            get { return _p_SelectedTeachMe; }
            set
            {
                _p_SelectedTeachMe = value;
                SendPropertyChanged("_SelectedTeachMe");
                // Selecting a TeachMe loads its data; assigning null only clears the selection.
                if (_p_SelectedTeachMe != null)
                    _p_SelectedTeachMe.LoadDataAsync();
            }
        }
        public string _NewTeachMeName { get { return _p_NewTeachMeName; } set { _p_NewTeachMeName = value; SendPropertyChanged("_NewTeachMeName"); } }

        public bool _SavingTeachMe { get { return _p_SavingTeachMe; } set { _p_SavingTeachMe = value; SendPropertyChanged("_SavingTeachMe"); } }
        /// <summary>
        /// Same outcomes as SavePlayMe. A duplicate trimmed name (exact, case-sensitive) returns a
        /// default TeachMe_Ex. Any exception, such as a null name or no selected app, returns null.
        /// Otherwise the inserted record is returned, created with type 0 and both the ack and
        /// user-identification flags off.
        /// </summary>
        public TeachMe_Ex SaveTeachMe()
        {
            try
            {
                _AllTeachMe = TeachMe_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Name).ToList();
                if (_AllTeachMe.FirstOrDefault(i => i._Name == _NewTeachMeName.Trim()) != null) return new TeachMe_Ex();
                var teachMe =
                    new TeachMe_Ex()
                    {
                        _ID = Guid.NewGuid(),
                        _AppID = _SelectedApp._ID,
                        _CompanyID = _Company._ID,
                        _Name = _NewTeachMeName.Trim(),
                        _Type = (byte)0,
                        _AskForAck=false,
                        _IdentifyUser=false,
                        SqlFactory=_SqlFactory                        
                    };
                teachMe.Insert();
                return teachMe;
            }
            catch { return null; }
        }
        /// <summary>
        /// Removes media, category links, employee-category links and button icons tied to the ID,
        /// then the TeachMe row, and only then calls the remote service. Unlike DeletePlayMe, the
        /// row is deleted before the service call. Any exception returns false and keeps the
        /// deletions already made.
        /// </summary>
        public bool DeleteTeachMe(TeachMe_Ex teachMe)
        {
            try
            {
                TMMedia_Ex.DeleteByTeachMe(_SqlFactory, teachMe._ID.Value);
                TMCategTM_Ex.DeleteByTeachMe(_SqlFactory, teachMe._ID.Value);
                EmployeeTMCateg_Ex.DeleteByTeachMe(_SqlFactory, teachMe._ID.Value);
                PmAppBtnIcon_Ex.DeleteByAppPacket(_SqlFactory, teachMe._ID.Value);
                teachMe.Delete();
                MyServices.MyServices services = new MyServices.MyServices();
                services.DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(teachMe._ID.ToString(), _Environment);
                return true;
            }
            catch { return false; }
        }
    }
}

/*
 * Backs the count-me, filter and questionnaire screens of a bindable workspace: properties keep
 * their values in backing fields and raise change notifications so the UI can rebind. Count-me
 * totals come from a date window built from _SelectedDay and _SelectedPeriod; rows are loaded per
 * branch, grouped by timestamp and branch, and summed into a CountMeResult. Saved filters store
 * the ids of devices and branches whose _IsCountMe flag is set, and applying one sets those flags
 * again. Questionnaires are built from the name, language, question and answer properties, with
 * CreateAnswers sizing the answer lists before SaveQuestionnarie inserts the rows. Search-text
 * setters raise the name of the filtered collection that reads them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using PersistentLib;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {

        #region Store Filter

        /// <summary>
        /// Search text for the campaign store list; the setter also raises
        /// _ContentMapCampaignStores so the filtered list is read again.
        /// </summary>
        public string _StoreNameCampaignSearch
        {
            get
            {
                return _p_StoreNameCampaignSearch;
            }
            set
            {
                _p_StoreNameCampaignSearch = value;
                SendPropertyChanged("_StoreNameCampaignSearch");
                SendPropertyChanged("_ContentMapCampaignStores");
            }
        }

        /// <summary>
        /// Builds a new collection on every read. The match is a case-insensitive substring test
        /// done by upper-casing both sides. Whitespace-only text passes the IsNullOrEmpty check but
        /// trims to "", which every name contains, so all branches are returned. With no _Branches
        /// loaded the result is an empty collection.
        /// </summary>
        public ObservableCollection<Branch_Ex> _ContentMapCampaignStores
        {
            get
            {
                if (_Branches != null)
                {
                    if (String.IsNullOrEmpty(_StoreNameCampaignSearch))
                        return new ObservableCollection<Branch_Ex>(_Branches);
                    else
                        return new ObservableCollection<Branch_Ex>((_Branches.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StoreNameCampaignSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }

        }

        #endregion

        #region Count me data

        /// <summary>
        /// Puts the count-me selectors back to their placeholder text and the first time period
        /// ("Selected Day" unless _TimePeriods was replaced), and sets the day to today. Also
        /// clears the new-filter name and the selected filter.
        /// </summary>
        public void ClearCountMe()
        {
            _SelectedDevicesText = "Select Device";
            _CountMeDeviceSearchText = "";
            _SelectedBranchesText = "Select Store";
            _CountMeBranchSearchText = "";
            _SelectedPeriod = _TimePeriods.First();
            // The _SelectedDay setter raises no notification, so the next line raises it by hand.
            _SelectedDay = DateTime.Now;
            SendPropertyChanged("_SelectedDay");
            _NewFilterName = null;
            _SelectedCountMeFilter = null;

        }

        public bool _LoadingCountMe
        {
            get
            {
                return _p_LoadingCountMe;
            }
            set
            {
                _p_LoadingCountMe = value;
                SendPropertyChanged("_LoadingCountMe");
            }
        }

        /// <summary>
        /// Uses the window from _StartDate and _FinishDate and adds up every branch's rows for the
        /// device. Returns null when no rows are found or when anything throws.
        /// </summary>
        public CountMeResult LoadDeviceCountMe(Device_Ex device, List<Branch_Ex> branches)
        {
            CountMeResult res = null;

            try
            {
                // Start is midnight of _StartDate; the end keeps only the hour of _FinishDate. For
                // "Previous 7 Days" and selected day D this gives D-6 00:00:00 to D 23:00:00.
                DateTime startTime = new DateTime(_StartDate.Year, _StartDate.Month, _StartDate.Day, 0, 0, 0);
                DateTime endTime = new DateTime(_FinishDate.Year, _FinishDate.Month, _FinishDate.Day, _FinishDate.Hour, 0, 0);

                List<UserCount_Ex> list = new List<UserCount_Ex>();

                foreach (Branch_Ex branch in branches)
                    list.AddRange(LoadDeviceCountMe(device, branch, startTime, endTime));

                if (list.Count() > 0)
                {
                    // Rows with the same timestamp and branch are merged into one row, and their
                    // counts are added; Sum over nullable counts skips nulls. The query is lazy,
                    // so the Sum and ToList below each run the grouping over the list again.
                    var resultList = list.GroupBy(c => new { time = c._Timestamp, branch = c._BranchID }).OrderBy(g => g.Key.time).Select(g =>
                        new UserCount_Ex { _Timestamp = g.Key.time, _BranchID = g.Key.branch, _Count = g.Sum(x => x._Count) });

                    res = new CountMeResult()
                    {
                        _Device = device,
                        _Count = resultList.Sum(x => x._Count ?? 0),
                        _Results = resultList.ToList(),
                    };
                }

                return res;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same merge as the overload above, but over a caller-given window and without a
        /// try/catch, so load errors reach the caller. Returns null when no branch yields rows.
        /// </summary>
        public CountMeResult LoadDeviceCountMe(Device_Ex device, List<Branch_Ex> branches, DateTime fromTime, DateTime toTime)
        {
            CountMeResult res = null;

            List<UserCount_Ex> list = new List<UserCount_Ex>();

            foreach (Branch_Ex branch in branches)
                list.AddRange(LoadDeviceCountMe(device, branch, fromTime, toTime));

            if (list.Count() > 0)
            {
                var resultList = list.GroupBy(c => new { time = c._Timestamp, branch = c._BranchID }).OrderBy(g => g.Key.time).Select(g =>
                    new UserCount_Ex { _Timestamp = g.Key.time, _BranchID = g.Key.branch, _Count = g.Sum(x => x._Count) });

                res = new CountMeResult()
                {
                    _Device = device,
                    _Count = resultList.Sum(x => x._Count ?? 0),
                    _Results = resultList.ToList(),
                };
            }

            return res;
        }

        /// <summary>
        /// Formats both bounds as "yyyy-MM-dd HH:mm:ss" text for the query and returns the rows
        /// sorted by timestamp. device._ID and branch._ID are nullable, and .Value throws if either
        /// has no id.
        /// </summary>
        public List<UserCount_Ex> LoadDeviceCountMe(Device_Ex device, Branch_Ex branch, DateTime fromTime, DateTime toTime)
        {
            string startTimeStr = fromTime.ToString("yyyy-MM-dd HH:mm:ss");
            string endTimeStr = toTime.ToString("yyyy-MM-dd HH:mm:ss");

            return UserCount_Ex.FindResults(_SqlFactory, device._ID.Value, branch._ID.Value, startTimeStr, endTimeStr).OrderBy(x => x._Timestamp).ToList();
        }

        /// <summary>
        /// Loads the device's rows for the _StartDate/_FinishDate window without a branch. The
        /// query is chosen by comparing age and gender with their placeholder texts. The four
        /// conditions cover every combination, so exactly one query replaces the initial empty
        /// list.
        /// </summary>
        private List<UserCount_Ex> GetResults(Device_Ex device)
        {
            DateTime startTime = new DateTime(_StartDate.Year, _StartDate.Month, _StartDate.Day, 0, 0, 0);
            DateTime endTime = new DateTime(_FinishDate.Year, _FinishDate.Month, _FinishDate.Day, _FinishDate.Hour, 0, 0);

            string startTimeStr = startTime.ToString("yyyy-MM-dd HH:mm:ss");
            string endTimeStr = endTime.ToString("yyyy-MM-dd HH:mm:ss");

            List<UserCount_Ex> res = new List<UserCount_Ex>();

            if (_SelectedAge == "Select Age" && _SelectedGender == "Select Gender")
            {
                res = new List<UserCount_Ex>(UserCount_Ex.FindResults(_SqlFactory, device._ID.Value, startTimeStr, endTimeStr));
            }
            else if (_SelectedAge == "Select Age" && _SelectedGender != "Select Gender")
            {
                // Only the gender-only and age-only queries take the selected country's id.
                res = new List<UserCount_Ex>(UserCount_Ex.FindResultsByGender(_SqlFactory, device._ID.Value, _SelectedCountry._ID.Value, startTimeStr, endTimeStr, _SelectedGender));
            }
            else if (_SelectedAge != "Select Age" && _SelectedGender == "Select Gender")
            {
                res = new List<UserCount_Ex>(UserCount_Ex.FindResultsByAge(_SqlFactory, device._ID.Value, _SelectedCountry._ID.Value, startTimeStr, endTimeStr, _SelectedAge));
            }
            else if (_SelectedAge != "Select Age" && _SelectedGender != "Select Gender")
            {
                res = new List<UserCount_Ex>(UserCount_Ex.FindResultsByGenderAge(_SqlFactory, device._ID.Value, startTimeStr, endTimeStr, _SelectedGender, _SelectedAge));
            }

            return res;
        }

        /// <summary>
        /// The getter drops the time of day and stores the truncated value back, so the window math
        /// always starts from midnight. The setter raises no notification.
        /// </summary>
        public DateTime _SelectedDay
        {
            set
            {
                _p_SelectedDay = value;
            }
            get
            {
                _p_SelectedDay = _p_SelectedDay.Date;
                return _p_SelectedDay;
            }
        }

        /// <summary>
        /// Built on first read. These texts must match the cases in _StartDate's switch, or that
        /// period falls back to the single selected day.
        /// </summary>
        public List<string> _TimePeriods
        {
            get
            {
                if (_p_TimePeriods == null)
                {
                    _p_TimePeriods = new List<string>();
                    _p_TimePeriods.Add("Selected Day");
                    _p_TimePeriods.Add("Previous 7 Days");
                    _p_TimePeriods.Add("Previous 30 Days");
                }

                return _p_TimePeriods;
            }
            set
            {
                _p_TimePeriods = value;
                SendPropertyChanged("_TimePeriods");
            }
        }

        public string _SelectedPeriod
        {
            set
            {
                _p_SelectedPeriod = value;
                SendPropertyChanged("_SelectedPeriod");
            }
            get
            {
                return _p_SelectedPeriod;
            }

        }

        /// <summary>
        /// The periods include the selected day, so 7 days go back 6 and 30 days go back 29; a day
        /// D with "Previous 30 Days" starts at D-29. Any other value, including null, leaves the
        /// start at the selected day.
        /// </summary>
        public DateTime _StartDate
        {
            get
            {
                DateTime startDate = _SelectedDay;

                switch (_SelectedPeriod)
                {
                    case "Selected Day":
                        startDate = _SelectedDay;
                        break;
                    case "Previous 7 Days":
                        startDate = _SelectedDay.AddDays(-6);
                        break;
                    case "Previous 30 Days":
                        startDate = _SelectedDay.AddDays(-29);
                        break;
                }

                return startDate;
            }
        }

        /// <summary>
        /// 23:00 on the selected day, whatever the period; the load methods keep only its hour.
        /// </summary>
        public DateTime _FinishDate
        {
            get
            {
                DateTime endDate = _SelectedDay.AddHours(23);
                return endDate;
            }
        }

        #endregion

        #region Filters

        public ObservableCollection<CountMeFilter_Ex> _CountMeFilters
        {
            set
            {
                _p_CountMeFilters = value;
                SendPropertyChanged("_CountMeFilters");
            }
            get
            {
                return _p_CountMeFilters;
            }
        }

        public string _NewFilterName
        {
            set
            {
                _p_NewFilterName = value;
                SendPropertyChanged("_NewFilterName");
            }
            get
            {
                return _p_NewFilterName;
            }
        }

        public CountMeFilter_Ex _SelectedCountMeFilter
        {
            set
            {
                _p_SelectedCountMeFilter = value;
                SendPropertyChanged("_SelectedCountMeFilter");
            }
            get
            {
                return _p_SelectedCountMeFilter;
            }
        }

        /// <summary>
        /// The user's saved CountMe filters, sorted by name; failures are caught, and resolved is set even on failure.
        /// </summary>
        public async void LoadAsyncCountMeFilters()
        {
            var loadTask = System.Threading.Tasks.Task<List<CountMeFilter_Ex>>.Factory.StartNew(() =>
            {
                return CountMeFilter_Ex.FindByUser(_SqlFactory, _User._ID.Value);
            });
            _LoadingCountMeFilters = true;
            try
            {
                var result = await loadTask;
                _CountMeFilters = new ObservableCollection<CountMeFilter_Ex>(result.OrderBy(i => i._Name));
            }
            catch { }
            finally
            {
                _LoadingCountMeFilters = false;
                _CountMeFiltersResolved = true;
            }
        }

        /// <summary>
        /// The questionnaires of the company in the selected country, sorted by name; failures are caught, and
        /// resolved is set even on failure.
        /// </summary>
        public async void LoadAsyncQuestionnaires()
        {
            var loadTask = System.Threading.Tasks.Task<List<Questionnarie_Ex>>.Factory.StartNew(() =>
            {
                return Questionnarie_Ex.FindByCompanyCountry(_SqlFactory, _Company._ID.Value, _SelectedCountry._ID.Value);
            });
            _LoadingQuests = true;
            try
            {
                var result = await loadTask;
                _Questionnaries = new ObservableCollection<Questionnarie_Ex>(result.OrderBy(i => i._Name));
            }
            catch { }
            finally
            {
                _LoadingQuests = false;
                _QuestsResolved = true;
            }
        }

        /// <summary>
        /// Stores the ids of every device and branch whose _IsCountMe flag is set, as text in the
        /// filter XML. ApplyCountMeFilter compares against these same ToString forms. The new
        /// filter gets a fresh Guid and the current user's id and is inserted right away. Any
        /// exception returns null; nothing is added to _CountMeFilters here.
        /// </summary>
        public CountMeFilter_Ex SaveCountMeFilter()
        {
            try
            {
                CountMeFilterXml f = new CountMeFilterXml();

                f._Devices = _Devices.Where(x => x._IsCountMe).Select(b => new DeviceID() { _ID = b._ID.ToString() }).ToList();
                f._Branches = _Branches.Where(x => x._IsCountMe).Select(b => new BranchID() { _ID = b._ID.ToString() }).ToList();

                CountMeFilter_Ex my = new CountMeFilter_Ex();
                my._ID = Guid.NewGuid();
                my._UserID = _User._ID;
                my._Name = _NewFilterName;
                my._FilterXml = f.GetXml();
                my.SqlFactory = _SqlFactory;

                my.Insert();
                return my;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false instead of throwing when the delete fails. The filter is not taken out of
        /// _CountMeFilters here.
        /// </summary>
        public bool DeleteCountMeFilter(CountMeFilter_Ex filter)
        {
            try
            {
                filter.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }

        // search text

        public string _CountMeDeviceSearchText
        {
            get
            {
                return _p_CountMeDeviceSearchText;
            }
            set
            {
                _p_CountMeDeviceSearchText = value;
                SendPropertyChanged("_CountMeDeviceSearchText");
            }
        }

        public string _CountMeBranchSearchText
        {
            get
            {
                return _p_CountMeBranchSearchText;
            }
            set
            {
                _p_CountMeBranchSearchText = value;
                SendPropertyChanged("_CountMeBranchSearchText");
            }
        }

        public string _SelectedDevicesText
        {
            get
            {
                return _p_SelectedDevicesText;
            }
            set
            {
                _p_SelectedDevicesText = value;
                SendPropertyChanged("_SelectedDevicesText");
            }
        }

        public string _SelectedBranchesText
        {
            get
            {
                return _p_SelectedBranchesText;
            }
            set
            {
                _p_SelectedBranchesText = value;
                SendPropertyChanged("_SelectedBranchesText");
            }
        }

        /// <summary>
        /// Built on first read. The first entry is the placeholder that GetResults compares with to
        /// tell that no gender was chosen, so that text must stay the same in both places.
        /// </summary>
        public List<string> _Genders
        {
            get
            {
                if (_p_Genders == null)
                {
                    _p_Genders = new List<string>();
                    _p_Genders.Add("Select Gender");
                    _p_Genders.Add("Male");
                    _p_Genders.Add("Female");
                    _p_Genders.Add("Unrecognized");

                }
                return _p_Genders;
            }
            set
            {
                _p_Genders = value;
                SendPropertyChanged("_Genders");
            }
        }

        /// <summary>
        /// Built on first read. "Select Age" is the placeholder GetResults checks for. The others
        /// are the age bands passed as they are to the age queries.
        /// </summary>
        public List<string> _Ages
        {
            get
            {
                if (_p_Ages == null)
                {
                    _p_Ages = new List<string>();
                    _p_Ages.Add("Select Age");
                    _p_Ages.Add("0-17");
                    _p_Ages.Add("18-30");
                    _p_Ages.Add("31-40");
                    _p_Ages.Add("41-60");
                    _p_Ages.Add("60-100");
                    _p_Ages.Add("Unrecognized");

                }
                return _p_Ages;
            }
            set
            {
                _p_Ages = value;
                SendPropertyChanged("_Ages");
            }
        }

        public string _SelectedAge
        {
            set
            {
                _p_SelectedAge = value;
                SendPropertyChanged("_SelectedAge");
            }
            get
            {
                return _p_SelectedAge;
            }

        }

        public string _SelectedGender
        {
            set
            {
                _p_SelectedGender = value;
                SendPropertyChanged("_SelectedGender");
            }
            get
            {
                return _p_SelectedGender;
            }

        }

        public string _DateTimeAxisFormat
        {
            set
            {
                _p_DateTimeAxisFormat = value;
                SendPropertyChanged("_DateTimeAxisFormat");
            }
            get
            {
                return _p_DateTimeAxisFormat;
            }
        }

        public bool _ExportingCountMeExcel
        {
            set
            {
                _p_ExportingCountMeExcel = value;
                SendPropertyChanged("_ExportingCountMeExcel");
            }
            get
            {
                return _p_ExportingCountMeExcel;
            }
        }

        /// <summary>
        /// Replaces the current selection: every device and branch gets _IsCountMe set to whether
        /// its id text is in the filter, so items missing from the filter are cleared. A null
        /// filter, empty XML or XML that loads to null leaves all flags as they were.
        /// </summary>
        public void ApplyCountMeFilter(CountMeFilter_Ex f)
        {
            if (f != null && !String.IsNullOrEmpty(f._FilterXml))
            {
                CountMeFilterXml filter = CountMeFilterXml.LoadFromXml(f._FilterXml);

                if (filter != null)
                {
                    _Devices.ToList().ForEach(x => x._IsCountMe = filter._Devices.Exists(y => y._ID == x._ID.ToString()));
                    _Branches.ToList().ForEach(x => x._IsCountMe = filter._Branches.Exists(y => y._ID == x._ID.ToString()));
                }
            }
        }

        /// <summary>
        /// Joins the ids of the selected branches as Cast('id' AS UNIQUEIDENTIFIER) items,
        /// separated by commas. Two selected branches give "Cast('a' AS UNIQUEIDENTIFIER),Cast('b'
        /// AS UNIQUEIDENTIFIER)" once the trailing comma is trimmed. With none selected the result
        /// is "".
        /// </summary>
        private string CreateBranchPrameters()
        {
            string parameters = "";

            foreach (Branch_Ex b in _Branches)
            {
                if (b._IsCountMe)
                {
                    parameters = parameters + "Cast('" + b._ID.ToString() + "' AS UNIQUEIDENTIFIER),";
                }
            }

            parameters = parameters.TrimEnd(',');
            return parameters;
        }

        /// <summary>
        /// Device version of CreateBranchPrameters, built from the devices whose _IsCountMe flag is
        /// set.
        /// </summary>
        private string CreateDeviceParameters()
        {
            string parameters = "";

            foreach (Device_Ex d in _Devices)
            {
                if (d._IsCountMe)
                {
                    parameters = parameters + "Cast('" + d._ID.ToString() + "' AS UNIQUEIDENTIFIER),";
                }
            }

            parameters = parameters.TrimEnd(',');
            return parameters;
        }

        #endregion

        #region Questionarie

        /// <summary>
        /// Notifies when the value changes. The extra null test means assigning null always
        /// notifies, even when the field is already null; the language, question and answer-list
        /// setters below follow the same rule.
        /// </summary>
        public string _NewQuestionnarieName
        {
            set
            {
                if (value != _p_NewQuestionnarieName || value == null)
                {
                    _p_NewQuestionnarieName = value;
                    SendPropertyChanged("_NewQuestionnarieName");
                }
            }
            get
            {
                return _p_NewQuestionnarieName;
            }
        }

        /// <summary>
        /// Each read queries every language again and sorts the list by name, replacing the stored
        /// collection. So a value given to the setter does not survive the next read.
        /// </summary>
        public ObservableCollection<Language_Ex> _Languages
        {
            set
            {
                _p_Languages = value;
                SendPropertyChanged("_p_Languages");
            }
            get
            {
                _p_Languages = new ObservableCollection<Language_Ex>(Language_Ex.FindAll(_SqlFactory).OrderBy(i => i._Name));
                return _p_Languages;
            }
        }

        public Language_Ex _SelectedFirstLanguage
        {
            set
            {
                if (value != _p_SelectedFirstLanguage || value == null)
                {
                    _p_SelectedFirstLanguage = value;
                    SendPropertyChanged("_SelectedFirstLanguage");
                }
            }
            get
            {
                return _p_SelectedFirstLanguage;
            }
        }

        public Language_Ex _SelectedSecondLanguage
        {
            set
            {
                if (value != _p_SelectedSecondLanguage || value == null)
                {
                    _p_SelectedSecondLanguage = value;
                    SendPropertyChanged("_SelectedSecondLanguage");
                }
            }
            get
            {
                return _p_SelectedSecondLanguage;
            }
        }

        public string _NewFirstQuestion
        {
            set
            {
                if (value != _p_NewFirstQuestion || value == null)
                {
                    _p_NewFirstQuestion = value;
                    SendPropertyChanged("_NewFirstQuestion");
                }
            }
            get
            {
                return _p_NewFirstQuestion;
            }
        }

        public string _NewSecondQuestion
        {
            set
            {
                if (value != _p_NewSecondQuestion || value == null)
                {
                    _p_NewSecondQuestion = value;
                    SendPropertyChanged("_NewSecondQuestion");
                }
            }
            get
            {
                return _p_NewSecondQuestion;
            }
        }

        public bool _HasAnswers
        {
            set
            {
                _p_HasAnswers = value;
                SendPropertyChanged("_HasAnswers");
            }
            get
            {
                return _p_HasAnswers;
            }
        }

        public string _NumOfAnswers
        {
            set
            {
                _p_NumOfAnswers = value;
                SendPropertyChanged("_NumOfAnswers");
            }
            get
            {
                return _p_NumOfAnswers;
            }
        }

        /// <summary>
        /// Never returns null: a missing list is replaced with an empty one on read, so
        /// CreateAnswers and SaveQuestionnarie can add to it directly.
        /// </summary>
        public ObservableCollection<Answer_Ex> _FirstAnswers
        {
            set
            {
                if (_p_FirstAnswers != value || value == null)
                {
                    _p_FirstAnswers = value;
                    SendPropertyChanged("_FirstAnswers");
                }
            }
            get
            {
                if (_p_FirstAnswers == null)
                {
                    _p_FirstAnswers = new ObservableCollection<Answer_Ex>();
                }

                return _p_FirstAnswers;
            }
        }

        public ObservableCollection<Answer_Ex> _SecondAnswers
        {
            set
            {
                if (_p_SecondAnswers != value || value == null)
                {
                    _p_SecondAnswers = value;
                    SendPropertyChanged("_SecondAnswers");
                }
            }
            get
            {
                if (_p_SecondAnswers == null)
                {
                    _p_SecondAnswers = new ObservableCollection<Answer_Ex>();
                }

                return _p_SecondAnswers;
            }
        }

        public bool _HasFreeText
        {
            set
            {
                _p_HasFreeText = value;
                SendPropertyChanged("_HasFreeText");
            }
            get
            {
                return _p_HasFreeText;
            }
        }

        /// <summary>
        /// Grows or shrinks the answer lists to the number typed in _NumOfAnswers and then clears
        /// that text. Convert.ToInt32 gives 0 for null and throws for text that is not a number.
        /// The current size is taken from _FirstAnswers alone.
        /// </summary>
        public void CreateAnswers()
        {
            int numOfAnswers = Convert.ToInt32(_NumOfAnswers);

            int currentCount = _FirstAnswers.Count;

            _NumOfAnswers = "";

            if (numOfAnswers >= currentCount)
            {
                // New answers are numbered on from the current count; with 2 answers and a request
                // for 4, answers 3 and 4 are added. A list only grows when its language is chosen
                // and its question text is not blank.
                for (int i = currentCount + 1; i <= numOfAnswers; i++)
                {
                    if (_SelectedFirstLanguage != null && _NewFirstQuestion != null && _NewFirstQuestion.Trim() != "")
                    {
                        Answer_Ex newAnswer1 = new Answer_Ex();
                        newAnswer1._ID = Guid.NewGuid();
                        newAnswer1._No = i;
                        newAnswer1.SqlFactory = _SqlFactory;

                        _FirstAnswers.Add(newAnswer1);
                    }

                    if (_SelectedSecondLanguage != null && _NewSecondQuestion != null && _NewSecondQuestion.Trim() != "")
                    {
                        Answer_Ex newAnswer2 = new Answer_Ex();
                        newAnswer2._ID = Guid.NewGuid();
                        newAnswer2._No = i;
                        newAnswer2.SqlFactory = _SqlFactory;

                        _SecondAnswers.Add(newAnswer2);
                    }
                }

                SendPropertyChanged("_FirstAnswers");
                SendPropertyChanged("_SecondAnswers");
            }
            else
            {
                // Removes the highest-numbered answers one at a time; with 3 answers and a request
                // for 1, answers 3 and 2 go. Each list is checked for being empty before a
                // removal.
                int removeCount = _FirstAnswers.Count - numOfAnswers;

                for (int i = 1; i <= removeCount; i++)
                {
                    if (_FirstAnswers.Count > 0)
                    {
                        Answer_Ex a1 = _FirstAnswers.OrderByDescending(item => item._No).First();
                        _FirstAnswers.Remove(a1);
                    }

                    if (_SecondAnswers.Count > 0)
                    {
                        Answer_Ex a2 = _SecondAnswers.OrderByDescending(item => item._No).First();
                        _SecondAnswers.Remove(a2);
                    }
                }

                SendPropertyChanged("_FirstAnswers");
                SendPropertyChanged("_SecondAnswers");
            }
        }

        public bool _SavingQuestionnarie
        {
            set
            {
                _p_SavingQuestionnarie = value;
                SendPropertyChanged("_SavingQuestionnarie");
            }
            get
            {
                return _p_SavingQuestionnarie;
            }
        }

        public bool _SavingNewQuest
        {
            set
            {
                _p_SavingNewQuest = value;
                SendPropertyChanged("_SavingNewQuest");
            }
            get
            {
                return _p_SavingNewQuest;
            }
        }

        /// <summary>
        /// Inserts only the questionnaire row, without questions or answers. Type index 1 marks a
        /// smiley, 2 a thumb and 3 a rate questionnaire; any other index leaves all three false.
        /// Returns null if anything throws.
        /// </summary>
        public Questionnarie_Ex SaveNewQuest(int selectedTypeIndex)
        {
            try
            {
                Questionnarie_Ex q = new Questionnarie_Ex();
                q._ID = Guid.NewGuid();
                q._CompanyID = _Company._ID;
                q._CountryID = _SelectedCountry._ID;
                q._Name = _NewQuestionnarieName;
                q._HasFreeText = _HasFreeText;
                q._IsSmiley = false;
                q._IsThumb = false;
                q._IsRate = false;

                if (selectedTypeIndex == 1)
                {
                    q._IsSmiley = true;
                }
                else if (selectedTypeIndex == 2)
                {
                    q._IsThumb = true;
                }
                else if (selectedTypeIndex == 3)
                {
                    q._IsRate = true;
                }

                q.SqlFactory = _SqlFactory;

                q.Insert();

                return q;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The questionnaire id is set up front so both questions and all answers can point at it.
        /// Those rows are inserted first and the questionnaire row last. Every inserted answer is
        /// also added to q._MyAnswers, which DeleteQuestionnarie goes through later. Any exception
        /// returns null.
        /// </summary>
        public Questionnarie_Ex SaveQuestionnarie()
        {
            try
            {
                Questionnarie_Ex q = new Questionnarie_Ex();
                q._ID = Guid.NewGuid();
                q._CompanyID = _Company._ID;
                q._CountryID = _SelectedCountry._ID;
                q._Name = _NewQuestionnarieName;
                q._HasFreeText = _HasFreeText;
                q.SqlFactory = _SqlFactory;

                Question_Ex firstQuestion = new Question_Ex();
                firstQuestion._ID = Guid.NewGuid();
                // The first language is required: if it is null this line throws and the method
                // returns null.
                firstQuestion._LanguageID = _SelectedFirstLanguage._ID;
                firstQuestion._Question = _NewFirstQuestion;
                firstQuestion._QuestionnarieID = q._ID;
                firstQuestion.SqlFactory = _SqlFactory;

                firstQuestion.Insert();

                foreach (Answer_Ex a in _FirstAnswers)
                {
                    a._LanguageID = _SelectedFirstLanguage._ID;
                    a._QuestionnarieID = q._ID;
                    a.Insert();

                    q._MyAnswers.Add(a);
                }

                // The second question and its answers are saved only under the same language and
                // non-blank-text rule that CreateAnswers uses to fill _SecondAnswers.
                if (_SelectedSecondLanguage != null && _NewSecondQuestion != null && _NewSecondQuestion.Trim() != "")
                {
                    Question_Ex secondQuestion = new Question_Ex();
                    secondQuestion._ID = Guid.NewGuid();
                    secondQuestion._LanguageID = _SelectedSecondLanguage._ID;
                    secondQuestion._Question = _NewSecondQuestion;
                    secondQuestion._QuestionnarieID = q._ID;
                    secondQuestion.SqlFactory = _SqlFactory;

                    secondQuestion.Insert();

                    foreach (Answer_Ex a in _SecondAnswers)
                    {
                        a._LanguageID = _SelectedSecondLanguage._ID;
                        a._QuestionnarieID = q._ID;
                        a.Insert();

                        q._MyAnswers.Add(a);
                    }
                }

                q.Insert();

                return q;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes the answers listed in q._MyAnswers before the questionnaire itself. Returns the
        /// same object on success and null if any delete throws.
        /// </summary>
        public Questionnarie_Ex DeleteQuestionnarie(Questionnarie_Ex q)
        {
            try
            {
                foreach (Answer_Ex d in q._MyAnswers)
                {
                    d.Delete();
                }

                q.Delete();

                return q;
            }
            catch
            {
                return null;
            }
        }

        // MAIN SEARCH-TEXT
        public string _SearchDashboardQuestText
        {
            // Raises only the filtered dashboard list, not this property, so bound views read
            // _DashboardSearchedQuests again.
            set
            {
                _p_SearchDashboardQuestText = value;
                SendPropertyChanged("_DashboardSearchedQuests");
            }
            get
            {
                return _p_SearchDashboardQuestText;
            }
        }

        //Dashboard
        public ObservableCollection<Questionnarie_Ex> _DashboardSearchedQuests
        {
            // Unlike the store filter, the empty check here trims first. Whitespace-only text
            // therefore takes the unfiltered branch. Names are matched case-insensitively as
            // substrings, and each read builds a new collection.
            get
            {
                if (_Questionnaries != null)
                {
                    if ((_SearchDashboardQuestText ?? "").Trim() == "")
                        return new ObservableCollection<Questionnarie_Ex>(_Questionnaries);
                    else
                        return new ObservableCollection<Questionnarie_Ex>((_Questionnaries.ToList() ?? new List<Questionnarie_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_SearchDashboardQuestText ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Questionnarie_Ex>();
                }
            }
        }

        // SEARCH-TEXT in Question-Component tab
        public string _QuestSearchText
        {
            // Raises _SearchedQuests rather than this property, so the filtered questionnaire list
            // on that tab is read again.
            set
            {
                _p_QuestSearchText = value;
                SendPropertyChanged("_SearchedQuests");
            }
            get
            {
                return _p_QuestSearchText;
            }
        }

        #endregion
        
    }
}

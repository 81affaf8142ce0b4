/*
 * Drives a smiley-rating comparison chart for one questionnaire: the user picks a period size
 * (month, week or day), a reference Date and a comparison type, and RefreshData turns these into a
 * time window. It then loads result rows for the questionnaire's active devices and branches on a
 * worker task. When they arrive, UpdateFromRawData groups their counts by answer number into
 * SmileySet rows and hands them to ChartVM. The rows and the branch and device lists from the last
 * successful load are kept in fields and reused by ExportToExcel, so a refresh has to finish
 * before an export has anything to write. ResolvingResults and _refreshPending make sure only one
 * load runs at a time.
 */
using BririLor;
using BririLor.Reporting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace BriveTec.ViewModels
{
    /// <summary>
    /// Derives from DependencyObject so its state can be bound as dependency properties, which ties
    /// every property read and write to the UI thread that created the instance.
    /// </summary>
    class SmileyCompCtrlVM : DependencyObject
    {
        /// <summary>
        /// Assigning a questionnaire only recomputes CanShow through Questionnaire_Changed and does
        /// not load results; RefreshData has to be called for that.
        /// </summary>
        public static readonly DependencyProperty QuestionnaireProperty = DependencyProperty.Register("Questionnaire",
                                                                                              typeof(Questionnarie_Ex),
                                                                                              typeof(SmileyCompCtrlVM),
                                                                                              new PropertyMetadata(Questionnaire_Changed));

        public static readonly DependencyProperty ChartVMProperty = DependencyProperty.Register("ChartVM",
                                                                                              typeof(SmileyStkCompVM),
                                                                                              typeof(SmileyCompCtrlVM));

        public static readonly DependencyProperty CanShowProperty = DependencyProperty.Register("CanShow",
                                                                                              typeof(bool),
                                                                                              typeof(SmileyCompCtrlVM));

        public static readonly DependencyProperty HasDataProperty = DependencyProperty.Register("HasData",
                                                                                              typeof(bool),
                                                                                              typeof(SmileyCompCtrlVM));

        public static readonly DependencyProperty PeriodsProperty = DependencyProperty.Register("Periods",
                                                                                              typeof(ObservableCollection<SmileyCompPeriod>),
                                                                                              typeof(SmileyCompCtrlVM));

        /// <summary>
        /// A new selection reformats DateFormated through SelectedPeriod_Changed, using the
        /// period's own date format.
        /// </summary>
        public static readonly DependencyProperty SelectedPeriodProperty = DependencyProperty.Register("SelectedPeriod",
                                                                                              typeof(SmileyCompPeriod),
                                                                                              typeof(SmileyCompCtrlVM),
                                                                                              new PropertyMetadata(SelectedPeriod_Changed));

        /// <summary>
        /// The default is read once, when the static field is initialised, so every instance starts
        /// at the same moment rather than at its own creation time.
        /// </summary>
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register("Date",
                                                                                              typeof(DateTime),
                                                                                              typeof(SmileyCompCtrlVM),
                                                                                              new PropertyMetadata(DateTime.Now, Date_Changed));

        public static readonly DependencyProperty DateFormatedProperty = DependencyProperty.Register("DateFormated",
                                                                                              typeof(string),
                                                                                              typeof(SmileyCompCtrlVM));


        public static readonly DependencyProperty TypesProperty = DependencyProperty.Register("Types",
                                                                                                typeof(ObservableCollection<SmileyCompType>),
                                                                                                typeof(SmileyCompCtrlVM));

        public static readonly DependencyProperty SelectedTypeProperty = DependencyProperty.Register("SelectedType",
                                                                                              typeof(SmileyCompType),
                                                                                              typeof(SmileyCompCtrlVM));

        /// <summary>
        /// True while a load is being awaited in GetResultsAsync; the setter is private, so only
        /// that method changes it.
        /// </summary>
        public static readonly DependencyProperty ResolvingResultsProperty = DependencyProperty.Register("ResolvingResults",
                                                                                              typeof(bool),
                                                                                              typeof(SmileyCompCtrlVM), new PropertyMetadata(false));

        /// <summary>
        /// Rows from the last successful load; null while a load runs, after a failure or before
        /// any load, and HasData is derived from it.
        /// </summary>
        private List<Qresult_Ex> _rawdata = null;
        /// <summary>
        /// Active branches of the questionnaire, captured when the last results arrived; GetRawDefs
        /// joins rows against this list.
        /// </summary>
        private List<Branch_Ex> _branches = null;
        /// <summary>
        /// Active devices, captured together with _branches and used for the same joins.
        /// </summary>
        private List<Device_Ex> _devices = null;
        /// <summary>
        /// Records that a refresh was asked for while a load was still running, so that request is
        /// carried out once that load ends.
        /// </summary>
        private bool _refreshPending = false;

        /// <summary>
        /// Selects the first default period and type so that SelectedPeriod and SelectedType are
        /// never null when the date and grouping calculations read them. Setting SelectedPeriod
        /// here also runs SelectedPeriod_Changed, which fills DateFormated for the default Date.
        /// CanShow starts as true until a questionnaire is assigned.
        /// </summary>
        public SmileyCompCtrlVM()
        {
            var per = SmileyCompPeriod.GetDefault();
            SetCurrentValue(PeriodsProperty, per);
            SetCurrentValue(SelectedPeriodProperty, per[0]);

            var typ = SmileyCompType.GetDefault();
            SetCurrentValue(TypesProperty, typ);
            SetCurrentValue(SelectedTypeProperty, typ[0]);

            SetCurrentValue(CanShowProperty, true);

            SetCurrentValue(ChartVMProperty, new SmileyStkCompVM());
        }

        public Questionnarie_Ex Questionnaire
        {
            get { return (Questionnarie_Ex)GetValue(QuestionnaireProperty); }
            set { SetValue(QuestionnaireProperty, value); }
        }
        /// <summary>
        /// CanShow becomes true only for a questionnaire whose _Type equals "Smiley", and false
        /// when the questionnaire is cleared; RefreshData checks this flag before loading.
        /// </summary>
        private static void Questionnaire_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;

            var vm = d as SmileyCompCtrlVM;

            if (e.NewValue != null) vm.SetCurrentValue(CanShowProperty, ((Questionnarie_Ex)e.NewValue)._Type.Equals("Smiley"));
            else vm.SetCurrentValue(CanShowProperty, false);
        }

        public SmileyStkCompVM ChartVM
        {
            get { return (SmileyStkCompVM)GetValue(ChartVMProperty); }
            set { SetValue(ChartVMProperty, value); }
        }


        public bool CanShow
        {
            get { return (bool)GetValue(CanShowProperty); }
            set { SetValue(CanShowProperty, value); }
        }

        public bool HasData
        {
            get { return (bool)GetValue(HasDataProperty); }
            set { SetValue(HasDataProperty, value); }
        }

        public ObservableCollection<SmileyCompPeriod> Periods
        {
            get { return (ObservableCollection<SmileyCompPeriod>)GetValue(PeriodsProperty); }
            set { SetValue(PeriodsProperty, value); }
        }

        public SmileyCompPeriod SelectedPeriod
        {
            get { return (SmileyCompPeriod)GetValue(SelectedPeriodProperty); }
            set { SetValue(SelectedPeriodProperty, value); }
        }
        /// <summary>
        /// Reformats the current Date with the newly selected period's format, so switching from
        /// months to days changes the displayed text at once; a null selection leaves an empty
        /// string.
        /// </summary>
        private static void SelectedPeriod_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;

            var cr = d as SmileyCompCtrlVM;
            if ((e.NewValue != null)&&(cr.Date!=null))
            {
                SmileyCompPeriod cb = e.NewValue as SmileyCompPeriod;
                cr.SetCurrentValue(DateFormatedProperty, cr.FormatDate(cr.Date));
            }
            else cr.SetCurrentValue(DateFormatedProperty, "");
        }

        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        /// <summary>
        /// Keeps DateFormated in step with Date; the text comes from FormatDate, which depends on
        /// the selected period, so the two change handlers together cover both inputs.
        /// </summary>
        private static void Date_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;

            var cr = d as SmileyCompCtrlVM;

            if (e.NewValue != null)
                cr.SetCurrentValue(DateFormatedProperty, cr.FormatDate((DateTime)e.NewValue));
            else cr.SetCurrentValue(DateFormatedProperty, "No selection");
        }

        private static object Date_Coerce(DependencyObject d, object baseValue)
        {
            if (baseValue == null)
                return null;

            return baseValue;
        }

        public string DateFormated
        {
            get { return (string)GetValue(DateFormatedProperty); }
            set { SetValue(DateFormatedProperty, value); }
        }

        public ObservableCollection<SmileyCompType> Types
        {
            get { return (ObservableCollection<SmileyCompType>)GetValue(TypesProperty); }
            set { SetValue(TypesProperty, value); }
        }

        public SmileyCompType SelectedType
        {
            get { return (SmileyCompType)GetValue(SelectedTypeProperty); }
            set { SetValue(SelectedTypeProperty, value); }
        }

        public bool ResolvingResults
        {
            get { return (bool)GetValue(ResolvingResultsProperty); }
            private set { SetValue(ResolvingResultsProperty, value); }
        }

        /// <summary>
        /// Returns silently when the control is hidden or has no questionnaire. Otherwise it works
        /// out the window from SelectedPeriod, SelectedType and Date and starts the load, returning
        /// before any data has arrived. For example, with Month, Last10 and a Date on the 15th of
        /// March, the window runs from 1 June of the previous year to 23:59:59 on 31 March.
        /// </summary>
        public void RefreshData()
        {
            if (!CanShow)
                return;

            var Q = GetValue(QuestionnaireProperty) as Questionnarie_Ex;
            if (Q == null)
                return;

            var fromDate = CalcFromDate();
            var toDate = CalcToDate();
            // The device and branch lists are built here on the UI thread, because the worker task
            // started in GetResultsAsync cannot read dependency properties.
            GetResultsAsync(fromDate, toDate, DeviceList(), BranchList());
        }

        /// <summary>
        /// Does nothing unless the last load returned rows. The report is built from the fields
        /// filled by that load, but with the current selection's range and period type, and the
        /// file name is taken from the workspace's selected questionnaire rather than from
        /// Questionnaire.
        /// </summary>
        public void ExportToExcel(Workspace Space)
        {
            if (HasData)
            {
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.Filter = "Excel Files (*.xlsx)|*.xlsx";
                sfd.FilterIndex = 2;
                sfd.RestoreDirectory = true;
                sfd.FileName = Space._DashboardSelectedQuestionnarie._Name + "_results";
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (sfd.FileName != null)
                    {
                        using (System.IO.Stream st = sfd.OpenFile())
                        {
                            // The report is built over an in-memory copy of the template bytes,
                            // and the finished workbook is then written to the stream the user
                            // chose.
                            var file = new System.IO.MemoryStream(SmileyReport.GetTemplate("SmileyMaster"));

                            var rep = new SmileyReport(file);
                            var modres = GetRawDefs();

                            // Each row groups raw entries by period slot; the range passed matches
                            // the slots that GetRawDefs builds from the same selection.
                            rep.Update(_branches, modres, Per2RepType(SelectedPeriod.Period), CalcFromDate(), CalcToDate());

                            rep.Save(st);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the chart's period onto the report type; any value other than month, week or day
        /// throws.
        /// </summary>
        private SmileyReport.RepType Per2RepType(ESmileyCompPeriod period)
        {
            switch (period)
            {
                case ESmileyCompPeriod.Month:
                    return SmileyReport.RepType.CompMonths;
                case ESmileyCompPeriod.Week:
                    return SmileyReport.RepType.CompWeeks;
                case ESmileyCompPeriod.Day:
                    return SmileyReport.RepType.CompDays;
                default:
                    throw new ArgumentOutOfRangeException("period", period, "Unknown ESmileyCompPeriod");
            }
        }

        /// <summary>
        /// Builds report rows keyed by the start of each period slot from Group10: one slot
        /// normally, ten for Last10.
        /// </summary>
        private Dictionary<DateTime, List<SmileyRepRaw>> GetRawDefs()
        {
            // Slot bounds are inclusive at both ends, matching the end one second before the next
            // slot that Group10 produces.
            var lsl = from s in Group10() select new { s = s, d = _rawdata.Where(d => d._Timestamp.Value >= s.DtStart && d._Timestamp.Value <= s.DtEnd) };

            // These are inner joins, so a row is dropped when its answer, its first-language
            // answer with the same _No, its branch or its device cannot be found. Rating is the
            // answer number, and Language comes from the questionnaire's answer.
            var dic = lsl.ToDictionary(y => y.s.DtStart,
                                       y => (from d in y.d
                                             join a in Questionnaire._MyAnswers on d._AnswerID equals a._ID
                                             join fla in Questionnaire._FirstLanguageAnswers on a._No equals fla._No
                                             join br in _branches on d._BranchID equals br._ID
                                             join dev in _devices on d._DeviceID equals dev._ID
                                             select new SmileyRepRaw()
                                             {
                                                 BranchID = d._BranchID.Value,
                                                 Count = d._Count.Value,
                                                 Device = _devices.FirstOrDefault(x => x._ID == d._DeviceID)._Name,
                                                 Language = a._MyLanguage._Name,
                                                 Rating = fla._No.Value,
                                                 Timestamp = d._Timestamp.Value
                                             }).ToList());
            // Rebuilt from the keys sorted newest first, so the latest slot is inserted first.
            return dic.OrderByDescending(x => x.Key).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Turns chart sets into report results by sorting each set's entries by key and casting
        /// the values to int.
        /// </summary>
        private List<SmileyRepResult> ConvToRep(ObservableCollection<SmileySet> data)
        {
            var q = from d in data
                    select new SmileyRepResult { Label = d.Label, Results = d.Results.OrderBy(x => x.Key).ToDictionary(m => m.Key, m => (int)m.Value) };
            return q.ToList();
        }

        /// <summary>
        /// Gives the start of the period that contains Date, or, for Last10, the start of the ninth
        /// period before it, so that the window spans ten periods ending with the current one.
        /// </summary>
        private DateTime CalcFromDate()
        {
            DateTime dt;
            switch (SelectedPeriod.Period)
            {
                case ESmileyCompPeriod.Month:
                    dt = new DateTime(Date.Year, Date.Month, 1);
                    if (SelectedType.Type == ESmileyCompType.Last10)
                        dt = dt.AddMonths(-9);
                    break;
                case ESmileyCompPeriod.Week:
                    // Weeks start on Monday whatever the culture: DayOfWeek runs from Sunday = 0,
                    // so (d + 6) % 7 is the number of days since Monday. A Wednesday (3) gives 2
                    // and a Sunday (0) gives 6, stepping back to the Monday before it.
                    dt = Date.AddDays(-(((int)Date.DayOfWeek + 6) % 7)).Date;
                    if (SelectedType.Type == ESmileyCompType.Last10)
                        dt = dt.AddDays(-9 * 7);
                    break;
                case ESmileyCompPeriod.Day:
                default:
                    dt = Date.Date;
                    if (SelectedType.Type == ESmileyCompType.Last10)
                        dt = dt.AddDays(-9);
                    break;
            }
            return dt;
        }

        /// <summary>
        /// Gives the last second of the period that contains Date. SelectedType does not affect it,
        /// so for Last10 the window still ends with the current period.
        /// </summary>
        private DateTime CalcToDate()
        {
            DateTime dt;
            switch (SelectedPeriod.Period)
            {
                case ESmileyCompPeriod.Month:
                    // Start of the month, one month forward, minus one second: for any day in
                    // March this gives 23:59:59 on 31 March.
                    dt = new DateTime(Date.Year, Date.Month, 1);
                    dt = dt.AddMonths(1);
                    dt = dt.AddSeconds(-1);
                    break;
                case ESmileyCompPeriod.Week:
                    dt = Date.AddDays(-(((int)Date.DayOfWeek + 6) % 7)).Date;
                    dt = dt.AddDays(7);
                    dt = dt.AddSeconds(-1);
                    break;
                case ESmileyCompPeriod.Day:
                default:
                    dt = Date.Date;
                    dt = dt.AddDays(1);
                    dt = dt.AddSeconds(-1);
                    break;
            }
            return dt;
        }

        /// <summary>
        /// IDs of the questionnaire's devices marked _IsQuest; every one of them must have an ID,
        /// because _ID.Value is read.
        /// </summary>
        private List<Guid> DeviceList()
        {
            return (from qb in Devices() select qb._ID.Value).ToList();
        }
        private List<Device_Ex> Devices()
        {
            return (from qb in Questionnaire._QuestDevices where qb._IsQuest select qb).ToList();
        }
        private List<Guid> BranchList()
        {
            return (from qb in Branches() select qb._ID.Value).ToList();
        }
        /// <summary>
        /// Branches marked _IsQuest; the same filter decides which branches are captured into
        /// _branches after a load.
        /// </summary>
        private List<Branch_Ex> Branches()
        {
            return (from qb in Questionnaire._QuestBranches where qb._IsQuest select qb).ToList();
        }

        /// <summary>
        /// Fire-and-forget loader: callers are not told when it finishes or whether it failed. The
        /// guard below turns overlapping requests into one pending rerun.
        /// </summary>
        private async void GetResultsAsync(DateTime fromDate, DateTime toDate, List<Guid> devs, List<Guid> branches)
        {
            if (ResolvingResults)
            {
                _refreshPending = true;
                return;
            }

            var Q = GetValue(QuestionnaireProperty) as Questionnarie_Ex;
            if (Q == null)
                return;

            // Clears the old rows first so HasData drops to false while the new load runs.
            _rawdata = null;
            RecalcFlags();

            // Only the captured questionnaire and the lists passed in are used on the worker
            // thread, so the task never touches this object's dependency properties.
            var task = Task<List<Qresult_Ex>>.Factory.StartNew(() =>
            {
                var ar = Q.GetResults(fromDate, toDate, devs, branches);
                return ar;
            });

            try
            {
                // This is set before the first await, so while a load is pending, a second call on
                // the UI thread is recorded at the guard above and run once this load ends.
                ResolvingResults = true;
                var results = await task;
                // When another refresh was requested during this load, these results are thrown
                // away because the selection may have changed; the rerun further down loads them
                // again.
                if (!_refreshPending)
                {
                    _rawdata = results;
                    _devices = Devices();
                    _branches = Branches();

                    UpdateFromRawData();
                }
            }
            catch (Exception)
            {
                // On failure the chart keeps whatever it showed before, and HasData becomes false.
                _rawdata = null;
            }
            finally
            {
                ResolvingResults = false;
            }

            RecalcFlags();

            // The rerun goes through RefreshData, so it uses the selection as it is now, and it is
            // dropped if the control can no longer show or has lost its questionnaire.
            if (_refreshPending)
            {
                _refreshPending = false;
                RefreshData();
            }
        }

        /// <summary>
        /// Picks the grouping that SelectedType asks for and publishes the resulting sets to
        /// ChartVM; an unknown type publishes an empty collection.
        /// </summary>
        private void UpdateFromRawData()
        {
            ObservableCollection<SmileySet> data;
            switch (SelectedType.Type)
            {
                case ESmileyCompType.ByStore:
                    data = CalcResultsByStore();
                    break;
                case ESmileyCompType.ByWeekDay:
                    data = CalcResultsByWeekDay();
                    break;
                case ESmileyCompType.ByDay:
                    data = CalcResultsByDay();
                    break;
                case ESmileyCompType.ByHour:
                    data = CalcResultsByHour();
                    break;
                case ESmileyCompType.Last10:
                    data = CalcResultsLast10();
                    break;
                default:
                    data = new ObservableCollection<SmileySet>();
                    break;
            }
            

            // Fills in missing rating keys 1 to 5 with zero counts on the first set only, then
            // sorts them. For example, keys {2, 5} become 1, 2, 3, 4, 5 with 1, 3 and 4 set to
            // zero. Other sets are left as computed.
            if ((data.Count > 0) && (data[0].Results.Count < 5))
            {
                var col = data[0].Results;
                for (int i = 1; i <= 5; i++)
                    if (col.FirstOrDefault(x => x.Key == i) == null)
                        col.Add(new SmileyResult() { Key=i, Value = 0 });
                data[0].Results = new ObservableCollection<SmileyResult>(col.OrderBy(k => k.Key));

            }

            ChartVM.SetCurrentValue(SmileyStkCompVM.ResultsProperty, data);
        }

        /// <summary>
        /// One set per branch, sorted by name, holding summed counts per answer number. It uses the
        /// active branches, or all branches when none are active.
        /// </summary>
        private ObservableCollection<SmileySet> CalcResultsByStore()
        {
            var qcab = from qb in Questionnaire._QuestBranches where qb._IsQuest select qb;
            if (qcab.Count() == 0)
                qcab = from qb in Questionnaire._QuestBranches select qb;

            var q0 = from a in Questionnaire._MyAnswers
                     join r in _rawdata on a._ID equals r._AnswerID
                     select new 
                     {
                         Brn = r._BranchID.Value,
                         AnsNo = a._No.Value,
                         Count = r._Count.Value
                     };

            // The group join keeps a branch that has no rows, giving it an empty Results
            // collection, so every branch still gets a label.
            var q1 = from sg in qcab
                     join bgr in q0 on sg._ID equals bgr.Brn into g
                     select new { gname = sg._Name, gitems = from xg in g
                                                             group xg by xg.AnsNo into groupx
                                                             select new { No = groupx.Key, Cnt = groupx.Sum(y => y.Count) }
                     };
            var q2 = from n in q1
                     orderby n.gname
                     select new SmileySet()
                     { 
                         Label = n.gname,
                         Results = new ObservableCollection<SmileyResult>( from x in n.gitems
                                                                         select new SmileyResult() { Key = x.No, Value=x.Cnt})
                     };
            var result = new ObservableCollection<SmileySet>(q2);

            return result;
        }

        /// <summary>
        /// One set per weekday. Range(1, 6) gives DayOfWeek values 1 to 6, Monday to Saturday, so
        /// rows stamped on a Sunday (value 0) match no group and are not counted.
        /// </summary>
        private ObservableCollection<SmileySet> CalcResultsByWeekDay()
        {
            var q0 = from k in Enumerable.Range(1,6) select k;

            var q00 = from a in Questionnaire._MyAnswers
                      join r in _rawdata on a._ID equals r._AnswerID
                      select new
                      { 
                          Day = r._Timestamp.Value.DayOfWeek,
                          AnsNo= a._No.Value,
                          Count = r._Count.Value};

            var q1 = from sg in q0
                     join bgr in q00 on sg equals (int)bgr.Day into g
                     select new
                     {
                         g = sg,
                         gitems = from xg in g
                                  group xg by xg.AnsNo into groupx
                                  select new { No = groupx.Key, Cnt = groupx.Sum( y=> y.Count) }
                     };
            var q2 = from n in q1
                     orderby n.g
                     select new SmileySet
                     {
                         // ShortestDayNames is indexed by DayOfWeek number in the current culture,
                         // so index 1 is that culture's short name for Monday.
                         Label = DateTimeFormatInfo.CurrentInfo.ShortestDayNames[n.g],
                         Results = new ObservableCollection<SmileyResult>(from x in n.gitems
                                                                          select new SmileyResult() { Key = x.No, Value = x.Cnt })
                     };
            var result = new ObservableCollection<SmileySet>(q2);

            return result;
        }

        /// <summary>
        /// One set per day of the month, 1 to 31. Every day gets a set even when it has no rows;
        /// the field named Hour holds the day of the month.
        /// </summary>
        private ObservableCollection<SmileySet> CalcResultsByDay()
        {
            var q0 = from k in Enumerable.Range(1, 31) select k;

            var q00 = from a in Questionnaire._MyAnswers
                      join r in _rawdata on a._ID equals r._AnswerID
                      select new
                      {
                          Hour = r._Timestamp.Value.Day,
                          AnsNo = a._No.Value,
                          Count = r._Count.Value
                      };

            var q1 = from sg in q0
                     join bgr in q00 on sg equals (int)bgr.Hour into g
                     select new
                     {
                         g = sg,
                         gitems = from xg in g
                                  group xg by xg.AnsNo into groupx
                                  select new { No = groupx.Key, Cnt = groupx.Sum(y => y.Count) }
                     };
            var q2 = from n in q1
                     orderby n.g
                     select new SmileySet
                     {
                         Label = n.g.ToString(),
                         Results = new ObservableCollection<SmileyResult>(from x in n.gitems
                                                                          select new SmileyResult() { Key = x.No, Value = x.Cnt })
                     };
            var result = new ObservableCollection<SmileySet>(q2);

            return result;
        }

        /// <summary>
        /// Range(9, 12) yields hours 9 through 20, labelled "9-10" up to "20-21"; rows stamped
        /// outside those hours match no group and are not counted.
        /// </summary>
        private ObservableCollection<SmileySet> CalcResultsByHour()
        {
            var q0 = from k in Enumerable.Range(9, 12) select k;

            var q00 = from a in Questionnaire._MyAnswers
                      join r in _rawdata on a._ID equals r._AnswerID
                      select new
                      {
                          Hour = r._Timestamp.Value.Hour,
                          AnsNo = a._No.Value,
                          Count = (r)._Count.Value
                      };

            var q1 = from sg in q0
                     join bgr in q00 on sg equals (int)bgr.Hour into g
                     select new
                     {
                         g = sg,
                         gitems = from xg in g
                                  group xg by xg.AnsNo into groupx
                                  select new { No = groupx.Key, Cnt = groupx.Sum(y => y.Count) }
                     };
            var q2 = from n in q1
                     orderby n.g
                     select new SmileySet
                     {
                         Label = String.Format("{0}-{1}", n.g, n.g + 1),
                         Results = new ObservableCollection<SmileyResult>(from x in n.gitems
                                                                          select new SmileyResult() { Key = x.No, Value = x.Cnt })
                     };
            var result = new ObservableCollection<SmileySet>(q2);

            return result;
        }

        /// <summary>
        /// One set per Group10 slot, in slot order, labelled by fmtPerDate. A slot with no rows
        /// still gets a set with empty Results.
        /// </summary>
        private ObservableCollection<SmileySet> CalcResultsLast10()
        {
            var ans = from a in Questionnaire._MyAnswers
                      join r in _rawdata on a._ID equals r._AnswerID
                      select new
                      {
                          ts = r._Timestamp,
                          AnsNo = a._No.Value,
                          Count = r._Count.Value
                      };

            // ts is nullable, and a lifted comparison with null is false, so rows without a
            // timestamp fall into no slot.
            var q0 = from sg in Group10() select new { sg, bgr = from a in ans where a.ts >= sg.DtStart && a.ts <= sg.DtEnd select a };

            var q1 = from a in q0
                     select new { a.sg, gitems = from xg in a.bgr
                                                 group xg by xg.AnsNo into groupx
                                                 select new { No = groupx.Key, Cnt = groupx.Sum(y => y.Count) }};
            var q2 = from n in q1.OrderBy(x => x.sg.Sort)
                     select new SmileySet
                     {
                         Label = fmtPerDate(SelectedPeriod.Period, n.sg.DtStart, n.sg.DtEnd),
                         Results = new ObservableCollection<SmileyResult>(from x in n.gitems
                                                                          select new SmileyResult() { Key = x.No, Value = x.Cnt })
                     };
            var result = new ObservableCollection<SmileySet>(q2);

            return result;
        }

        /// <summary>
        /// Splits the window from CalcFromDate into n consecutive periods, ten for Last10 and one
        /// otherwise. Slot x starts x periods after the start and ends one second before slot x+1
        /// begins. For Week with Last10, slot 0 is the Monday nine weeks back and slot 9 is the
        /// week containing Date, so the last slot's end equals CalcToDate.
        /// </summary>
        private List<TenSet> Group10()
        {
            var n = (SelectedType.Type == ESmileyCompType.Last10) ? 10 : 1;
            var q = from x in Enumerable.Range(0, n)
                    select new { x=x, dt = CalcFromDate() };
            var w = from a in q
                    select new TenSet()
                    {
                        Sort = a.x,
                        DtStart = (SelectedPeriod.Period==ESmileyCompPeriod.Month)? a.dt.AddMonths(a.x) : ((SelectedPeriod.Period==ESmileyCompPeriod.Week)? a.dt.AddDays(a.x*7): a.dt.AddDays(a.x)),
                        DtEnd = ((SelectedPeriod.Period == ESmileyCompPeriod.Month) ? a.dt.AddMonths(a.x+ 1) : ((SelectedPeriod.Period == ESmileyCompPeriod.Week) ? a.dt.AddDays((a.x+1) * 7) : a.dt.AddDays(a.x+1))).AddSeconds(-1)
                    };

            return w.ToList();
        }

        /// <summary>
        /// Builds the label for a Last10 slot: year and month for months, a short date for days,
        /// and a start-end range for weeks.
        /// </summary>
        private static string fmtPerDate(ESmileyCompPeriod per, DateTime from, DateTime to)
        {
            switch (per)
            {
                case ESmileyCompPeriod.Month:
                    return from.ToString("y");
                case ESmileyCompPeriod.Week:
                    var ft = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                    // Trimming removes 'y' and '/' from both ends only, so a short pattern of
                    // "M/d/yyyy" becomes "M/d" and a week is shown like "3/4-3/10".
                    ft = ft.Trim('y', '/');
                    var fmr = "{0:" + ft + "}-{1:" + ft + "}";
                    return String.Format(fmr, from, to);
                case ESmileyCompPeriod.Day:
                    return from.ToString("d");
                default:
                    return from.ToString();
            }
        }

        /// <summary>
        /// HasData needs a questionnaire and at least one loaded row; an empty but successful load
        /// also counts as no data and disables export.
        /// </summary>
        private void RecalcFlags()
        {

            HasData = (Questionnaire != null) && (_rawdata != null) && (_rawdata.Count > 0);
        }

        /// <summary>
        /// The format depends on the selected period; with none selected the text is empty.
        /// </summary>
        private string FormatDate(DateTime dt)
        {
            if (SelectedPeriod != null)
                return SelectedPeriod.FormatDate(dt);
            else return "";
        }
    }
}

/*
 * Drives a WPF questionnaire results chart. Given a questionnaire and a date range, it loads
 * result rows on a worker task, then builds per-answer totals (Data2D) and per-bucket answer
 * series (Data3D), grouped by hour, weekday, month, quarter, branch or device. RefreshData is the
 * entry point: it validates the grouping into Errors3D, recomputes flags and starts
 * GetResultsAsync. That method stores the rows in _rawdata, snapshots the selected branches and
 * devices, and calls UpdateFromRawData. RecalcFlags derives HasData and the legend visibilities
 * from the questionnaire and _rawdata, and must run after either changes. ExportToExcel writes the
 * loaded rows to a chosen file, through a Smiley report template for "Smiley" questionnaires or
 * through the questionnaire's own export otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using BriveTec.Helpers;
using BririLor;
using BririLor.Helpers;
using BririLor.Reporting;

namespace BriveTec.ViewModels
{
    /// <summary>
    /// Being a DependencyObject, an instance must be used from the thread that created it, which is
    /// why worker tasks below touch only captured values.
    /// </summary>
    public class QuestionnaireChartViewModel : DependencyObject
    {
        /// <summary>
        /// Reporting period handed to the Smiley report through Tp2RepType; fixed when the instance
        /// is constructed.
        /// </summary>
        protected enum Tp
        {
            Day,
            Week,
            Month,
            Year,
            Custom
        }
        private Tp _tp;

        /// <summary>
        /// Public construction uses Day; derived types choose another period through the protected
        /// constructor.
        /// </summary>
        public QuestionnaireChartViewModel() : this(Tp.Day) {
        }

        public static readonly DependencyProperty QuestionnaireProperty
            = DependencyProperty.Register(
                "Questionnaire",
                typeof(Questionnarie_Ex),
                typeof(QuestionnaireChartViewModel));
        public static readonly DependencyProperty HasDataProperty
            = DependencyProperty.Register(
                "HasData",
                typeof(bool),
                typeof(QuestionnaireChartViewModel));
        /// <summary>
        /// Bucket kind for Data3D, starting at ByHour; only ValidateParams3D and SumResults3D read
        /// it, so a change shows only after the next RefreshData.
        /// </summary>
        public static readonly DependencyProperty GroupUnitProperty
            = DependencyProperty.Register(
                "GroupUnit",
                typeof(QResultGrouping),
                typeof(QuestionnaireChartViewModel),
                new PropertyMetadata(QResultGrouping.ByHour));
        /// <summary>
        /// Read when a load starts; it also anchors the month and quarter buckets and is the single
        /// key of the Smiley report data.
        /// </summary>
        public static readonly DependencyProperty FromDateProperty
            = DependencyProperty.Register(
                "FromDate",
                typeof(DateTime),
                typeof(QuestionnaireChartViewModel));
        
        /// <summary>
        /// Read when a load starts and widened in GetResultsAsync to the last second of its day.
        /// </summary>
        public static readonly DependencyProperty ToDateProperty
            = DependencyProperty.Register(
                "ToDate",
                typeof(DateTime),
                typeof(QuestionnaireChartViewModel));
        public static readonly DependencyProperty Data2DProperty
            = DependencyProperty.Register(
                "Data2D",
                typeof(ObservableCollection<ChartData>),
                typeof(QuestionnaireChartViewModel));
        public static readonly DependencyProperty Data3DProperty
            = DependencyProperty.Register(
                "Data3D",
                typeof (ObservableCollection<ChartDataSeries>),
                typeof (QuestionnaireChartViewModel));
        public static readonly DependencyProperty HasErrors3DProperty
            = DependencyProperty.Register(
                "HasErrors3D",
                typeof(bool),
                typeof(QuestionnaireChartViewModel));
        /// <summary>
        /// Messages from ValidateParams3D; any message makes UpdateFromRawData publish an empty
        /// Data3D instead of computing it.
        /// </summary>
        public static readonly DependencyProperty Errors3DProperty
            = DependencyProperty.Register(
                "Errors3D",
                typeof(List<string>),
                typeof(QuestionnaireChartViewModel));
        public static readonly DependencyProperty SmileLegendVisibilityProperty
            = DependencyProperty.Register(
                "SmileLegendVisibility",
                typeof(Visibility),
                typeof(QuestionnaireChartViewModel));
        public static readonly DependencyProperty StarsLegendVisibilityProperty
            = DependencyProperty.Register(
                "StarsLegendVisibility",
                typeof(Visibility),
                typeof(QuestionnaireChartViewModel));
        public static readonly DependencyProperty ThumbsLegendVisibilityProperty
            = DependencyProperty.Register(
                "ThumbsLegendVisibility",
                typeof(Visibility),
                typeof(QuestionnaireChartViewModel));
        public static readonly DependencyProperty ChartLegendVisibilityProperty
           = DependencyProperty.Register(
               "ChartLegendVisibility",
               typeof(Visibility),
               typeof(QuestionnaireChartViewModel));
        /// <summary>
        /// Sum of _Count over all loaded rows, written by UpdateFromRawData.
        /// </summary>
        public static readonly DependencyProperty TotCountProperty
            = DependencyProperty.Register(
                "TotCount",
                typeof(int),
                typeof(QuestionnaireChartViewModel),
                new PropertyMetadata(0)); 
        /// <summary>
        /// True while GetResultsAsync awaits its worker task; a refresh requested during that time
        /// is deferred.
        /// </summary>
        public static readonly DependencyProperty ResolvingResultsProperty
            = DependencyProperty.Register(
                "ResolvingResults",
                typeof(bool),
                typeof(QuestionnaireChartViewModel),
                new PropertyMetadata(false));
        
        /// <summary>
        /// Rows from the last completed load; null while a load runs, after a failed or superseded
        /// load, and after Questionnaire is set to a different instance.
        /// </summary>
        List<Qresult_Ex>                _rawdata = null;
        /// <summary>
        /// Selected branches and devices captured together with _rawdata, so exports join against
        /// the same selection as the loaded rows.
        /// </summary>
        List<Branch_Ex>                 _branches = null;
        List<Device_Ex>                 _devices = null;
        /// <summary>
        /// Set when a refresh arrives during a load; GetResultsAsync then drops that load's rows
        /// and starts again.
        /// </summary>
        bool                            _refreshPending = false;

        protected bool      _GetNew = true;

        protected QuestionnaireChartViewModel(Tp tp) {
            _tp = tp;
        }

        public Questionnarie_Ex Questionnaire {
            get { return (Questionnarie_Ex) GetValue(QuestionnaireProperty); }
            // Only a different instance clears the cached rows; assigning the same questionnaire
            // keeps them. The binding engine sets the dependency property directly, bypassing this
            // setter, so that path neither clears _rawdata nor recalculates flags.
            set {
                if (GetValue(QuestionnaireProperty) != value)
                    _rawdata = null;
                SetValue(QuestionnaireProperty, value);
                // Runs after SetValue so HasData and the legends read the new questionnaire.
                RecalcFlags();
            }
        }
        
        public bool HasData {
            get { return (bool) GetValue(HasDataProperty);}
            private set { SetValue(HasDataProperty, value); }
        }

        /// <summary>
        /// Needs a completed load; with no rows only a warning is shown. The default file name
        /// comes from the workspace's selected questionnaire, not from Questionnaire.
        /// </summary>
        public void ExportToExcel(Workspace Space) {
            if (HasData) {
                var saveFileDialog = new SaveFileDialog {
                    Filter = "Excel Files (*.xlsx)|*.xlsx",
                    FilterIndex = 2,
                    RestoreDirectory = true,
                    FileName = ((Questionnarie)Space._DashboardSelectedQuestionnarie)._Name + "_results"
                };

                if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                    string filter = saveFileDialog.FileName;
                    if (filter != null) {
                        // Smiley questionnaires are written synchronously into the chosen file;
                        // every other type goes to ExportToExcelAsync, which returns at its first
                        // await, so this method does not wait for that file to be written.
                        if (Questionnaire._Type == "Smiley") {
                            using (System.IO.Stream istream = saveFileDialog.OpenFile()) {
                                // The template bytes are wrapped in a memory stream for
                                // SmileyReport to read, and the report is saved into the output
                                // stream owned by the using block.
                                System.IO.Stream smr = new System.IO.MemoryStream(SmileyReport.GetTemplate("SmileyMaster"));
                                SmileyReport rep = new SmileyReport(smr);
                                var raw = GetRawDefs();
                                // _branches is the snapshot from the last load, and Tp2RepType
                                // turns the period chosen at construction into the report type.
                                rep.Update(this._branches, raw, Tp2RepType(_tp), FromDate, ToDate);
                                rep.Save(istream);
                            }
                        }
                        else
                            ExportToExcelAsync(Space, Space._DashboardSelectedQuestionnarie, GetRawData(), filter);
                    }
                }
            }
            else {
                System.Windows.MessageBox.Show("You don't have any results to export.", "Warning", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// One-to-one mapping; a value outside the five members throws ArgumentOutOfRangeException.
        /// </summary>
        private SmileyReport.RepType Tp2RepType(Tp tp) {
            switch (tp) {
                case Tp.Day:
                    return SmileyReport.RepType.Day;
                case Tp.Week:
                    return SmileyReport.RepType.Week;
                case Tp.Month:
                    return SmileyReport.RepType.Month;
                case Tp.Year:
                    return SmileyReport.RepType.Year;
                case Tp.Custom:
                    return SmileyReport.RepType.Custom;

                default:
                    throw new ArgumentOutOfRangeException("tp", tp, "Unknown Tp");
            }
        }

        /// <summary>
        /// Builds the Smiley report input with inner joins: each result row to its answer by ID,
        /// then to the first-language answer with the same _No, then to a snapshot branch and a
        /// snapshot device. A row missing any match is dropped. Rating is the first-language answer
        /// number and Language is the matched answer's language. A null branch ID, count or
        /// timestamp makes .Value throw once the query runs.
        /// </summary>
        private Dictionary<DateTime, List<SmileyRepRaw>> GetRawDefs() {
            var single = _rawdata
                .Join(Questionnaire._MyAnswers, d => d._AnswerID, a => a._ID, (d, a) => new {d, a })
                .Join(Questionnaire._FirstLanguageAnswers, a => a.a._No, fla => fla._No, (a, fla) => new { a, fla })
                .Join(_branches, a => a.a.d._BranchID, br => br._ID, (a, br) => new { a, br })
                .Join(_devices, a => a.a.a.d._DeviceID, dev => dev._ID, (a, dev) => new SmileyRepRaw() {
                    // ReSharper disable PossibleInvalidOperationException
                    BranchID = a.a.a.d._BranchID.Value,
                    Count = a.a.a.d._Count.Value,
                    Device = _devices.FirstOrDefault(x => x._ID == a.a.a.d._DeviceID)._Name,
                    Language = a.a.a.a._MyLanguage._Name,
                    Rating = a.a.fla._No.Value,
                    Timestamp = a.a.a.d._Timestamp.Value
                    // ReSharper restore PossibleInvalidOperationException
                });
            
            // All rows go under the one key FromDate rather than one entry per day; ToList here is
            // what runs the joins.
            var all = new Dictionary<DateTime, List<SmileyRepRaw>>();
            all.Add(FromDate, single.ToList());

            return all;
        }

        /// <summary>
        /// The worker task starts before the flag is set. _ExportingExcel stays true while the
        /// export runs and is reset in finally on every path; a false result shows a retry warning.
        /// </summary>
        private async void ExportToExcelAsync(Workspace Space, Questionnarie_Ex questionnarie, List<ExcelQuestData> rawdata, string filepath) {

            var t = Task<bool>.Factory.StartNew(() => questionnarie.ExportToExcel(filepath, rawdata));
            try {
                questionnarie._ExportingExcel = true;

                var result = await t;
                if (!result) {
                    System.Windows.MessageBox.Show("Couldn't create Excel file. Try again.",
                        "Warning", MessageBoxButton.OK);
                }
            }
            finally {
                questionnarie._ExportingExcel = false;
            }
        }

        /// <summary>
        ///     Transforms the raw data results into a flat list of rows for the Excel export.
        /// </summary>
        /// <returns>List of results per device and answer</returns>
        private List<ExcelQuestData> GetRawData() {
            // Same inner-join chain as GetRawDefs, so rows whose answer, branch or device is
            // absent from the questionnaire or the load-time snapshots are left out. A null count
            // becomes 0 here, while a null timestamp or answer number throws.
            var rows = _rawdata.Join(Questionnaire._MyAnswers, qr => qr._AnswerID, a => a._ID, (qr, a) => new { qr, a })
                .Join(Questionnaire._FirstLanguageAnswers, a => a.a._No, fla => fla._No, (a, fla) => new { a, fla })
                .Join(_branches, a => a.a.qr._BranchID, br => br._ID, (a, br) => new { a, br })
                .Join(_devices, a => a.a.a.qr._DeviceID, dev => dev._ID, (a, dev) => 
                    new ExcelQuestData() {
                        AnswerNo        = a.a.fla._No.Value,
                        Answer          = a.a.fla._Title,
                        Branch          = a.br._Name,
                        Device          = dev._Name,
                        Language        = a.a.a.a._MyLanguage._Name,
                        TimeStamp       = a.a.a.qr._Timestamp.Value,
                        Count           = a.a.a.qr._Count.GetValueOrDefault(0)
                        }
                );

            List<ExcelQuestData> results;
            // Thumb answers are relabelled by number: 1 becomes "Thumbs Down" and 2 becomes
            // "Thumbs Up", while any other number keeps its title. The query is lazy, so it is
            // listed first; edits made to items of a re-enumerated query would be lost.
            if (Questionnaire._Type.Equals("Thumb")) {
                results = rows.ToList();
                foreach (ExcelQuestData q in results) {
                    switch (q.AnswerNo) {
                        case 1: q.Answer = "Thumbs Down"; break;
                        case 2: q.Answer = "Thumbs Up"; break;
                    }
                }
            } else
                results = rows.ToList();

            return results;
        }
        
        public QResultGrouping GroupUnit {
            get { return (QResultGrouping) GetValue(GroupUnitProperty); }
            set { SetValue(GroupUnitProperty, value); }
        }

        public DateTime FromDate {
            get { return (DateTime) GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        public DateTime ToDate {
            get { return (DateTime) GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }

        public ObservableCollection<ChartData> Data2D {
            get { return (ObservableCollection<ChartData>) GetValue(Data2DProperty); }
            private set { SetValue(Data2DProperty, value); }
        }
        public ObservableCollection<ChartDataSeries> Data3D {
            get { return (ObservableCollection<ChartDataSeries>) GetValue(Data3DProperty); }
            private set { SetValue(Data3DProperty, value); }
        }

        public bool HasErrors3D{
            get { return (bool) GetValue(HasErrors3DProperty); }
            set { SetValue(HasErrors3DProperty, value); }
        }
        public List<string> Errors3D {
            get { return (List<string>) GetValue(Errors3DProperty); }
            private set { SetValue(Errors3DProperty, value); }
        }

        public Visibility SmileLegendVisibility {
            get { return (Visibility)GetValue(SmileLegendVisibilityProperty); }
            set { SetValue(SmileLegendVisibilityProperty, value); }
        }

        public Visibility StarsLegendVisibility {
            get { return (Visibility)GetValue(StarsLegendVisibilityProperty); }
            set { SetValue(StarsLegendVisibilityProperty, value); }
        }

        public Visibility ThumbsLegendVisibility {
            get { return (Visibility)GetValue(ThumbsLegendVisibilityProperty); }
            set { SetValue(ThumbsLegendVisibilityProperty, value); }
        }

        public Visibility ChartLegendVisibility {
            get { return (Visibility)GetValue(ChartLegendVisibilityProperty); }
            set { SetValue(ChartLegendVisibilityProperty, value); }
        }

        public int TotCount {
            get { return (int)GetValue(TotCountProperty); }
            set { SetValue(TotCountProperty, value); }
        }

        public bool ResolvingResults {
            get { return (bool) GetValue(ResolvingResultsProperty); }
            private set { SetValue(ResolvingResultsProperty, value); }
        }

        /// <summary>
        /// HasData needs a questionnaire and at least one loaded row. Each legend is visible only
        /// when there is data and the questionnaire's matching flag is set, with a null flag
        /// counting as false.
        /// </summary>
        private void RecalcFlags() {
            HasData =
                Questionnaire != null &&
                _rawdata != null &&
                _rawdata.Count > 0;
            // Follows Errors3D, so callers must set Errors3D before calling this.
            HasErrors3D =
                (Errors3D != null) &&
                (Errors3D.Count > 0);
            SmileLegendVisibility = (HasData && Questionnaire._IsSmiley.GetValueOrDefault(false)) ?
                Visibility.Visible :
                Visibility.Collapsed;
            StarsLegendVisibility = (HasData && Questionnaire._IsRate.GetValueOrDefault(false)) ?
                Visibility.Visible :
                Visibility.Collapsed;
            ThumbsLegendVisibility = (HasData && Questionnaire._IsThumb.GetValueOrDefault(false)) ?
                Visibility.Visible :
                Visibility.Collapsed;
            ChartLegendVisibility = (HasData && Questionnaire._IsAnswerType) ?
                Visibility.Visible :
                Visibility.Collapsed;
        }

        /// <summary>
        /// Does nothing without a questionnaire. Errors3D is set before RecalcFlags so that
        /// UpdateFromRawData, reached through GetResultsAsync, sees the current HasErrors3D. The
        /// dates and the selected device and branch IDs are read here and handed to the load.
        /// </summary>
        public void RefreshData() {
            Questionnarie_Ex qst = GetValue(QuestionnaireProperty) as Questionnarie_Ex;

            if (qst == null)
                return;

            List<string> errors = ValidateParams3D();
            Errors3D = errors;

            RecalcFlags();
            GetResultsAsync(FromDate, ToDate, DeviceList(), BranchList());
        }

        /// <summary>
        /// Checks only device and branch groupings: each needs between 1 and 12 selected items,
        /// otherwise its message is added. For example, 13 selected devices under ByDevice give one
        /// error, while under ByHour they give none.
        /// </summary>
        private List<string> ValidateParams3D() {
            var result = new List<string>();

            if (GroupUnit == QResultGrouping.ByDevice &&
                ((DeviceList().Count > 12) || (DeviceList().Count == 0)))
                result.Add("Too many devices to show");
            if (GroupUnit == QResultGrouping.ByBranch &&
                ((BranchList().Count > 12) || (BranchList().Count == 0)))
                result.Add("Too many branches to show");

            return result;
        }

        /// <summary>
        /// IDs of devices flagged _IsQuest; a null _ID throws.
        /// </summary>
        private List<Guid> DeviceList() {
            return Devices().Select(qb => qb._ID.Value).ToList();
        }
        private List<Device_Ex> Devices() {
            return Questionnaire._QuestDevices.Where(qb => qb._IsQuest).ToList();
        }
        /// <summary>
        /// IDs of branches flagged _IsQuest; a null _ID throws.
        /// </summary>
        private List<Guid> BranchList() {
            return Branches().Select(qb => qb._ID.Value).ToList();
        }
        private List<Branch_Ex> Branches() {
            return Questionnaire._QuestBranches.Where(qb => qb._IsQuest).ToList();
        }

        private async void GetResultsAsync(DateTime fromDate, DateTime toDate, 
            List<Guid> devs, List<Guid> branches) {
            
            // A refresh requested while a load is in progress is recorded and run once that load
            // ends; the pending load's rows are then dropped.
            if (ResolvingResults) {
                _refreshPending = true;
                return;
            }

            // Re-read here; a null questionnaire ends the call without clearing anything.
            Questionnarie_Ex q = GetValue(QuestionnaireProperty) as Questionnarie_Ex;
            if (q == null)
                return;

            DateTime from = fromDate;
            // Makes the end date inclusive: a ToDate at midnight becomes 23:59:59 of the same day,
            // one second before the next day starts.
            DateTime to = toDate.AddDays(1).AddSeconds(-1);

            // Old rows are cleared and flags recomputed before the load, so HasData and the
            // legends are off while ResolvingResults is true.
            _rawdata = null;
            RecalcFlags();

            // Only q and the captured arguments are used on the worker task, never this object's
            // properties.
            var t = Task<List<Qresult_Ex>>
                .Factory.StartNew(() => {
                    var query = q.GetResults(from, to, devs, branches);
                    return query;
                });

            try {
                // When called from the UI thread, the await resumes there, which lets the code
                // after it set dependency properties.
                ResolvingResults = true;
                List<Qresult_Ex> results = await t;

                // If a refresh was requested meanwhile, these rows are dropped and _rawdata stays
                // null until the rerun.
                if (!_refreshPending) {
                    _rawdata = results;
                    // Devices and branches are captured with the rows, for the export joins.
                    _devices = Devices();
                    _branches = Branches();

                    UpdateFromRawData();
                }
            }
            catch (Exception) {
                // A failed query leaves no rows, and the exception is not reported.
                _rawdata = null;
            }
            finally {
                ResolvingResults = false;
            }
            // Runs on every path so that HasData matches the outcome.
            RecalcFlags();

            // The rerun goes through RefreshData, so it reads the dates, grouping and selection
            // current at that moment.
            if (_refreshPending) {
                _refreshPending = false;
                RefreshData();
            }
        }

        /// <summary>
        /// Needs a non-null _rawdata. Data2D is refilled in place once it exists, so views bound to
        /// it see the item changes. Data3D is replaced each time: null when SumResults3D has no
        /// case for GroupUnit, and empty when validation failed.
        /// </summary>
        private void UpdateFromRawData() {
            IEnumerable<ChartData> d2d = SumResults2D(_rawdata, Questionnaire);

            if (d2d != null) {
                if (Data2D == null)
                    Data2D = new ObservableCollection<ChartData>();
                Data2D.Clear();
                foreach (var chartData in d2d)
                    Data2D.Add(chartData);
            }

            if (HasErrors3D == false) {
                var d3d = SumResults3D(_rawdata, Questionnaire);
                Data3D = d3d == null ? null : new ObservableCollection<ChartDataSeries>(d3d);
            }
            else
                Data3D = new ObservableCollection<ChartDataSeries>();

            // Any null _Count throws here; SetCurrentValue changes the value without discarding a
            // binding on TotCount.
            SetCurrentValue(TotCountProperty, _rawdata.Sum(x => x._Count.Value));
        }

        /// <summary>
        /// With a zero total, every first-language answer gets Value 0 and no percentage. Otherwise
        /// counts are summed per answer number, merging answers that share a _No. These sums are
        /// left-joined to first-language answers in _No order, so unanswered answers show 0. Perc
        /// is the share rounded to one decimal: 3 of 8 gives 37.5.
        /// </summary>
        private static IEnumerable<ChartData> SumResults2D(List<Qresult_Ex> qrl, Questionnarie_Ex qst) {
            float ssum = qrl.Sum(x => (float) x._Count.Value);
            if (ssum == 0)
                return qst._FirstLanguageAnswers.Select(a => new ChartData { Answer = a._Answer, Value = 0 });

            var counts =
                qst._MyAnswers
                .Join(qrl, a => a._ID, q => q._AnswerID, (a, q) => new { a, q })
                .GroupBy(
                    aq => aq.a._No,
                    aq => aq.q)
                .Select(qa => new { No = qa.Key.Value, _Count = qa.Sum(x => x._Count).Value });
            // DefaultIfEmpty only keeps answers that have no count; Value and Perc are taken from
            // the group g, so its placeholder sums to nothing.
            return 
                qst._FirstLanguageAnswers.OrderBy(a => a._No)
                .GroupJoin(counts, a => a._No, i => (int?) i.No, (a, g) => new { a, g })
                .SelectMany(a => a.g.DefaultIfEmpty(new { No = a.a._No.Value, _Count = 0 }), (a, i2) => new ChartData {
                    Answer = a.a._Answer, Value = a.g.Sum(x => x._Count),
                    Perc = (float) Math.Round(a.g.Sum(x => x._Count) / ssum * 100f, 1)
                });
        }

        /// <summary>
        /// Builds one series per bucket of the current GroupUnit. Each bucket pairs its rows with
        /// answer numbers through _MyAnswers, and rows with no matching answer drop out. A
        /// GroupUnit with no case here returns null.
        /// </summary>
        private IEnumerable<ChartDataSeries> SumResults3D(List<Qresult_Ex> qrl, Questionnarie_Ex qst) {
            IEnumerable<SimpleSeriesSet> gby = null;
            switch (GroupUnit) {
                case QResultGrouping.ByHour:
                    // All 24 hours are listed, labelled "00" to "23", so empty hours still form a
                    // bucket.
                    var hours = Enumerable.Range(0, 24);
                    gby =
                        hours.GroupJoin(
                             qrl,
                             t => t,
                             d => d._Timestamp.Value.Hour,
                             (t, hour) => {
                                 var aih = new SimpleSeriesSet();
                                aih.Group = t.ToString("00");
                                aih.Values = hour
                                    .Join(qst._MyAnswers, b => b._AnswerID, a => a._ID,
                                    (b, a) => new SimpleSeries {
                                        AnswerNo = a._No.Value, Count = b._Count.Value
                                    });
                                return aih;
                            });
                    break;
                case QResultGrouping.ByWeekDay:
                    var dtfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
                    // Buckets follow DayOfWeek order, Sunday first, and are labelled with the
                    // current culture's abbreviated day names.
                    var dowa = Enum.GetValues(typeof(DayOfWeek)) as DayOfWeek[];
                    
                    gby =
                        dowa.GroupJoin(qrl,
                            dw => dw,
                            q => q._Timestamp.Value.DayOfWeek,
                            (dw, wdg) => {
                                 var aiw = new SimpleSeriesSet();

                                aiw.Group = dtfi.GetAbbreviatedDayName(dw);
                                    aiw.Values = wdg
                                        .Join(qst._MyAnswers, b => b._AnswerID, a => a._ID,
                                                (b, a) => new SimpleSeries 
                                                {AnswerNo = a._No.Value, Count = b._Count.Value});
                                return aiw;
                            });
                    break;
                case QResultGrouping.ByMonth:
                    dtfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
                    // Months start at the first of FromDate's month, and DateUtils.MonthSpan gives
                    // how many there are. Rows match by year and month and are labelled with the
                    // abbreviated month name and the year.
                    var mss = BriveTec.Helpers.DateUtils.MonthSpan(FromDate, ToDate);
                    var stDt = new DateTime(FromDate.Year, FromDate.Month, 1);
                    var dma = Enumerable.Range(0, mss).Select(i => stDt.AddMonths(i));
                    gby =
                        dma.GroupJoin(qrl,
                            t => new { t.Year, t.Month },
                            q => new { q._Timestamp.Value.Year, q._Timestamp.Value.Month},
                            (t, month) => {
                                 var aim = new SimpleSeriesSet();

                                    aim.Group = String.Format("{0} {1}",
                                        dtfi.GetAbbreviatedMonthName(t.Month), t.Year);
                                    aim.Values = month
                                        .Join(qst._MyAnswers, b => b._AnswerID, a => a._ID,
                                                (b, a) => new SimpleSeries 
                                                {AnswerNo = a._No.Value, Count = b._Count.Value});
                                return aim;
                            });
                    break;
                case QResultGrouping.ByQuarter:
                    dtfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
                    mss = BriveTec.Helpers.DateUtils.MonthSpan(FromDate, ToDate);
                    stDt = new DateTime(FromDate.Year, FromDate.Month, 1);
                    // The quarter index is ceil(month/3) minus 1, from 0 to 3: month 5 gives
                    // ceil(1.67) = 2, so index 1 and label Q2. Months in the span collapse to
                    // distinct year-quarter pairs, and rows use the same formula to match.
                    var allq = Enumerable.Range(0, mss).Select(i => new { dt=stDt.AddMonths(i), qtr=Math.Ceiling(stDt.AddMonths(i).Month/3.0)-1}).GroupBy(m => new {m.dt.Year,m.qtr}).Select(m => new {m.Key.Year,m.Key.qtr});
                    gby =
                        allq.GroupJoin(qrl,
                            t => new { t.Year, t.qtr },
                            q => new { q._Timestamp.Value.Year, qtr = Math.Ceiling(q._Timestamp.Value.Month / 3.0) - 1 },
                            (t, qtr) => {
                                var ait = new SimpleSeriesSet();
                                ait.Group = String.Format("{0} Q{1}", t.Year, t.qtr + 1);
                                ait.Values = qtr
                                    .Join(qst._MyAnswers, b => b._AnswerID, a => a._ID,
                                    (b, a) => new SimpleSeries
                                    {
                                        AnswerNo = a._No.Value,
                                        Count = b._Count.Value
                                    });
                                return ait;
                            });
                    break;
                case QResultGrouping.ByBranch:
                    // Uses the flagged branches, or every branch when none is flagged; rows match
                    // on branch ID and buckets are labelled with the branch name.
                    var brl = qst._QuestBranches.Where(b => b._IsQuest || qst._QuestBranches.Count(x=>x._IsQuest) == 0);
                    gby = brl.GroupJoin(qrl,
                        br => br._ID,
                        q => q._BranchID,
                        (br, bgrp) => {
                            var aib = new SimpleSeriesSet();
                            aib.Group = br._Name;
                            aib.Values = bgrp.Join(qst._MyAnswers, b => b._AnswerID, a => a._ID,
                                (b, a) => new SimpleSeries 
                                {AnswerNo = a._No.Value, Count = b._Count.Value});
                            return aib;
                        });
                    break;
                case QResultGrouping.ByDevice:
                    // Uses the flagged devices, or every device when none is flagged; rows match
                    // on device ID and buckets are labelled with the device name.
                    var dl = qst._QuestDevices.Where(d => d._IsQuest || qst._QuestDevices.Count(x => x._IsQuest) == 0);
                    gby = dl.GroupJoin(qrl,
                        dev => dev._ID,
                        q => q._DeviceID,
                        (dev, dgrp) => {
                            var aid = new SimpleSeriesSet();
                            aid.Group = dev._Name;
                            aid.Values = dgrp.Join(qst._MyAnswers, d => d._AnswerID, a => a._ID,
                                (d, a) => new SimpleSeries 
                                {AnswerNo = a._No.Value,    Count = d._Count.Value});
                            return aid;
                        });
                    break;
            }

            if (gby == null)
                return null;

            // Within each bucket, counts are summed per answer number, so rows from several
            // answers sharing a _No fold into one value.
            var grouped = gby.Select(g=>new SimpleSeriesSet(){Group=g.Group,Values=g.Values.GroupBy(v=>v.AnswerNo).Select(g2=>new SimpleSeries(){AnswerNo=g2.Key, Count=g2.Sum(x=>x.Count)})});
            // Each bucket becomes a series with one point per first-language answer in _No order.
            // Answers without counts get 0, and Perc stays 0 here. The outer sequence is lazy and
            // is enumerated when UpdateFromRawData copies it into Data3D.
            return grouped.Select(g => new ChartDataSeries {
                Name = g.Group,
                Series = new ObservableCollection<ChartData>(qst._FirstLanguageAnswers
                    .GroupJoin(g.Values, a => a._No, s => (int?) s.AnswerNo, (a, sg) => new { a, sg }).SelectMany(a=>a.sg.DefaultIfEmpty(), (a,i) => new { a, i })
                    .OrderBy(a=>a.a.a._No).Select(a => new ChartData {
                        Answer = a.a.a._Answer,
                        Value = (a.i == null) ? 0 : a.i.Count,
                        Perc =0
                    }).ToList())
            });
        }
    }
}

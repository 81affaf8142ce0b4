/*
 * Loads customer-count sensor data and turns it into chart series for the child DateGraphVM. It
 * works either for one date range (a preset such as today, this week, this month, this quarter or
 * this year, or a custom range) or for several user-picked periods overlaid for comparison.
 * Construction with a type runs InitType to set the dates and view flags. Refresh then recomputes
 * the dates, clears the graph, loads data through the parent dashboard and hands finished series
 * to PostResults. Export reuses _rawdata or _compareData from the last load and writes Excel on a
 * background task. SelectedPeriods and _spanDaysLock share state: adding the first period fixes
 * the range length, and from then on EndDate follows StartDate.
 */
using BririLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.DataVisualization.Charting;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using BriveTec.Helpers;

namespace BriveTec.ViewModels
{
  /// <summary>
  /// Implements IGTSManager and passes itself as the manager to the GraphTimeSpan objects it
  /// creates, so compare periods are added and removed through the explicit interface members at
  /// the end of the class.
  /// </summary>
  class CustCountChartVM:DependencyObject,IGTSManager
  {
    #region Dependency Properties
    public static readonly DependencyProperty StartDateProperty = DependencyProperty.Register("StartDate",typeof(DateTime),typeof(CustCountChartVM),new PropertyMetadata(new PropertyChangedCallback(StartDate_Changed)));
    public DateTime StartDate { get { return (DateTime)GetValue(StartDateProperty); } set { SetValue(StartDateProperty,value); } }
    /// <summary>
    /// When a span length is locked (_spanDaysLock &gt; 0), EndDate follows StartDate and keeps the
    /// same inclusive length. For example, with a lock of 7, moving StartDate to the 4th sets
    /// EndDate to the 10th. SetCurrentValue is used so a binding on EndDate is not replaced.
    /// </summary>
    static void StartDate_Changed(DependencyObject d,DependencyPropertyChangedEventArgs e)
    {
      if(d == null) return;
      CustCountChartVM tvm = d as CustCountChartVM;
      if(tvm._spanDaysLock > 0)
      {
        DateTime from = (DateTime)e.NewValue;
        // The lock counts days inclusively, so the end is lock minus one days after the start.
        tvm.SetCurrentValue(EndDateProperty,from.AddDays(tvm._spanDaysLock-1));
      }
    }

    public static readonly DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate",typeof(DateTime),typeof(CustCountChartVM));
    public DateTime EndDate { get { return (DateTime)GetValue(EndDateProperty); } set { SetValue(EndDateProperty,value); } }

    public static readonly DependencyProperty IsCustomProperty = DependencyProperty.Register("IsCustom",typeof(bool),typeof(CustCountChartVM));
    public bool IsCustom { get { return(bool)GetValue(IsCustomProperty); } set { SetValue(IsCustomProperty,value); } }

    public static readonly DependencyProperty ShowDateSelectionProperty = DependencyProperty.Register("ShowDateSelection",typeof(bool),typeof(CustCountChartVM));
    public bool ShowDateSelection { get { return (bool)GetValue(ShowDateSelectionProperty); } set { SetValue(ShowDateSelectionProperty,value); } }


    public static readonly DependencyProperty IsCompareProperty = DependencyProperty.Register("IsCompare",typeof(bool),typeof(CustCountChartVM));
    public bool IsCompare { get { return (bool)GetValue(IsCompareProperty); } set { SetValue(IsCompareProperty,value); } }

    /// <summary>
    /// Turned off by AddATimeSpan once a period is selected and back on when the last one is
    /// removed, so the range length cannot be edited while the lock holds.
    /// </summary>
    public static readonly DependencyProperty EndDateEnabledProperty = DependencyProperty.Register("EndDateEnabled",typeof(bool),typeof(CustCountChartVM));
    public bool EndDateEnabled { get { return (bool)GetValue(EndDateEnabledProperty); } set { SetValue(EndDateEnabledProperty,value); } }
    bool IGTSManager.IsCompare { get { return IsCompare; } }

    public static readonly DependencyProperty ShowSidebarProperty = DependencyProperty.Register("ShowSidebar",typeof(bool),typeof(CustCountChartVM));
    public bool ShowSidebar { get { return (bool)GetValue(ShowSidebarProperty); } set { SetValue(ShowSidebarProperty,value); } }

    public static readonly DependencyProperty ShowInOutProperty = DependencyProperty.Register("ShowInOut",typeof(bool),typeof(CustCountChartVM),new PropertyMetadata(true));
    public bool ShowInOut { get { return (bool)GetValue(ShowInOutProperty); } set { SetValue(ShowInOutProperty,value); } }

    public static readonly DependencyProperty InVisibleProperty = DependencyProperty.Register("InVisible",typeof(bool),typeof(CustCountChartVM),new PropertyMetadata(true,new PropertyChangedCallback(InVisible_Changed)));
    public bool InVisible { get { return (bool)GetValue(InVisibleProperty); } set { SetValue(InVisibleProperty,value); } }
    /// <summary>
    /// Keeps at least one direction visible. Hiding In while Out is already hidden forces Out back
    /// on, which runs OutVisible_Changed as a nested call. Both flags are then pushed to
    /// DateGraphVM.
    /// </summary>
    static void InVisible_Changed(DependencyObject d,DependencyPropertyChangedEventArgs e)
    {
      if(d == null) return;
      CustCountChartVM cc = d as CustCountChartVM;
      if((bool)e.NewValue == false && !cc.OutVisible)
        cc.SetCurrentValue(OutVisibleProperty,true);
      // OutVisible is read after the possible forced change, so the graph receives the corrected
      // pair, for example false/true rather than false/false.
      cc.DateGraphVM.SetVisibleInOut((bool)e.NewValue,cc.OutVisible);
    }

    public static readonly DependencyProperty OutVisibleProperty = DependencyProperty.Register("OutVisible",typeof(bool),typeof(CustCountChartVM),new PropertyMetadata(true,new PropertyChangedCallback(OutVisible_Changed)));
    public bool OutVisible { get { return (bool)GetValue(OutVisibleProperty); } set { SetValue(OutVisibleProperty,value); } }
    /// <summary>
    /// Mirror of InVisible_Changed: hiding Out while In is hidden turns In back on before both
    /// flags go to DateGraphVM.
    /// </summary>
    static void OutVisible_Changed(DependencyObject d,DependencyPropertyChangedEventArgs e)
    {
      if(d == null) return;
      CustCountChartVM cc = d as CustCountChartVM;
      if((bool)e.NewValue == false && !cc.InVisible)
        cc.SetCurrentValue(InVisibleProperty,true);
      cc.DateGraphVM.SetVisibleInOut(cc.InVisible,(bool)e.NewValue);
    }

    public static readonly DependencyProperty ShowEmplVisibleProperty = DependencyProperty.Register("ShowEmplVisible",typeof(bool),typeof(CustCountChartVM));
    public bool ShowEmplVisible { get { return (bool)GetValue(ShowEmplVisibleProperty); } set { SetValue(ShowEmplVisibleProperty,value); } }

    /// <summary>
    /// Created in the parameterless constructor. Every load writes its results, axis range and
    /// title here, so the chart view binds to this object.
    /// </summary>
    public static readonly DependencyProperty DateGraphVMProperty = DependencyProperty.Register("DateGraphVM",typeof(CuCGraph_DateVM),typeof(CustCountChartVM));
    public CuCGraph_DateVM DateGraphVM { get { return (CuCGraph_DateVM)GetValue(DateGraphVMProperty); } set { SetValue(DateGraphVMProperty,value); } }

    public static readonly DependencyProperty HasDataProperty = DependencyProperty.Register("HasData",typeof(bool),typeof(CustCountChartVM));
    public bool HasData { get { return (bool)GetValue(HasDataProperty); } set { SetValue(HasDataProperty,value); } }

    /// <summary>
    /// Periods chosen for comparison. AddTimeSpan and AddATimeSpan both reject a period whose
    /// FromDate equals an existing one, so start dates are unique.
    /// </summary>
    public static readonly DependencyProperty SelectedPeriodsProperty = DependencyProperty.Register("SelectedPeriods",typeof(ObservableCollection<GraphTimeSpan>),typeof(CustCountChartVM));
    public ObservableCollection<GraphTimeSpan> SelectedPeriods { get { return (ObservableCollection<GraphTimeSpan>)GetValue(SelectedPeriodsProperty); } set { SetValue(SelectedPeriodsProperty,value); } }

    public static readonly DependencyProperty DtIntervalTypeProperty = DependencyProperty.Register("DtIntervalType",typeof(DateTimeIntervalType),typeof(CustCountChartVM),new PropertyMetadata(DateTimeIntervalType.Hours));
    public DateTimeIntervalType DtIntervalType { get { return (DateTimeIntervalType)GetValue(DtIntervalTypeProperty); } set { SetValue(DtIntervalTypeProperty,value); } }

    public static readonly DependencyProperty LoadingDataProperty = DependencyProperty.Register("LoadingData",typeof(bool),typeof(CustCountChartVM));
    public bool LoadingData { get { return (bool)GetValue(LoadingDataProperty); } set { SetValue(LoadingDataProperty,value); } }

    /// <summary>
    /// Set only in PostResults: 1 for week views, _custXAxisLabel (1 or 2) in compare mode,
    /// otherwise 0.
    /// </summary>
    public static readonly DependencyProperty XAxisLabelFormatProperty = DependencyProperty.Register("XAxisLabelFormat",typeof(int),typeof(CustCountChartVM));
    public int XAxisLabelFormat { get { return (int)GetValue(XAxisLabelFormatProperty); } set { SetValue(XAxisLabelFormatProperty,value); } }
    #endregion

    #region Commands
    private ICommand _RefreshCmd;
    public ICommand RefreshCommand
    {
      get
      {
        // The command object is created on first access and the same instance is returned
        // afterwards.
        return _RefreshCmd ?? (_RefreshCmd = new CommandHandler(() => Refresh(),true));
      }
    }

    private ICommand _AddTimeSpanCmd;
    public ICommand AddTimeSpanCommand
    {
      get
      {
        return _AddTimeSpanCmd ?? (_AddTimeSpanCmd = new CommandHandler(() => AddTimeSpan(),true));
      }
    }
    /// <summary>
    /// Builds a Custom-typed period from the current StartDate and EndDate and adds it through the
    /// interface, so the span-lock logic in AddATimeSpan runs for it.
    /// </summary>
    internal void AddTimeSpan()
    {
      GraphTimeSpan ts = GetTimeSpan();
      if(ts != null && !SelectedPeriods.Any(x => x.FromDate == ts.FromDate))
        ((IGTSManager)this).AddATimeSpan(ts);
    }
    #endregion

    #region VARS
    /// <summary>
    /// Chooses which date range InitDates computes and whether LoadData draws a plain or a compare
    /// graph.
    /// </summary>
    private CCountChVMType _type;
    private CustCountDashboardVM2 _parent;
    private Workspace _ws;
    private List<SensorData_Ex> _rawdata;
    /// <summary>
    /// Preset range built by each InitDates call. GetApplicableTimeSpan returns it for every type
    /// except Custom.
    /// </summary>
    private GraphTimeSpan _ts;
    /// <summary>
    /// Inclusive day count of the first selected period, or 0 when no period is selected.
    /// StartDate_Changed and MakeCompareGraph both read it.
    /// </summary>
    private int _spanDaysLock;
    /// <summary>
    /// X-axis label format chosen by MakeCompareGraph and applied by PostResults only in compare
    /// mode.
    /// </summary>
    private int _custXAxisLabel;
    /// <summary>
    /// Raw entries per compare period from the last MakeCompareGraph call. Export iterates it in
    /// compare mode.
    /// </summary>
    internal Dictionary<GraphTimeSpan,List<SensorData_Ex>> _compareData;
    #endregion
    #region CTORS
    /// <summary>
    /// These defaults show date selection and compare mode. The three-argument constructor
    /// overrides them through InitView, which clears the flags for every preset type.
    /// </summary>
    public CustCountChartVM()
    {
      _type = CCountChVMType.Today;
      SetCurrentValue(DateGraphVMProperty,new CuCGraph_DateVM());
      SetCurrentValue(SelectedPeriodsProperty,new ObservableCollection<GraphTimeSpan>());
      SetCurrentValue(IsCompareProperty,true);
      SetCurrentValue(EndDateEnabledProperty,true);
      SetCurrentValue(ShowDateSelectionProperty,true);
      SetCurrentValue(ShowSidebarProperty,true);
    }
    public CustCountChartVM(CCountChVMType type,CustCountDashboardVM2 parent,Workspace ws):this()
    {
      _type = type;
      _parent = parent;
      _ws = ws;
      // With init true, a Custom view starts at today's date rather than at whatever dates the
      // properties held.
      InitType(true);
    }
    #endregion

    #region Initialisation Functions
    private void InitType(bool init)
    {
      InitDates(init);
      InitView();
    }
    /// <summary>
    /// Computes StartDate and EndDate from today for preset types, using inclusive ends. For
    /// example, ThisMonth ends one day before the first of next month, and ThisYear ends on the
    /// last day of the year. Custom and Compare are not in the switch, so a refresh keeps the
    /// user's chosen dates.
    /// </summary>
    private void InitDates(bool init)
    {
      DateTime now;
      now = DateTime.Now.Date;
      switch(_type)
      {
        case CCountChVMType.Today:
          StartDate = EndDate = now;
          break;
        case CCountChVMType.ThisWeek:
          StartDate = DateUtils.WeekOf(now);
          EndDate = StartDate.AddDays(6);
          break;
        case CCountChVMType.ThisMonth:
          StartDate = DateUtils.MonthOf(now);
          EndDate = StartDate.AddMonths(1).AddDays(-1);
          break;
        case CCountChVMType.ThisQuarter:
          StartDate = DateUtils.QuarterOf(now);
          EndDate = StartDate.AddMonths(3).AddDays(-1);
          break;
        case CCountChVMType.ThisYear:
          StartDate = DateUtils.YearOf(now);
          EndDate = StartDate.AddYears(1).AddDays(-1);
          break;
      }
      if(init && _type == CCountChVMType.Custom)
        StartDate = EndDate = now;
      // Rebuilt on every call, including Refresh, so a preset view always charts the range that
      // contains today.
      _ts = new GraphTimeSpan(StartDate,EndDate,string.Format("{0} - {1}",StartDate.ToShortDateString(),EndDate.ToShortDateString()),RepTypeFromType(),this);
    }
    /// <summary>
    /// Clears IsCustom, IsCompare and ShowDateSelection first, so preset types end with all three
    /// false. Only Custom or Compare turn their own pair back on and reset the dates to today. At
    /// construction _spanDaysLock is 0, so the StartDate change here does not move EndDate.
    /// </summary>
    private void InitView()
    {
      SetCurrentValue(IsCustomProperty,false);
      SetCurrentValue(IsCompareProperty,false);
      SetCurrentValue(ShowDateSelectionProperty,false);
      switch(_type)
      {
        case CCountChVMType.Custom:
          SetCurrentValue(IsCustomProperty,true);
          SetCurrentValue(ShowDateSelectionProperty,true);
          SetCurrentValue(StartDateProperty,DateTime.Now.Date);
          SetCurrentValue(EndDateProperty,DateTime.Now.Date);
          break;
        case CCountChVMType.Compare:
          SetCurrentValue(IsCompareProperty,true);
          SetCurrentValue(ShowDateSelectionProperty,true);
          SetCurrentValue(StartDateProperty,DateTime.Now.Date);
          SetCurrentValue(EndDateProperty,DateTime.Now.Date);
          break;
      }
    }
    #endregion

    #region Exports
    /// <summary>
    /// Exports whatever the last load produced: _compareData in compare mode, _rawdata otherwise.
    /// Without an earlier load HasData is false and the method stops at the warning.
    /// </summary>
    internal void Export(CuCExportParams opt)
    {
      if(!HasData)
      {
        MessageBox.Show("You don't have any results to export","Warning",MessageBoxButton.OK);
        return;
      }
      // A WinForms dialog is used from this WPF class. Any result other than OK cancels the export
      // silently.
      var dlg = new System.Windows.Forms.SaveFileDialog();
      dlg.Filter = "Excel Files (*.xlsx)|*.xlsx";
      dlg.RestoreDirectory = true;
      dlg.FileName = "CuCountDataExport";
      var result = dlg.ShowDialog();
      if(result != System.Windows.Forms.DialogResult.OK)
        return;
      string filepath = dlg.FileName;

      if(IsCompare)
      {
        var sensors = AllSensors();
        var sg = GetSeriesDefs(sensors);
        var dlist = new List<CuCExportDataComp>();
        foreach(var kits in _compareData)
        {
          var dt = GetCuCData(sg,kits.Value);
          var dk = new CuCExportDataComp()
          {
            Description = kits.Key.Description,
            FromDate = kits.Key.FromDate,
            ToDate = kits.Key.ToDate.AddDays(1),
            Data = dt.ToList()
          };
          // Together with the AddDays(1) above, this turns an inclusive end date into 23:00 on
          // that day, the start of the last hourly bucket.
          dk.ToDate = dk.ToDate.AddHours(-1);
          dlist.Add(dk);
        }
        // Reads the series currently shown in the chart (visible ones only), alongside the raw
        // per-period rows built above.
        var compData = GetCompGraphData(DateGraphVM.Results);

        // Started without awaiting. Export returns while the file is still being written.
        ExportCompAsync(filepath,compData,dlist);
      }
      else
      {
        var sensors = AllSensors();
        var sg = GetSeriesDefs(sensors);
        var dt = GetCuCData(sg,_rawdata);
        DateTime from = StartDate, to;
        CustCountRepType rt = RepTypeFromType();
        // A single-day report covers midnight through 23:00 of StartDate.
        if(rt == CustCountRepType.Day)
        {
          to = StartDate.AddDays(1).AddHours(-1);
        }
        else if(rt == CustCountRepType.Custom)
        {
          to = EndDate.AddDays(1).AddHours(-1);
        }
        else
        {
          // Preset types use the range in _ts, which can differ from StartDate/EndDate if the user
          // edited them.
          var ts = GetApplicableTimeSpan(rt);
          from = ts.FromDate;
          to = ts.ToDate.AddDays(1).AddHours(-1);
        }
        ExportPlainAsync(filepath,from,to,dt.ToList(),opt);
      }
    }


    /// <summary>
    /// Turns each series into one export row keyed by selection and direction, with counts keyed by
    /// GraphDate. GetBaseData groups points by timestamp, so the dictionary keys are unique within
    /// a series. The query is deferred and runs when the caller calls ToList.
    /// </summary>
    private IEnumerable<CuCExportData> GetCuCData(IEnumerable<SeriesDef> series,List<SensorData_Ex> data)
    {
      var sels = from i in GetBaseData(series,data)
                 select new CuCExportData()
                 {
                   selection = i.SelectionName,
                   direction = i.CountType,
                   counts = i.Series.OrderBy(cc => cc.GraphDate).Select(cc => new { ts = cc.GraphDate,count = cc.Count }).ToDictionary(mc => mc.ts,mc => mc.count)
                 };
      return sels;
    }

    /// <summary>
    /// Produces one series definition per selection and direction. sr lists one-way sensors twice
    /// (direction 1 and 2), then bidirectional sensors twice. Every sensor therefore appears with
    /// both directions, and each selection with at least one member in sensors yields a direction-1
    /// and a direction-2 definition. A selection with no matching sensor yields none.
    /// </summary>
    private IEnumerable<SeriesDef> GetSeriesDefs(List<Sensor_Ex> sensors)
    {
      var sr = sensors.Where(s => s._Bidirectional == false).Select(s => new { s = s,dir = 1 })
               .Concat(sensors.Where(s => s._Bidirectional == false).Select(s => new { s = s,dir = 2 }))
               .Concat(sensors.Where(s => s._Bidirectional == true).Select(s => new { s = s,dir = 1 }))
               .Concat(sensors.Where(s => s._Bidirectional == true).Select(s => new { s = s,dir = 2 }));

      // Pairs each selection with its member sensor IDs: group members come from FindByGroup, and
      // a single sensor is its own member. Because the query is deferred, FindByGroup runs again
      // each time gm is enumerated, including inside the later First lookup.
      var gm = _parent.Selections.Select(sel => new { sel = sel,mem = sel.IsGroup ? SensorGroupMembership_Ex.FindByGroup(_ws._SqlFactory,sel.Group._ID.Value).Select(x => x._SensorID.Value) : new Guid[] { sel.Sensor._ID.Value } })
               .Select(a => new { sel = a.sel,gr = a.sel.IsGroup ? a.sel.Group._ID.Value : a.sel.Sensor._ID.Value,members = a.mem });

      var seldirs = from g in gm
                    let dirs = sr.Where(x => g.members.Contains(x.s._ID.Value)).Select(y => y.dir).Distinct()
                    from d in dirs
                    select new { sel = g.sel,gr = g.gr,members = g.members,dir = d };

      // Each definition's sensor list holds every matching sensor twice, once per sr entry.
      // GetBaseData matches with Any, so the repeats do not double any counts.
      var series = from sel in seldirs
                   let ss = sel.sel.IsGroup ? gm.First(x => x.gr == sel.gr).members : new Collection<Guid>() { sel.sel.Sensor._ID.Value }
                   select new SeriesDef()
                   {
                     selection = sel.sel,
                     dir = sel.dir,
                     sensors = sr.Where(x => ss.Contains(x.s._ID.Value)).Select(y => y.s)
                   };
      return series;
    }

    /// <summary>
    /// Builds comparison rows from the visible chart series only. The data is keyed by RealDate, so
    /// the export shows actual dates, not the dates shifted onto the shared axis.
    /// </summary>
    private List<CuCMainCompData> GetCompGraphData(ObservableCollection<CustCountSeries> results)
    {
      var dt = new List<CuCMainCompData>(results.Count);
      foreach(var rs in results.Where(x => x.Visible))
      {
        var d = new CuCMainCompData()
        {
          TimeSpanDesc = rs.PeriodDescr,
          FromDate = rs.Period.FromDate,
          ToDate = rs.Period.ToDate,
          SelectionDescr = rs.SelectionName,
          Direction = rs.CountType,
          TimeSpanType = RepTypeFromType(),
          data = rs.Series.ToDictionary(k => k.RealDate,v => v.Count)
        };
        dt.Add(d);
      }
      return dt;
    }

    /// <summary>
    /// Runs the Excel write on a thread-pool task through StartNew. The await resumes on the
    /// calling context, so the warning box is shown from there. A null list skips the export
    /// without a message.
    /// </summary>
    public async void ExportPlainAsync(string filepath,DateTime from,DateTime to,List<CuCExportData> data,CuCExportParams opt)
    {
      if(data == null)
        return;

      var t = Task<bool>.Factory.StartNew(() =>
      {
        return ExportPlainExcel(filepath,from,to,data,opt);
      });
      bool result = await t;
      if(!result)
      {
        MessageBox.Show("Export failed.\nThe file may be in use.","Warning",MessageBoxButton.OK);
        return;
      }
    }
    /// <summary>
    /// Same pattern as ExportPlainAsync for the comparison workbook.
    /// </summary>
    public async void ExportCompAsync(string filepath,List<CuCMainCompData> dt,List<CuCExportDataComp> data)
    {
      if(data == null)
        return;

      var t = Task<bool>.Factory.StartNew(() =>
      {
        return ExportCompExcel(filepath,dt,data);
      });
      bool result = await t;
      if(!result)
      {
        MessageBox.Show("Export failed.\nThe file may be in use.","Warning",MessageBoxButton.OK);
        return;
      }
    }

    /// <summary>
    /// Every exception from the writer is caught and reported as false, which the caller shows as
    /// the file-in-use warning.
    /// </summary>
    private bool ExportPlainExcel(string filepath,DateTime from,DateTime to,List<CuCExportData> data,CuCExportParams opt)
    {
      try
      {
        var ex = new ExportExcelCuCount();
        ex.ExportPlain(data,from,to,filepath,opt);
        return true;
      }
      catch
      {
        return false;
      }
    }
    private bool ExportCompExcel(string filepath,List<CuCMainCompData> dt,List<CuCExportDataComp> data)
    {
      try
      {
        var ex = new ExportExcelCuCount();
        ex.ExportCompare(dt,data,filepath);
        return true;
      }
      catch
      {
        return false;
      }
    }
    #endregion

    #region Basic Functions

    /// <summary>
    /// The order matters. Dates are recomputed first, so presets follow today. The graph is cleared
    /// so stale results are not shown while loading. In/out visibility is applied again after the
    /// load because the new series replace the old ones and arrive with Visible set.
    /// </summary>
    public async void Refresh()
    {
      InitDates(false);
      PrepGraphForRefresh();
      await LoadData();
      DateGraphVM.SetVisibleByType(1,InVisible);
      DateGraphVM.SetVisibleByType(2,OutVisible);
    }
    /// <summary>
    /// Clears the graph's results and its HasData flag. This view model's own HasData is left for
    /// the load to set.
    /// </summary>
    private void PrepGraphForRefresh()
    {
      DateGraphVM.SetCurrentValue(CuCGraph_BaseVM.ResultsProperty,null);
      DateGraphVM.SetCurrentValue(CuCGraph_BaseVM.HasDataProperty,false);
    }
    private async Task LoadData()
    {
      if(_type == CCountChVMType.Compare)
        await MakeCompareGraph();
      else
        await MakePlainGraph();
    }

    /// <summary>
    /// Always produces a Custom-typed period, whatever _type is, because compare periods are
    /// arbitrary ranges.
    /// </summary>
    private GraphTimeSpan GetTimeSpan()
    {
      return new GraphTimeSpan(StartDate,EndDate,string.Format("{0} - {1}",StartDate.ToShortDateString(),EndDate.ToShortDateString()),CustCountRepType.Custom,this);
    }
    /// <summary>
    /// Builds the single-range chart: it picks the range, interval and title from the report type,
    /// fetches entries, pads one-way sensors, builds series, reduces them to days when not hourly,
    /// and fills gaps against the period's span before posting.
    /// </summary>
    private async Task MakePlainGraph()
    {
      var rt = RepTypeFromType();
      string title = "<unset>";
      // For Custom this is a fresh span from StartDate/EndDate; for presets it is _ts from the
      // last InitDates.
      GraphTimeSpan gis = GetApplicableTimeSpan(rt);
      DateTime fromdate,todate;
      DateTimeIntervalType inttype;

      switch(rt)
      {
        // A single day is charted by hour, and the fetch covers one date only (from equals to).
        case CustCountRepType.Day:
          fromdate = gis.FromDate;
          todate = fromdate;
          inttype = DateTimeIntervalType.Hours;
          title = string.Format("Customer Count Results - {0}",fromdate.ToShortDateString());
          break;
        case CustCountRepType.Week:
        case CustCountRepType.Month:
        case CustCountRepType.Quarter:
        case CustCountRepType.Year:
          if(gis == null)
            return;
          fromdate = gis.FromDate;
          todate = gis.ToDate;
          // A year is charted with a month interval. The data itself is still reduced per day
          // further down, not per month.
          inttype = rt == CustCountRepType.Year ? DateTimeIntervalType.Months : DateTimeIntervalType.Days;
          title = string.Format("Customer Count Results for {0}",gis.Description);
          break;
        case CustCountRepType.Custom:
          fromdate = StartDate;
          todate = EndDate;
          // A custom range of exactly one date is charted hourly like Today. Any longer range is
          // charted daily.
          inttype = fromdate.Equals(todate) ? DateTimeIntervalType.Hours : DateTimeIntervalType.Days;
          if(StartDate == EndDate)
            title = string.Format("Customer Count Results - {0}",fromdate.ToShortDateString());
          else
            title = string.Format("Customer Count Results - {0} to {1}",fromdate.ToShortDateString(),todate.ToShortDateString());
          break;
        default:
          return;
      }

      try
      {
        // Cleared again in the finally block, so an exception or early return cannot leave the
        // loading indicator on.
        SetCurrentValue(LoadingDataProperty,true);
        var sensors = _parent.AllSensors();
        if(sensors.Count == 0)
        {
          SetCurrentValue(HasDataProperty,false);
          SetCurrentValue(LoadingDataProperty,false);
          return;
        }
        // The await resumes on the UI context, which the later SetCurrentValue calls on these
        // dependency objects need.
        _rawdata = await _parent.GetSensorEntriesAsync(sensors,fromdate,todate);
        // One-way sensors only report entries. For each such row a zero-count Exit row is
        // added with the same timestamps, so the out series still gets points and can be filled
        // from the in series further down.
        var fakeList = new List<SensorData_Ex>();
      
        foreach(var d in _rawdata)
        {
          var _s = sensors.FirstOrDefault(i => i._ID == d._SensorID);
          // Throws when the sensor is not in the list or its _Bidirectional is null. One-way rows
          // are forced to Enter here, before series are matched by direction.
          if(!_s._Bidirectional.Value)
          {
            d._Direction = (short)Sensor.EntriesDirection.Enter;
            var fakeD = new SensorData_Ex();
            fakeD._CompanyID = d._CompanyID;
            fakeD._Count = 0;
            fakeD._Direction = (short)Sensor.EntriesDirection.Exit;
            fakeD._FromDate = d._FromDate;
            fakeD._SensorID = d._SensorID;
            fakeD._Timestamp = d._Timestamp;
            fakeD._ToDate = d._ToDate;
            
            fakeList.Add(fakeD);
          }
        }
        // The padding rows are collected first and appended afterwards, because adding to _rawdata
        // while the foreach walks it would throw.
        foreach(var f in fakeList)
        {
          _rawdata.Add(f);
        }
        
        // After padding, the list is empty only if the fetch itself returned no rows.
        if(_rawdata.Count == 0)
        {
          SetCurrentValue(HasDataProperty,false);
          SetCurrentValue(LoadingDataProperty,false);
          return;
        }

        var sg = _parent.GetSeriesDefs(sensors);
        var r = GetBaseData(sg,_rawdata);

        // For daily or longer views, hourly points are summed per calendar date. For example,
        // 09:00 with 3 and 14:00 with 5 become one midnight point with 8.
        if(inttype != DateTimeIntervalType.Hours)
          r = Reduce(r,x => x.Date);


        // The group join yields exactly one point per span timestamp. A timestamp with no matching
        // data gets Count 0, because Sum over an empty group is 0.
        var span = gis.GetSpan();

        var r2 = from h in r
                 let ser = from t in span
                           join d in h.Series
                           on t equals d.RealDate into dg
                           select new CountMeDataPointTime()
                           {
                             RealDate = t,
                             GraphDate = t,
                             Count = dg.Sum(a => a.Count)
                           }
                 select new CustCountSeries()
                 {
                   Bidirectional = h.Bidirectional,
                   Name = h.Name,
                   SelectionName = h.SelectionName,
                   SelectionType = h.SelectionType,
                   PeriodDescr = h.PeriodDescr,
                   Label = h.Label,
                   CountType = h.CountType,
                   Visible = h.Visible,
                   Series = new ObservableCollection<CountMeDataPointTime>(ser),
                   EmployeeEntries = h.EmployeeEntries
                 };

        // Materialising here fixes the series objects, so the edits below and in PostResults
        // change the same instances the graph receives.
        var res = new ObservableCollection<CustCountSeries>(r2);

        // The loop treats each even index and the one after it as a pair. For a one-way pair, the
        // second (padded exit) series receives copies of the first's counts, and both get the same
        // total. For example, in-counts 4, 0, 6 make both names end in "(10)".
        if(sensors.FirstOrDefault(i => !i._Bidirectional.Value) != null)
        {
          // populate the secondary series
          for(int i = 0;i < res.Count;i += 2)
          {
            if(res[i].Bidirectional == false)
            {
              res[i].Total = 0;
              res[i + 1].Total = 0;
              foreach(var item in res[i].Series)
              {
                res[i].Total += item.Count;
                // Both series of the pair were built against the same span, so the same index
                // addresses the same time slot in each.
                res[i + 1].Series[res[i].Series.IndexOf(item)].Count = item.Count;
                res[i + 1].Total += item.Count;
              }
              res[i].Name = res[i].Label + " (" + res[i].Total.ToString() + ")";
              res[i + 1].Name = res[i + 1].Label + " (" + res[i + 1].Total.ToString() + ")";
            }
          }
        }

        PostResults(res,fromdate,todate,inttype);

        DateGraphVM.SetCurrentValue(CuCGraph_BaseVM.ChartTitleProperty,title);
      }
      finally
      {
        SetCurrentValue(LoadingDataProperty,false);
      }
    }

    /// <summary>
    /// Fetches each selected period separately, shifts every period's timestamps by its distance
    /// from a shared anchor date so they overlay on one axis, then builds and posts the series as
    /// MakePlainGraph does. The padding of one-way sensors is not done here.
    /// </summary>
    private async Task MakeCompareGraph()
    {
      var sensors = AllSensors();
      if(sensors.Count == 0)
        return;
      // Replaced on every run, so Export only ever sees the periods of the most recent load.
      _compareData = new Dictionary<GraphTimeSpan,List<SensorData_Ex>>();
      try
      {
        SetCurrentValue(LoadingDataProperty,true);
        // The return still passes through finally, which clears LoadingData.
        if(SelectedPeriods.Count == 0)
        {
          SetCurrentValue(HasDataProperty,false);
          return;
        }
        // Interval type comes from the first selected period only. Day counts are inclusive, so a
        // single date gives 1 and is charted hourly.
        int dayspan = SelectedPeriods[0].ToDate.Subtract(SelectedPeriods[0].FromDate).Days + 1;
        DateTimeIntervalType inttype;
        // For example, a 14-day first period is charted daily, a 60-day one uses a month interval,
        // and 31 days still counts as daily.
        if(dayspan > 31)
          inttype = DateTimeIntervalType.Months;
        else if(dayspan > 1)
          inttype = DateTimeIntervalType.Days;
        else
          inttype = DateTimeIntervalType.Hours;

        var sg = _parent.GetSeriesDefs(sensors);

        // Periods are fetched one after another and keyed by the GraphTimeSpan instance itself.
        foreach(var ts in SelectedPeriods)
        {
          var data = await _parent.GetSensorEntriesAsync(sensors,ts.FromDate,ts.ToDate);
          _compareData.Add(ts,data);
        }

        if(_compareData.Sum(x => x.Value.Count) == 0)
        {
          SetCurrentValue(HasDataProperty,false);
          SetCurrentValue(LoadingDataProperty,false);
          return;
        }

        // Anchor date for the shared x axis: each period's first day is drawn at sd.
        DateTime sd = new DateTime(2000,1,1);
        var dows = from d in SelectedPeriods.GroupBy(d => d.FromDate.DayOfWeek)
                   select new { dow = d.Key,count = d.Count() };

        // True only when every selected period starts on the same day of the week.
        bool sameDoW = dows.Count() == 1;

        // Weekday alignment applies only to locked spans of 2 to 10 days with all periods starting
        // on the same weekday. Other cases keep sd as it is and use label format 2.
        bool scaleDoW = sameDoW && _spanDaysLock <= 10 && _spanDaysLock > 1;

        if(scaleDoW)
        {
          var dfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
          // C# % keeps the sign of the left operand, so the shift lies between -6 and +6 days and
          // lands sd on the culture's first day of the week. For example, a first day of Monday
          // and an sd on Wednesday give (1-3)%7 = -2, moving back two days.
          sd = sd.AddDays(((int)dfi.FirstDayOfWeek - (int)sd.DayOfWeek) % 7);
          _custXAxisLabel = 1;
        }
        else
          _custXAxisLabel = 2;

        var fromdate = sd;
        // The axis spans the locked inclusive length starting at the anchor.
        var todate = sd.AddDays(_spanDaysLock - 1);
        // For each period, diff is the offset from its own FromDate to the anchor. The data is
        // split per series definition by sensor membership and matching direction.
        var pers = from set in _compareData
                   let diff = set.Key.FromDate.Subtract(sd)
                   let groups = sg.Select(g => new { g = g,dat = set.Value.Where(x => g.sensors.Any(y => y._ID == x._SensorID) && x._Direction == g.dir) })
                                  .Select(c => new { gr = c.g.selection,sensors = c.g.sensors,dir = c.g.dir,data = c.dat })
                   select new { period = set.Key,diff = diff,data = set.Value,groups = groups };
        var r = from p in pers
                from g in p.groups
                let lbl = CustCountSeries.GetLabel(g.gr.Description,g.dir)
                let ser = from tg in g.data.GroupBy(x => x._Timestamp)
                          select new CountMeDataPointTime()
                          {
                            // The shifted date places the point on the shared axis; RealDate keeps
                            // the actual timestamp for the later span join and for export.
                            GraphDate = tg.Key.Value.Subtract(p.diff),
                            RealDate = tg.Key.Value,
                            Count = tg.Sum(x => x._Count.Value)
                          }
                let cs = ser.Sum(x => x.Count)
                select new CustCountSeries()
                {
                  // The name carries the period description as well as the label and total, so
                  // series from different periods remain distinguishable in the legend.
                  Name = string.Format("{0} - {1} ({2})",p.period.Description,lbl,cs),
                  Bidirectional = g.gr.IsGroup || g.gr.Sensor._Bidirectional.Value,
                  SelectionName = g.gr.IsGroup ? g.gr.Group._Name : g.gr.Sensor._Name,
                  SelectionType = g.gr.IsGroup ? "Group" : "Sensor",
                  DiffDT = p.diff,
                  Period = p.period,
                  PeriodDescr = p.period.Description,
                  Label = lbl,
                  CountType = g.dir,
                  Visible = true,
                  Series = new ObservableCollection<CountMeDataPointTime>(ser),
                  EmployeeEntries = (int)Math.Floor(cs / 11.0)
                };

        // Reduce subtracts DiffDT again when it rebuilds GraphDate, so the per-day points stay
        // aligned to the anchor.
        if(inttype != DateTimeIntervalType.Hours)
          r = Reduce(r,x => x.Date);

        // Gaps are filled against each period's own span, with matching by RealDate. GraphDate is
        // then shifted by that period's offset.
        var r2 = from h in r
                 let span = h.Period.GetSpan()
                 let ser = from t in span
                           join d in h.Series
                           on t equals d.RealDate into dg
                           select new CountMeDataPointTime()
                           {
                             RealDate = t,
                             GraphDate = t.Subtract(h.DiffDT),
                             Count = dg.Sum(a => a.Count)
                           }
                 select new CustCountSeries()
                 {
                   Bidirectional = h.Bidirectional,
                   Name = h.Name,
                   SelectionName = h.SelectionName,
                   SelectionType = h.SelectionType,
                   DiffDT = h.DiffDT,
                   Period = h.Period,
                   PeriodDescr = h.PeriodDescr,
                   Label = h.Label,
                   CountType = h.CountType,
                   Visible = h.Visible,
                   Series = new ObservableCollection<CountMeDataPointTime>(ser),
                   EmployeeEntries = h.EmployeeEntries
                 };

        var res = new ObservableCollection<CustCountSeries>(r2);
        // The anchored range, not any real period's dates, sets the graph's axis bounds.
        PostResults(res,fromdate,todate,inttype);


        DateGraphVM.SetCurrentValue(CuCGraph_BaseVM.ChartTitleProperty,"Compare Periods");
      }
      finally
      {
        SetCurrentValue(LoadingDataProperty,false);
      }
    }

    /// <summary>
    /// Gathers member sensor IDs from every selection, removes duplicates so a sensor shared by
    /// several selections is loaded once, and looks each one up with Sensor_Ex.Find. Every group
    /// costs one membership query and every sensor one lookup.
    /// </summary>
    private List<Sensor_Ex> AllSensors()
    {
      var uniq = new List<Sensor_Ex>();
      var slist = new List<Guid>();
      foreach(var sel in _parent.Selections)
      {
        if(sel.IsGroup)
        {
          slist.AddRange(SensorGroupMembership_Ex.FindByGroup(_ws._SqlFactory,sel.Group._ID.Value).Select(x => x._SensorID.Value));
        }
        else
          slist.Add(sel.Sensor._ID.Value);
      }
      slist.Distinct().ToList().ForEach(x => uniq.Add(Sensor_Ex.Find(_ws._SqlFactory,x)));
      return uniq;
    }

    /// <summary>
    /// For each series definition, keeps the rows whose sensor is in the definition and whose
    /// direction matches, groups them by timestamp, and sums the counts. Groups are always marked
    /// bidirectional. The result is deferred, so each enumeration filters the data again.
    /// </summary>
    private static IEnumerable<CustCountSeries> GetBaseData(IEnumerable<SeriesDef> series,List<SensorData_Ex> data)
    {
      var dat1 = from g in series
                 select new { g = g,dat = data.Where(x => g.sensors.Any(y => y._ID == x._SensorID) && x._Direction == g.dir) };
      var dat = from g in dat1
                select new
                {
                  sel = g.g.selection,dir = g.g.dir,dat = g.dat
                };
      var r = from g in dat
              let lbl = CustCountSeries.GetLabel(g.sel.Description,g.dir)
              let ser = from tg in g.dat.GroupBy(x => x._Timestamp)
                        select new CountMeDataPointTime()
                        {
                          // GraphDate equals RealDate here; compare mode applies its shift in its
                          // own query instead.
                          GraphDate = tg.Key.Value,
                          RealDate = tg.Key.Value,
                          Count = tg.Sum(x => x._Count.Value)
                        }
              let cs = ser.Sum(x => x.Count)
              select new CustCountSeries()
              {
                Name = string.Format("{0} ({1})",lbl,cs),
                Bidirectional = g.sel.IsGroup || g.sel.Sensor._Bidirectional.Value,
                SelectionName = g.sel.IsGroup ? g.sel.Group._Name : g.sel.Sensor._Name,
                SelectionType = g.sel.IsGroup ? "Group" : "Sensor",
                PeriodDescr = "",
                Label = lbl,
                CountType = g.dir,
                Visible = true,
                Series = new ObservableCollection<CountMeDataPointTime>(ser),
                EmployeeEntries = (int)Math.Floor(cs / 11.0)
              };
      return r;
    }

    /// <summary>
    /// Regroups each series' points by the key fr returns (callers pass the calendar date) and sums
    /// the counts. GraphDate is rebuilt from the key minus the series' DiffDT. All other fields are
    /// copied into a new series object.
    /// </summary>
    private IEnumerable<CustCountSeries> Reduce(IEnumerable<CustCountSeries> data,Func<DateTime,DateTime> fr)
    {
      var rr = from i in data
               let ser = from dtg in i.Series.GroupBy(x => fr(x.RealDate)).Select(dtg => new CountMeDataPointTime()
               {
                 RealDate = dtg.Key,
                 Count = dtg.Sum(x => x.Count),
                 GraphDate = dtg.Key.Subtract(i.DiffDT)
               })
                         select dtg
               select new CustCountSeries()
               {
                 Bidirectional = i.Bidirectional,
                 Name = i.Name,
                 SelectionName = i.SelectionName,
                 SelectionType = i.SelectionType,
                 DiffDT = i.DiffDT,
                 Period = i.Period,
                 PeriodDescr = i.PeriodDescr,
                 Label = i.Label,
                 CountType = i.CountType,
                 Visible = i.Visible,
                 Series = new ObservableCollection<CountMeDataPointTime>(ser),
                 EmployeeEntries = i.EmployeeEntries
               };

      return rr;
    }
    /// <summary>
    /// Configures DateGraphVM's interval, axis range and results. HasData is set only if at least
    /// one series has points.
    /// </summary>
    private void PostResults(IEnumerable<CustCountSeries> res,DateTime fromdate,DateTime todate,DateTimeIntervalType inttype)
    {
      if(inttype == DateTimeIntervalType.Hours)
        res.ToList().ForEach(x => x.Series.ToList().ForEach(y => y.GraphDate = y.GraphDate.AddMinutes(30)));
      if(res.Any(x => x.Series.Count > 0))
      {
        int max = res.Max(x => x.Series.Count);
        // Keeps the number of axis steps near 31. For example, 24 hourly points give an interval
        // of 1, and 92 daily points give ceil(92/31) = 3.
        var div = Math.Ceiling(max / 31.0);
        DateGraphVM.SetCurrentValue(CuCGraph_DateVM.DtIntervalTypeProperty,inttype);
        DateGraphVM.SetCurrentValue(CuCGraph_DateVM.IntervalProperty,div);
        // The order keeps start no later than end at every step. When the new window starts
        // earlier, the start moves first; otherwise the end moves first.
        if(DateGraphVM.StartDate > fromdate)
        {
          // Hourly windows run from midnight of the first day to midnight after the last. Daily
          // windows get 12 hours of margin on each side, so the edge points are not drawn on the
          // border.
          DateGraphVM.SetCurrentValue(CuCGraph_DateVM.StartDateProperty,inttype == DateTimeIntervalType.Hours ? fromdate : fromdate.AddHours(-12));
          DateGraphVM.SetCurrentValue(CuCGraph_DateVM.EndDateProperty,inttype == DateTimeIntervalType.Hours ? todate.AddDays(1) : todate.AddHours(12));
        }
        else
        {
          DateGraphVM.SetCurrentValue(CuCGraph_DateVM.EndDateProperty,inttype == DateTimeIntervalType.Hours ? todate.AddDays(1) : todate.AddHours(12));
          DateGraphVM.SetCurrentValue(CuCGraph_DateVM.StartDateProperty,inttype == DateTimeIntervalType.Hours ? fromdate : fromdate.AddHours(-12));
        }
        DateGraphVM.SetCurrentValue(CuCGraph_BaseVM.ResultsProperty,res);
        DateGraphVM.SetCurrentValue(CuCGraph_BaseVM.HasDataProperty,true);
        if(RepTypeFromType() == CustCountRepType.Week)
          SetCurrentValue(XAxisLabelFormatProperty,1);
        else if(IsCompare)
          SetCurrentValue(XAxisLabelFormatProperty,_custXAxisLabel);
        else
          SetCurrentValue(XAxisLabelFormatProperty,0);
        SetCurrentValue(HasDataProperty,true);
      }
      else
        SetCurrentValue(HasDataProperty,false);
    }
    #endregion

    #region Date Manager
    /// <summary>
    /// Custom gets a fresh span from the current dates with no manager attached. Every other type
    /// returns _ts.
    /// </summary>
    private GraphTimeSpan GetApplicableTimeSpan(CustCountRepType rt)
    {
      if(rt == CustCountRepType.Custom)
        return new GraphTimeSpan(StartDate,EndDate,string.Format("{0} - {1}",StartDate.ToShortDateString(),EndDate.ToShortDateString()),CustCountRepType.Custom,null);
      return _ts;
    }
    /// <summary>
    /// Compare maps to Custom like Custom itself. Any other value of _type throws, which stops
    /// Export or MakePlainGraph for that view.
    /// </summary>
    private CustCountRepType RepTypeFromType()
    {
      switch(_type)
      {
        case CCountChVMType.Today:
          return CustCountRepType.Day;
        case CCountChVMType.ThisWeek:
          return CustCountRepType.Week;
        case CCountChVMType.ThisMonth:
          return CustCountRepType.Month;
        case CCountChVMType.ThisQuarter:
          return CustCountRepType.Quarter;
        case CCountChVMType.ThisYear:
          return CustCountRepType.Year;
        case CCountChVMType.Custom:
        case CCountChVMType.Compare:
          return CustCountRepType.Custom;
        default:
          throw new NotSupportedException(string.Format("CCountChVMType value '{0}' is not supported",_type));
      }
    }

    /// <summary>
    /// Removing the last period releases the lock, so EndDate can be edited again and the next
    /// period added sets a new length.
    /// </summary>
    void IGTSManager.RemoveATimeSpan(GraphTimeSpan ts)
    {
      SelectedPeriods.Remove(ts);
      if(SelectedPeriods.Count == 0)
      {
        SetCurrentValue(EndDateEnabledProperty,true);
        _spanDaysLock = 0;
      }
    }
    /// <summary>
    /// A period whose start date is already selected is ignored. When the list holds exactly one
    /// period, its inclusive length becomes the lock; for example, the 1st to the 7th gives 6 + 1 =
    /// 7. Later StartDate changes then move EndDate to match.
    /// </summary>
    void IGTSManager.AddATimeSpan(GraphTimeSpan ts)
    {
      if(ts != null && !SelectedPeriods.Any(x => x.FromDate == ts.FromDate))
        SelectedPeriods.Add(ts);

      if(SelectedPeriods.Count > 0)
        SetCurrentValue(EndDateEnabledProperty,false);

      if(SelectedPeriods.Count == 1)
      {
        _spanDaysLock = ts.ToDate.Subtract(ts.FromDate).Days + 1;
      }
    }
    #endregion
  }
}

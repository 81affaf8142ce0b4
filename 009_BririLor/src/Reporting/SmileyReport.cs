/*
 * Fills a spreadsheet template of rating charts from smiley-rating counts and writes the workbook
 * to a stream. The constructor loads the template and replaces the Data sheet with an empty one.
 * Update sums the raw rows into 1–5 star tables, writes each table to its own column block on the
 * Data sheet, and repoints the matching chart's series at those cells. Charts that are not needed
 * are deleted, and the remaining charts are stacked down the Report sheet. Save is called last to
 * write the result.
 */
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace BririLor.Reporting
{
    public class SmileyReport
    {
        /// <summary>
        /// The package opened from the template stream; every sheet, chart and the final save go
        /// through it.
        /// </summary>
        private ExcelPackage _report;
        /// <summary>
        /// Sheet named "Report" in the template, which holds the charts looked up by their drawing
        /// names.
        /// </summary>
        private ExcelWorksheet ws_graphs;
        /// <summary>
        /// Freshly created "Data" sheet that receives the tables the charts point at.
        /// </summary>
        private ExcelWorksheet ws_data;

        /// <summary>
        /// Maps the prefixes a, c and r used in the chart XPath queries to the DrawingML, chart and
        /// relationship namespaces.
        /// </summary>
        private XmlNamespaceManager nsm_charts;

        public const string SmileyMaster = "SmileyMaster";
        public const string SmileyDailyMany = "SmileyDailyAll";
        public const string SmileyDailyOne = "SmileyDailyOne";

        private const string GR_BYSTORE = "ByStore";
        private const string GR_BYHOUR = "ByHour";
        private const string GR_BYWEEKDAY = "ByWeekday";
        private const string GR_BYDOM = "ByDoM";
        private const string GR_LAST10 = "Last10";

        /// <summary>
        /// Each value equals the group index Update passes for that chart, and so picks its column
        /// block on the Data sheet.
        /// </summary>
        private enum Grouping
        {
            BYSTORE = 0,
            BYHOUR = 1,
            BYWEEKDAY = 2,
            BYDOM = 3,
            BYLAST10 = 4
        }
        /// <summary>
        /// Hour is handled by PostData but never chosen by the Update* methods.
        /// </summary>
        private enum LabelFormat
        {
            Plain = 0,
            WithIndex = 1,
            Hour,
            DayMon,
            MonYear
        }
        public enum RepType
        {
            Day,
            Week,
            Month,
            Year,
            Custom,
            CompDays,
            CompWeeks,
            CompMonths
        }


        /// <summary>
        /// Any existing Data sheet is deleted and recreated, so no stale cells remain outside the
        /// ranges that PostData writes.
        /// </summary>
        public SmileyReport(Stream template)
        {
            if (template == null) throw new ArgumentNullException("template");
            if (!template.CanRead) throw new ArgumentException("Source stream not readable", "template");

            _report = new ExcelPackage(template);
            ws_graphs = _report.Workbook.Worksheets["Report"];
            ws_data = _report.Workbook.Worksheets["Data"];

            if (ws_data != null)
                _report.Workbook.Worksheets.Delete(ws_data);
            ws_data = _report.Workbook.Worksheets.Add("Data");

            nsm_charts = new XmlNamespaceManager(new NameTable());
            nsm_charts.AddNamespace("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            nsm_charts.AddNamespace("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            nsm_charts.AddNamespace("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        }
        /// <summary>
        /// Writes the whole package, including charts and the Data sheet, to the caller's stream.
        /// </summary>
        public void Save(Stream output)
        {
            if (output == null) throw new ArgumentNullException("output");
            _report.SaveAs(output);
        }


        /// <summary>
        /// Expects data keyed by period start with either 1 entry or 10 entries; otherwise it
        /// returns false and nothing changes. The entry with the latest key drives the store, hour,
        /// weekday and day-of-month charts. All 10 entries are used only by the last-10 chart.
        /// </summary>
        public bool Update(List<Branch_Ex> branches,
                Dictionary<DateTime, List<SmileyRepRaw>> data, RepType type, DateTime from, DateTime to)
        {

            if (data.Count != 1 && data.Count != 10)
                return false; // make sure enough data is passed through

            // prepare our bool flags on what graphs to display
            bool ret = true;
            // OrderByDescending on the keys picks the most recent period, so with 10 entries the
            // newest one is charted in detail.
            var last = data.OrderByDescending(x => x.Key).First().Value;
            // A per-store chart is only meaningful when more than one branch is reported.
            bool ByStore = branches.Count > 1;
            bool ByHour = true;
            bool ByWeekday = false;
            bool ByDoM = false;
            bool ByLast10 = false;

            // Day and CompDays fall through with only the hour chart (plus store). Week adds
            // weekday, and month or year adds both weekday and day-of-month.
            switch (type)
            {
                case RepType.Week:
                case RepType.CompWeeks:
                    ByWeekday = true;
                    break;
                case RepType.Month:
                case RepType.Year:
                case RepType.CompMonths:
                    ByWeekday = ByDoM = true;
                    break;
                case RepType.Custom:
                    // Adding 1 makes the range inclusive. Endpoints 6 days apart give 7, which
                    // enables the weekday chart; 27 days apart gives 28, which also enables
                    // day-of-month.
                    double numdays = to.Subtract(from).TotalDays + 1;
                    if (numdays >= 7) ByWeekday = true;
                    if (numdays >= 28) ByWeekday = ByDoM = true;
                    break;
            }
            if (type != RepType.Year && type != RepType.Custom && data.Count == 10)
                ByLast10 = true;

            // numtrue counts the enabled charts.
            bool[] look = { ByStore, ByHour, ByWeekday, ByDoM, ByLast10 };
            int numtrue = look.Count(x => x);
            // groupIndex grows by one after every chart, whether drawn or removed. Each chart
            // therefore keeps a fixed block: store at column 1, hour at 9, weekday at 17,
            // day-of-month at 25, last-10 at 33.
            int groupIndex = 0;

            if (ByStore) ret = UpdateByStore(DataByStore(branches, last), groupIndex);
            // if the function is not to be used, delete the chart
            else ret = RemoveGraph(GR_BYSTORE);
            // Only a failure of the store step stops the update early.
            if (!ret) return false;

            groupIndex++;
            if (ByHour) ret = UpdateByHour(DataByHour(last), groupIndex);
            else ret = RemoveGraph(GR_BYHOUR);

            groupIndex++;
            if (ByWeekday) ret = UpdateByWeekday(DataByWeekday(last), groupIndex);
            else ret = RemoveGraph(GR_BYWEEKDAY);

            groupIndex++;
            if (ByDoM) ret = UpdateByDoM(DatabyDoM(last), groupIndex);
            else ret = RemoveGraph(GR_BYDOM);

            groupIndex++;
            if (ByLast10) UpdateByLast10(DatabyLast10(data), groupIndex, type);
            else ret = RemoveGraph(GR_LAST10);

            groupIndex++;

            // Must run after removals so that the remaining charts close up without gaps.
            ArrangeGraphs();

            return true;
        }



        #region Report Data
        /// <summary>
        /// Gives the plural period name used in the last-10 chart title, for example Week gives
        /// "Weeks". Year and Custom reach the default, but Update never draws last-10 for them.
        /// </summary>
        private string RepType2(RepType type)
        {
            switch (type)
            {
                case RepType.Day:
                case RepType.CompDays:
                    return "Days";
                case RepType.Week:
                case RepType.CompWeeks:
                    return "Weeks";
                case RepType.Month:
                case RepType.CompMonths:
                    return "Months";
                default:
                    return "???";
            }
        }
        /// <summary>
        /// Group-joins each branch with its raw rows by branch ID, then joins those rows against
        /// the stars 1..5. This gives every branch a full five-key dictionary with zero for missing
        /// ratings. Branches with no rows still appear with all zeros, in branch order.
        /// </summary>
        private List<SmileyRepResult> DataByStore(List<Branch_Ex> branches, List<SmileyRepRaw> data)
        {

            IEnumerable<int> stars = Enumerable.Range(1, 5);
            var ret =
                    from b in branches
                    join d in data on b._ID equals (Guid?)d.BranchID into dgr
                    let scount = from s in stars
                                 join g in dgr on s equals g.Rating into rgr
                                 select new { r = s, c = rgr.Sum(x => x.Count) }
                    select new SmileyRepResult()
                    {
                        Label = b._Name,
                        Results = scount.ToDictionary(x => x.r, x => x.c)
                    };


            return ret.ToList();




        }
        /// <summary>
        /// Produces exactly 24 rows, for hours 0..23, with an integer label; hours with no ratings
        /// get zero counts for each star.
        /// </summary>
        private List<SmileyRepResult> DataByHour(List<SmileyRepRaw> data)
        {
            IEnumerable<int> hrs = Enumerable.Range(0, 24);
            IEnumerable<int> stars = Enumerable.Range(1, 5);
            var ret =
                    from h in hrs
                    join d in data on h equals d.Timestamp.Hour into hgr
                    let scount = from s in stars
                                 join g in hgr on s equals g.Rating into rgr
                                 select new { r = s, c = rgr.Sum(x => x.Count) }
                    select new SmileyRepResult()
                    {
                        Label = h,
                        Results = scount.ToDictionary(x => x.r, x => x.c)
                    };
            return ret.ToList();

        }
        /// <summary>
        /// Produces 7 rows in DayOfWeek order, starting with Sunday (0). Each label is the current
        /// culture's abbreviated day name.
        /// </summary>
        private List<SmileyRepResult> DataByWeekday(List<SmileyRepRaw> data)
        {
            IEnumerable<int> days = Enumerable.Range(0, 7);
            IEnumerable<int> stars = Enumerable.Range(1, 5);
            var ret =
                    from h in days
                    join d in data on h equals (int)d.Timestamp.DayOfWeek into hgr
                    let scount = from s in stars
                                 join g in hgr on s equals g.Rating into rgr
                                 select new { r = s, c = rgr.Sum(x => x.Count) }
                    select new SmileyRepResult()
                    {
                        Label = DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName((DayOfWeek)h),
                        Results = scount.ToDictionary(x => x.r, x => x.c)
                    };
            return ret.ToList();
        }
        /// <summary>
        /// Always produces 31 rows for days 1..31, whatever the month length; days that never occur
        /// stay at zero.
        /// </summary>
        private List<SmileyRepResult> DatabyDoM(List<SmileyRepRaw> data)
        {
            IEnumerable<int> all = Enumerable.Range(1, 31);
            IEnumerable<int> stars = Enumerable.Range(1, 5);
            var ret =
                    from h in all
                    join d in data on h equals d.Timestamp.Day into hgr
                    let scount = from s in stars
                                 join g in hgr on s equals g.Rating into rgr
                                 select new { r = s, c = rgr.Sum(x => x.Count) }
                    select new SmileyRepResult()
                    {
                        Label = h,
                        Results = scount.ToDictionary(x => x.r, x => x.c)
                    };
            return ret.ToList();
        }
        /// <summary>
        /// Sorts the periods by key, oldest first, and sums each period's counts per star. The
        /// DateTime key becomes the label, which PostData formats as a date.
        /// </summary>
        private List<SmileyRepResult> DatabyLast10(Dictionary<DateTime, List<SmileyRepRaw>> data)
        {
            IEnumerable<int> stars = Enumerable.Range(1, 5);
            var ret = from dt in data
                      orderby dt.Key
                      select new
                      {
                          dt,
                          scount = from s in stars
                                   join x in dt.Value on s equals x.Rating into rgr
                                   select new { star = s, count = rgr.Sum(z => z.Count) }
                      } into gr
                      select new SmileyRepResult()
                      {
                          Label = gr.dt.Key,
                          Results = gr.scount.ToDictionary(x => x.star, x => x.count)
                      };
            return ret.ToList();
        }

        #endregion
        [Obsolete]
        public bool UpdateByStore(List<SmileyRepResult> Data)
        {
            return UpdateByStore(Data, (int)Grouping.BYSTORE);
        }
        /// <summary>
        /// Returns false when the template has no ByStore chart. Only five series are repointed,
        /// because the branch index is shown in the label instead of in its own column.
        /// </summary>
        private bool UpdateByStore(List<SmileyRepResult> Data, int group)
        {
            ExcelChart chart = GetChart(ws_graphs, GR_BYSTORE);
            if (chart == null) return false;

            PostData(Data, group, LabelFormat.WithIndex, "Branch");


            SetSerSources(chart, group, 5, Data.Count);



            return true;
        }
        [Obsolete]
        public bool UpdateByHour(List<SmileyRepResult> Data)
        {
            return UpdateByHour(Data, (int)Grouping.BYHOUR);
        }
        /// <summary>
        /// The sixth series (index 5) is pointed at the Index column of the block, which is one
        /// past the 5* column.
        /// </summary>
        private bool UpdateByHour(List<SmileyRepResult> Data, int group)
        {
            ExcelChart chart = GetChart(ws_graphs, GR_BYHOUR);
            if (chart == null) return false;

            PostData(Data, group, LabelFormat.Plain, "Hour");


            SetSerSources(chart, group, 6, Data.Count);


            return true;
        }
        private bool UpdateByWeekday(List<SmileyRepResult> Data, int group)
        {
            ExcelChart chart = GetChart(ws_graphs, GR_BYWEEKDAY);
            if (chart == null) return false;

            PostData(Data, group, LabelFormat.Plain, "Day");




            SetSerSources(chart, group, 6, Data.Count);

            return true;
        }
        private bool UpdateByDoM(List<SmileyRepResult> Data, int group)
        {

            ExcelChart chart = GetChart(ws_graphs, GR_BYDOM);
            if (chart == null) return false;

            PostData(Data, group, LabelFormat.Plain, "Date");


            SetSerSources(chart, group, 6, Data.Count);

            return true;
        }
        /// <summary>
        /// The title and the label format depend on the period type, for example Month gives "Last
        /// 10 Months" with month-year labels.
        /// </summary>
        private bool UpdateByLast10(List<SmileyRepResult> Data, int group, RepType type)
        {

            ExcelChart chart = GetChart(ws_graphs, GR_LAST10);
            if (chart == null) return false;

            chart.Title.Text = string.Format("Last 10 {0}", RepType2(type));
            LabelFormat lf = LabelFormat.Plain;
            switch (type)
            {
                case RepType.Day:
                case RepType.Week:
                case RepType.CompDays:
                case RepType.CompWeeks:
                    lf = LabelFormat.DayMon;
                    break;
                case RepType.Month:
                case RepType.CompMonths:
                    lf = LabelFormat.MonYear;
                    break;
            }


            PostData(Data, group, lf, "Period");


            SetSerSources(chart, group, 6, Data.Count);



            return true;
        }
        /// <summary>
        /// Series i reads column GroupToCol(group)+i+1, so series 0..4 map to 1*..5* and series 5
        /// maps to Index. All series share the label column as their categories.
        /// </summary>
        private void SetSerSources(ExcelChart chart, int group, int series, int count)
        {
            ExcelRange labels = LabelRange(group, count);
            for (int i = 0; i < series; i++)
                SetSerieSource(chart, i, labels, DataRange(group, i, count));
        }
        /// <summary>
        /// Returns whether a chart with that name existed and was removed.
        /// </summary>
        private bool RemoveGraph(string graphname)
        {
            ExcelChart chart = GetChart(ws_graphs, graphname);
            if (chart != null)
                ws_graphs.Drawings.Remove(chart);
            return chart != null;
        }
        /// <summary>
        /// Stacks the remaining charts top to bottom in fixed order. Each chart starts at the row
        /// and row offset where the previous one ends. To.RowOff is in EMU, and dividing by 9525
        /// (EMU per pixel at 96 dpi) gives the pixel offset that SetPosition takes. Columns stay at
        /// 0.
        /// </summary>
        private void ArrangeGraphs()
        {
            string[] graphs = { GR_BYSTORE, GR_BYHOUR, GR_BYWEEKDAY, GR_BYDOM, GR_LAST10 };
            int currow = 0;
            int curoff = 0;
            foreach (string g in graphs)
            {
                ExcelChart chart = GetChart(ws_graphs, g);
                if (chart != null)
                {
                    chart.SetPosition(currow, curoff, 0, 0);
                    currow = chart.To.Row;
                    curoff = chart.To.RowOff / 9525;
                }
            }
        }
        /// <summary>
        /// get the template bytes from the Resources assembly
        /// </summary>
        public static byte[] GetTemplate(string name)
        {
            // Returns null for an empty name, a missing resource, a resource that is not a byte
            // array, or any exception during lookup.
            try
            {
                if (string.IsNullOrEmpty(name)) return null;
                object o = Properties.Resources.ResourceManager.GetObject(name);
                if (o != null)
                    return o as byte[];
            }
            catch { return null; }

            return null;
        }


        public void SetGraphSheetHeaders(string left, string center, string right)
        {
            SetSheetHeaders(ws_graphs, left, center, right);
        }
        public void SetGraphSheetFooters(string left, string center, string right)
        {
            SetSheetFooters(ws_graphs, left, center, right);
        }
        /// <summary>
        /// Only the first-page header parts are set.
        /// </summary>
        public void SetSheetHeaders(ExcelWorksheet ws, string left, string center, string right)
        {

            ws.HeaderFooter.FirstHeader.LeftAlignedText = left;
            ws.HeaderFooter.FirstHeader.CenteredText = center;
            ws.HeaderFooter.FirstHeader.RightAlignedText = right;


        }
        /// <summary>
        /// Only the first-page footer parts are set.
        /// </summary>
        public void SetSheetFooters(ExcelWorksheet ws, string left, string center, string right)
        {
            ws.HeaderFooter.FirstFooter.LeftAlignedText = left;
            ws.HeaderFooter.FirstFooter.CenteredText = center;
            ws.HeaderFooter.FirstFooter.RightAlignedText = right;
        }


        /// <summary>
        /// Finds the series whose c:order value equals the series number, not its position in the
        /// XML. The template chart must contain such a series for every index that SetSerSources
        /// requests. Its categories are repointed at the label column and its values at the data
        /// column.
        /// </summary>
        private void SetSerieSource(ExcelChart chart, int series, ExcelRange labels, ExcelRange data)
        {
            XmlDocument xml = chart.ChartXml;
            var xpath = string.Format("//c:ser[c:order/@val = \"{0}\"]", series);
            XmlNode node = xml.SelectSingleNode(xpath, nsm_charts);

            XmlNode node_cat = node.SelectSingleNode("c:cat", nsm_charts); // labels 
            XmlNode node_val = node.SelectSingleNode("c:val", nsm_charts); // data 
            if (node_val != null) SetRef(node_val, data.FullAddressAbsolute);
            if (node_cat != null) SetRef(node_cat, labels.FullAddressAbsolute);

        }

        /// <summary>
        /// Replaces the target of a chart series
        /// </summary>
        /// <param name="node">Either cat or val node of a series in a chart part</param>
        /// <param name="r">Ref to a set of values</param>
        private void SetRef(XmlNode node, string r)
        {
            // A series reference is either numeric or string; when neither element is present, the
            // node cannot be repointed and an exception is thrown.
            XmlNode nr = node.SelectSingleNode("c:numRef | c:strRef", nsm_charts);
            if (nr == null)
                throw new ArgumentException("Node does not contain a valid ref element", "node");

            (nr.SelectSingleNode("c:f", nsm_charts) as XmlElement).InnerText = r;
            // The cached values are removed so that the chart holds no data from the template and
            // takes its values from the newly referenced cells.
            XmlNode n = nr.SelectSingleNode("c:numCache | c:strCache", nsm_charts);
            if (n != null) nr.RemoveChild(n);

        }
        /// <summary>
        /// Writes one table with its top-left cell at row 1 of the group's block. The header row
        /// holds the label name, 1* to 5* and Index, and each data item gets one row after it.
        /// Results must contain keys 1..5, which the Data* methods guarantee.
        /// </summary>
        private void PostData(List<SmileyRepResult> data, int group, LabelFormat ftype, string labelName)
        {
            int col = GroupToCol(group);
            ExcelRange cell = ws_data.Cells[1, col]; // current position for headers

            // set headers
            string[] headers = { labelName, "1*", "2*", "3*", "4*", "5*", "Index" };
            for (int i = 0; i < headers.Length; i++)
                cell.Offset(0, i).Value = headers[i];

            // populate worksheet data     
            for (int row = 0; row < data.Count(); row++)
            {
                // WithIndex appends the item's Index in brackets to the label, for example "Name
                // (3)".
                object label = (ftype == LabelFormat.WithIndex) ?
                        string.Format("{0} ({1})", data[row].Label, data[row].Index) :
                        data[row].Label;
                cell.Offset(row + 1, 0).Value = label;
                for (int star = 1; star <= 5; star++)
                    cell.Offset(row + 1, star).Value = data[row].Results[star];
                // The Index cell is written only for positive values and is otherwise left empty.
                if (data[row].Index > 0)
                    cell.Offset(row + 1, 6).Value = data[row].Index;
            }
            // Bolds the seven header cells and then the label column of the data rows.
            cell.Offset(0, 0, 1, 7).Style.Font.Bold = true;
            cell.Offset(1, 0, data.Count(), 1).Style.Font.Bold = true;

            switch (ftype)
            {
                case LabelFormat.Hour:
                    for (int i = 0; i < data.Count(); i++)
                        cell.Offset(i + 1, 0).Style.Numberformat.Format = "h:mm";
                    break;
                case LabelFormat.DayMon:
                    for (int i = 0; i < data.Count(); i++)
                        cell.Offset(i + 1, 0).Style.Numberformat.Format = @"d\-mmm";
                    break;
                case LabelFormat.MonYear:
                    for (int i = 0; i < data.Count(); i++)
                        cell.Offset(i + 1, 0).Style.Numberformat.Format = "mmm yy";
                    break;
            }

        }


        /// <summary>
        /// Each block is 7 columns wide with one blank spacer column, so group 2 starts at column
        /// 2*8+1 = 17.
        /// </summary>
        private int GroupToCol(int group)
        {
            return group * 8 + 1;
        }
        /// <summary>
        /// Rows 2..rows+1 of one value column. For example, group 1, series 0 and 24 rows give
        /// column 10, rows 2 to 25.
        /// </summary>
        private ExcelRange DataRange(int group, int series, int rows)
        {
            int col = GroupToCol(group) + series + 1;
            return ws_data.Cells[2, col, rows + 1, col];
        }

        /// <summary>
        /// The label column of the block, over the same rows that DataRange covers.
        /// </summary>
        private ExcelRange LabelRange(int group, int rows)
        {
            int col = GroupToCol(group);
            return ws_data.Cells[2, col, rows + 1, col];
        }

        /// <summary>
        /// Clears a rows-by-cols rectangle that starts at the given cell; for example, row 1, col 9
        /// with 25 rows and 7 cols clears I1:O25.
        /// </summary>
        private void CleanUp(ExcelWorksheet ws, int row, int col, int rows, int cols)
        {
            ws.Cells[row, col, row + rows - 1, col + cols - 1].Clear();
        }

        /// <summary>
        /// Matches the drawing name exactly and case-sensitively. It returns null when no drawing
        /// has that name or when the match is not a chart.
        /// </summary>
        private ExcelChart GetChart(ExcelWorksheet ws, string name)
        {
            ExcelDrawing ch = ws.Drawings.FirstOrDefault(x => x.Name.Equals(name));
            return ch as ExcelChart;
        }

    }
}

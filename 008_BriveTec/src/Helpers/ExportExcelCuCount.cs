/*
 * Writes customer-count data to an Excel workbook with EPPlus and, when asked, finishes it in a
 * running Excel through COM. ExportPlain lays out an hourly grid sheet and a flat sheet with one
 * row per count, whose range feeds an EPPlus pivot table. After the package is saved and closed,
 * FixPivot reopens the file in Excel to regroup the Timestamp field and collapse months, or
 * OpenExcelFile just shows it. ExportCompare writes a graph-data sheet, side-by-side raw blocks
 * per comparison and a flat sheet, with no pivot. The pivot and its sheet are found again by the
 * shared PIVOT_NAME and PIVOT_WS_NAME constants, and each COM call made through COMExec is retried
 * while Excel reports it is busy.
 */
using BriveTec.ViewModels;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table.PivotTable;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace BriveTec.Helpers
{
    /// <summary>
    /// Has no instance fields, only static sheet names and constants shared by the EPPlus writers
    /// and the COM steps.
    /// </summary>
    class ExportExcelCuCount
    {
        /// <summary>
        /// PIVOT_WS_NAME is also used by FixPivot to find the pivot sheet in the saved file, so a
        /// rename here changes both sides at once.
        /// </summary>
        static string PIVOT_WS_NAME = "Customer Count Pivot";
        static string DATA_WS_NAME = "Customer Count Data";
        static string PIVDATA_WS_NAME = "Customer Count Pivot Data";

        /// <summary>
        /// HRESULT that COM returns when Excel is busy and rejects a call; unchecked is needed
        /// because 0x8001010A is above int.MaxValue and only fits as a negative int. COMExec
        /// compares exceptions against it to decide whether to retry.
        /// </summary>
        static int RPC_E_SERVERCALL_RETRYLATER = unchecked((int)0x8001010A);

        /// <summary>
        /// Given to the pivot table in PutPivot and used again by FixPivot to look the table up
        /// through Excel.
        /// </summary>
        const string PIVOT_NAME = "Pivot1";

        /// <summary>
        /// Builds a comparison workbook: dt goes to the graph-data sheet through PutCompData, each
        /// comparison in data becomes its own block of hourly columns on the raw-data sheet, and
        /// all counts are flattened onto the pivot-data sheet. Nothing is opened in Excel and no
        /// pivot is created.
        /// </summary>
        internal void ExportCompare(List<CuCMainCompData> dt, List<CuCExportDataComp> data, string filepath)
        {
            // An existing file is deleted first so the package starts from an empty workbook
            // instead of editing the old one.
            FileInfo newFile = new FileInfo(filepath);
            if (newFile.Exists)
            {
                newFile.Delete();
                newFile = new FileInfo(filepath);
            }

            using (ExcelPackage package = new ExcelPackage(newFile))
            {
                foreach (var worksheet in package.Workbook.Worksheets)
                    package.Workbook.Worksheets.Delete(worksheet);

                // Added first, so the graph data is the first tab.
                var ws1 = package.Workbook.Worksheets.Add("Customer Count Compare Graph Data");
                PutCompData(ws1, 1, 1, dt);
                var ws = package.Workbook.Worksheets.Add("Customer Count Compare Raw Data");
                ws.Cells.Style.Font.Name = "Arial Narrow";
                ws.Cells.Style.Font.Size = 10;

                int colstart = 1;

                foreach (var d in data)
                {
                    DateTime to = d.ToDate;
                    DateTime from = d.FromDate;

                    var dcell = ws.Cells[1, colstart];
                    string descr = string.Format("{0} ({1} - {2})", d.Description.Replace("'", ""), from.ToShortDateString(), to.ToShortDateString());
                    // Each block is titled in row 1, above its own columns, with the comparison
                    // description stripped of apostrophes.
                    dcell.Value = d.Description.Replace("'", "");
                    dcell.Style.Font.Size += 2;
                    dcell.Style.Font.Bold = true;
                    // Hourly slots from from to to inclusive: a span of exactly 23 hours gives
                    // floor(23) + 1 = 24 timestamps. If to is more than an hour before from, the
                    // count is negative and Enumerable.Range throws.
                    int ndist = (int)Math.Floor(to.Subtract(from).TotalHours) + 1;
                    var span = Enumerable.Range(0, ndist).Select(x => from.AddHours(x));
                    // PutData returns the series count plus one, so adding two more leaves two
                    // empty columns between blocks: with three series a block at column 1 covers
                    // columns 1 to 4 and the next starts at column 7.
                    int rowspan = PutData(ws, 2, colstart, d.Data, span);
                    colstart += rowspan + 2;
                }

                ws = package.Workbook.Worksheets.Add(PIVDATA_WS_NAME);
                PutFlatData(ws, 1, 1, data);
                
                package.Save();
            }
        }

        /// <summary>
        /// Writes the hourly grid and the flat data sheet, optionally adds a pivot that is moved to
        /// the first tab, then saves and closes the package before any Excel step, because FixPivot
        /// and OpenExcelFile open the saved file from disk.
        /// </summary>
        internal void ExportPlain(List<CuCExportData> data, DateTime from, DateTime to, string filepath, CuCExportParams p)
        {
            // Built once and passed to PutData so the grid has one row per hour of the requested
            // range, whether or not any series has a count at that hour.
            int ndist = (int)Math.Floor(to.Subtract(from).TotalHours) + 1;
            var span = Enumerable.Range(0, ndist).Select(x => from.AddHours(x));

            FileInfo newFile = new FileInfo(filepath);
            if (newFile.Exists)
            {
                newFile.Delete();
                newFile = new FileInfo(filepath);
            }
            
            using (ExcelPackage package = new ExcelPackage(newFile))
            {
                foreach (var worksheet in package.Workbook.Worksheets)
                    package.Workbook.Worksheets.Delete(worksheet);
                
                var ws = package.Workbook.Worksheets.Add(DATA_WS_NAME);
                PutData(ws, 1, 1, data, span);
                
                ws = package.Workbook.Worksheets.Add(PIVDATA_WS_NAME);
                // The returned range, the header plus every flat row across eight columns, is the
                // source for the pivot.
                var pivsrc = PutFlatData(ws, 1, 1, data);

                if (p.Pivot)
                {
                    ws = package.Workbook.Worksheets.Add(PIVOT_WS_NAME);
                    PutPivot(ws, 1, 1, pivsrc, p);

                    package.Workbook.Worksheets.MoveToStart(PIVOT_WS_NAME);
                }

                package.Save();
                package.Dispose();
            }

            // With a pivot, FixPivot does the Excel regrouping and also decides whether Excel
            // stays open; without one, Excel is started only if the user asked to open the file.
            if(p.Pivot)
                FixPivot(filepath, p);
            else if(p.OpenInExcel)
                OpenExcelFile(filepath);
        }

        /// <summary>
        /// Lays out a grid in which row1 holds each series' selection and row1+1 its direction,
        /// starting one column right of col1. From row1+2 down, col1 holds the timestamps of span
        /// and each series' column its count for that hour. Returns the series count plus one,
        /// which ExportCompare uses to space blocks.
        /// </summary>
        private int PutData(ExcelWorksheet worksheet, int row1, int col1, List<CuCExportData> data, IEnumerable<DateTime> span)
        {
            int i = 1, r = 1;
            foreach(var c in data)
            {
                // Apostrophes are removed from selection names, as in the other header cells.
                worksheet.Cells[row1, col1 + i].Value = c.selection.Replace("'", "");
                worksheet.Cells[row1 + r, col1 + i].Value = DirToStr(c.direction);
                i++;
            }
            
            r = 2;
            foreach(var ts in span)
            {
                worksheet.Cells[row1 + r, col1].Value = ts;
                r++;
            }

            i = 1;
            foreach(var d in data)
            {
                r = 2;
                // The group join keeps every timestamp of span in order, even those with no match
                // in d.counts, so each value lands on its timestamp's row. Matching is by exact
                // DateTime equality, so a count whose key is not one of the span's hourly steps
                // does not appear in the grid.
                var datacounts =  from ts in span
                                    join cg in d.counts on ts equals cg.Key into dg
                                    select dg != null ? dg.Sum(x => x.Value) : (int?)null;

                foreach(var x in datacounts)
                {
                    if (x != null)
                        worksheet.Cells[row1 + r, col1 + i].Value = x;

                    // r advances even when nothing is written, keeping later values aligned with
                    // their timestamp rows.
                    r++;
                }

                i++;
            }
            
            FormatAsColHeaders(worksheet, row1, col1 + 1, row1 + 1, col1 + i);
            FormatAsColHeaders(worksheet, row1 + 2, col1, row1 + span.Count() + 1, col1);
            // The timestamp column shows date and hour; its height comes from span.Count(), which
            // enumerates the deferred span again.
            worksheet.Cells[row1 + 2, col1, row1 + span.Count() + 1, col1].Style.Numberformat.Format = "yyyy/MM/dd HH:mm";
            
            // Widths are fitted over the sheet's whole used range, so in ExportCompare each later
            // block also refits the columns of earlier blocks.
            worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();

            return i;
        }

        /// <summary>
        /// Builds the graph-data sheet with one column per comparison series: rows row1 to row1+3
        /// hold its time-span description, start date, selection and direction, and from row1+4
        /// each row is one time slot. Slots are hours for Day-type series and days otherwise, and
        /// the labels come from the longest series, so shorter series fill only their first rows.
        /// </summary>
        private void PutCompData(ExcelWorksheet worksheet, int row1, int col1, List<CuCMainCompData> data)
        {
            int i = 1, r = 1;
            foreach (var c in data)
            {
                worksheet.Cells[row1, col1 + i].Value = c.TimeSpanDesc.Replace("'", "");
                worksheet.Cells[row1 + 1, col1 + i].Value = c.FromDate;
                worksheet.Cells[row1 + 2, col1 + i].Value = c.SelectionDescr;
                worksheet.Cells[row1 + 3, col1 + i].Value = DirToStr(c.Direction);
                i++;
            }

            // Per series, lapse runs from FromDate to the end of ToDate's day and is cut into
            // hourly slots for Day type or daily slots otherwise. A Day series with ToDate equal
            // to FromDate gives 24 hourly slots; a series whose ToDate is six days after FromDate
            // gives 7 daily slots. The query is deferred, so Max, First, the loop and Count below
            // each evaluate it again.
            var dist = data
                .Select(d => new { d, lapse = d.ToDate.AddDays(1).Subtract(d.FromDate) })
                .Select(a => new { a, hours = a.d.TimeSpanType == CustCountRepType.Day })
                .Select(a => new { a, dist = a.hours ? (int)Math.Floor(a.a.lapse.TotalHours) : (int)Math.Floor(a.a.lapse.TotalDays) })
                .Select(a => new { a, span = Enumerable.Range(0, a.dist).Select(t => a.a.hours ? a.a.a.d.FromDate.AddHours(t) : a.a.a.d.FromDate.AddDays(t)) })
                .Select(a => new { timespan = a.span, type = a.a.a.a.d.TimeSpanType, data = a.a.a.a.d.data });

            // Max and First throw InvalidOperationException when data is empty. When several
            // series tie for the most slots, the first of them supplies the row labels.
            int maxTimespans = dist.Max(x => x.timespan.Count());
            r = 4;

            var longestTimespan = dist.First(x => x.timespan.Count() == maxTimespans);
            bool isYears = longestTimespan.type == CustCountRepType.Year;
            // For Year reports the label takes two columns, month then day, so a column is
            // inserted after col1. Because the header rows were already written, the insert shifts
            // them right by one, keeping them above the data columns that start at col1+2.
            if (isYears)
                worksheet.InsertColumn(col1 + 1, 1);
            foreach (var ts in longestTimespan.timespan)
            {
                var cr = worksheet.Cells[row1 + r, col1];
                // Labels depend only on the longest series' type: weekday names for Week, day of
                // month for Month and Quarter, month and day for Year, and hour of day for Day,
                // Custom and any other type.
                switch (longestTimespan.type)
                {
                    case CustCountRepType.Week:
                        cr.Value = DateUtils.GetNameOfDay(ts.DayOfWeek);
                        break;
                    case CustCountRepType.Month:
                    case CustCountRepType.Quarter:
                        cr.Value = ts.Day;
                        break;
                    case CustCountRepType.Year:
                        cr.Value = ts.Month;
                        worksheet.Cells[row1 + r, col1 + 1].Value = ts.Day;
                        break;
                    case CustCountRepType.Day:
                    case CustCountRepType.Custom:
                    default:
                        cr.Value = ts.Hour;
                        break;
                }
                r++;
            }

            // Data columns start after the Year day column at col1+2, otherwise at col1+1,
            // matching the header columns.
            i = isYears ? 2 : 1;
            foreach (var d in dist)
            {
                // Matching counts for a slot are summed; a slot with no match gives null and its
                // cell is left empty.
                var datacounts = from ts in d.timespan
                                    join dc in d.data on ts equals dc.Key into dg
                                    select new { x = ts, cnt = dg.Count() != 0 ? dg.Sum(x => x.Value) : (int?)null };

                r = 4;
                foreach (var x in datacounts)
                {
                    if (x.cnt != null)
                        worksheet.Cells[row1 + r, col1 + i].Value = x.cnt;

                    r++;
                }

                i++;
            }


            i = isYears ? 2 : 1;
            // Bolds and centres the four header rows across the series columns, formats the
            // start-date row as a date, and bolds the slot-label column or columns for
            // maxTimespans rows starting at row1+4.
            FormatAsColHeaders(worksheet, 0, row1, i, col1, 4, dist.Count());
            worksheet.Cells[row1 + 1, col1 + i, row1 + 1, col1 + i + dist.Count() - 1].Style.Numberformat.Format = "yyyy/MM/dd";
            FormatAsRowHeaders(worksheet, 4, row1, 0, col1, maxTimespans, i);

            worksheet.Cells[worksheet.Dimension.Address].AutoFitColumns();
        }

        /// <summary>
        /// Flattens every series of every comparison into one row per timestamped count under an
        /// eight-column header, sorted by timestamp, then direction, then selection. Full Date
        /// carries date and hour, while Year, Month, Day and Hour split the same timestamp so a
        /// pivot can group by any of them.
        /// </summary>
        private void PutFlatData(ExcelWorksheet worksheet, int row1, int col1, List<CuCExportDataComp> data)
        {
            var sortedres = data
                                .SelectMany(cd => cd.Data, (cd, x) => new { cd, x })
                                .SelectMany(a => a.x.counts,
                                (a, c) => new { a, c })
                                .OrderBy(a => a.c.Key)
                                .ThenBy(a => a.a.x.direction)
                                .ThenBy(a => a.a.x.selection)
                                .Select(a => new { SelDescr = a.a.x.selection, Direction = a.a.x.direction, Timestamp = a.c.Key, Year = a.c.Key.Year, Month = a.c.Key.Month, Day = a.c.Key.Day, Hour = a.c.Key.Hour, Count = a.c.Value });

            worksheet.Cells[row1, col1].Value = "Selection";
            worksheet.Cells[row1, col1 + 1].Value = "Direction";
            worksheet.Cells[row1, col1 + 2].Value = "Full Date";
            worksheet.Cells[row1, col1 + 3].Value = "Year";
            worksheet.Cells[row1, col1 + 4].Value = "Month";
            worksheet.Cells[row1, col1 + 5].Value = "Day";
            worksheet.Cells[row1, col1 + 6].Value = "Hour";
            worksheet.Cells[row1, col1 + 7].Value = "Count";
            int i = 1;
            foreach (var x in sortedres)
            {
                worksheet.Cells[row1 + i, col1].Value = x.SelDescr;
                worksheet.Cells[row1 + i, col1 + 1].Value = DirToStr(x.Direction);
                worksheet.Cells[row1 + i, col1 + 2].Value = x.Timestamp;
                worksheet.Cells[row1 + i, col1 + 2].Style.Numberformat.Format = "yyyy/MM/dd HH:mm";
                worksheet.Cells[row1 + i, col1 + 3].Value = x.Year;
                worksheet.Cells[row1 + i, col1 + 4].Value = x.Month;
                worksheet.Cells[row1 + i, col1 + 5].Value = x.Day;
                worksheet.Cells[row1 + i, col1 + 6].Value = x.Hour;
                worksheet.Cells[row1 + i, col1 + 7].Value = x.Count;
                i++;
            }
        }
        /// <summary>
        /// Same layout for a single data set, but it returns the filled range from the header row
        /// to the last row across eight columns; with no counts that range is the header row alone.
        /// Timestamp cells use the current culture's short date pattern, so the hour shows only in
        /// the Hour column.
        /// </summary>
        private ExcelRange PutFlatData(ExcelWorksheet worksheet, int row1, int col1, List<CuCExportData> data)
        {
            var sortedres = data
                        .SelectMany(x => x.counts, (x, c) => new { x, c })
                        .OrderBy(a => a.c.Key)
                        .ThenBy(a => a.x.direction)
                        .ThenBy(a => a.x.selection)
                        .Select(a => new { SelDescr = a.x.selection, Direction = a.x.direction, Timestamp = a.c.Key, Year = a.c.Key.Year, Month = a.c.Key.Month, Day = a.c.Key.Day, Hour = a.c.Key.Hour, Count = a.c.Value });

            int i = col1;
            worksheet.Cells[row1, i++].Value = "Selection";
            worksheet.Cells[row1, i++].Value = "Direction";
            worksheet.Cells[row1, i++].Value = "Timestamp";
            worksheet.Cells[row1, i++].Value = "Year";
            worksheet.Cells[row1, i++].Value = "Month";
            worksheet.Cells[row1, i++].Value = "Day";
            worksheet.Cells[row1, i++].Value = "Hour";
            worksheet.Cells[row1, i++].Value = "Count";
            int r = 1;
            foreach (var x in sortedres)
            {
                i = col1;
                worksheet.Cells[row1 + r, i++].Value = x.SelDescr;
                worksheet.Cells[row1 + r, i++].Value = DirToStr(x.Direction);
                worksheet.Cells[row1 + r, i++].Value = x.Timestamp;
                // i has already moved past the Timestamp column, so i - 1 addresses the cell just
                // written.
                worksheet.Cells[row1 + r, i - 1].Style.Numberformat.Format = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
                worksheet.Cells[row1 + r, i++].Value = x.Year;
                worksheet.Cells[row1 + r, i++].Value = x.Month;
                worksheet.Cells[row1 + r, i++].Value = x.Day;
                worksheet.Cells[row1 + r, i++].Value = x.Hour;
                worksheet.Cells[row1 + r, i++].Value = x.Count;
                r++;
            }

            // r is one past the last written row offset, so row1 + r - 1 is the last data row and
            // col1 + 7 the Count column.
            var result = worksheet.Cells[row1, col1, row1 + r - 1, col1 + 7];
            return result;
        }
        
        /// <summary>
        /// Creates the pivot with Count as the data field, Selection as rows and Timestamp as
        /// columns grouped by day and, if p.GroupByMonth, by month. With a direction filter the
        /// table starts two rows lower, leaving room above it for the Direction page field.
        /// </summary>
        private void PutPivot(ExcelWorksheet worksheet, int row1, int col1, ExcelRange source, CuCExportParams p)
        {   
            // FilterDirection 0 means no filter; 1 hides the Out items and any other non-zero
            // value hides In.
            bool use_filters = p.FilterDirection != 0;
            int sr = use_filters ? row1 + 2 : row1;

            var pivotTable = worksheet.PivotTables.Add(worksheet.Cells[sr, col1], source, PIVOT_NAME);
            pivotTable.RowGrandTotals = true;
            
            pivotTable.OutlineData = true;
            pivotTable.DataFields.Add(pivotTable.Fields["Count"]);
            pivotTable.RowFields.Add(pivotTable.Fields["Selection"]);
            var col = pivotTable.ColumnFields.Add(pivotTable.Fields["Timestamp"]);
            col.Compact = true;
            // Days is always set and months are added on request; FixPivot applies the same
            // periods again in Excel.
            eDateGroupBy group = 0;
            group |= eDateGroupBy.Days;
            if(p.GroupByMonth)
                group |= eDateGroupBy.Months;
            if(group > 0)
            col.AddDateGrouping(group);
            if (use_filters)
            {
                var pf = pivotTable.PageFields.Add(pivotTable.Fields["Direction"]);
                string dirs = p.FilterDirection == 1 ? "Out" : "In";
                // The pivot XML is patched directly to mark dirs, the direction not chosen, as a hidden item.
                FilterField(pivotTable, "Direction", new List<string>() { dirs });
            }
        }

        /// <summary>
        /// Hides pivot items by editing the package XML: it finds the cache field named
        /// pageFieldName, rebuilds its shared items from the distinct values of the matching source
        /// column, then rewrites the pivot field at the same index with one item per value, marking
        /// those in filters with h=1, plus a closing default item. Returns false when the XML lacks
        /// the expected nodes, the header isn't found or no field matched, and true otherwise.
        /// </summary>
        private bool FilterField(ExcelPivotTable pivotTable, string pageFieldName, IEnumerable<object> filters)
        {

            var ws = pivotTable.WorkSheet;
            // The item values are read from the source-data sheet, not the pivot sheet.
            var sheet = pivotTable.CacheDefinition.SourceRange.Worksheet;
            var cacheDefDoc = pivotTable.CacheDefinition.CacheDefinitionXml;
            var rootNode = cacheDefDoc.FirstChild;                              // the name of this <Something>Document isn't uniform hence the FirstChild use
            var cacheFields = rootNode["cacheFields"];
            if (cacheFields == null)
                return false;

            int i = 0;
            int selectedIndex = -1;
            List<object> unique = null;

            // i counts cache fields so the same position can be found among pivotFields, which
            // follow the cache field order.
            foreach (XmlElement cacheField in cacheFields)
            {
                var fieldName = cacheField.Attributes["name"];
                if (fieldName != null && fieldName.Value.Equals(pageFieldName, StringComparison.OrdinalIgnoreCase))
                {
                    selectedIndex = i;
                    var addr = new ExcelAddress(pivotTable.CacheDefinition.SourceRange.Address);
                    // find column
                    var cell = sheet.Cells[addr.Start.Row, addr.Start.Column, addr.Start.Row, addr.End.Column]
                                    .FirstOrDefault(c => c.Value.ToString().Equals(pageFieldName, StringComparison.OrdinalIgnoreCase));

                    if (cell == null)
                        return false;

                    // Reads every cell below the header down to the source range's last row as a
                    // two-dimensional array.
                    object[,] values = (object[,])cell.Offset(1, 0, addr.End.Row - addr.Start.Row, 1).Value;
                    // Distinct compares boxed values with Equals, and the order of first
                    // appearance fixes each item's index. A mix of strings and non-strings is
                    // rejected just below, because the items are rebuilt as all s or all n
                    // elements.
                    unique = values.Cast<object>().Distinct().ToList();
                    // cell now has the location of the field being filtered (eg, month)

                    if (unique.FirstOrDefault(v => v is string) != null && unique.FirstOrDefault(v => !(v is string)) != null)
                        throw new NotImplementedException("Filter function does not (yet) support mixed parameter types");

                    var sharedItems = cacheField.GetElementsByTagName("sharedItems")[0] as XmlElement;
                    
                    if (sharedItems == null)
                        continue;

                    // remove everything in sharedItems and update content with data from 'unique'
                    sharedItems.RemoveAllAttributes();

                    // With no strings among the values, the attributes declare a numeric field and
                    // items are written as n; otherwise items are written as s with only a count
                    // attribute. containsInteger is 1 only when every value is an int or long.
                    bool nonstr = unique.FirstOrDefault(v => v is string) == null;

                    if(nonstr)
                    {
                        fieldName = cacheDefDoc.CreateAttribute("containsSemiMixedTypes");
                        fieldName.Value = "0";
                        sharedItems.Attributes.Append(fieldName);

                        fieldName = cacheDefDoc.CreateAttribute("containsString");
                        fieldName.Value = "0";
                        sharedItems.Attributes.Append(fieldName);

                        fieldName = cacheDefDoc.CreateAttribute("containsNumber");
                        fieldName.Value = "1";
                        sharedItems.Attributes.Append(fieldName);

                        fieldName = cacheDefDoc.CreateAttribute("containsInteger");
                        fieldName.Value = unique.Any(v => !(v is int) && !(v is long)) ? "0" : "1";
                        sharedItems.Attributes.Append(fieldName);
                    }

                    fieldName = cacheDefDoc.CreateAttribute("count");
                    fieldName.Value = unique.Count.ToString(CultureInfo.InvariantCulture);
                    sharedItems.Attributes.Append(fieldName);

                    foreach (var u in unique)
                    {
                        // The order items are appended in is the index each pivot item refers to
                        // through its x attribute below.
                        XmlElement itm = nonstr ? cacheDefDoc.CreateElement("n", sharedItems.NamespaceURI) : cacheDefDoc.CreateElement("s", sharedItems.NamespaceURI);
                        fieldName = cacheDefDoc.CreateAttribute("v");
                        fieldName.Value = u.ToString();
                        itm.Attributes.Append(fieldName);
                        sharedItems.AppendChild(itm);
                    }
                    break;
                }
                i++;
            }
            if (selectedIndex == -1 || unique == null)
                return false;

            var doc = pivotTable.PivotTableXml;
            var pivotFields = doc.FirstChild["pivotFields"];
            if (pivotFields == null)
                return false;

            // set the selected item in the pivot
            var selectedFilters = filters.ToList();

            i = 0;
            foreach (XmlElement pivotField in pivotFields)
            {
                if (i == selectedIndex)
                {
                    // Lets the page field keep more than one value visible after the marked ones
                    // are hidden.
                    var att = doc.CreateAttribute("multipleItemSelectionAllowed");
                    att.Value = "1";
                    pivotField.Attributes.Append(att);

                    var items = pivotField.GetElementsByTagName("items")[0] as XmlElement;
                    if (items == null)
                        return false;

                    // RemoveAll drops the old items and also the element's attributes, so count is
                    // added back; appending the element again moves it to the end of the pivot
                    // field.
                    items.RemoveAll();
                    att = doc.CreateAttribute("count");
                    // One item per distinct value plus the trailing default item, so values In and
                    // Out give a count of 3.
                    att.Value = (unique.Count + 1).ToString(CultureInfo.InvariantCulture);
                    items.Attributes.Append(att);
                    pivotField.AppendChild(items);

                    for (int v = 0; v < unique.Count; v++)
                    {
                        var itm = doc.CreateElement("item", items.NamespaceURI);
                        att = doc.CreateAttribute("x");
                        att.Value = v.ToString(CultureInfo.InvariantCulture);
                        itm.Attributes.Append(att);

                        // Contains uses Equals, so a filter must match the cell value in type and
                        // content; matching items get h=1, which hides them.
                        if (selectedFilters.Contains(unique[v]))
                        {
                            att = doc.CreateAttribute("h");
                            att.Value = "1";
                            itm.Attributes.Append(att);
                        }

                        items.AppendChild(itm);
                    }

                    // The t="default" item closes the list, as the count above allows for.
                    var defItm = doc.CreateElement("item", items.NamespaceURI);
                    att = doc.CreateAttribute("t");
                    att.Value = "default";
                    defItm.Attributes.Append(att);
                    items.AppendChild(defItm);

                    break;
                }
                i++;
            }
            return true;
        }  

        /// <summary>
        /// Maps a direction code to its sheet label; an unknown code gives "?".
        /// </summary>
        private string DirToStr(int direction)
        {
            switch (direction)
            {
                case (int)directionType.INOUT: return "In/Out";
                case (int)directionType.IN: return "In";
                case (int)directionType.OUT: return "Out";
                default: return "?";
            }
        }
        
        /// <summary>
        /// Corner-to-corner overloads that apply the header styles to the rectangle between the two
        /// cells.
        /// </summary>
        private void FormatAsColHeaders(ExcelWorksheet ws, int FromRow, int FromColumn, int ToRow, int ToColumn)
        {
            FormatAsColHeaders(ws.Cells[FromRow, FromColumn, ToRow, ToColumn]);
        }
        private void FormatAsRowHeaders(ExcelWorksheet ws, int FromRow, int FromColumn, int ToRow, int ToColumn)
        {
            FormatAsRowHeaders(ws.Cells[FromRow, FromColumn, ToRow, ToColumn]);
        }

        /// <summary>
        /// Origin-plus-offset overloads: the first cell is (RowOffset+FromRow,
        /// ColOffset+FromColumn) and the block is Rows by Columns, so (0, 1, 2, 1, 4, 3) covers
        /// rows 1 to 4 and columns 3 to 5.
        /// </summary>
        private void FormatAsColHeaders(ExcelWorksheet ws, int RowOffset, int FromRow, int ColOffset, int FromColumn, int Rows, int Columns)
        {
            int r1 = RowOffset + FromRow, c1 = ColOffset + FromColumn;
            FormatAsColHeaders(ws, r1, c1, r1 + Rows - 1, c1 + Columns - 1);
        }
        private void FormatAsRowHeaders(ExcelWorksheet ws, int RowOffset, int FromRow, int ColOffset, int FromColumn, int Rows, int Columns)
        {
            int r1 = RowOffset + FromRow, c1 = ColOffset + FromColumn;
            FormatAsRowHeaders(ws, r1, c1, r1 + Rows - 1, c1 + Columns - 1);
        }

        /// <summary>
        /// Column headers are bold and centred; the range is returned so calls can be chained.
        /// </summary>
        private ExcelRange FormatAsColHeaders(ExcelRange range)
        {
            range.Style.Font.Bold = true;
            range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            return range;
        }
        /// <summary>
        /// Row headers are only bolded and keep their default alignment.
        /// </summary>
        private ExcelRange FormatAsRowHeaders(ExcelRange range)
        {
            range.Style.Font.Bold = true;
            return range;
        }

        /// <summary>
        /// Opens the saved workbook in a new Excel instance, regroups the pivot's Timestamp field
        /// by days, and by months if p.GroupByMonth, collapses each month so only month totals
        /// show, and saves. Exceptions in these steps are swallowed, and the workbook is saved only
        /// when all of them succeed. Afterwards Excel is shown to the user when p.OpenInExcel,
        /// otherwise it is quit.
        /// </summary>
        private void FixPivot(string filepath, CuCExportParams p)
        {
            Microsoft.Office.Interop.Excel.Application oXL = null;
            try
            {
            
                oXL = new Microsoft.Office.Interop.Excel.Application();

                // Open the Workbook:
                var wb = oXL.Workbooks.Open(filepath, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                var worksheets = COMExec(() => wb.Worksheets);
                
                var ws = COMExec(() => wb.Sheets[PIVOT_WS_NAME] as Microsoft.Office.Interop.Excel.Worksheet);
                var piv = COMExec(() => ws.PivotTables(PIVOT_NAME) as Microsoft.Office.Interop.Excel.PivotTable);
                var dataf = COMExec(() => piv.PivotFields("Timestamp")) as Microsoft.Office.Interop.Excel.PivotField;
                var dfr = COMExec(() => dataf.DataRange[1, 1]) as Microsoft.Office.Interop.Excel.Range;
                // Excel's Periods array runs seconds, minutes, hours, days, months, quarters,
                // years, so index 3 always groups by day and index 4 adds months; the two true
                // arguments let Excel take the start and end from the data.
                var periods = new bool[] { false, false, false, true, p.GroupByMonth, false, false };
                COMExec(() => dfr.Group(true, true, 1, periods));

                // This field exists only when month grouping was applied, so it is looked up only
                // in that case.
                if (p.GroupByMonth)
                {
                    var pfm = COMExec(() => piv.PivotFields("Months") as Microsoft.Office.Interop.Excel.PivotField);
                    foreach (Microsoft.Office.Interop.Excel.PivotItem pi in COMExec(() => pfm.PivotItems()))
                    {
                        // Collapsing each month item hides its days, leaving one column per month
                        // until the user expands it.
                        COMExec(() => pi.ShowDetail = false);
                    }
                }
                wb.Save();
            }
            catch
            {
            }
            finally
            {
                // Visible plus UserControl leaves the instance open under the user's control.
                // These calls run outside the try, so a COM error other than busy reaches the
                // caller.
                if (oXL != null && p.OpenInExcel)
                {
                    COMExec(() => oXL.Visible = true);
                    COMExec(() => oXL.UserControl = true);
                }
                else if (oXL != null && !p.OpenInExcel)
                    oXL.Quit();
            }
        }

        /// <summary>
        /// Opens the file in a new Excel instance and hands it to the user; open errors are
        /// swallowed, but Excel is still made visible if it started.
        /// </summary>
        private void OpenExcelFile(string filepath)
        {
            Microsoft.Office.Interop.Excel.Application oXL = null;
            try
            {
                oXL = new Microsoft.Office.Interop.Excel.Application();
                // Open the Workbook:

                Microsoft.Office.Interop.Excel.Workbook wb = oXL.Workbooks.Open(filepath, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch
            {
            }
            finally
            {
                if (oXL != null)
                {
                    COMExec(() => oXL.Visible = true);
                    COMExec(() => oXL.UserControl = true);
                }
            }
        }

        /// <summary>
        /// Runs func, repeating it at once, with no delay or limit, for as long as COM throws
        /// RPC_E_SERVERCALL_RETRYLATER; any other COMException is rethrown and non-COM exceptions
        /// pass through. The retry count is written to the console.
        /// </summary>
        void COMExec(Action func)
        {
            var retrycnt = 0;
            bool retry;
            do
            {
                retry = false;
                try
                {
                    func();
                }
                catch (COMException e)
                {
                    if (e.HResult == RPC_E_SERVERCALL_RETRYLATER)
                    {
                        retry = true;
                        retrycnt++;
                    }
                    else
                        throw;
                }
            } while (retry);

            Console.Out.WriteLine("COM retries: {0}", retrycnt);
        }

        /// <summary>
        /// The same retry loop for calls that return a reference type; returns the result of the
        /// call that succeeded, which may be null.
        /// </summary>
        T COMExec<T>(Func<T> func) where T : class
        {
            var retrycnt = 0;
            T ret = null;
            bool retry;
            do
            {
                retry = false;
                try
                {
                    ret = func();
                }
                catch (COMException e)
                {
                    if (e.HResult == RPC_E_SERVERCALL_RETRYLATER)
                    {
                        retry = true;
                        retrycnt++;
                    }
                    else
                        throw;
                }
            } while (retry);

            Console.Out.WriteLine("COM retries: {0}", retrycnt);

            return ret;
        }
    }
}

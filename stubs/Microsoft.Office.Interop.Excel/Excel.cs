// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel). Excel, the host
// program, does not run here: a workbook is opened by its file only and its sheets are not read, so a
// sheet looked up by name is not found, and the caller goes on as when Excel cannot do the step.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }
        public bool Visible { get; set; }
        public bool UserControl { get; set; }

        public void Quit()
        {
            Workbooks.CloseAll();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>
        /// Opens the workbook file; a missing file fails as in Excel. The other arguments are Excel's options.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            if (!File.Exists(Filename))
                throw new COMException("'" + Filename + "' could not be found.", Lookup.FileError);
            Workbook wb = new Workbook(Filename);
            open.Add(wb);
            return wb;
        }

        internal void CloseAll()
        {
            open.Clear();
        }
    }

    public class Workbook
    {
        internal Workbook(string fullName)
        {
            FullName = fullName;
            Worksheets = new Sheets();
        }

        public string FullName { get; private set; }
        public Sheets Worksheets { get; private set; }
        public Sheets Sheets { get { return Worksheets; } }

        /// <summary>
        /// Nothing was changed in the file, so it is left as it is.
        /// </summary>
        public void Save()
        {
        }
    }

    public class Sheets
    {
        private readonly Dictionary<string, Worksheet> byName = new Dictionary<string, Worksheet>();

        public object this[object Index]
        {
            get { return Lookup.Find(byName, Index); }
        }
    }

    public class Worksheet
    {
        private readonly Dictionary<string, PivotTable> pivotTables = new Dictionary<string, PivotTable>();

        public object PivotTables(object Index)
        {
            return Lookup.Find(pivotTables, Index);
        }
    }

    public class PivotTable
    {
        private readonly Dictionary<string, PivotField> fields = new Dictionary<string, PivotField>();

        public object PivotFields(object Index)
        {
            return Lookup.Find(fields, Index);
        }
    }

    public class PivotField
    {
        private readonly List<PivotItem> items = new List<PivotItem>();

        public PivotField()
        {
            DataRange = new Range();
        }

        public Range DataRange { get; private set; }

        public IEnumerable PivotItems()
        {
            return items;
        }
    }

    public class PivotItem
    {
        public bool ShowDetail { get; set; }
    }

    public class Range
    {
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return this; }
        }

        public object Group(object Start, object End, object By, object Periods)
        {
            return true;
        }
    }

    internal static class Lookup
    {
        /// <summary>
        /// HRESULT Excel gives for a file it cannot open.
        /// </summary>
        internal const int FileError = unchecked((int)0x800A03EC);

        /// <summary>
        /// HRESULT of an index or name that a collection does not hold (DISP_E_BADINDEX).
        /// </summary>
        private const int BadIndex = unchecked((int)0x8002000B);

        internal static T Find<T>(Dictionary<string, T> items, object index)
        {
            T item;
            if (index != null && items.TryGetValue(index.ToString(), out item))
                return item;
            throw new COMException("Invalid index.", BadIndex);
        }
    }
}

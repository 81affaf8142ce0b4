// Stand-in for Microsoft Excel's automation interface (Microsoft.Office.Interop.Excel). Excel, the host
// program, does not run here: a workbook is opened by its file only and its sheets are not read, so a
// sheet looked up by name is not found, and the caller goes on as when Excel cannot do the step. What
// the caller reaches only through a sheet that is found is named as the interfaces it is in Excel.
using System.Collections;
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

        /// <summary>
        /// Nothing is held open, so there is nothing to close.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// Opens the workbook file; a missing file fails as in Excel (0x800A03EC). The other
        /// arguments are Excel's options.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            if (!File.Exists(Filename))
                throw new COMException("'" + Filename + "' could not be found.", unchecked((int)0x800A03EC));
            return new Workbook();
        }
    }

    public class Workbook
    {
        internal Workbook()
        {
            Worksheets = new Sheets();
        }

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
        /// <summary>
        /// No sheet is read, so none is found: Excel's error for an index a collection does not
        /// hold (DISP_E_BADINDEX).
        /// </summary>
        public object this[object Index]
        {
            get { throw new COMException("Invalid index.", unchecked((int)0x8002000B)); }
        }
    }

    public interface Worksheet
    {
        object PivotTables(object Index);
    }

    public interface PivotTable
    {
        object PivotFields(object Index);
    }

    public interface PivotField
    {
        Range DataRange { get; }
        IEnumerable PivotItems();
    }

    public interface PivotItem
    {
        bool ShowDetail { get; set; }
    }

    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { get; }
        object Group(object Start, object End, object By, object Periods);
    }
}

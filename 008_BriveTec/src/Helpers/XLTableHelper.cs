/*
 * Tracks the layout of a worksheet table (header counts, data size and top-left cell) and returns
 * the EPPlus range of its top header rows. Setting FirstRow or FirstCol keeps the value at 1 or
 * more and recomputes where the data starts.
 */
using OfficeOpenXml;
using System;
using System.Linq;

namespace BriveTec.Helpers
{
	class XLTableHelper
	{
		private int _DataRows, _DataColumns;
		private int _TopHeaders, _LeftHeaders;
		private int _TableRow1, _TableCol1;
		private int _DataRow1, _DataCol1;

		private void RecalcTopLeft()
		{
			// With 1 top header starting at row 3, this gives 4; GetTopHeaders subtracts one
			// to reach the header row.
			_DataRow1 = _TableRow1 + _TopHeaders;
			_DataCol1 = _TableCol1 + _LeftHeaders;
		}
		public int FirstRow
		{
			get { return _TableRow1; }
			set
			{
				_TableRow1 = Math.Max(1, value);
				RecalcTopLeft();
			}
		}
		public int FirstCol
		{
			get { return _TableCol1; }
			set
			{
				_TableCol1 = Math.Max(1, value);
				RecalcTopLeft();
			}
		}
		public XLTableHelper(int DataRows, int DataColumns, int LeftHeaders, int TopHeaders)
		{
			_DataRows = DataRows;
			_DataColumns = DataColumns;
			_LeftHeaders = LeftHeaders;
			_TopHeaders = TopHeaders;
		}
		public ExcelRange GetTopHeaders(ExcelWorksheet ws)
		{
			// With FirstCol 1, two left headers and four data columns, the data starts at column 3
			// and the range runs from column 2 to column 6.
			return ws.Cells[_TableRow1,_DataCol1-1, _DataRow1-1, _DataCol1+_DataColumns-1];
		}

	}
}

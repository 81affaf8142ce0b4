/*
 * Writes a collection of device positions to a new Excel workbook with EPPlus. Any file already at
 * the path is deleted, then one worksheet gets a bold header row, one row per position in the same
 * column order as the headers, and auto-fitted columns. Coded fields such as mode, signal type,
 * charging and monitor status are turned into text by small mapping helpers, where a null is
 * folded into one of the listed cases.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using PersistentLib;
using BririLor;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace BriveTec.Helpers
{
	class ExportExcelStatus
	{
		private BririLor.Workspace ws;

		public ExportExcelStatus(Workspace space)
		{
			if (space == null) throw new ArgumentNullException("space", "null Workspace");
			ws = space;
		}

		/// <summary>
		/// The ws parameter here is the worksheet and hides the workspace field of the same name;
		/// the given rectangle is selected and its font set to 12-point bold.
		/// </summary>
		private void FormatAsHeaders(ExcelWorksheet ws, int FromRow, int FromColumn, int ToRow, int ToColumn)
		{
			ws.Select(ExcelCellBase.GetAddress(FromRow, FromColumn, ToRow, ToColumn));
			ws.SelectedRange.Style.Font.Size = 12;
			ws.SelectedRange.Style.Font.Bold = true;

		}
		internal void Export(ObservableCollection<Position_Ex> data, string filepath)
		{
			// Deleting the old file first makes the package start empty instead of loading the
			// previous workbook; FileInfo is created again so its cached Exists state matches the
			// deletion.
			FileInfo excelFile = new FileInfo(filepath);
			if (excelFile.Exists)
			{
				excelFile.Delete();
				excelFile = new FileInfo(filepath);
			}

			using (var package = new ExcelPackage(excelFile))
			{
				foreach (ExcelWorksheet item in package.Workbook.Worksheets)
				{ package.Workbook.Worksheets.Delete(item); }
				var worksheet1 = package.Workbook.Worksheets.Add("Device Status Data");
				// Data starts at cell A1: headers on row 1 and positions from row 2.
				PutData(worksheet1, 1, 1, data);
				package.Save();
			}
		}
		private void PutData(ExcelWorksheet worksheet, int row1, int col1, ObservableCollection<Position_Ex> data)
		{
			#region InitialHeaders
			string[] headers = new string[] { "Status", "Store", "Spot", "Position", "Device", "Device Code",
				"Mode", "Charging", "Battery", "Store Plan",
				"Sync",	"Update", "Version", "Last Communication", "Uptime", 
				"Temp", "Connection", "Signal", "DateTime",
				"Monitor Status", "IMEI" };
			for (int i = 0; i < headers.Length; i++)
				worksheet.Cells[row1, col1 + i].Value = headers[i];
			// With 21 headers and col1 = 1, the bold range covers columns 1 to 21 of the header
			// row.
			FormatAsHeaders(worksheet, row1, col1, row1, col1 + headers.Length - 1);
			#endregion

			// row is an offset from row1, starting at 1 so the first position sits just below the
			// headers; col restarts at 0 for every position.
			int row = 1, col=0;
			foreach(Position_Ex p in data)
			{
				worksheet.Cells[row1 + row, col1 + col++].Value = Online2Txt(p._Online);
				worksheet.Cells[row1 + row, col1 + col++].Value = p._StatusBranchName;
				worksheet.Cells[row1 + row, col1 + col++].Value = p._SpotName;
				worksheet.Cells[row1 + row, col1 + col++].Value = p._Code;
				worksheet.Cells[row1 + row, col1 + col++].Value = p._StatusDeviceName;
				worksheet.Cells[row1 + row, col1 + col++].Value = p._DeviceCode;
				worksheet.Cells[row1 + row, col1 + col++].Value = Mode2Txt(p._Mode);
				worksheet.Cells[row1 + row, col1 + col++].Value = Charging2Txt(p._Charging);
				worksheet.Cells[row1 + row, col1 + col++].Value = p._BatteryLevelPerc;
				worksheet.Cells[row1 + row, col1 + col++].Value = StorePlan2Txt(p._PosChanged);
				worksheet.Cells[row1 + row, col1 + col++].Value = Synced2Txt(p._IsSynced);
				worksheet.Cells[row1 + row, col1 + col++].Value = Updated2Txt(p._AppUpdated);
				worksheet.Cells[row1 + row, col1 + col++].Value = p._AppVersion;
				// The number format is set before col is advanced, so it applies to the same cell
				// that receives the timestamp on the next line.
				worksheet.Cells[row1 + row, col1 + col].Style.Numberformat.Format = "yyyy/MM/dd HH:mm";
				worksheet.Cells[row1 + row, col1 + col++].Value = SrvTs2Local(p._ServerTimestamp);
				worksheet.Cells[row1 + row, col1 + col++].Value = p._UpTime;
				worksheet.Cells[row1 + row, col1 + col++].Value = p._MyBatteryTemp;
				worksheet.Cells[row1 + row, col1 + col++].Value = Signal2Txt(p._SignalType);
				worksheet.Cells[row1 + row, col1 + col++].Value = p._SignalStrength;
				worksheet.Cells[row1 + row, col1 + col].Style.Numberformat.Format = "yyyy/MM/dd HH:mm";
				worksheet.Cells[row1 + row, col1 + col++].Value = p._MyTimestamp;
				worksheet.Cells[row1 + row, col1 + col++].Value = CecStatus2Txt(p._CecStatus);
				worksheet.Cells[row1 + row, col1 + col++].Value = p._Imei;
				row++; col = 0;
			}
			// Formatting
			worksheet.Cells[row1, col1, row1 + data.Count, col1 + headers.Length - 1].AutoFitColumns();
		}
		private DateTime SrvTs2Local(DateTime? srvts)
		{
			// A missing server timestamp is written as the default DateTime, the start of year 1,
			// rather than an empty cell.
			if (!srvts.HasValue) return new DateTime();
			return srvts.Value;
		}
		private string Online2Txt(bool flag) { return (flag) ? "Online" : "Offline"; }
		private string Mode2Txt(int? mode)
		{
			// A null mode is treated as 0 and shown as "Not running"; a value such as 7 gives
			// "Unknown (7)".
			switch (mode ?? 0)
			{
				case 0: return "Not running";
				case 1: return "Main menu";
				case 2: return "Show mode";
				case 3: return "Protection";
				case 4: return "Sleep mode";
				case 5: return "Alarm";
				default: return string.Format("Unknown ({0})", mode);
			}
		}
		private string Charging2Txt(bool flag) { return (flag) ? "Charging" : "Not charging"; }
		private string Synced2Txt(bool flag) { return (flag) ? "Synced" : "Not synced"; }
		private string Updated2Txt(bool? flag) { return (flag ?? false) ? "Updated" : "Not updated"; }
		/// <summary>
		/// The sense is inverted: true means the store plan changed and shows "NOT OK", while false
		/// or null shows "OK".
		/// </summary>
		private string StorePlan2Txt(bool? flag) { return (flag ?? false) ? "NOT OK" : "OK"; }
		private string Signal2Txt(byte? signal)
		{
			// A null signal type falls into case 0 and is shown as "2G".
			switch (signal ?? 0)
			{
				case 0: return "2G";
				case 1: return "3G";
				case 2: return "4G";
				case 3: return "WiFi";
				case 4: return "Ethernet";
				default: return string.Format("Unknown ({0})", signal);
			}
		}
		private string CecStatus2Txt(int? state)
		{
			// Only null yields an empty cell; 0 is shown as "Unknown" and unlisted values as
			// "Unknown (n)".
			switch (state ?? -1)	// Forces -1 if null
			{
				case 0: return "Unknown";
				case 1: return "Off";
				case 3: return "On";
				case 2: return "Standby";
				case -1: return "";
				default: return string.Format("Unknown ({0})", state);
			}
		}
	}

}

using System;
using System.IO;
using OfficeOpenXml;

namespace Enterprise.Tests
{
	/// <summary>
	/// The files the tests write: in one folder under the temporary folder, which is removed when
	/// the tests end.
	/// </summary>
	public static class TestFiles
	{
		static readonly string folder = Path.Combine(Path.GetTempPath(), "Enterprise.Tests." + Guid.NewGuid().ToString("N"));

		static TestFiles()
		{
			Directory.CreateDirectory(folder);
			AppDomain.CurrentDomain.DomainUnload += (s, e) => Remove();
			AppDomain.CurrentDomain.ProcessExit += (s, e) => Remove();
		}

		static void Remove()
		{
			try { Directory.Delete(folder, true); } catch (IOException) { }
		}

		/// <summary>
		/// A new file name with the extension (".xlsx"); "/" gives a new folder name ending in "/".
		/// </summary>
		public static string New(string extension)
		{
			return Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
		}

		/// <summary>
		/// A workbook of one sheet with the rows, saved under the ".xls" name the imports accept (the
		/// reader takes the format from the content).
		/// </summary>
		public static string Sheet(params object[][] rows)
		{
			string path = New(".xls");
			using (ExcelPackage p = new ExcelPackage(new FileInfo(path)))
			{
				ExcelWorksheet ws = p.Workbook.Worksheets.Add("Sheet1");
				for (int r = 0; r < rows.Length; r++)
					for (int c = 0; c < rows[r].Length; c++)
						ws.Cells[r + 1, c + 1].Value = rows[r][c];
				p.Save();
			}
			return path;
		}
	}
}

/*
 * Writes survey answer results to a new Excel workbook through the EPPlus API, with one worksheet
 * named after the question. Each Export overload deletes any file already at the path, adds a bold
 * header row, writes one row per list item from row 2 down, fits the column widths and saves. The
 * first overload takes per-answer totals with percentages. The second takes per-branch, per-device
 * answer records held in ExcelQuestData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using System.Data;
using System.IO;

namespace BririLor.Helpers
{
    public class ExportExcelQuest
    {
        [Obsolete]
        public void Export(string Question,List<QuestExcel> QuestResults, string excelFilePath)
        {
            FileInfo newFile = new FileInfo(excelFilePath);

            // Deleting the old file first means ExcelPackage starts an empty workbook rather than
            // loading the existing one; the FileInfo is then recreated so it keeps no state from
            // before the delete.
            if (newFile.Exists)
            {
                newFile.Delete();
                newFile = new FileInfo(excelFilePath);
            }

            using (ExcelPackage excelPackage_Results = new ExcelPackage(newFile))
            {

                // Guards the loop that removes any worksheets the package already holds, before
                // the single result sheet is added.
                if (excelPackage_Results.Workbook.Worksheets.Count > 0)
                {
                    int countWorksheets = excelPackage_Results.Workbook.Worksheets.Count;
                    for (int i = 0; i < countWorksheets; i++)
                    {
                        excelPackage_Results.Workbook.Worksheets.Delete(i);
                    }
                }

                // The question text becomes the sheet name, so Excel's limits on sheet-name length
                // and characters apply to it.
                var worksheetResults = excelPackage_Results.Workbook.Worksheets.Add(Question);


                worksheetResults.Cells[1, 1].Value = "Answer Name";
                worksheetResults.Cells[1, 2].Value = "Total Answers";
                worksheetResults.Cells[1, 3].Value = "Percentage %";

                worksheetResults.Cells[1, 1].Style.Font.Size = 12f;
                worksheetResults.Cells[1, 2].Style.Font.Size = 12f;
                worksheetResults.Cells[1, 3].Style.Font.Size = 12f;

                worksheetResults.Cells[1, 1].Style.Font.Bold = true;
                worksheetResults.Cells[1, 2].Style.Font.Bold = true;
                worksheetResults.Cells[1, 3].Style.Font.Bold = true;

                foreach (var result in QuestResults)
                {
                    // The row is the item's list position plus 2, which puts the first item on row
                    // 2 under the header; for example, the item at index 2 goes to row 4.
                    worksheetResults.Cells[QuestResults.IndexOf(result) + 2, 1].Value = result.Answer.Replace("'", ""); ;
                    worksheetResults.Cells[QuestResults.IndexOf(result) + 2, 2].Value = result.Count;
                    worksheetResults.Cells[QuestResults.IndexOf(result) + 2, 3].Value = result.Percentage;
                }

                worksheetResults.Column(1).AutoFit();
                worksheetResults.Column(2).AutoFit();
                worksheetResults.Column(3).AutoFit();

                excelPackage_Results.Save();
            }
        }



        /// <summary>
        /// Writes seven columns, A to G, for each record: branch, device, answer number, answer,
        /// language, timestamp and count.
        /// </summary>
        public void Export(string Question, List<ExcelQuestData> Results, string excelFilePath)
        {
            FileInfo newFile = new FileInfo(excelFilePath);

            if (newFile.Exists)
            {
                newFile.Delete();
                newFile = new FileInfo(excelFilePath);
            }

            using (ExcelPackage excelPackage = new ExcelPackage(newFile))
            {

                if (excelPackage.Workbook.Worksheets.Count > 0)
                {
                    int countWorksheets = excelPackage.Workbook.Worksheets.Count;
                    for (int i = 0; i < countWorksheets; i++)
                    {
                        excelPackage.Workbook.Worksheets.Delete(i);
                    }
                }

                var worksheet = excelPackage.Workbook.Worksheets.Add(Question);

                
                worksheet.Cells[1, 1].Value = "Branch";
                worksheet.Cells[1, 2].Value = "Device";
                worksheet.Cells[1, 3].Value = "Answer Number";
                worksheet.Cells[1, 4].Value = "Answer";
                worksheet.Cells[1, 5].Value = "Language";
                worksheet.Cells[1, 6].Value = "Timestamp";
                worksheet.Cells[1, 7].Value = "Total";

                // Selecting A1:G1 and styling SelectedRange makes all seven header cells 12pt bold
                // in one step.
                worksheet.Select("A1:G1");
                worksheet.SelectedRange.Style.Font.Size = 12.0f;
                worksheet.SelectedRange.Style.Font.Bold = true;
                // Data rows start at 2, just below the header, and move down by one for each
                // record.
                int rowsCount = 2;
                foreach (var result in Results)
                {
                    worksheet.Cells[rowsCount, 1].Value = result.Branch;
                    worksheet.Cells[rowsCount, 2].Value = result.Device;
                    worksheet.Cells[rowsCount, 3].Value = result.AnswerNo;
                    worksheet.Cells[rowsCount, 4].Value = result.Answer;
                    worksheet.Cells[rowsCount, 5].Value = result.Language;
                    // The timestamp is stored as text from DateTime.ToString, so its format
                    // follows the current culture and Excel holds it as a string, not a date.
                    worksheet.Cells[rowsCount, 6].Value = result.TimeStamp.ToString();
                    worksheet.Cells[rowsCount, 7].Value = result.Count;

                    rowsCount++;
                }

                // Widths are fitted from cells A1:G50 only, so values below row 50 do not affect
                // column width.
                worksheet.Cells["A1:G50"].AutoFitColumns();            
                excelPackage.Save();
            }
        }
    }

    /// <summary>
    /// Plain field holder for one row of the second Export; its fields fill columns A to G in
    /// declaration order.
    /// </summary>
    public class ExcelQuestData
    {
        public string Branch;
        public string Device;
        public int AnswerNo;
        public string Answer;
        public string Language;
        public DateTime TimeStamp;
        public int Count;
    }
}

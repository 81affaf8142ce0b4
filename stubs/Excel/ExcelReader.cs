// Stand-in for the ExcelDataReader 2.x API (namespace Excel) that the import jobs call: ExcelReaderFactory,
// IExcelDataReader with IsFirstRowAsColumnNames, AsDataSet and Close. The sheets are read by ExcelDataReader 3.6.0.
using System;
using System.Data;
using System.IO;

namespace Excel
{
    public interface IExcelDataReader : IDisposable
    {
        /// <summary>
        /// When true, AsDataSet takes each sheet's first row as its column names.
        /// </summary>
        bool IsFirstRowAsColumnNames { get; set; }

        /// <summary>
        /// Every sheet as a table named after it; columns without a name are Column1, Column2, ...
        /// </summary>
        DataSet AsDataSet();

        void Close();
    }

    public static class ExcelReaderFactory
    {
        /// <summary>
        /// A reader of the workbook in the stream (the format is taken from its content).
        /// </summary>
        public static IExcelDataReader CreateBinaryReader(Stream fileStream)
        {
            return new ExcelReader(ExcelDataReader.ExcelReaderFactory.CreateReader(fileStream));
        }
    }

    internal class ExcelReader : IExcelDataReader
    {
        private readonly ExcelDataReader.IExcelDataReader reader;

        public ExcelReader(ExcelDataReader.IExcelDataReader reader)
        {
            this.reader = reader;
        }

        public bool IsFirstRowAsColumnNames { get; set; }

        public DataSet AsDataSet()
        {
            DataSet dataSet = new DataSet();
            reader.Reset();
            do
            {
                DataTable table = new DataTable(reader.Name);
                bool first = true;
                while (reader.Read())
                {
                    while (table.Columns.Count < reader.FieldCount)
                        table.Columns.Add(null, typeof(object));
                    if (first && IsFirstRowAsColumnNames)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            object name = reader.GetValue(i);
                            if (name != null && name.ToString() != "" && !table.Columns.Contains(name.ToString()))
                                table.Columns[i].ColumnName = name.ToString();
                        }
                    }
                    else
                    {
                        object[] values = new object[table.Columns.Count];
                        for (int i = 0; i < reader.FieldCount; i++)
                            values[i] = reader.GetValue(i) ?? DBNull.Value;
                        for (int i = reader.FieldCount; i < values.Length; i++)
                            values[i] = DBNull.Value;
                        table.Rows.Add(values);
                    }
                    first = false;
                }
                dataSet.Tables.Add(table);
            }
            while (reader.NextResult());
            return dataSet;
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}

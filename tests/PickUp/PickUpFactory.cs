using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using PersistentLib;

namespace Enterprise.Tests.PickUp
{
    /// <summary>
    /// A local SQL Server factory for the tests: a select is answered from the in-memory table named
    /// after the query's first table, keeping the rows that equal every parameter named after one of
    /// its columns; each write is recorded with its parameter values.
    /// </summary>
    public class PickUpFactory : SqlServerFactory
    {
        public class Write
        {
            public string Query;
            public Dictionary<string, object> Values = new Dictionary<string, object>();
        }

        public Dictionary<string, DataTable> Tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        public List<Write> Writes = new List<Write>();

        public PickUpFactory() : base("Server=localhost", "") { }

        public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            string name = Regex.Match(query, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            DataTable table;
            if (!Tables.TryGetValue(name, out table))
                return new DataTable().CreateDataReader();

            DataTable result = table.Clone();
            foreach (DataRow row in table.Rows)
            {
                bool keep = true;
                foreach (IDbDataParameter p in paramlist ?? new IDbDataParameter[0])
                {
                    string column = p.ParameterName.TrimStart('@');
                    if (table.Columns.Contains(column) && !Equals(Value(row[column]), Value(p.Value)))
                        keep = false;
                }
                if (keep)
                    result.ImportRow(row);
            }
            return result.CreateDataReader();
        }

        public override int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            Write w = new Write { Query = query };
            foreach (IDbDataParameter p in paramlist ?? new IDbDataParameter[0])
                w.Values[p.ParameterName] = Value(p.Value);
            Writes.Add(w);
            return 1;
        }

        public List<Write> WritesTo(string verb, string table)
        {
            return Writes.Where(w => Regex.IsMatch(w.Query, @"^\s*" + verb + @"\b.*\b" + table + @"\b", RegexOptions.IgnoreCase | RegexOptions.Singleline)).ToList();
        }

        static object Value(object v)
        {
            return v == DBNull.Value ? null : v;
        }

        public static DataTable Table(string columns, params object[][] rows)
        {
            DataTable t = new DataTable();
            foreach (string c in columns.Split(','))
                t.Columns.Add(c, typeof(object));
            foreach (object[] r in rows)
                t.Rows.Add(r.Select(v => v ?? DBNull.Value).ToArray());
            return t;
        }

        public const string PmAppDataColumns = "ID,AppContentID,Type,Value,AppObjectID,IsFile,Name,Hash,No,IsPacketMedia";

        public static object[] PmAppDataRow(Guid id, Guid? appContentId, string type, string value, Guid? appObjectId, string name, int? no)
        {
            return new object[] { id, appContentId, type, value, appObjectId, false, name, null, no, false };
        }
    }
}

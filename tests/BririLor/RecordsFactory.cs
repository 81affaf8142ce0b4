using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using PersistentLib;

namespace Enterprise.Tests.BririLor
{
    /// <summary>
    /// A local SQL Server factory for the record tests: each select is answered from the in-memory
    /// table named after the query's first table (none gives no rows) and kept with its parameter
    /// values, and each write is kept with its parameter values.
    /// </summary>
    public class RecordsFactory : SqlServerFactory
    {
        public class Command
        {
            public string Query;
            public Dictionary<string, object> Values = new Dictionary<string, object>();
        }

        public Dictionary<string, DataTable> Tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        public List<Command> Selects = new List<Command>();
        public List<Command> Writes = new List<Command>();

        public RecordsFactory() : base("Server=localhost", "") { }

        static Command Keep(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            Command c = new Command { Query = query };
            foreach (IDbDataParameter p in paramlist ?? new IDbDataParameter[0])
                c.Values[p.ParameterName] = p.Value;
            return c;
        }

        public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            Selects.Add(Keep(query, paramlist));
            string table = Regex.Match(query, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            DataTable t;
            return (Tables.TryGetValue(table, out t) ? t : new DataTable()).CreateDataReader();
        }

        public override int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            Writes.Add(Keep(query, paramlist));
            return 1;
        }

        /// <summary>
        /// A table with the given comma-separated columns, in the order the records read them.
        /// </summary>
        public static DataTable Table(string columns, params object[][] rows)
        {
            DataTable t = new DataTable();
            foreach (string c in columns.Split(','))
                t.Columns.Add(c.Trim(), typeof(object));
            foreach (object[] r in rows)
                t.Rows.Add(r);
            return t;
        }
    }
}

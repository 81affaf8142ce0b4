using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BririLor;
using PersistentLib;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// The SQL Server factory answered in memory, for every test: a select returns the rows of the
	/// table named after its "from" whose columns equal the parameters the query compares them to
	/// ("Column=@Column") and are null where it says "is null" (no such table gives no rows). Every
	/// command is kept with its values, and an insert adds its row to the table it names; writes are
	/// refused while FailWrites is set, and reads while FailReads is set.
	/// </summary>
	public class TestDb : SqlServerFactory
	{
		public class Command
		{
			public string Query;
			public Dictionary<string, object> Values = new Dictionary<string, object>();
		}

		public Dictionary<string, DataTable> Tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
		public List<Command> Selects = new List<Command>();
		public List<Command> Writes = new List<Command>();
		public bool FailWrites;
		public bool FailReads;

		public const string PmAppDataColumns = "ID,AppContentID,Type,Value,AppObjectID,IsFile,Name,Hash,No,IsPacketMedia";

		public TestDb() : base("Server=localhost", "") { }

		static Command Keep(List<Command> list, string query, IEnumerable<IDbDataParameter> paramlist)
		{
			Command c = new Command { Query = query };
			foreach (IDbDataParameter p in paramlist ?? new IDbDataParameter[0])
				c.Values[p.ParameterName] = p.Value;
			list.Add(c);
			return c;
		}

		public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			if (FailReads)
				throw new InvalidOperationException("The query fails.");
			Command c = Keep(Selects, query, paramlist);
			Match from = Regex.Match(query, @"^\s*select\b.*?\bfrom\s+(\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			DataTable table;
			if (!from.Success || !Tables.TryGetValue(from.Groups[1].Value, out table))
				return new DataTable().CreateDataReader();
			List<string> nulls = Regex.Matches(query, @"(\w+)\s+is\s+null", RegexOptions.IgnoreCase).Cast<Match>().Select(n => n.Groups[1].Value).Where(table.Columns.Contains).ToList();
			List<KeyValuePair<string, object>> equal = c.Values.Where(p => table.Columns.Contains(p.Key.TrimStart('@')) && p.Value != null && p.Value != DBNull.Value
				&& Regex.IsMatch(query, @"\b" + p.Key.TrimStart('@') + @"\s*=\s*" + p.Key + @"\b", RegexOptions.IgnoreCase)).ToList();
			DataTable rows = table.Clone();
			foreach (DataRow row in table.Rows)
				if (equal.All(p => p.Value.Equals(row[p.Key.TrimStart('@')])) && nulls.All(n => row[n] == DBNull.Value))
					rows.ImportRow(row);
			return rows.CreateDataReader();
		}

		public override int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			if (FailWrites)
				throw new InvalidOperationException("The write is refused.");
			Command c = Keep(Writes, query, paramlist);
			Match into = Regex.Match(query, @"^\s*insert\s+into\s+(\w+)", RegexOptions.IgnoreCase);
			DataTable table;
			if (into.Success && Tables.TryGetValue(into.Groups[1].Value, out table))
				table.Rows.Add(table.Columns.Cast<DataColumn>().Select(col => c.Values.ContainsKey("@" + col.ColumnName) ? c.Values["@" + col.ColumnName] : null).ToArray());
			return 1;
		}

		/// <summary>
		/// The values of the commands kept (selects, then writes) that start with the verb and name the table.
		/// </summary>
		public List<Dictionary<string, object>> Sent(string verb, string table)
		{
			return Selects.Concat(Writes).Where(c => Regex.IsMatch(c.Query, @"^\s*" + verb + @"\b.*\b" + table + @"\b", RegexOptions.IgnoreCase | RegexOptions.Singleline))
				.Select(c => c.Values).ToList();
		}

		/// <summary>
		/// A plug-in category's media list as its tab saves it (the songs or clips of a category, the
		/// stored first and second in that order): a new file put first is inserted at 0 and the stored
		/// ones renumbered after it, a second save writes nothing, and removing an unsaved file with the
		/// second deletes only the second.
		/// </summary>
		public void SavesInPlaceAndRemoves(IList<PmAppData_Ex> list, PmAppData_Ex added, Func<List<PmAppData_Ex>> save, Func<List<PmAppData_Ex>, List<PmAppData_Ex>> remove, Guid first, Guid second)
		{
			list.Insert(0, added);
			Assert.Empty(save());
			Dictionary<string, object> insert = Sent("insert", "PmAppData").Single();
			Assert.Equal(added._ID, insert["@ID"]);
			Assert.Equal(0, insert["@No"]);
			Assert.Equal(new object[] { first, second }, Sent("update", "PmAppData").Select(u => u["@ID"]));
			Assert.Equal(new object[] { 1, 2 }, Sent("update", "PmAppData").Select(u => u["@No"]));
			Assert.False(added._IsNew);

			// In place and stored: nothing to write.
			int count = Writes.Count;
			Assert.Empty(save());
			Assert.Equal(count, Writes.Count);

			// An unsaved file has no row to delete.
			PmAppData_Ex unsaved = new PmAppData_Ex { _ID = Guid.NewGuid(), _Type = added._Type, _IsNew = true, SqlFactory = this };
			Assert.Empty(remove(new List<PmAppData_Ex> { unsaved, list.Single(i => i._ID == second) }));
			Assert.Equal(second, Sent("delete", "PmAppData").Single()["@ID"]);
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

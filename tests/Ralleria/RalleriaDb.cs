using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using PersistentLib;

namespace Enterprise.Tests.Ralleria
{
	/// <summary>
	/// The SQL Server factory over in-memory tables: a select returns the rows of the table after
	/// "from" whose columns equal its parameters and are null where it says "is null"; every command
	/// is recorded with its values.
	/// </summary>
	public class RalleriaDb : SqlServerFactory
	{
		public DataSet Tables = new DataSet();
		public List<KeyValuePair<string, Dictionary<string, object>>> Commands = new List<KeyValuePair<string, Dictionary<string, object>>>();

		public RalleriaDb() : base("Server=localhost", "")
		{
			Table("Ralleria", "ID", "CompanyID", "Name:String", "AppID", "TemplateID", "AutoDetectDevices:Boolean", "CurrencyID");
			Table("PmAppData", "ID", "AppContentID", "Type:String", "Value:String", "AppObjectID", "IsFile:Boolean", "Name:String", "Hash:String", "No:Int32", "IsPacketMedia:Boolean");
			Table("PmAppBtnIcon", "ID", "AppID", "CompanyID", "AppContentID", "Name:String", "Path:String", "Hash:String");
			Table("PmAppCnt", "ContentID", "AppContentID", "AppID", "No:Int32", "Name:String");
		}

		/// <summary>
		/// Columns are Guid unless named "Name:String" and so on.
		/// </summary>
		public DataTable Table(string name, params string[] columns)
		{
			DataTable t = new DataTable(name);
			foreach (string c in columns)
			{
				string[] nt = c.Split(':');
				t.Columns.Add(nt[0], nt.Length == 1 ? typeof(Guid) : Type.GetType("System." + nt[1]));
			}
			Tables.Tables.Add(t);
			return t;
		}

		public DataRowCollection this[string table] { get { return Tables.Tables[table].Rows; } }

		public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			Dictionary<string, object> values = Record(query, paramlist);
			Match m = Regex.Match(query, @"^\s*select\b.*?\bfrom\s+(\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			DataTable t = m.Success ? Tables.Tables[m.Groups[1].Value] : null;
			if (t == null)
				return new DataTable().CreateDataReader();
			List<string> nulls = Regex.Matches(query, @"(\w+)\s+is\s+null", RegexOptions.IgnoreCase).Cast<Match>().Select(n => n.Groups[1].Value).ToList();
			DataTable result = t.Clone();
			foreach (DataRow row in t.Rows)
			{
				if (values.All(p => !t.Columns.Contains(p.Key.TrimStart('@')) || p.Value == null || p.Value == DBNull.Value || p.Value.Equals(row[p.Key.TrimStart('@')]))
					&& nulls.All(n => row[n] == DBNull.Value))
					result.ImportRow(row);
			}
			return result.CreateDataReader();
		}

		public override int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			Record(query, paramlist);
			return 1;
		}

		Dictionary<string, object> Record(string query, IEnumerable<IDbDataParameter> paramlist)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			if (paramlist != null)
				foreach (IDbDataParameter p in paramlist)
					values[p.ParameterName] = p.Value;
			Commands.Add(new KeyValuePair<string, Dictionary<string, object>>(query, values));
			return values;
		}

		/// <summary>
		/// The values of the recorded commands that start with the verb and name the table.
		/// </summary>
		public List<Dictionary<string, object>> Sent(string verb, string table)
		{
			return Commands.Where(c => c.Key.TrimStart().StartsWith(verb, StringComparison.OrdinalIgnoreCase)
				&& Regex.IsMatch(c.Key, @"\b" + table + @"\b")).Select(c => c.Value).ToList();
		}
	}
}

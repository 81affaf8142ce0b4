using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using PersistentLib;

namespace Enterprise.Tests.HairSalon
{
    /// <summary>
    /// A local SQL Server factory for the tests: each select is answered from the in-memory table
    /// named after the query's first table (none gives no rows), and each write is recorded with its
    /// parameter values, or refused while FailWrites is set.
    /// </summary>
    public class SalonFactory : SqlServerFactory
    {
        public class Write
        {
            public string Query;
            public Dictionary<string, object> Values = new Dictionary<string, object>();
        }

        public Dictionary<string, DataTable> Tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        public List<Write> Writes = new List<Write>();
        public bool FailWrites;

        public SalonFactory() : base("Server=localhost", "") { }

        public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            string table = Regex.Match(query, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            DataTable t;
            return (Tables.TryGetValue(table, out t) ? t : new DataTable()).CreateDataReader();
        }

        public override int ExecuteNonQuery(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            if (FailWrites)
                throw new InvalidOperationException("The write is refused.");
            Write w = new Write { Query = query };
            foreach (IDbDataParameter p in paramlist ?? new IDbDataParameter[0])
                w.Values[p.ParameterName] = p.Value;
            Writes.Add(w);
            return 1;
        }

        /// <summary>
        /// A table with the given comma-separated columns, in the order the records read them.
        /// </summary>
        public static DataTable Table(string columns, params object[][] rows)
        {
            DataTable t = new DataTable();
            foreach (string c in columns.Split(','))
                t.Columns.Add(c, typeof(object));
            foreach (object[] r in rows)
                t.Rows.Add(r);
            return t;
        }
    }

    /// <summary>
    /// The salon's web API on this machine for one call: the ApiLink setting points at it, it keeps
    /// the path and body of the request and answers with the given JSON.
    /// </summary>
    public sealed class LocalApi : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public string Path;
        public string Body;

        public LocalApi(string json)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string link = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            listener.Prefixes.Add(link);
            listener.Start();
            Settings["ApiLink"] = link;

            Task.Run(() =>
            {
                HttpListenerContext c = listener.GetContext();
                Path = c.Request.Url.AbsolutePath;
                using (StreamReader r = new StreamReader(c.Request.InputStream))
                    Body = r.ReadToEnd();
                byte[] b = Encoding.UTF8.GetBytes(json);
                c.Response.ContentType = "application/json";
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            });
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>
        /// The appSettings the code reads from here on: a writable copy put in place of the
        /// read-only section the configuration system hands out.
        /// </summary>
        static readonly NameValueCollection Settings = InstallSettings();

        static NameValueCollection InstallSettings()
        {
            NameValueCollection settings = new NameValueCollection(ConfigurationManager.AppSettings);
            FieldInfo system = typeof(ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.FieldType == typeof(IInternalConfigSystem));
            system.SetValue(null, new ConfigSystem((IInternalConfigSystem)system.GetValue(null), settings));
            return settings;
        }

        class ConfigSystem : IInternalConfigSystem
        {
            readonly IInternalConfigSystem inner;
            readonly NameValueCollection settings;

            public ConfigSystem(IInternalConfigSystem inner, NameValueCollection settings)
            {
                this.inner = inner;
                this.settings = settings;
            }

            public object GetSection(string name) { return name == "appSettings" ? settings : inner.GetSection(name); }
            public void RefreshConfig(string name) { inner.RefreshConfig(name); }
            public bool SupportsUserConfig { get { return inner.SupportsUserConfig; } }
        }
    }
}

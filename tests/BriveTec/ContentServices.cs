using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Enterprise.Tests.BririLor;
using Xunit;

namespace Enterprise.Tests.BriveTec
{
    /// <summary>
    /// The program's web services (MyServices, BundleOperations) on this machine for the tests: the
    /// MyServicesUrl and BundleOperationsUrl settings point at it. Each call is kept with its method
    /// and body and answered with the result set for its method (none when unset).
    /// </summary>
    public static class LocalServices
    {
        public class Call
        {
            public string Method;
            public string Body;
        }

        static readonly HttpListener listener = new HttpListener();
        static readonly List<Call> calls = new List<Call>();
        static readonly Dictionary<string, string> results = new Dictionary<string, string>();

        static LocalServices()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string link = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(link);
            listener.Start();

            // The settings others read stay as they are; these two keys are added on each read. The
            // first web service client puts the web configuration in place of the settings, so that
            // is done first and the settings read before are kept.
            FieldInfo system = typeof(ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic).First(f => f.FieldType == typeof(IInternalConfigSystem));
            IInternalConfigSystem before = (IInternalConfigSystem)system.GetValue(null);
            try { new global::BririLor.MyServices.MyServices(); } catch (ArgumentNullException) { }
            system.SetValue(null, new ConfigSystem(before, link));

            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Forgets the calls and results of the test before.
        /// </summary>
        public static void Reset()
        {
            lock (calls)
            {
                calls.Clear();
                results.Clear();
            }
        }

        public static void Answer(string method, string result)
        {
            lock (calls)
                results[method] = result;
        }

        public static List<Call> Calls(string method)
        {
            lock (calls)
                return calls.Where(c => c.Method == method).ToList();
        }

        /// <summary>
        /// The first call of the method, waiting for one sent without waiting for its answer.
        /// </summary>
        public static Call WaitFor(string method)
        {
            Call call = null;
            Wait.Until(() => (call = Calls(method).FirstOrDefault()) != null);
            return call;
        }

        static void Serve()
        {
            while (true)
            {
                HttpListenerContext c = listener.GetContext();
                try
                {
                    Answer(c);
                }
                catch (HttpListenerException)
                {
                    // The client went away; the next call is served as usual.
                }
            }
        }

        static void Answer(HttpListenerContext c)
        {
            string body;
            using (StreamReader r = new StreamReader(c.Request.InputStream))
                body = r.ReadToEnd();
            string action = (c.Request.Headers["SOAPAction"] ?? "").Trim('"');
            string method = action.Substring(action.LastIndexOf('/') + 1);
            string result;
            lock (calls)
            {
                calls.Add(new Call { Method = method, Body = body });
                results.TryGetValue(method, out result);
            }
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + method + "Response xmlns=\"http://services.example/\">"
                + (result == null ? "" : "<" + method + "Result>" + SecurityElement.Escape(result) + "</" + method + "Result>")
                + "</" + method + "Response></soap:Body></soap:Envelope>";
            byte[] b = Encoding.UTF8.GetBytes(xml);
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length);
            c.Response.Close();
        }

        class ConfigSystem : IInternalConfigSystem
        {
            readonly IInternalConfigSystem inner;
            readonly string link;

            public ConfigSystem(IInternalConfigSystem inner, string link)
            {
                this.inner = inner;
                this.link = link;
            }

            public object GetSection(string name)
            {
                object section = inner.GetSection(name);
                if (name != "appSettings")
                    return section;
                NameValueCollection settings = new NameValueCollection((NameValueCollection)section);
                settings["MyServicesUrl"] = link;
                settings["BundleOperationsUrl"] = link;
                return settings;
            }

            public void RefreshConfig(string name) { inner.RefreshConfig(name); }
            public bool SupportsUserConfig { get { return inner.SupportsUserConfig; } }
        }
    }

    public static class Wait
    {
        /// <summary>
        /// Waits for a loader that runs on its own (async void) to get where the test needs it.
        /// </summary>
        public static void Until(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "Timed out waiting.");
                Thread.Sleep(10);
            }
        }
    }

    /// <summary>
    /// The record factory that also answers a select by its equality conditions: a row is given only
    /// when each column named as "Column=@Column" holds the parameter's value.
    /// </summary>
    public class WhereFactory : RecordsFactory
    {
        public override IDataReader ExecuteReader(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            DataTable rows = new DataTable();
            rows.Load(base.ExecuteReader(query, paramlist));
            foreach (KeyValuePair<string, object> p in Selects.Last().Values)
            {
                string column = p.Key.TrimStart('@');
                if (rows.Columns.Contains(column) && Regex.IsMatch(query, @"\b" + column + @"\s*=\s*@" + column + @"\b", RegexOptions.IgnoreCase))
                {
                    DataTable kept = rows.Clone();
                    foreach (DataRow r in rows.Rows.Cast<DataRow>().Where(r => Equals(r[column], p.Value)))
                        kept.ImportRow(r);
                    rows = kept;
                }
            }
            return rows.CreateDataReader();
        }
    }
}

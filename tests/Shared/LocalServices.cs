using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using Xunit;

namespace Enterprise.Tests
{
	/// <summary>
	/// The program's web services on this machine for the tests: the MyServicesUrl,
	/// BundleOperationsUrl and ApiLink settings point at it. Each call is kept with its method (the
	/// SOAP action's name, else the path) and body, and answered with the result set for its method
	/// (none when unset): in a SOAP envelope for a SOAP call, as it is for the others.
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
		static readonly HashSet<string> dataSets = new HashSet<string>();

		static LocalServices()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string link = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			listener.Prefixes.Add(link);
			listener.Start();

			TestSettings.Set("MyServicesUrl", link);
			TestSettings.Set("BundleOperationsUrl", link);
			TestSettings.Set("ApiLink", link);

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
				dataSets.Clear();
			}
		}

		public static void Answer(string method, string result)
		{
			lock (calls)
				results[method] = result;
		}

		/// <summary>
		/// Answers the SOAP method with a data set, written as a web service writes one: its schema,
		/// then its rows as a diffgram, in the services' namespace that the answer's elements take.
		/// </summary>
		public static void Answer(string method, DataSet result)
		{
			result.Namespace = "http://services.example/";
			StringWriter schema = new StringWriter(), rows = new StringWriter();
			XmlWriterSettings element = new XmlWriterSettings { OmitXmlDeclaration = true };
			using (XmlWriter w = XmlWriter.Create(schema, element))
				result.WriteXmlSchema(w);
			using (XmlWriter w = XmlWriter.Create(rows, element))
				result.WriteXml(w, XmlWriteMode.DiffGram);
			lock (calls)
			{
				results[method] = schema.ToString() + rows;
				dataSets.Add(method);
			}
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
			string action = c.Request.Headers["SOAPAction"];
			string method = action == null ? c.Request.Url.AbsolutePath.Trim('/') : action.Trim('"').Substring(action.Trim('"').LastIndexOf('/') + 1);
			string result;
			lock (calls)
			{
				calls.Add(new Call { Method = method, Body = body });
				if (results.TryGetValue(method, out result) && action != null && !dataSets.Contains(method))
					result = SecurityElement.Escape(result);
			}
			string answer = action == null ? result ?? ""
				: "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
				+ method + "Response xmlns=\"http://services.example/\">"
				+ (result == null ? "" : "<" + method + "Result>" + result + "</" + method + "Result>")
				+ "</" + method + "Response></soap:Body></soap:Envelope>";
			byte[] b = Encoding.UTF8.GetBytes(answer);
			c.Response.ContentType = action == null ? "application/json" : "text/xml; charset=utf-8";
			c.Response.ContentLength64 = b.Length;
			c.Response.OutputStream.Write(b, 0, b.Length);
			c.Response.Close();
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
	/// Takes what an async void method throws at its end, as the dispatcher would get it.
	/// </summary>
	public class CatchingContext : SynchronizationContext
	{
		public Exception Thrown;
		public bool Done;
		public override void Post(SendOrPostCallback d, object state) { try { d(state); } catch (Exception e) { Thrown = e; } }
		public override void OperationCompleted() { Done = true; }

		/// <summary>
		/// Starts the load under a new context and waits until the load has ended.
		/// </summary>
		public static CatchingContext Run(Action load)
		{
			CatchingContext context = new CatchingContext();
			SynchronizationContext.SetSynchronizationContext(context);
			load();
			SynchronizationContext.SetSynchronizationContext(null);
			Enterprise.Tests.Wait.Until(() => context.Done);
			return context;
		}
	}

	/// <summary>
	/// Holds what is posted to it (the services' answers), to be run when the test says.
	/// </summary>
	public class HeldContext : SynchronizationContext
	{
		public readonly List<Action> Posted = new List<Action>();
		public override void Post(SendOrPostCallback d, object state) { lock (Posted) Posted.Add(() => d(state)); }

		/// <summary>
		/// Starts the call under this context, so that its answer is held here.
		/// </summary>
		public T Start<T>(Func<T> call)
		{
			SynchronizationContext.SetSynchronizationContext(this);
			T result = call();
			SynchronizationContext.SetSynchronizationContext(null);
			return result;
		}

		/// <summary>
		/// Waits for the one answer and runs it.
		/// </summary>
		public void RunAnswer()
		{
			Enterprise.Tests.Wait.Until(() => { lock (Posted) return Posted.Count == 1; });
			Posted.Single()();
		}
	}
}

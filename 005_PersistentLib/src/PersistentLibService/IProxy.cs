/*
 * Defines a service proxy that runs calls locally with a connection string, executes request
 * strings synchronously or asynchronously, and exposes a settable URL.
 */
using System;
using System.Web.Services;

namespace PersistentLibService {
	public interface IProxy {
		object ExecuteGenericLocal( string connectionstring, string type,string instance, string method, string[] typebindings, string[] types, object[] parameters);
		object ExecuteLocal(string connectionstring, string type, string instance, string method, string[] types, object[] parameters);
		object ExecuteRequest(string request);
		/// <summary>
		/// Begin and End follow the IAsyncResult pattern. CancelAsync takes an asyncState object
		/// like the one passed to Begin.
		/// </summary>
		IAsyncResult BeginExecuteRequest(string request, AsyncCallback callback, Object asyncState);
		object EndExecuteRequest(IAsyncResult asyncResult);
		void CancelAsync(Object asyncState);
		string Url { get; set; }
	}
}

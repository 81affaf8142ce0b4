/*
 * A SOAP client for a remote service that offers three operations, each as a blocking call and as
 * a Begin/End pair. Every call packs its arguments into an object array in declared order and
 * passes it, with the operation name, to the inherited Invoke or BeginInvoke. These send a
 * document-literal, wrapped request to Url. The reply comes back as an object array whose first
 * element is the operation's return value. Url has a default set in the constructor and can be
 * changed through the IProxy interface before calling.
 */
namespace PersistentLibService
{
    using System.Diagnostics;
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using PersistentLib;

    /// <summary>
    /// XmlInclude lets the serializer write DataParameter arrays where the parameters are declared
    /// as object. DebuggerStepThrough makes the debugger step over these members.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name = "SqlServerFactorySoap", Namespace = "http://PersistentLib.LanraRia.prj/")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlIncludeAttribute(typeof(PersistentLib.DataParameter[]))]
    public class Proxy : SoapHttpClientProtocol, IProxy
    {
        /// <summary>
        /// EnableDecompression asks the server for compressed responses and unpacks them
        /// transparently.
        /// </summary>
        public Proxy()
        {
            this.Url = "http://localhost";
            this.EnableDecompression = true;
        }

        [SoapDocumentMethodAttribute("http://PersistentLib.LanraRia.prj/ExecuteGenericLocal", RequestNamespace = "http://PersistentLib.LanraRia.prj/", ResponseNamespace = "http://PersistentLib.LanraRia.prj/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object ExecuteGenericLocal(string connectionstring, string type, string instance, string method, string[] typebindings, string[] types, object[] parameters)
        {
            // The name given to Invoke must match this method's name, because the protocol finds
            // the SOAP metadata of the calling method by that name. The array order must follow
            // the declared parameters.
            object[] results = this.Invoke("ExecuteGenericLocal", new object[] {
                        connectionstring,
                        type,
                        instance,
                        method,
                        typebindings,
                        types,
                        parameters});
            return ((object)(results[0]));
        }

        /// <summary>
        /// Starts the same call without blocking. The callback runs when the call completes, and
        /// asyncState is handed back through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginExecuteGenericLocal(string connectionstring, string type, string instance, string method, string[] typebindings, string[] types, object[] parameters, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ExecuteGenericLocal", new object[] {
                        connectionstring,
                        type,
                        instance,
                        method,
                        typebindings,
                        types,
                        parameters}, callback, asyncState);
        }

        /// <summary>
        /// Takes the IAsyncResult from BeginExecuteGenericLocal, waits if the call has not
        /// finished, and rethrows any failure from the call.
        /// </summary>
        public object EndExecuteGenericLocal(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://PersistentLib.LanraRia.prj/ExecuteLocal", RequestNamespace = "http://PersistentLib.LanraRia.prj/", ResponseNamespace = "http://PersistentLib.LanraRia.prj/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object ExecuteLocal(string connectionstring, string type, string instance, string method, string[] types, object[] parameters)
        {
            object[] results = this.Invoke("ExecuteLocal", new object[] {
                        connectionstring,
                        type,
                        instance,
                        method,
                        types,
                        parameters});
            return ((object)(results[0]));
        }

        public System.IAsyncResult BeginExecuteLocal(string connectionstring, string type, string instance, string method, string[] types, object[] parameters, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ExecuteLocal", new object[] {
                        connectionstring,
                        type,
                        instance,
                        method,
                        types,
                        parameters}, callback, asyncState);
        }

        public object EndExecuteLocal(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }

        [SoapDocumentMethodAttribute("http://PersistentLib.LanraRia.prj/ExecuteRequest", RequestNamespace = "http://PersistentLib.LanraRia.prj/", ResponseNamespace = "http://PersistentLib.LanraRia.prj/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object ExecuteRequest(string request)
        {
            object[] results = this.Invoke("ExecuteRequest", new object[] {
                        request});
            return ((object)(results[0]));
        }

        public System.IAsyncResult BeginExecuteRequest(string request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ExecuteRequest", new object[] {
                        request}, callback, asyncState);
        }

        public object EndExecuteRequest(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }

        /// <summary>
        /// The base CancelAsync is protected; this public method exposes it and forwards the state
        /// object that identifies the pending call.
        /// </summary>
        public new void CancelAsync(object asyncState)
        {
            base.CancelAsync(asyncState);
        }
        /// <summary>
        /// Explicit implementation, reachable only through an IProxy reference; it reads and writes
        /// the inherited Url property.
        /// </summary>
        string IProxy.Url {
            get { return this.Url; }
            set { this.Url = value; }
        }
    }
}

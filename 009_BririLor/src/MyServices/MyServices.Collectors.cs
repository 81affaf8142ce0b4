/*
 * Adds four collector calls to the SOAP client: get, insert, update and delete. Each call packs
 * its arguments into an object array, sends it through Invoke to the configured Url, waits for the
 * reply, and casts the first returned value to its own result type. Warning 1591 (missing XML
 * comments on public members) is off from here to the restore at the end.
 */
#pragma warning disable 1591

namespace BririLor.MyServices {

    /// <summary>
    /// The sensor collectors, which the program's web services keep: each is sent and received as the JSON
    /// of a Collector_Ex.
    /// </summary>
    public partial class MyServices {

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/GetCollectors", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCollectors(string companyID, string environment) {
            // Invoke maps the array to the request elements by position, so the order must match
            // the service's parameters; a SOAP fault comes back as an exception, not as a result.
            object[] results = this.Invoke("GetCollectors", new object[] {companyID, environment});
            // results[0] is the service's return value, cast here to the collectors' JSON string.
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/InsertCollector", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertCollector(string json, string environment) {
            object[] results = this.Invoke("InsertCollector", new object[] {json, environment});
            // A false reply does not raise an exception, so callers must check the returned bool.
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/UpdateCollector", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCollector(string json, string environment) {
            object[] results = this.Invoke("UpdateCollector", new object[] {json, environment});
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/DeleteCollector", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCollector(string serial, string environment) {
            // Unlike insert and update, delete names the collector by its serial instead of
            // sending its JSON.
            object[] results = this.Invoke("DeleteCollector", new object[] {serial, environment});
            return ((bool)(results[0]));
        }
    }
}
#pragma warning restore 1591

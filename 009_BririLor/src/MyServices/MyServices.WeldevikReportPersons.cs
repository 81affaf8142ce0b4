#pragma warning disable 1591

namespace BririLor.MyServices {

    public partial class MyServices {

        /// <summary>
        /// The persons who receive the devices report of a company, as JSON: each with its ID, Email, Name,
        /// Type and the StoreIDs it covers. The request is the JSON of the company's ID and the environment.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/getWeldevikReportPersons", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getWeldevikReportPersons(string json) {
            object[] results = this.Invoke("getWeldevikReportPersons", new object[] {json});
            return ((string)(results[0]));
        }
    }
}
#pragma warning restore 1591

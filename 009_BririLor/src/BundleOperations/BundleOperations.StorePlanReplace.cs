#pragma warning disable 1591

namespace BririLor.BundleOperations {

    /// <summary>
    /// The job that puts one device in place of another on the store plans of the given stores.
    /// </summary>
    public partial class BundleOperations {

        private System.Threading.SendOrPostCallback StorePlanReplaceOperationCompleted;

        public event StorePlanReplaceCompletedEventHandler StorePlanReplaceCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/StorePlanReplace", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid StorePlanReplace(string userID, string countryID, string oldDeviceID, string newDeviceID, string[] storeIDs, string environment, System.Guid operationID) {
            object[] results = this.Invoke("StorePlanReplace", new object[] {userID, countryID, oldDeviceID, newDeviceID, storeIDs, environment, operationID});
            return ((System.Guid)(results[0]));
        }

        public void StorePlanReplaceAsync(string userID, string countryID, string oldDeviceID, string newDeviceID, string[] storeIDs, string environment, System.Guid operationID) {
            if ((this.StorePlanReplaceOperationCompleted == null)) {
                this.StorePlanReplaceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStorePlanReplaceOperationCompleted);
            }
            this.InvokeAsync("StorePlanReplace", new object[] {userID, countryID, oldDeviceID, newDeviceID, storeIDs, environment, operationID}, this.StorePlanReplaceOperationCompleted, null);
        }

        private void OnStorePlanReplaceOperationCompleted(object arg) {
            if ((this.StorePlanReplaceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StorePlanReplaceCompleted(this, new StorePlanReplaceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void StorePlanReplaceCompletedEventHandler(object sender, StorePlanReplaceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StorePlanReplaceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal StorePlanReplaceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>The ID of the operation's log entry.</summary>
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
}
#pragma warning restore 1591

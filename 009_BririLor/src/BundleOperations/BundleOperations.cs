#pragma warning disable 1591

namespace BririLor.BundleOperations {
    
    
    /// <summary>
    /// Client of the program's bundle-operation service (the back end, which is not part of this repository): long
    /// store-plan and content "where" jobs that run on the server and write their BundleOperationsLog entry. The
    /// service address is the appSetting "BundleOperationsUrl". Each job returns the ID of its log entry.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BundleOperationsSoap", Namespace="http://services.example/")]
    public partial class BundleOperations : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public BundleOperations() {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["BundleOperationsUrl"];
        }
        
        private System.Threading.SendOrPostCallback AddWhereOperationCompleted;

        public event AddWhereCompletedEventHandler AddWhereCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/AddWhere", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AddWhere(string contentID, string[] campaignIDs, string[] storeIDs, string[] deviceIDs, string[] videoWallIDs, string[] spotIDs, int loopType, string environment, System.Guid operationID) {
            object[] results = this.Invoke("AddWhere", new object[] {contentID, campaignIDs, storeIDs, deviceIDs, videoWallIDs, spotIDs, loopType, environment, operationID});
            return ((System.Guid)(results[0]));
        }

        public void AddWhereAsync(string contentID, string[] campaignIDs, string[] storeIDs, string[] deviceIDs, string[] videoWallIDs, string[] spotIDs, int loopType, string environment, System.Guid operationID) {
            if ((this.AddWhereOperationCompleted == null)) {
                this.AddWhereOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddWhereOperationCompleted);
            }
            this.InvokeAsync("AddWhere", new object[] {contentID, campaignIDs, storeIDs, deviceIDs, videoWallIDs, spotIDs, loopType, environment, operationID}, this.AddWhereOperationCompleted, null);
        }

        private void OnAddWhereOperationCompleted(object arg) {
            if ((this.AddWhereCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddWhereCompleted(this, new AddWhereCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/CheckImportStorePlanData", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public string[][] CheckImportStorePlanData(string countryID, string categoryID, System.Data.DataSet storePlan, string environment) {
            object[] results = this.Invoke("CheckImportStorePlanData", new object[] {countryID, categoryID, storePlan, environment});
            return ((string[][])(results[0]));
        }

        private System.Threading.SendOrPostCallback ImportStorePlanOperationCompleted;

        public event ImportStorePlanCompletedEventHandler ImportStorePlanCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/ImportStorePlan", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid ImportStorePlan(string userID, string countryID, string[] storeIDs, System.Data.DataSet storePlan, string environment, System.Guid operationID) {
            object[] results = this.Invoke("ImportStorePlan", new object[] {userID, countryID, storeIDs, storePlan, environment, operationID});
            return ((System.Guid)(results[0]));
        }

        public void ImportStorePlanAsync(string userID, string countryID, string[] storeIDs, System.Data.DataSet storePlan, string environment, System.Guid operationID) {
            if ((this.ImportStorePlanOperationCompleted == null)) {
                this.ImportStorePlanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportStorePlanOperationCompleted);
            }
            this.InvokeAsync("ImportStorePlan", new object[] {userID, countryID, storeIDs, storePlan, environment, operationID}, this.ImportStorePlanOperationCompleted, null);
        }

        private void OnImportStorePlanOperationCompleted(object arg) {
            if ((this.ImportStorePlanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportStorePlanCompleted(this, new ImportStorePlanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        private System.Threading.SendOrPostCallback RemoveWhereOperationCompleted;

        public event RemoveWhereCompletedEventHandler RemoveWhereCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/RemoveWhere", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid RemoveWhere(string contentID, string campaignID, string[] storeIDs, string[] deviceIDs, string[] spotIDs, string[] videoWallIDs, int positionsType, string environment, System.Guid operationID) {
            object[] results = this.Invoke("RemoveWhere", new object[] {contentID, campaignID, storeIDs, deviceIDs, spotIDs, videoWallIDs, positionsType, environment, operationID});
            return ((System.Guid)(results[0]));
        }

        public void RemoveWhereAsync(string contentID, string campaignID, string[] storeIDs, string[] deviceIDs, string[] spotIDs, string[] videoWallIDs, int positionsType, string environment, System.Guid operationID) {
            if ((this.RemoveWhereOperationCompleted == null)) {
                this.RemoveWhereOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveWhereOperationCompleted);
            }
            this.InvokeAsync("RemoveWhere", new object[] {contentID, campaignID, storeIDs, deviceIDs, spotIDs, videoWallIDs, positionsType, environment, operationID}, this.RemoveWhereOperationCompleted, null);
        }

        private void OnRemoveWhereOperationCompleted(object arg) {
            if ((this.RemoveWhereCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveWhereCompleted(this, new RemoveWhereCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        private System.Threading.SendOrPostCallback StorePlanInsertOperationCompleted;

        public event StorePlanInsertCompletedEventHandler StorePlanInsertCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/StorePlanInsert", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid StorePlanInsert(string userID, string countryID, string deviceID, string[] storeIDs, string spotID, string insertPositionsType, bool mainPosition, string positionNumber, string environment, System.Guid operationID) {
            object[] results = this.Invoke("StorePlanInsert", new object[] {userID, countryID, deviceID, storeIDs, spotID, insertPositionsType, mainPosition, positionNumber, environment, operationID});
            return ((System.Guid)(results[0]));
        }

        public void StorePlanInsertAsync(string userID, string countryID, string deviceID, string[] storeIDs, string spotID, string insertPositionsType, bool mainPosition, string positionNumber, string environment, System.Guid operationID) {
            if ((this.StorePlanInsertOperationCompleted == null)) {
                this.StorePlanInsertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStorePlanInsertOperationCompleted);
            }
            this.InvokeAsync("StorePlanInsert", new object[] {userID, countryID, deviceID, storeIDs, spotID, insertPositionsType, mainPosition, positionNumber, environment, operationID}, this.StorePlanInsertOperationCompleted, null);
        }

        private void OnStorePlanInsertOperationCompleted(object arg) {
            if ((this.StorePlanInsertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StorePlanInsertCompleted(this, new StorePlanInsertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        private System.Threading.SendOrPostCallback StorePlanRemoveOperationCompleted;

        public event StorePlanRemoveCompletedEventHandler StorePlanRemoveCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/StorePlanRemove", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid StorePlanRemove(string userID, string countryID, string[] deviceIDs, string[] storeIDs, string environment, System.Guid operationID) {
            object[] results = this.Invoke("StorePlanRemove", new object[] {userID, countryID, deviceIDs, storeIDs, environment, operationID});
            return ((System.Guid)(results[0]));
        }

        public void StorePlanRemoveAsync(string userID, string countryID, string[] deviceIDs, string[] storeIDs, string environment, System.Guid operationID) {
            if ((this.StorePlanRemoveOperationCompleted == null)) {
                this.StorePlanRemoveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStorePlanRemoveOperationCompleted);
            }
            this.InvokeAsync("StorePlanRemove", new object[] {userID, countryID, deviceIDs, storeIDs, environment, operationID}, this.StorePlanRemoveOperationCompleted, null);
        }

        private void OnStorePlanRemoveOperationCompleted(object arg) {
            if ((this.StorePlanRemoveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StorePlanRemoveCompleted(this, new StorePlanRemoveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        private System.Threading.SendOrPostCallback StorePlanReplaceSpotOperationCompleted;

        public event StorePlanReplaceSpotCompletedEventHandler StorePlanReplaceSpotCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/StorePlanReplaceSpot", RequestNamespace="http://services.example/", ResponseNamespace="http://services.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid StorePlanReplaceSpot(string userID, string countryID, string spotID, string[] storeIDs, string positionsJson, string environment, System.Guid operationID) {
            object[] results = this.Invoke("StorePlanReplaceSpot", new object[] {userID, countryID, spotID, storeIDs, positionsJson, environment, operationID});
            return ((System.Guid)(results[0]));
        }

        public void StorePlanReplaceSpotAsync(string userID, string countryID, string spotID, string[] storeIDs, string positionsJson, string environment, System.Guid operationID) {
            if ((this.StorePlanReplaceSpotOperationCompleted == null)) {
                this.StorePlanReplaceSpotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStorePlanReplaceSpotOperationCompleted);
            }
            this.InvokeAsync("StorePlanReplaceSpot", new object[] {userID, countryID, spotID, storeIDs, positionsJson, environment, operationID}, this.StorePlanReplaceSpotOperationCompleted, null);
        }

        private void OnStorePlanReplaceSpotOperationCompleted(object arg) {
            if ((this.StorePlanReplaceSpotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StorePlanReplaceSpotCompleted(this, new StorePlanReplaceSpotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void AddWhereCompletedEventHandler(object sender, AddWhereCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddWhereCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddWhereCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void ImportStorePlanCompletedEventHandler(object sender, ImportStorePlanCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ImportStorePlanCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ImportStorePlanCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void RemoveWhereCompletedEventHandler(object sender, RemoveWhereCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RemoveWhereCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RemoveWhereCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void StorePlanInsertCompletedEventHandler(object sender, StorePlanInsertCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StorePlanInsertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal StorePlanInsertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void StorePlanRemoveCompletedEventHandler(object sender, StorePlanRemoveCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StorePlanRemoveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal StorePlanRemoveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void StorePlanReplaceSpotCompletedEventHandler(object sender, StorePlanReplaceSpotCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StorePlanReplaceSpotCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal StorePlanReplaceSpotCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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

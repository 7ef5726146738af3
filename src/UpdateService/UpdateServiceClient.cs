namespace UpdateService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://update.norrinia.com")]
    public class UpdateServiceClient : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback VersionOperationCompleted;

        private System.Threading.SendOrPostCallback VersionBasicOperationCompleted;

        private System.Threading.SendOrPostCallback VerOperationCompleted;

        private System.Threading.SendOrPostCallback DownloadURLOperationCompleted;

        private System.Threading.SendOrPostCallback GetDownloadURLsOperationCompleted;

        private System.Threading.SendOrPostCallback GetDownloadURLsBasicOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public UpdateServiceClient() {
            this.Url = global::NorriNia.Accelerator.Properties.Settings.Default.DalbeVia_com_norrinia_update_Service;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public string GetUrl() {
           return this.Url;
        }

        public void SetUrl(string value) {
            if ((((this.IsLocalFileSystemWebService(this.Url) == true) 
                        && (this.useDefaultCredentialsSetExplicitly == false)) 
                        && (this.IsLocalFileSystemWebService(value) == false))) {
                this.UseDefaultCredentials = false;
            }
            this.Url = value;
        }

        public bool GetUseDefaultCredentials() {
            return this.UseDefaultCredentials;
        }

        public void SetUseDefaultCredentials(bool value) {
            this.UseDefaultCredentials = value;
            this.useDefaultCredentialsSetExplicitly = true;
        }

        public event VersionCompletedHandler VersionCompleted;

        public event VersionBasicCompletedHandler VersionBasicCompleted;

        public event VerCompletedHandler VerCompleted;

        public event DownloadURLCompletedHandler DownloadURLCompleted;

        public event GetDownloadURLsCompletedHandler GetDownloadURLsCompleted;

        public event GetDownloadURLsBasicCompletedHandler GetDownloadURLsBasicCompleted;

        [DoNotObfuscate]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://update.norrinia.com/Version", RequestNamespace="http://update.norrinia.com", ResponseNamespace="http://update.norrinia.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Version() {System.Object[] results = ((System.Object[])(base.Invoke("Version", new object[0])));
            return ((string)(results[0]));
        }
        
        public void VersionAsync() {
            this.VersionAsync(null);
        }
        
        public void VersionAsync(object state) {
            if ((this.VersionOperationCompleted == null)) {
                this.VersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVersionOperationCompleted);
            }
            this.InvokeAsync("Version", new object[0], this.VersionOperationCompleted, state);
        }

        private void OnVersionOperationCompleted(object a) {
            if ((this.VersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(a));
                this.VersionCompleted(this, new VersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [DoNotObfuscate]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://update.norrinia.com/VersionBasic", RequestNamespace="http://update.norrinia.com", ResponseNamespace="http://update.norrinia.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string VersionBasic() {
            System.Object[] results = this.Invoke("VersionBasic", new object[0]);
            return ((string)(results[0]));
        }
        
        public void VersionBasicAsync() {
            this.VersionBasicAsync(null);
        }
        
        public void VersionBasicAsync(object state) {
            if ((this.VersionBasicOperationCompleted == null)) {
                this.VersionBasicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVersionBasicOperationCompleted);
            }
            this.InvokeAsync("VersionBasic", new object[0], this.VersionBasicOperationCompleted, state);
        }

        private void OnVersionBasicOperationCompleted(object a) {
            if ((this.VersionBasicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(a));
                this.VersionBasicCompleted(this, new VersionBasicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [DoNotObfuscate]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://update.norrinia.com/Ver", RequestNamespace="http://update.norrinia.com", ResponseNamespace="http://update.norrinia.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Ver(string app) {object[] results = ((System.Object[])(base.Invoke("Ver", new object[] {app})));
            return ((string)(results[0]));
        }

        public void VerAsync(string app) {
            this.VerAsync(app, null);
        }

        public void VerAsync(string app, object state) {
            if ((this.VerOperationCompleted == null)) {
                this.VerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVerOperationCompleted);
            }
            this.InvokeAsync("Ver", new object[] {app}, this.VerOperationCompleted, state);
        }

        private void OnVerOperationCompleted(object a) {
            if ((this.VerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(a));
                this.VerCompleted(this, new VerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [DoNotObfuscate]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://update.norrinia.com/DownloadURL", RequestNamespace="http://update.norrinia.com", ResponseNamespace="http://update.norrinia.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadURL(string app) {System.Object[] results = this.Invoke("DownloadURL", new object[] {app});
            return ((string)(results[0]));
        }
        
        public void DownloadURLAsync(string app) {
            this.DownloadURLAsync(app, null);
        }
        
        public void DownloadURLAsync(string app, object state) {
            if ((this.DownloadURLOperationCompleted == null)) {
                this.DownloadURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadURLOperationCompleted);
            }
            this.InvokeAsync("DownloadURL", new object[] {app}, this.DownloadURLOperationCompleted, state);
        }

        private void OnDownloadURLOperationCompleted(object a) {
            if ((this.DownloadURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(a));
                this.DownloadURLCompleted(this, new DownloadURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [DoNotObfuscate]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://update.norrinia.com/GetDownloadURLs", RequestNamespace="http://update.norrinia.com", ResponseNamespace="http://update.norrinia.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDownloadURLs() {
            System.Object[] results = this.Invoke("GetDownloadURLs", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetDownloadURLsAsync() {
            this.GetDownloadURLsAsync(null);
        }
        
        public void GetDownloadURLsAsync(object state) {
            if ((this.GetDownloadURLsOperationCompleted == null)) {
                this.GetDownloadURLsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDownloadURLsOperationCompleted);
            }
            this.InvokeAsync("GetDownloadURLs", new object[0], this.GetDownloadURLsOperationCompleted, state);
        }

        private void OnGetDownloadURLsOperationCompleted(object a) {
            if ((this.GetDownloadURLsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(a));
                this.GetDownloadURLsCompleted(this, new GetDownloadURLsCompletedEventArgs(((object[])(invokeArgs.Results)), invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [DoNotObfuscate]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://update.norrinia.com/GetDownloadURLsBasic", RequestNamespace="http://update.norrinia.com", ResponseNamespace="http://update.norrinia.com", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDownloadURLsBasic() {
            System.Object[] results = this.Invoke("GetDownloadURLsBasic", new object[0]);
            return ((string)(results[0]));
        }

        public void GetDownloadURLsBasicAsync() {
            this.GetDownloadURLsBasicAsync(null);
        }
        
        public void GetDownloadURLsBasicAsync(object state) {
            if ((this.GetDownloadURLsBasicOperationCompleted == null)) {
                this.GetDownloadURLsBasicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDownloadURLsBasicOperationCompleted);
            }
            this.InvokeAsync("GetDownloadURLsBasic", new object[0], this.GetDownloadURLsBasicOperationCompleted, state);
        }

        private void OnGetDownloadURLsBasicOperationCompleted(object a) {
            if ((this.GetDownloadURLsBasicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(a));
                this.GetDownloadURLsBasicCompleted(this, new GetDownloadURLsBasicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public void CancelAsync2(object state) {
            base.CancelAsync(state);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

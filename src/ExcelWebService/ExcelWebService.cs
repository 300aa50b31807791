using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace WinExcelIEview.ExcelWebService {
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ExcelWebServiceSoap", Namespace="http://tempuri.org/")]
    public class ExcelWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetLibInfoByAppIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddExcelViewCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemPwdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemUpdateTimeByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateTimeOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ExcelWebService() {
            this.Url = WinExcelIEview.Properties.Settings.Default.Excel_Viewer_ExcelWebService_ExcelWebService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetLibInfoByAppIdCompletedEventHandler GetLibInfoByAppIdCompleted;
        
        /// <remarks/>
        public event AddExcelViewCountCompletedEventHandler AddExcelViewCountCompleted;
        
        /// <remarks/>
        public event GetItemPwdCompletedEventHandler GetItemPwdCompleted;
        
        /// <remarks/>
        public event GetItemUpdateTimeByIdCompletedEventHandler GetItemUpdateTimeByIdCompleted;
        
        /// <remarks/>
        public event GetUpdateTimeCompletedEventHandler GetUpdateTimeCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLibInfoByAppId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LibInfo GetLibInfoByAppId(string AppId) {
            object[] results = this.Invoke("GetLibInfoByAppId", new object[] {
                        AppId});
            return ((LibInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetLibInfoByAppIdAsync(string AppId) {
            this.GetLibInfoByAppIdAsync(AppId, null);
        }
        
        /// <remarks/>
        public void GetLibInfoByAppIdAsync(string AppId, object userState) {
            if ((this.GetLibInfoByAppIdOperationCompleted == null)) {
                this.GetLibInfoByAppIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLibInfoByAppIdOperationCompleted);
            }
            this.InvokeAsync("GetLibInfoByAppId", new object[] {
                        AppId}, this.GetLibInfoByAppIdOperationCompleted, userState);
        }
        
        private void OnGetLibInfoByAppIdOperationCompleted(object arg) {
            if ((this.GetLibInfoByAppIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLibInfoByAppIdCompleted(this, new GetLibInfoByAppIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddExcelViewCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddExcelViewCount(string appId, string ItemId) {
            object[] results = this.Invoke("AddExcelViewCount", new object[] {
                        appId,
                        ItemId});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddExcelViewCountAsync(string appId, string ItemId) {
            this.AddExcelViewCountAsync(appId, ItemId, null);
        }
        
        /// <remarks/>
        public void AddExcelViewCountAsync(string appId, string ItemId, object userState) {
            if ((this.AddExcelViewCountOperationCompleted == null)) {
                this.AddExcelViewCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddExcelViewCountOperationCompleted);
            }
            this.InvokeAsync("AddExcelViewCount", new object[] {
                        appId,
                        ItemId}, this.AddExcelViewCountOperationCompleted, userState);
        }
        
        private void OnAddExcelViewCountOperationCompleted(object arg) {
            if ((this.AddExcelViewCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddExcelViewCountCompleted(this, new AddExcelViewCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetItemPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetItemPwd(string appId, string ItemId) {
            object[] results = this.Invoke("GetItemPwd", new object[] {
                        appId,
                        ItemId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetItemPwdAsync(string appId, string ItemId) {
            this.GetItemPwdAsync(appId, ItemId, null);
        }
        
        /// <remarks/>
        public void GetItemPwdAsync(string appId, string ItemId, object userState) {
            if ((this.GetItemPwdOperationCompleted == null)) {
                this.GetItemPwdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemPwdOperationCompleted);
            }
            this.InvokeAsync("GetItemPwd", new object[] {
                        appId,
                        ItemId}, this.GetItemPwdOperationCompleted, userState);
        }
        
        private void OnGetItemPwdOperationCompleted(object arg) {
            if ((this.GetItemPwdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemPwdCompleted(this, new GetItemPwdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetItemUpdateTimeById", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetItemUpdateTimeById(string appId, string itemId) {
            object[] results = this.Invoke("GetItemUpdateTimeById", new object[] {
                        appId,
                        itemId});
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void GetItemUpdateTimeByIdAsync(string appId, string itemId) {
            this.GetItemUpdateTimeByIdAsync(appId, itemId, null);
        }
        
        /// <remarks/>
        public void GetItemUpdateTimeByIdAsync(string appId, string itemId, object userState) {
            if ((this.GetItemUpdateTimeByIdOperationCompleted == null)) {
                this.GetItemUpdateTimeByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemUpdateTimeByIdOperationCompleted);
            }
            this.InvokeAsync("GetItemUpdateTimeById", new object[] {
                        appId,
                        itemId}, this.GetItemUpdateTimeByIdOperationCompleted, userState);
        }
        
        private void OnGetItemUpdateTimeByIdOperationCompleted(object arg) {
            if ((this.GetItemUpdateTimeByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetItemUpdateTimeByIdCompleted(this, new GetItemUpdateTimeByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateTime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUpdateTime(string appId) {
            object[] results = this.Invoke("GetUpdateTime", new object[] {
                        appId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetUpdateTimeAsync(string appId) {
            this.GetUpdateTimeAsync(appId, null);
        }
        
        /// <remarks/>
        public void GetUpdateTimeAsync(string appId, object userState) {
            if ((this.GetUpdateTimeOperationCompleted == null)) {
                this.GetUpdateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateTimeOperationCompleted);
            }
            this.InvokeAsync("GetUpdateTime", new object[] {
                        appId}, this.GetUpdateTimeOperationCompleted, userState);
        }
        
        private void OnGetUpdateTimeOperationCompleted(object arg) {
            if ((this.GetUpdateTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateTimeCompleted(this, new GetUpdateTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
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

namespace NorveBex.Core.com.elviro.www {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Client proxy for a SOAP RPC-encoded web service.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.312")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NORVEBEXBinding", Namespace="urn:NORVEBEX")]
    public class NORVEBEXService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetProgUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIPOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateEmailOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateCompanyIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback PasswordForgetSendMailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLanguagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocatizedLanguagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppExamplesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PostErrorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AquireOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateCorporateOperationCompleted;
        
        private System.Threading.SendOrPostCallback accountCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadFinishedOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public NORVEBEXService() {
            this.Url = "https://www.elviro.example/soap/norvebex/index.php";
            // The config file's appSettings may point the proxy elsewhere. Read from the file itself: under Mono the base
            // constructor has put System.Web's configuration, which reads the host exe's file, in place of the AppDomain's.
            System.Configuration.KeyValueConfigurationElement urlSetting = System.Configuration.ConfigurationManager.OpenExeConfiguration(
                        System.Configuration.ConfigurationUserLevel.None).AppSettings.Settings["NorveBex.Core.com.elviro.www.NORVEBEXService"];
            if ((urlSetting != null)) {
                this.Url = urlSetting.Value;
            }
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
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
        public event GetProgUpdateCompletedEventHandler GetProgUpdateCompleted;
        
        /// <remarks/>
        public event GetIPCompletedEventHandler GetIPCompleted;
        
        /// <remarks/>
        public event GetTimeCompletedEventHandler GetTimeCompleted;
        
        /// <remarks/>
        public event ValidateEmailCompletedEventHandler ValidateEmailCompleted;
        
        /// <remarks/>
        public event ValidateCompanyIDCompletedEventHandler ValidateCompanyIDCompleted;
        
        /// <remarks/>
        public event PasswordForgetSendMailCompletedEventHandler PasswordForgetSendMailCompleted;
        
        /// <remarks/>
        public event GetLanguagesCompletedEventHandler GetLanguagesCompleted;
        
        /// <remarks/>
        public event GetLocatizedLanguagesCompletedEventHandler GetLocatizedLanguagesCompleted;
        
        /// <remarks/>
        public event GetAppExamplesCompletedEventHandler GetAppExamplesCompleted;
        
        /// <remarks/>
        public event PostErrorCompletedEventHandler PostErrorCompleted;
        
        /// <remarks/>
        public event ActivateCompletedEventHandler ActivateCompleted;
        
        /// <remarks/>
        public event AquireCompletedEventHandler AquireCompleted;
        
        /// <remarks/>
        public event ValidateCompletedEventHandler ValidateCompleted;
        
        /// <remarks/>
        public event ValidateCorporateCompletedEventHandler ValidateCorporateCompleted;
        
        /// <remarks/>
        public event accountCheckCompletedEventHandler accountCheckCompleted;
        
        /// <remarks/>
        public event UploadFinishedCompletedEventHandler UploadFinishedCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#GetProgUpdate", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("update")]
        public string[] GetProgUpdate(string version, string lang) {
            object[] results = this.Invoke("GetProgUpdate", new object[] {
                        version,
                        lang});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProgUpdate(string version, string lang, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProgUpdate", new object[] {
                        version,
                        lang}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetProgUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetProgUpdateAsync(string version, string lang) {
            this.GetProgUpdateAsync(version, lang, null);
        }
        
        /// <remarks/>
        public void GetProgUpdateAsync(string version, string lang, object userState) {
            if ((this.GetProgUpdateOperationCompleted == null)) {
                this.GetProgUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProgUpdateOperationCompleted);
            }
            this.InvokeAsync("GetProgUpdate", new object[] {
                        version,
                        lang}, this.GetProgUpdateOperationCompleted, userState);
        }
        
        private void OnGetProgUpdateOperationCompleted(object arg) {
            if ((this.GetProgUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProgUpdateCompleted(this, new GetProgUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#GetIP", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("ip_adresse")]
        public string GetIP() {
            object[] results = this.Invoke("GetIP", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetIP(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIP", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetIP(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetIPAsync() {
            this.GetIPAsync(null);
        }
        
        /// <remarks/>
        public void GetIPAsync(object userState) {
            if ((this.GetIPOperationCompleted == null)) {
                this.GetIPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIPOperationCompleted);
            }
            this.InvokeAsync("GetIP", new object[0], this.GetIPOperationCompleted, userState);
        }
        
        private void OnGetIPOperationCompleted(object arg) {
            if ((this.GetIPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIPCompleted(this, new GetIPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#GetTime", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("aktuhrzeit")]
        public string GetTime() {
            object[] results = this.Invoke("GetTime", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTime(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTime", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetTimeAsync() {
            this.GetTimeAsync(null);
        }
        
        /// <remarks/>
        public void GetTimeAsync(object userState) {
            if ((this.GetTimeOperationCompleted == null)) {
                this.GetTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTimeOperationCompleted);
            }
            this.InvokeAsync("GetTime", new object[0], this.GetTimeOperationCompleted, userState);
        }
        
        private void OnGetTimeOperationCompleted(object arg) {
            if ((this.GetTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTimeCompleted(this, new GetTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#ValidateEmail", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("profil")]
        public string ValidateEmail(string email) {
            object[] results = this.Invoke("ValidateEmail", new object[] {
                        email});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateEmail(string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateEmail", new object[] {
                        email}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndValidateEmail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateEmailAsync(string email) {
            this.ValidateEmailAsync(email, null);
        }
        
        /// <remarks/>
        public void ValidateEmailAsync(string email, object userState) {
            if ((this.ValidateEmailOperationCompleted == null)) {
                this.ValidateEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateEmailOperationCompleted);
            }
            this.InvokeAsync("ValidateEmail", new object[] {
                        email}, this.ValidateEmailOperationCompleted, userState);
        }
        
        private void OnValidateEmailOperationCompleted(object arg) {
            if ((this.ValidateEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateEmailCompleted(this, new ValidateEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#ValidateCompanyID", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("profil")]
        public string ValidateCompanyID(string id) {
            object[] results = this.Invoke("ValidateCompanyID", new object[] {
                        id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateCompanyID(string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateCompanyID", new object[] {
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndValidateCompanyID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateCompanyIDAsync(string id) {
            this.ValidateCompanyIDAsync(id, null);
        }
        
        /// <remarks/>
        public void ValidateCompanyIDAsync(string id, object userState) {
            if ((this.ValidateCompanyIDOperationCompleted == null)) {
                this.ValidateCompanyIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateCompanyIDOperationCompleted);
            }
            this.InvokeAsync("ValidateCompanyID", new object[] {
                        id}, this.ValidateCompanyIDOperationCompleted, userState);
        }
        
        private void OnValidateCompanyIDOperationCompleted(object arg) {
            if ((this.ValidateCompanyIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateCompanyIDCompleted(this, new ValidateCompanyIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#PasswordForgetSendMail", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("feedback")]
        public string PasswordForgetSendMail(string email, string subject, string mailtext) {
            object[] results = this.Invoke("PasswordForgetSendMail", new object[] {
                        email,
                        subject,
                        mailtext});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPasswordForgetSendMail(string email, string subject, string mailtext, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PasswordForgetSendMail", new object[] {
                        email,
                        subject,
                        mailtext}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndPasswordForgetSendMail(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PasswordForgetSendMailAsync(string email, string subject, string mailtext) {
            this.PasswordForgetSendMailAsync(email, subject, mailtext, null);
        }
        
        /// <remarks/>
        public void PasswordForgetSendMailAsync(string email, string subject, string mailtext, object userState) {
            if ((this.PasswordForgetSendMailOperationCompleted == null)) {
                this.PasswordForgetSendMailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPasswordForgetSendMailOperationCompleted);
            }
            this.InvokeAsync("PasswordForgetSendMail", new object[] {
                        email,
                        subject,
                        mailtext}, this.PasswordForgetSendMailOperationCompleted, userState);
        }
        
        private void OnPasswordForgetSendMailOperationCompleted(object arg) {
            if ((this.PasswordForgetSendMailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PasswordForgetSendMailCompleted(this, new PasswordForgetSendMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#GetLanguages", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("langcodes")]
        public string[] GetLanguages() {
            object[] results = this.Invoke("GetLanguages", new object[0]);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLanguages(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLanguages", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetLanguages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetLanguagesAsync() {
            this.GetLanguagesAsync(null);
        }
        
        /// <remarks/>
        public void GetLanguagesAsync(object userState) {
            if ((this.GetLanguagesOperationCompleted == null)) {
                this.GetLanguagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLanguagesOperationCompleted);
            }
            this.InvokeAsync("GetLanguages", new object[0], this.GetLanguagesOperationCompleted, userState);
        }
        
        private void OnGetLanguagesOperationCompleted(object arg) {
            if ((this.GetLanguagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLanguagesCompleted(this, new GetLanguagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#GetLocatizedLanguages", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("sprachen")]
        public string[] GetLocatizedLanguages(string langcode) {
            object[] results = this.Invoke("GetLocatizedLanguages", new object[] {
                        langcode});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLocatizedLanguages(string langcode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocatizedLanguages", new object[] {
                        langcode}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetLocatizedLanguages(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetLocatizedLanguagesAsync(string langcode) {
            this.GetLocatizedLanguagesAsync(langcode, null);
        }
        
        /// <remarks/>
        public void GetLocatizedLanguagesAsync(string langcode, object userState) {
            if ((this.GetLocatizedLanguagesOperationCompleted == null)) {
                this.GetLocatizedLanguagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocatizedLanguagesOperationCompleted);
            }
            this.InvokeAsync("GetLocatizedLanguages", new object[] {
                        langcode}, this.GetLocatizedLanguagesOperationCompleted, userState);
        }
        
        private void OnGetLocatizedLanguagesOperationCompleted(object arg) {
            if ((this.GetLocatizedLanguagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocatizedLanguagesCompleted(this, new GetLocatizedLanguagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#GetAppExamples", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("examples")]
        public string[] GetAppExamples(string langcode, string companyID) {
            object[] results = this.Invoke("GetAppExamples", new object[] {
                        langcode,
                        companyID});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAppExamples(string langcode, string companyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAppExamples", new object[] {
                        langcode,
                        companyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetAppExamples(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetAppExamplesAsync(string langcode, string companyID) {
            this.GetAppExamplesAsync(langcode, companyID, null);
        }
        
        /// <remarks/>
        public void GetAppExamplesAsync(string langcode, string companyID, object userState) {
            if ((this.GetAppExamplesOperationCompleted == null)) {
                this.GetAppExamplesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppExamplesOperationCompleted);
            }
            this.InvokeAsync("GetAppExamples", new object[] {
                        langcode,
                        companyID}, this.GetAppExamplesOperationCompleted, userState);
        }
        
        private void OnGetAppExamplesOperationCompleted(object arg) {
            if ((this.GetAppExamplesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppExamplesCompleted(this, new GetAppExamplesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#PostError", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public string PostError(string version, string extype, string exmessage, string exdetails, string videocodec, string audiocodec) {
            object[] results = this.Invoke("PostError", new object[] {
                        version,
                        extype,
                        exmessage,
                        exdetails,
                        videocodec,
                        audiocodec});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPostError(string version, string extype, string exmessage, string exdetails, string videocodec, string audiocodec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostError", new object[] {
                        version,
                        extype,
                        exmessage,
                        exdetails,
                        videocodec,
                        audiocodec}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndPostError(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PostErrorAsync(string version, string extype, string exmessage, string exdetails, string videocodec, string audiocodec) {
            this.PostErrorAsync(version, extype, exmessage, exdetails, videocodec, audiocodec, null);
        }
        
        /// <remarks/>
        public void PostErrorAsync(string version, string extype, string exmessage, string exdetails, string videocodec, string audiocodec, object userState) {
            if ((this.PostErrorOperationCompleted == null)) {
                this.PostErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostErrorOperationCompleted);
            }
            this.InvokeAsync("PostError", new object[] {
                        version,
                        extype,
                        exmessage,
                        exdetails,
                        videocodec,
                        audiocodec}, this.PostErrorOperationCompleted, userState);
        }
        
        private void OnPostErrorOperationCompleted(object arg) {
            if ((this.PostErrorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PostErrorCompleted(this, new PostErrorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#Activate", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("errorcode")]
        public string Activate(string email, string serialnumber, string uniqueid) {
            object[] results = this.Invoke("Activate", new object[] {
                        email,
                        serialnumber,
                        uniqueid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginActivate(string email, string serialnumber, string uniqueid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Activate", new object[] {
                        email,
                        serialnumber,
                        uniqueid}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndActivate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ActivateAsync(string email, string serialnumber, string uniqueid) {
            this.ActivateAsync(email, serialnumber, uniqueid, null);
        }
        
        /// <remarks/>
        public void ActivateAsync(string email, string serialnumber, string uniqueid, object userState) {
            if ((this.ActivateOperationCompleted == null)) {
                this.ActivateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivateOperationCompleted);
            }
            this.InvokeAsync("Activate", new object[] {
                        email,
                        serialnumber,
                        uniqueid}, this.ActivateOperationCompleted, userState);
        }
        
        private void OnActivateOperationCompleted(object arg) {
            if ((this.ActivateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivateCompleted(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#Aquire", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public string[] Aquire(string email, string serialnumber, string uniqueid) {
            object[] results = this.Invoke("Aquire", new object[] {
                        email,
                        serialnumber,
                        uniqueid});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAquire(string email, string serialnumber, string uniqueid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Aquire", new object[] {
                        email,
                        serialnumber,
                        uniqueid}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndAquire(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void AquireAsync(string email, string serialnumber, string uniqueid) {
            this.AquireAsync(email, serialnumber, uniqueid, null);
        }
        
        /// <remarks/>
        public void AquireAsync(string email, string serialnumber, string uniqueid, object userState) {
            if ((this.AquireOperationCompleted == null)) {
                this.AquireOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAquireOperationCompleted);
            }
            this.InvokeAsync("Aquire", new object[] {
                        email,
                        serialnumber,
                        uniqueid}, this.AquireOperationCompleted, userState);
        }
        
        private void OnAquireOperationCompleted(object arg) {
            if ((this.AquireCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AquireCompleted(this, new AquireCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#Validate", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("errorcode")]
        public string[] Validate(string activationtype, string ticket, string uniqueid) {
            object[] results = this.Invoke("Validate", new object[] {
                        activationtype,
                        ticket,
                        uniqueid});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidate(string activationtype, string ticket, string uniqueid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Validate", new object[] {
                        activationtype,
                        ticket,
                        uniqueid}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndValidate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void ValidateAsync(string activationtype, string ticket, string uniqueid) {
            this.ValidateAsync(activationtype, ticket, uniqueid, null);
        }
        
        /// <remarks/>
        public void ValidateAsync(string activationtype, string ticket, string uniqueid, object userState) {
            if ((this.ValidateOperationCompleted == null)) {
                this.ValidateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateOperationCompleted);
            }
            this.InvokeAsync("Validate", new object[] {
                        activationtype,
                        ticket,
                        uniqueid}, this.ValidateOperationCompleted, userState);
        }
        
        private void OnValidateOperationCompleted(object arg) {
            if ((this.ValidateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateCompleted(this, new ValidateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#ValidateCorporate", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("errorcode")]
        public string[] ValidateCorporate(string activationtype, string ticket, string uniqueid, string username, string password, string email, string firstname, string lastname) {
            object[] results = this.Invoke("ValidateCorporate", new object[] {
                        activationtype,
                        ticket,
                        uniqueid,
                        username,
                        password,
                        email,
                        firstname,
                        lastname});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateCorporate(string activationtype, string ticket, string uniqueid, string username, string password, string email, string firstname, string lastname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateCorporate", new object[] {
                        activationtype,
                        ticket,
                        uniqueid,
                        username,
                        password,
                        email,
                        firstname,
                        lastname}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndValidateCorporate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void ValidateCorporateAsync(string activationtype, string ticket, string uniqueid, string username, string password, string email, string firstname, string lastname) {
            this.ValidateCorporateAsync(activationtype, ticket, uniqueid, username, password, email, firstname, lastname, null);
        }
        
        /// <remarks/>
        public void ValidateCorporateAsync(string activationtype, string ticket, string uniqueid, string username, string password, string email, string firstname, string lastname, object userState) {
            if ((this.ValidateCorporateOperationCompleted == null)) {
                this.ValidateCorporateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateCorporateOperationCompleted);
            }
            this.InvokeAsync("ValidateCorporate", new object[] {
                        activationtype,
                        ticket,
                        uniqueid,
                        username,
                        password,
                        email,
                        firstname,
                        lastname}, this.ValidateCorporateOperationCompleted, userState);
        }
        
        private void OnValidateCorporateOperationCompleted(object arg) {
            if ((this.ValidateCorporateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateCorporateCompleted(this, new ValidateCorporateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#accountCheck", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("accCheck")]
        public string accountCheck(string email, string password) {
            object[] results = this.Invoke("accountCheck", new object[] {
                        email,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginaccountCheck(string email, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("accountCheck", new object[] {
                        email,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndaccountCheck(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void accountCheckAsync(string email, string password) {
            this.accountCheckAsync(email, password, null);
        }
        
        /// <remarks/>
        public void accountCheckAsync(string email, string password, object userState) {
            if ((this.accountCheckOperationCompleted == null)) {
                this.accountCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaccountCheckOperationCompleted);
            }
            this.InvokeAsync("accountCheck", new object[] {
                        email,
                        password}, this.accountCheckOperationCompleted, userState);
        }
        
        private void OnaccountCheckOperationCompleted(object arg) {
            if ((this.accountCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.accountCheckCompleted(this, new accountCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:cv-oneservice#Service#UploadFinished", RequestNamespace="urn:cv-oneservice", ResponseNamespace="urn:cv-oneservice")]
        [return: System.Xml.Serialization.SoapElementAttribute("errorcode")]
        public string[] UploadFinished(string ticket, string title, string firstName, string lastName, string applicationSize, string videoSize, string videoLength, string firstDocument, string videosParts, string enclosures, string email) {
            object[] results = this.Invoke("UploadFinished", new object[] {
                        ticket,
                        title,
                        firstName,
                        lastName,
                        applicationSize,
                        videoSize,
                        videoLength,
                        firstDocument,
                        videosParts,
                        enclosures,
                        email});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadFinished(string ticket, string title, string firstName, string lastName, string applicationSize, string videoSize, string videoLength, string firstDocument, string videosParts, string enclosures, string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadFinished", new object[] {
                        ticket,
                        title,
                        firstName,
                        lastName,
                        applicationSize,
                        videoSize,
                        videoLength,
                        firstDocument,
                        videosParts,
                        enclosures,
                        email}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndUploadFinished(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void UploadFinishedAsync(string ticket, string title, string firstName, string lastName, string applicationSize, string videoSize, string videoLength, string firstDocument, string videosParts, string enclosures, string email) {
            this.UploadFinishedAsync(ticket, title, firstName, lastName, applicationSize, videoSize, videoLength, firstDocument, videosParts, enclosures, email, null);
        }
        
        /// <remarks/>
        public void UploadFinishedAsync(string ticket, string title, string firstName, string lastName, string applicationSize, string videoSize, string videoLength, string firstDocument, string videosParts, string enclosures, string email, object userState) {
            if ((this.UploadFinishedOperationCompleted == null)) {
                this.UploadFinishedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFinishedOperationCompleted);
            }
            this.InvokeAsync("UploadFinished", new object[] {
                        ticket,
                        title,
                        firstName,
                        lastName,
                        applicationSize,
                        videoSize,
                        videoLength,
                        firstDocument,
                        videosParts,
                        enclosures,
                        email}, this.UploadFinishedOperationCompleted, userState);
        }
        
        private void OnUploadFinishedOperationCompleted(object arg) {
            if ((this.UploadFinishedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFinishedCompleted(this, new UploadFinishedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
           if (((wsUri.Port >= 1024) && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
           }
            return false;
        }
    }
}

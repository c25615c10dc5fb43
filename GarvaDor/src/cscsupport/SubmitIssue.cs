namespace GarvaDor.cscsupport {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SubmitIssueSoap", Namespace="http://tempuri.org/Support/SubmitIssue")]
    public class SubmitIssue : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback CallSubmitIssueOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitIssueNETOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCommentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatusChangeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UserCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestWebServiceOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public SubmitIssue(string location) {
            this.Url = location + "/webservice/submitissue.asmx";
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
        public event CallSubmitIssueCompletedEventHandler CallSubmitIssueCompleted;
        
        /// <remarks/>
        public event SubmitIssueNETCompletedEventHandler SubmitIssueNETCompleted;
        
        /// <remarks/>
        public event AddCommentCompletedEventHandler AddCommentCompleted;
        
        /// <remarks/>
        public event AddAttachmentCompletedEventHandler AddAttachmentCompleted;
        
        /// <remarks/>
        public event StatusChangeCompletedEventHandler StatusChangeCompleted;
        
        /// <remarks/>
        public event UserCheckCompletedEventHandler UserCheckCompleted;
        
        /// <remarks/>
        public event TestWebServiceCompletedEventHandler TestWebServiceCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Support/SubmitIssue/SubmitIssue", RequestElementName="SubmitIssue", RequestNamespace="http://tempuri.org/Support/SubmitIssue", ResponseElementName="SubmitIssueResponse", ResponseNamespace="http://tempuri.org/Support/SubmitIssue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("SubmitIssueResult")]
        public long CallSubmitIssue(string ApplicationName, string UserName, string IssueType, string Priority, string DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat) {
            object[] results = this.Invoke("CallSubmitIssue", new object[] {
                        ApplicationName,
                        UserName,
                        IssueType,
                        Priority,
                        DateOccurred,
                        ErrorCode,
                        ErrorSource,
                        ErrorDescription,
                        Comments,
                        Company,
                        ContactName,
                        Email,
                        Phone,
                        Processor,
                        OS,
                        ServicePack,
                        RAM,
                        FreeRAM,
                        ProcessRAM,
                        HDFreeSpace,
                        MDACVersion,
                        BrowserVersion,
                        Screenshot,
                        Version,
                        SerialNumber,
                        MachineName,
                        NetworkID,
                        ShortDateFormat});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCallSubmitIssue(string ApplicationName, string UserName, string IssueType, string Priority, string DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CallSubmitIssue", new object[] {
                        ApplicationName,
                        UserName,
                        IssueType,
                        Priority,
                        DateOccurred,
                        ErrorCode,
                        ErrorSource,
                        ErrorDescription,
                        Comments,
                        Company,
                        ContactName,
                        Email,
                        Phone,
                        Processor,
                        OS,
                        ServicePack,
                        RAM,
                        FreeRAM,
                        ProcessRAM,
                        HDFreeSpace,
                        MDACVersion,
                        BrowserVersion,
                        Screenshot,
                        Version,
                        SerialNumber,
                        MachineName,
                        NetworkID,
                        ShortDateFormat}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndCallSubmitIssue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void CallSubmitIssueAsync(string ApplicationName, string UserName, string IssueType, string Priority, string DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat) {
            this.CallSubmitIssueAsync(ApplicationName, UserName, IssueType, Priority, DateOccurred, ErrorCode, ErrorSource, ErrorDescription, Comments, Company, ContactName, Email, Phone, Processor, OS, ServicePack, RAM, FreeRAM, ProcessRAM, HDFreeSpace, MDACVersion, BrowserVersion, Screenshot, Version, SerialNumber, MachineName, NetworkID, ShortDateFormat, null);
        }
        
        /// <remarks/>
        public void CallSubmitIssueAsync(string ApplicationName, string UserName, string IssueType, string Priority, string DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat, object userState) {
            if ((this.CallSubmitIssueOperationCompleted == null)) {
                this.CallSubmitIssueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCallSubmitIssueOperationCompleted);
            }
            this.InvokeAsync("CallSubmitIssue", new object[] {
                        ApplicationName,
                        UserName,
                        IssueType,
                        Priority,
                        DateOccurred,
                        ErrorCode,
                        ErrorSource,
                        ErrorDescription,
                        Comments,
                        Company,
                        ContactName,
                        Email,
                        Phone,
                        Processor,
                        OS,
                        ServicePack,
                        RAM,
                        FreeRAM,
                        ProcessRAM,
                        HDFreeSpace,
                        MDACVersion,
                        BrowserVersion,
                        Screenshot,
                        Version,
                        SerialNumber,
                        MachineName,
                        NetworkID,
                        ShortDateFormat}, this.CallSubmitIssueOperationCompleted, userState);
        }
        
        private void OnCallSubmitIssueOperationCompleted(object arg) {
            if ((this.CallSubmitIssueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CallSubmitIssueCompleted(this, new CallSubmitIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Support/SubmitIssue/SubmitIssueNET", RequestNamespace="http://tempuri.org/Support/SubmitIssue", ResponseNamespace="http://tempuri.org/Support/SubmitIssue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long SubmitIssueNET(string ApplicationName, string UserName, string IssueType, string Priority, System.DateTime DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat) {
            object[] results = this.Invoke("SubmitIssueNET", new object[] {
                        ApplicationName,
                        UserName,
                        IssueType,
                        Priority,
                        DateOccurred,
                        ErrorCode,
                        ErrorSource,
                        ErrorDescription,
                        Comments,
                        Company,
                        ContactName,
                        Email,
                        Phone,
                        Processor,
                        OS,
                        ServicePack,
                        RAM,
                        FreeRAM,
                        ProcessRAM,
                        HDFreeSpace,
                        MDACVersion,
                        BrowserVersion,
                        Screenshot,
                        Version,
                        SerialNumber,
                        MachineName,
                        NetworkID,
                        ShortDateFormat});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSubmitIssueNET(string ApplicationName, string UserName, string IssueType, string Priority, System.DateTime DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SubmitIssueNET", new object[] {
                        ApplicationName,
                        UserName,
                        IssueType,
                        Priority,
                        DateOccurred,
                        ErrorCode,
                        ErrorSource,
                        ErrorDescription,
                        Comments,
                        Company,
                        ContactName,
                        Email,
                        Phone,
                        Processor,
                        OS,
                        ServicePack,
                        RAM,
                        FreeRAM,
                        ProcessRAM,
                        HDFreeSpace,
                        MDACVersion,
                        BrowserVersion,
                        Screenshot,
                        Version,
                        SerialNumber,
                        MachineName,
                        NetworkID,
                        ShortDateFormat}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndSubmitIssueNET(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void SubmitIssueNETAsync(string ApplicationName, string UserName, string IssueType, string Priority, System.DateTime DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat) {
            this.SubmitIssueNETAsync(ApplicationName, UserName, IssueType, Priority, DateOccurred, ErrorCode, ErrorSource, ErrorDescription, Comments, Company, ContactName, Email, Phone, Processor, OS, ServicePack, RAM, FreeRAM, ProcessRAM, HDFreeSpace, MDACVersion, BrowserVersion, Screenshot, Version, SerialNumber, MachineName, NetworkID, ShortDateFormat, null);
        }
        
        /// <remarks/>
        public void SubmitIssueNETAsync(string ApplicationName, string UserName, string IssueType, string Priority, System.DateTime DateOccurred, string ErrorCode, string ErrorSource, string ErrorDescription, string Comments, string Company, string ContactName, string Email, string Phone, string Processor, string OS, string ServicePack, string RAM, string FreeRAM, string ProcessRAM, string HDFreeSpace, string MDACVersion, string BrowserVersion, string Screenshot, string Version, string SerialNumber, string MachineName, string NetworkID, string ShortDateFormat, object userState) {
            if ((this.SubmitIssueNETOperationCompleted == null)) {
                this.SubmitIssueNETOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitIssueNETOperationCompleted);
            }
            this.InvokeAsync("SubmitIssueNET", new object[] {
                        ApplicationName,
                        UserName,
                        IssueType,
                        Priority,
                        DateOccurred,
                        ErrorCode,
                        ErrorSource,
                        ErrorDescription,
                        Comments,
                        Company,
                        ContactName,
                        Email,
                        Phone,
                        Processor,
                        OS,
                        ServicePack,
                        RAM,
                        FreeRAM,
                        ProcessRAM,
                        HDFreeSpace,
                        MDACVersion,
                        BrowserVersion,
                        Screenshot,
                        Version,
                        SerialNumber,
                        MachineName,
                        NetworkID,
                        ShortDateFormat}, this.SubmitIssueNETOperationCompleted, userState);
        }
        
        private void OnSubmitIssueNETOperationCompleted(object arg) {
            if ((this.SubmitIssueNETCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitIssueNETCompleted(this, new SubmitIssueNETCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Support/SubmitIssue/AddComment", RequestNamespace="http://tempuri.org/Support/SubmitIssue", ResponseNamespace="http://tempuri.org/Support/SubmitIssue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddComment(long IssueID, string UserName, string Comment) {
            object[] results = this.Invoke("AddComment", new object[] {
                        IssueID,
                        UserName,
                        Comment});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddComment(long IssueID, string UserName, string Comment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddComment", new object[] {
                        IssueID,
                        UserName,
                        Comment}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndAddComment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void AddCommentAsync(long IssueID, string UserName, string Comment) {
            this.AddCommentAsync(IssueID, UserName, Comment, null);
        }
        
        /// <remarks/>
        public void AddCommentAsync(long IssueID, string UserName, string Comment, object userState) {
            if ((this.AddCommentOperationCompleted == null)) {
                this.AddCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCommentOperationCompleted);
            }
            this.InvokeAsync("AddComment", new object[] {
                        IssueID,
                        UserName,
                        Comment}, this.AddCommentOperationCompleted, userState);
        }
        
        private void OnAddCommentOperationCompleted(object arg) {
            if ((this.AddCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddCommentCompleted(this, new AddCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Support/SubmitIssue/AddAttachment", RequestNamespace="http://tempuri.org/Support/SubmitIssue", ResponseNamespace="http://tempuri.org/Support/SubmitIssue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddAttachment(long IssueCommentID, string UserName, object objAttachmentBlob, string strAttachmentFileName, string strAttachmentBlobContentType) {
            object[] results = this.Invoke("AddAttachment", new object[] {
                        IssueCommentID,
                        UserName,
                        objAttachmentBlob,
                        strAttachmentFileName,
                        strAttachmentBlobContentType});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddAttachment(long IssueCommentID, string UserName, object objAttachmentBlob, string strAttachmentFileName, string strAttachmentBlobContentType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddAttachment", new object[] {
                        IssueCommentID,
                        UserName,
                        objAttachmentBlob,
                        strAttachmentFileName,
                        strAttachmentBlobContentType}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndAddAttachment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void AddAttachmentAsync(long IssueCommentID, string UserName, object objAttachmentBlob, string strAttachmentFileName, string strAttachmentBlobContentType) {
            this.AddAttachmentAsync(IssueCommentID, UserName, objAttachmentBlob, strAttachmentFileName, strAttachmentBlobContentType, null);
        }
        
        /// <remarks/>
        public void AddAttachmentAsync(long IssueCommentID, string UserName, object objAttachmentBlob, string strAttachmentFileName, string strAttachmentBlobContentType, object userState) {
            if ((this.AddAttachmentOperationCompleted == null)) {
                this.AddAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAttachmentOperationCompleted);
            }
            this.InvokeAsync("AddAttachment", new object[] {
                        IssueCommentID,
                        UserName,
                        objAttachmentBlob,
                        strAttachmentFileName,
                        strAttachmentBlobContentType}, this.AddAttachmentOperationCompleted, userState);
        }
        
        private void OnAddAttachmentOperationCompleted(object arg) {
            if ((this.AddAttachmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddAttachmentCompleted(this, new AddAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Support/SubmitIssue/StatusChange", RequestNamespace="http://tempuri.org/Support/SubmitIssue", ResponseNamespace="http://tempuri.org/Support/SubmitIssue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long StatusChange(string IssueID, string UserName, string IssueStatus, string Comments, System.DateTime ExpectedResolutionDate, System.DateTime DateResolved, string Version, double ResolveTime) {
            object[] results = this.Invoke("StatusChange", new object[] {
                        IssueID,
                        UserName,
                        IssueStatus,
                        Comments,
                        ExpectedResolutionDate,
                        DateResolved,
                        Version,
                        ResolveTime});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStatusChange(string IssueID, string UserName, string IssueStatus, string Comments, System.DateTime ExpectedResolutionDate, System.DateTime DateResolved, string Version, double ResolveTime, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StatusChange", new object[] {
                        IssueID,
                        UserName,
                        IssueStatus,
                        Comments,
                        ExpectedResolutionDate,
                        DateResolved,
                        Version,
                        ResolveTime}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndStatusChange(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void StatusChangeAsync(string IssueID, string UserName, string IssueStatus, string Comments, System.DateTime ExpectedResolutionDate, System.DateTime DateResolved, string Version, double ResolveTime) {
            this.StatusChangeAsync(IssueID, UserName, IssueStatus, Comments, ExpectedResolutionDate, DateResolved, Version, ResolveTime, null);
        }
        
        /// <remarks/>
        public void StatusChangeAsync(string IssueID, string UserName, string IssueStatus, string Comments, System.DateTime ExpectedResolutionDate, System.DateTime DateResolved, string Version, double ResolveTime, object userState) {
            if ((this.StatusChangeOperationCompleted == null)) {
                this.StatusChangeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatusChangeOperationCompleted);
            }
            this.InvokeAsync("StatusChange", new object[] {
                        IssueID,
                        UserName,
                        IssueStatus,
                        Comments,
                        ExpectedResolutionDate,
                        DateResolved,
                        Version,
                        ResolveTime}, this.StatusChangeOperationCompleted, userState);
        }
        
        private void OnStatusChangeOperationCompleted(object arg) {
            if ((this.StatusChangeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StatusChangeCompleted(this, new StatusChangeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Support/SubmitIssue/UserCheck", RequestNamespace="http://tempuri.org/Support/SubmitIssue", ResponseNamespace="http://tempuri.org/Support/SubmitIssue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UserCheck(string UserName, string Password) {
            object[] results = this.Invoke("UserCheck", new object[] {
                        UserName,
                        Password});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUserCheck(string UserName, string Password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UserCheck", new object[] {
                        UserName,
                        Password}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUserCheck(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UserCheckAsync(string UserName, string Password) {
            this.UserCheckAsync(UserName, Password, null);
        }
        
        /// <remarks/>
        public void UserCheckAsync(string UserName, string Password, object userState) {
            if ((this.UserCheckOperationCompleted == null)) {
                this.UserCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUserCheckOperationCompleted);
            }
            this.InvokeAsync("UserCheck", new object[] {
                        UserName,
                        Password}, this.UserCheckOperationCompleted, userState);
        }
        
        private void OnUserCheckOperationCompleted(object arg) {
            if ((this.UserCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UserCheckCompleted(this, new UserCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Support/SubmitIssue/TestWebService", RequestNamespace="http://tempuri.org/Support/SubmitIssue", ResponseNamespace="http://tempuri.org/Support/SubmitIssue", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool TestWebService() {
            object[] results = this.Invoke("TestWebService", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestWebService(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestWebService", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndTestWebService(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void TestWebServiceAsync() {
            this.TestWebServiceAsync(null);
        }
        
        /// <remarks/>
        public void TestWebServiceAsync(object userState) {
            if ((this.TestWebServiceOperationCompleted == null)) {
                this.TestWebServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestWebServiceOperationCompleted);
            }
            this.InvokeAsync("TestWebService", new object[0], this.TestWebServiceOperationCompleted, userState);
        }
        
        private void OnTestWebServiceOperationCompleted(object arg) {
            if ((this.TestWebServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestWebServiceCompleted(this, new TestWebServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1434")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CallSubmitIssueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CallSubmitIssueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public long Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((long)(this.results[0]));
            }
        }
    }
}

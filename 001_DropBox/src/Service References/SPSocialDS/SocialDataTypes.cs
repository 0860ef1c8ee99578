namespace DropBox.SPSocialDS {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public partial class FeedbackData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string browserSessionIdField;
        
        private object customDataField;
        
        private System.Guid feedbackAnswerIdField;
        
        private int feedbackAnswerNumericEquivalentField;
        
        private string feedbackAnswerTextField;
        
        private string feedbackControlCultureField;
        
        private System.Guid feedbackIdentifierField;
        
        private System.Guid feedbackQuestionIdField;
        
        private string feedbackQuestionTextField;
        
        private bool isUserSatisfactionAnswerField;
        
        private System.Guid queryIdField;
        
        private string ratedAssetIdField;
        
        private string ratedAssetTitleField;
        
        private byte sampleRateField;
        
        private System.Guid ratedAssetWebIdField;
        
        private System.Guid siteIdField;
        
        private string userIdField;
        
        private string userDepartmentField;
        
        private string userTitleField;
        
        private string userVerbatimField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BrowserSessionId {
            get {
                return this.browserSessionIdField;
            }
            set {
                this.browserSessionIdField = value;
                this.RaisePropertyChanged("BrowserSessionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public object CustomData {
            get {
                return this.customDataField;
            }
            set {
                this.customDataField = value;
                this.RaisePropertyChanged("CustomData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Guid FeedbackAnswerId {
            get {
                return this.feedbackAnswerIdField;
            }
            set {
                this.feedbackAnswerIdField = value;
                this.RaisePropertyChanged("FeedbackAnswerId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int FeedbackAnswerNumericEquivalent {
            get {
                return this.feedbackAnswerNumericEquivalentField;
            }
            set {
                this.feedbackAnswerNumericEquivalentField = value;
                this.RaisePropertyChanged("FeedbackAnswerNumericEquivalent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FeedbackAnswerText {
            get {
                return this.feedbackAnswerTextField;
            }
            set {
                this.feedbackAnswerTextField = value;
                this.RaisePropertyChanged("FeedbackAnswerText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string FeedbackControlCulture {
            get {
                return this.feedbackControlCultureField;
            }
            set {
                this.feedbackControlCultureField = value;
                this.RaisePropertyChanged("FeedbackControlCulture");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.Guid FeedbackIdentifier {
            get {
                return this.feedbackIdentifierField;
            }
            set {
                this.feedbackIdentifierField = value;
                this.RaisePropertyChanged("FeedbackIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.Guid FeedbackQuestionId {
            get {
                return this.feedbackQuestionIdField;
            }
            set {
                this.feedbackQuestionIdField = value;
                this.RaisePropertyChanged("FeedbackQuestionId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string FeedbackQuestionText {
            get {
                return this.feedbackQuestionTextField;
            }
            set {
                this.feedbackQuestionTextField = value;
                this.RaisePropertyChanged("FeedbackQuestionText");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool IsUserSatisfactionAnswer {
            get {
                return this.isUserSatisfactionAnswerField;
            }
            set {
                this.isUserSatisfactionAnswerField = value;
                this.RaisePropertyChanged("IsUserSatisfactionAnswer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.Guid QueryId {
            get {
                return this.queryIdField;
            }
            set {
                this.queryIdField = value;
                this.RaisePropertyChanged("QueryId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string RatedAssetId {
            get {
                return this.ratedAssetIdField;
            }
            set {
                this.ratedAssetIdField = value;
                this.RaisePropertyChanged("RatedAssetId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string RatedAssetTitle {
            get {
                return this.ratedAssetTitleField;
            }
            set {
                this.ratedAssetTitleField = value;
                this.RaisePropertyChanged("RatedAssetTitle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public byte SampleRate {
            get {
                return this.sampleRateField;
            }
            set {
                this.sampleRateField = value;
                this.RaisePropertyChanged("SampleRate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public System.Guid RatedAssetWebId {
            get {
                return this.ratedAssetWebIdField;
            }
            set {
                this.ratedAssetWebIdField = value;
                this.RaisePropertyChanged("RatedAssetWebId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public System.Guid SiteId {
            get {
                return this.siteIdField;
            }
            set {
                this.siteIdField = value;
                this.RaisePropertyChanged("SiteId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
                this.RaisePropertyChanged("UserId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string UserDepartment {
            get {
                return this.userDepartmentField;
            }
            set {
                this.userDepartmentField = value;
                this.RaisePropertyChanged("UserDepartment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string UserTitle {
            get {
                return this.userTitleField;
            }
            set {
                this.userTitleField = value;
                this.RaisePropertyChanged("UserTitle");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string UserVerbatim {
            get {
                return this.userVerbatimField;
            }
            set {
                this.userVerbatimField = value;
                this.RaisePropertyChanged("UserVerbatim");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SocialRatingDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SocialCommentDetail))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public abstract partial class SocialDataDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string urlField;
        
        private string ownerField;
        
        private System.DateTime lastModifiedTimeField;
        
        private string titleField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
                this.RaisePropertyChanged("Url");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
                this.RaisePropertyChanged("Owner");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime LastModifiedTime {
            get {
                return this.lastModifiedTimeField;
            }
            set {
                this.lastModifiedTimeField = value;
                this.RaisePropertyChanged("LastModifiedTime");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
                this.RaisePropertyChanged("Title");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public partial class SocialCommentDetail : SocialDataDetail {
        
        private string commentField;
        
        private bool isHighPriorityField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
                this.RaisePropertyChanged("Comment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool IsHighPriority {
            get {
                return this.isHighPriorityField;
            }
            set {
                this.isHighPriorityField = value;
                this.RaisePropertyChanged("IsHighPriority");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public partial class SocialRatingDetail : SocialDataDetail {
        
        private int ratingField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Rating {
            get {
                return this.ratingField;
            }
            set {
                this.ratingField = value;
                this.RaisePropertyChanged("Rating");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public abstract partial class DeletedSocialDataDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string urlField;
        
        private string ownerField;
        
        private System.DateTime lastModifiedTimeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
                this.RaisePropertyChanged("Url");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
                this.RaisePropertyChanged("Owner");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime LastModifiedTime {
            get {
                return this.lastModifiedTimeField;
            }
            set {
                this.lastModifiedTimeField = value;
                this.RaisePropertyChanged("LastModifiedTime");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public partial class SocialTermDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private TermDetail termField;
        
        private long countField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TermDetail Term {
            get {
                return this.termField;
            }
            set {
                this.termField = value;
                this.RaisePropertyChanged("Term");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
                this.RaisePropertyChanged("Count");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public partial class TermDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid idField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public partial class SocialUrlDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string urlField;
        
        private System.DateTime dateField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
                this.RaisePropertyChanged("Url");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
                this.RaisePropertyChanged("Date");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService")]
    public partial class SocialRatingAverageDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string urlField;
        
        private float averageField;
        
        private long countField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
                this.RaisePropertyChanged("Url");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public float Average {
            get {
                return this.averageField;
            }
            set {
                this.averageField = value;
                this.RaisePropertyChanged("Average");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
                this.RaisePropertyChanged("Count");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

namespace DropBox.SPSocialDS {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCommentsOfUser", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetCommentsOfUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string userAccountName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> maximumItemsToReturn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> startIndex;
        
        public GetCommentsOfUserRequest() {
        }
        
        public GetCommentsOfUserRequest(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex) {
            this.userAccountName = userAccountName;
            this.maximumItemsToReturn = maximumItemsToReturn;
            this.startIndex = startIndex;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCommentsOfUserResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetCommentsOfUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialCommentDetail[] GetCommentsOfUserResult;
        
        public GetCommentsOfUserResponse() {
        }
        
        public GetCommentsOfUserResponse(DropBox.SPSocialDS.SocialCommentDetail[] GetCommentsOfUserResult) {
            this.GetCommentsOfUserResult = GetCommentsOfUserResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCommentsOnUrl", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetCommentsOnUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string url;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> maximumItemsToReturn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> startIndex;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> excludeItemsTime;
        
        public GetCommentsOnUrlRequest() {
        }
        
        public GetCommentsOnUrlRequest(string url, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex, System.Nullable<System.DateTime> excludeItemsTime) {
            this.url = url;
            this.maximumItemsToReturn = maximumItemsToReturn;
            this.startIndex = startIndex;
            this.excludeItemsTime = excludeItemsTime;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetCommentsOnUrlResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetCommentsOnUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialCommentDetail[] GetCommentsOnUrlResult;
        
        public GetCommentsOnUrlResponse() {
        }
        
        public GetCommentsOnUrlResponse(DropBox.SPSocialDS.SocialCommentDetail[] GetCommentsOnUrlResult) {
            this.GetCommentsOnUrlResult = GetCommentsOnUrlResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddComment", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddCommentRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string url;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        public string comment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> isHighPriority;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=3)]
        public string title;
        
        public AddCommentRequest() {
        }
        
        public AddCommentRequest(string url, string comment, System.Nullable<bool> isHighPriority, string title) {
            this.url = url;
            this.comment = comment;
            this.isHighPriority = isHighPriority;
            this.title = title;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddCommentResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddCommentResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialCommentDetail AddCommentResult;
        
        public AddCommentResponse() {
        }
        
        public AddCommentResponse(DropBox.SPSocialDS.SocialCommentDetail AddCommentResult) {
            this.AddCommentResult = AddCommentResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagTerms", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagTermsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> maximumItemsToReturn;
        
        public GetTagTermsRequest() {
        }
        
        public GetTagTermsRequest(System.Nullable<int> maximumItemsToReturn) {
            this.maximumItemsToReturn = maximumItemsToReturn;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagTermsResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagTermsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialTermDetail[] GetTagTermsResult;
        
        public GetTagTermsResponse() {
        }
        
        public GetTagTermsResponse(DropBox.SPSocialDS.SocialTermDetail[] GetTagTermsResult) {
            this.GetTagTermsResult = GetTagTermsResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagTermsOfUser", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagTermsOfUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string userAccountName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> maximumItemsToReturn;
        
        public GetTagTermsOfUserRequest() {
        }
        
        public GetTagTermsOfUserRequest(string userAccountName, System.Nullable<int> maximumItemsToReturn) {
            this.userAccountName = userAccountName;
            this.maximumItemsToReturn = maximumItemsToReturn;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagTermsOfUserResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagTermsOfUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialTermDetail[] GetTagTermsOfUserResult;
        
        public GetTagTermsOfUserResponse() {
        }
        
        public GetTagTermsOfUserResponse(DropBox.SPSocialDS.SocialTermDetail[] GetTagTermsOfUserResult) {
            this.GetTagTermsOfUserResult = GetTagTermsOfUserResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagTermsOnUrl", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagTermsOnUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string url;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> maximumItemsToReturn;
        
        public GetTagTermsOnUrlRequest() {
        }
        
        public GetTagTermsOnUrlRequest(string url, System.Nullable<int> maximumItemsToReturn) {
            this.url = url;
            this.maximumItemsToReturn = maximumItemsToReturn;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagTermsOnUrlResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagTermsOnUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialTermDetail[] GetTagTermsOnUrlResult;
        
        public GetTagTermsOnUrlResponse() {
        }
        
        public GetTagTermsOnUrlResponse(DropBox.SPSocialDS.SocialTermDetail[] GetTagTermsOnUrlResult) {
            this.GetTagTermsOnUrlResult = GetTagTermsOnUrlResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllTagTerms", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetAllTagTermsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> maximumItemsToReturn;
        
        public GetAllTagTermsRequest() {
        }
        
        public GetAllTagTermsRequest(System.Nullable<int> maximumItemsToReturn) {
            this.maximumItemsToReturn = maximumItemsToReturn;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAllTagTermsResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetAllTagTermsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialTermDetail[] GetAllTagTermsResult;
        
        public GetAllTagTermsResponse() {
        }
        
        public GetAllTagTermsResponse(DropBox.SPSocialDS.SocialTermDetail[] GetAllTagTermsResult) {
            this.GetAllTagTermsResult = GetAllTagTermsResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagsOfUser", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagsOfUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string userAccountName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> maximumItemsToReturn;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> startIndex;
        
        public GetTagsOfUserRequest() {
        }
        
        public GetTagsOfUserRequest(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex) {
            this.userAccountName = userAccountName;
            this.maximumItemsToReturn = maximumItemsToReturn;
            this.startIndex = startIndex;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTagsOfUserResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class GetTagsOfUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialTagDetail[] GetTagsOfUserResult;
        
        public GetTagsOfUserResponse() {
        }
        
        public GetTagsOfUserResponse(DropBox.SPSocialDS.SocialTagDetail[] GetTagsOfUserResult) {
            this.GetTagsOfUserResult = GetTagsOfUserResult;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddTag", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddTagRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string url;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        public System.Guid termID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=2)]
        public string title;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> isPrivate;
        
        public AddTagRequest() {
        }
        
        public AddTagRequest(string url, System.Guid termID, string title, System.Nullable<bool> isPrivate) {
            this.url = url;
            this.termID = termID;
            this.title = title;
            this.isPrivate = isPrivate;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddTagResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddTagResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public DropBox.SPSocialDS.SocialTagDetail AddTagResult;
        
        public AddTagResponse() {
        }
        
        public AddTagResponse(DropBox.SPSocialDS.SocialTagDetail AddTagResult) {
            this.AddTagResult = AddTagResult;
        }
    }
}

namespace DropBox.SPSocialDS {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sharepoint/soap/2010/")]
    public partial class SocialReplicationData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private SocialTagDetail[] socialTagDataField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SocialTagDetail", Namespace="http://schemas.microsoft.com/sharepoint/soap/2010/", IsNullable=false)]
        public SocialTagDetail[] SocialTagData {
            get {
                return this.socialTagDataField;
            }
            set {
                this.socialTagDataField = value;
                this.RaisePropertyChanged("SocialTagData");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SocialTagDataSpecified {
            get {
                return this.socialTagDataField != null;
            }
            set {
                if ((value == (this.socialTagDataField != null))) {
                    return;
                }
                if ((value == true)) {
                    this.socialTagDataField = new SocialTagDetail[0];
                }
                else {
                    this.socialTagDataField = null;
                }
                this.RaisePropertyChanged("SocialTagDataSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sharepoint/soap/2010/")]
    public partial class SocialTagDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string urlField;
        
        private System.Guid tagGuidField;
        
        private string titleField;
        
        private System.Nullable<bool> isPrivateField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
                this.RaisePropertyChanged("Url");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Guid TagGuid {
            get {
                return this.tagGuidField;
            }
            set {
                this.tagGuidField = value;
                this.RaisePropertyChanged("TagGuid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
                this.RaisePropertyChanged("Title");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.Nullable<bool> IsPrivate {
            get {
                return this.isPrivateField;
            }
            set {
                this.isPrivateField = value;
                this.RaisePropertyChanged("IsPrivate");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddTagByKeyword", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    public partial class AddTagByKeywordRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string urlField;
        
        private string keywordField;
        
        private string titleField;
        
        private System.Nullable<bool> isPrivateField;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
                this.RaisePropertyChanged("url");
            }
        }
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string keyword {
            get {
                return this.keywordField;
            }
            set {
                this.keywordField = value;
                this.RaisePropertyChanged("keyword");
            }
        }
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
                this.RaisePropertyChanged("title");
            }
        }
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> isPrivate {
            get {
                return this.isPrivateField;
            }
            set {
                this.isPrivateField = value;
                this.RaisePropertyChanged("isPrivate");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.microsoft.com/sharepoint/soap/")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddTagByKeywordResponse", WrapperNamespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", IsWrapped=true)]
    public partial class AddTagByKeywordResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        private SocialTagDetail addTagByKeywordResultField;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", Order=0)]
        public SocialTagDetail AddTagByKeywordResult {
            get {
                return this.addTagByKeywordResultField;
            }
            set {
                this.addTagByKeywordResultField = value;
                this.RaisePropertyChanged("AddTagByKeywordResult");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

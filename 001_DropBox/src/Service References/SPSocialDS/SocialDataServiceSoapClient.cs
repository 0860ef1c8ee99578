namespace DropBox.SPSocialDS {
    using System.Diagnostics;
    using System.ServiceModel;
    using System;
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SocialDataServiceSoapClient : System.ServiceModel.ClientBase<SocialDataServiceSoap>, SocialDataServiceSoap {
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginCountCommentsOfUserDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndCountCommentsOfUserDelegate;
        
        private System.Threading.SendOrPostCallback onCountCommentsOfUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginCountCommentsOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndCountCommentsOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onCountCommentsOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginCountCommentsOfUserOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndCountCommentsOfUserOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onCountCommentsOfUserOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetCommentsOfUserDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetCommentsOfUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetCommentsOfUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetCommentsOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetCommentsOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetCommentsOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetCommentsOfUserOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetCommentsOfUserOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetCommentsOfUserOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginAddCommentDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndAddCommentDelegate;
        
        private System.Threading.SendOrPostCallback onAddCommentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginUpdateCommentDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndUpdateCommentDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateCommentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginDeleteCommentDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndDeleteCommentDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCommentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginCountRatingsOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndCountRatingsOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onCountRatingsOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetRatingsOfUserDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetRatingsOfUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetRatingsOfUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetRatingsOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetRatingsOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetRatingsOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetRatingOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetRatingOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetRatingOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetRatingOfUserOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetRatingOfUserOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetRatingOfUserOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginSetRatingDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndSetRatingDelegate;
        
        private System.Threading.SendOrPostCallback onSetRatingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginDeleteRatingDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndDeleteRatingDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteRatingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetRatingAverageOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetRatingAverageOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetRatingAverageOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginPropagateRatingDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndPropagateRatingDelegate;
        
        private System.Threading.SendOrPostCallback onPropagateRatingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginCountTagsOfUserDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndCountTagsOfUserDelegate;
        
        private System.Threading.SendOrPostCallback onCountTagsOfUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagTermsDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagTermsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagTermsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagTermsOfUserDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagTermsOfUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagTermsOfUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagTermsOnUrlDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagTermsOnUrlDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagTermsOnUrlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetAllTagTermsDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetAllTagTermsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTagTermsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetAllTagTermsForUrlFolderDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetAllTagTermsForUrlFolderDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTagTermsForUrlFolderCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagsDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagsOfUserDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagsOfUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagsOfUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagUrlsDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagUrlsDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagUrlsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagUrlsByKeywordDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagUrlsByKeywordDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagUrlsByKeywordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagUrlsOfUserDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagUrlsOfUserDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagUrlsOfUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetTagUrlsOfUserByKeywordDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetTagUrlsOfUserByKeywordDelegate;
        
        private System.Threading.SendOrPostCallback onGetTagUrlsOfUserByKeywordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetAllTagUrlsDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetAllTagUrlsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTagUrlsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetAllTagUrlsByKeywordDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetAllTagUrlsByKeywordDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllTagUrlsByKeywordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginAddTagDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndAddTagDelegate;
        
        private System.Threading.SendOrPostCallback onAddTagCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginAddTagByKeywordDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndAddTagByKeywordDelegate;
        
        private System.Threading.SendOrPostCallback onAddTagByKeywordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginDeleteTagDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndDeleteTagDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteTagCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginDeleteTagByKeywordDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndDeleteTagByKeywordDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteTagByKeywordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginDeleteTagsDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndDeleteTagsDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteTagsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetSocialDataForIncrementalReplicationDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetSocialDataForIncrementalReplicationDelegate;
        
        private System.Threading.SendOrPostCallback onGetSocialDataForIncrementalReplicationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginGetSocialDataForFullReplicationDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndGetSocialDataForFullReplicationDelegate;
        
        private System.Threading.SendOrPostCallback onGetSocialDataForFullReplicationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginReplicateIncrementalSocialDataDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndReplicateIncrementalSocialDataDelegate;
        
        private System.Threading.SendOrPostCallback onReplicateIncrementalSocialDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginReplicateFullSocialDataDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndReplicateFullSocialDataDelegate;
        
        private System.Threading.SendOrPostCallback onReplicateFullSocialDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public SocialDataServiceSoapClient() {
        }
        
        public SocialDataServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SocialDataServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SocialDataServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SocialDataServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCo" +
                            "okieContainerBindingElement.");
                }
            }
        }
    }
}

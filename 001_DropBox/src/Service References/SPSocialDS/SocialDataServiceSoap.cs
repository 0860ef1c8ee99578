#pragma warning disable 1591

namespace DropBox.SPSocialDS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService", ConfigurationName="SPSocialDS.SocialDataServiceSoap")]
    public interface SocialDataServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/CountCommen" +
            "tsOfUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginCountCommentsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState);
        
        int EndCountCommentsOfUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/CountCommen" +
            "tsOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginCountCommentsOnUrl(string url, System.AsyncCallback callback, object asyncState);
        
        int EndCountCommentsOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/CountCommen" +
            "tsOfUserOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginCountCommentsOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState);
        
        int EndCountCommentsOfUserOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetCommen" +
            "tsOfUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetCommentsOfUser(GetCommentsOfUserRequest request, System.AsyncCallback callback, object asyncState);
        
        GetCommentsOfUserResponse EndGetCommentsOfUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetCommen" +
            "tsOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetCommentsOnUrl(GetCommentsOnUrlRequest request, System.AsyncCallback callback, object asyncState);
        
        GetCommentsOnUrlResponse EndGetCommentsOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetCommen" +
            "tsOfUserOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetCommentsOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState);
        
        SocialCommentDetail[] EndGetCommentsOfUserOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/AddComment" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginAddComment(AddCommentRequest request, System.AsyncCallback callback, object asyncState);
        
        AddCommentResponse EndAddComment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/UpdateComm" +
            "ent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginUpdateComment(string url, System.DateTime lastModifiedTime, string comment, bool isHighPriority, System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndUpdateComment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/DeleteComme" +
            "nt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginDeleteComment(string url, System.DateTime lastModifiedTime, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteComment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/CountRati" +
            "ngsOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginCountRatingsOnUrl(string url, System.AsyncCallback callback, object asyncState);
        
        int EndCountRatingsOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetRatin" +
            "gsOfUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetRatingsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState);
        
        SocialRatingDetail[] EndGetRatingsOfUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetRatin" +
            "gsOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetRatingsOnUrl(string url, System.AsyncCallback callback, object asyncState);
        
        SocialRatingDetail[] EndGetRatingsOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetRatin" +
            "gOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetRatingOnUrl(string url, System.AsyncCallback callback, object asyncState);
        
        SocialRatingDetail EndGetRatingOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetRatin" +
            "gOfUserOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetRatingOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState);
        
        SocialRatingDetail EndGetRatingOfUserOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/SetRating" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginSetRating(string url, int rating, string title, FeedbackData analysisDataEntry, System.AsyncCallback callback, object asyncState);
        
        System.DateTime EndSetRating(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/DeleteRatin" +
            "g", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginDeleteRating(string url, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteRating(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetRatin" +
            "gAverageOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetRatingAverageOnUrl(string url, System.AsyncCallback callback, object asyncState);
        
        SocialRatingAverageDetail EndGetRatingAverageOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/PropagateR" +
            "ating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginPropagateRating(string url, System.AsyncCallback callback, object asyncState);
        
        void EndPropagateRating(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/CountTagsOfU" +
            "ser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginCountTagsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState);
        
        int EndCountTagsOfUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagTe" +
            "rms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagTerms(GetTagTermsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetTagTermsResponse EndGetTagTerms(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagTe" +
            "rmsOfUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagTermsOfUser(GetTagTermsOfUserRequest request, System.AsyncCallback callback, object asyncState);
        
        GetTagTermsOfUserResponse EndGetTagTermsOfUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagTe" +
            "rmsOnUrl", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagTermsOnUrl(GetTagTermsOnUrlRequest request, System.AsyncCallback callback, object asyncState);
        
        GetTagTermsOnUrlResponse EndGetTagTermsOnUrl(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetAllTagTe" +
            "rms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetAllTagTerms(GetAllTagTermsRequest request, System.AsyncCallback callback, object asyncState);
        
        GetAllTagTermsResponse EndGetAllTagTerms(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetAllTagTe" +
            "rmsForUrlFolder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetAllTagTermsForUrlFolder(string urlFolder, int maximumItemsToReturn, System.AsyncCallback callback, object asyncState);
        
        SocialTermDetail[] EndGetAllTagTermsForUrlFolder(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTags", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTags(string url, System.AsyncCallback callback, object asyncState);
        
        SocialTagDetail[] EndGetTags(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagsOfUs" +
            "er", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagsOfUser(GetTagsOfUserRequest request, System.AsyncCallback callback, object asyncState);
        
        GetTagsOfUserResponse EndGetTagsOfUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagUrls", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagUrls(System.Guid termID, System.AsyncCallback callback, object asyncState);
        
        string[] EndGetTagUrls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagUrlsB" +
            "yKeyword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagUrlsByKeyword(string keyword, System.AsyncCallback callback, object asyncState);
        
        string[] EndGetTagUrlsByKeyword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagUrlsO" +
            "fUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagUrlsOfUser(System.Guid termID, string userAccountName, System.AsyncCallback callback, object asyncState);
        
        string[] EndGetTagUrlsOfUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetTagUrlsO" +
            "fUserByKeyword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetTagUrlsOfUserByKeyword(string keyword, string userAccountName, System.AsyncCallback callback, object asyncState);
        
        string[] EndGetTagUrlsOfUserByKeyword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetAllTagUr" +
            "ls", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetAllTagUrls(System.Guid termID, System.AsyncCallback callback, object asyncState);
        
        SocialUrlDetail[] EndGetAllTagUrls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetAllTagUr" +
            "lsByKeyword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetAllTagUrlsByKeyword(string keyword, System.AsyncCallback callback, object asyncState);
        
        SocialUrlDetail[] EndGetAllTagUrlsByKeyword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/AddTag", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginAddTag(AddTagRequest request, System.AsyncCallback callback, object asyncState);
        
        AddTagResponse EndAddTag(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/AddTagBy" +
            "Keyword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginAddTagByKeyword(AddTagByKeywordRequest request, System.AsyncCallback callback, object asyncState);
        
        AddTagByKeywordResponse EndAddTagByKeyword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/DeleteTag" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginDeleteTag(string url, System.Guid termID, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteTag(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/DeleteTagBy" +
            "Keyword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginDeleteTagByKeyword(string url, string keyword, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteTagByKeyword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/DeleteTags", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginDeleteTags(string url, System.AsyncCallback callback, object asyncState);
        
        void EndDeleteTags(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetSocialDa" +
            "taForIncrementalReplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetSocialDataForIncrementalReplication(System.DateTime startTime, System.DateTime endTime, System.AsyncCallback callback, object asyncState);
        
        SocialReplicationData EndGetSocialDataForIncrementalReplication(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/GetSocialDa" +
            "taForFullReplication", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginGetSocialDataForFullReplication(string userAccountName, System.AsyncCallback callback, object asyncState);
        
        SocialReplicationData EndGetSocialDataForFullReplication(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/ReplicateIn" +
            "crementalSocialData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginReplicateIncrementalSocialData(SocialReplicationData changes, System.AsyncCallback callback, object asyncState);
        
        bool EndReplicateIncrementalSocialData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://microsoft.com/webservices/SharePointPortalServer/SocialDataService/ReplicateFu" +
            "llSocialData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DeletedSocialDataDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SocialDataDetail))]
        System.IAsyncResult BeginReplicateFullSocialData(string userAccountName, SocialReplicationData changes, System.AsyncCallback callback, object asyncState);
        
        bool EndReplicateFullSocialData(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface SocialDataServiceSoapChannel : DropBox.SPSocialDS.SocialDataServiceSoap, System.ServiceModel.IClientChannel {
    }
}

#pragma warning restore 1591

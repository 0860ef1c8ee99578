namespace DropBox.SPSocialDS {
    using System;
    
    
    public partial class SocialDataServiceSoapClient : System.ServiceModel.ClientBase<SocialDataServiceSoap>, SocialDataServiceSoap {
        
        public void GetAllTagUrlsByKeywordAsync(string keyword, object userState) {
            if ((this.onBeginGetAllTagUrlsByKeywordDelegate == null)) {
                this.onBeginGetAllTagUrlsByKeywordDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetAllTagUrlsByKeyword);
            }
            if ((this.onEndGetAllTagUrlsByKeywordDelegate == null)) {
                this.onEndGetAllTagUrlsByKeywordDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetAllTagUrlsByKeyword);
            }
            if ((this.onGetAllTagUrlsByKeywordCompletedDelegate == null)) {
                this.onGetAllTagUrlsByKeywordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTagUrlsByKeywordCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllTagUrlsByKeywordDelegate, new object[] {
                        keyword}, this.onEndGetAllTagUrlsByKeywordDelegate, this.onGetAllTagUrlsByKeywordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginAddTag(AddTagRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddTag(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginAddTag(string url, System.Guid termID, string title, System.Nullable<bool> isPrivate, System.AsyncCallback callback, object asyncState) {
            AddTagRequest inValue = new AddTagRequest();
            inValue.url = url;
            inValue.termID = termID;
            inValue.title = title;
            inValue.isPrivate = isPrivate;
            return ((SocialDataServiceSoap)(this)).BeginAddTag(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddTagResponse SocialDataServiceSoap.EndAddTag(System.IAsyncResult result) {
            return base.Channel.EndAddTag(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialTagDetail EndAddTag(System.IAsyncResult result) {
            AddTagResponse retVal = ((SocialDataServiceSoap)(this)).EndAddTag(result);
            return retVal.AddTagResult;
        }
        
        private System.IAsyncResult OnBeginAddTag(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            System.Guid termID = ((System.Guid)(inValues[1]));
            string title = ((string)(inValues[2]));
            System.Nullable<bool> isPrivate = ((System.Nullable<bool>)(inValues[3]));
            return this.BeginAddTag(url, termID, title, isPrivate, callback, asyncState);
        }
        
        private object[] OnEndAddTag(System.IAsyncResult result) {
            SocialTagDetail retVal = this.EndAddTag(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddTagCompleted(object state) {
            if ((this.AddTagCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.AddTagCompleted(this, new AddTagCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddTagAsync(string url, System.Guid termID, string title, System.Nullable<bool> isPrivate) {
            this.AddTagAsync(url, termID, title, isPrivate, null);
        }
        
        public void AddTagAsync(string url, System.Guid termID, string title, System.Nullable<bool> isPrivate, object userState) {
            if ((this.onBeginAddTagDelegate == null)) {
                this.onBeginAddTagDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginAddTag);
            }
            if ((this.onEndAddTagDelegate == null)) {
                this.onEndAddTagDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndAddTag);
            }
            if ((this.onAddTagCompletedDelegate == null)) {
                this.onAddTagCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddTagCompleted);
            }
            base.InvokeAsync(this.onBeginAddTagDelegate, new object[] {
                        url,
                        termID,
                        title,
                        isPrivate}, this.onEndAddTagDelegate, this.onAddTagCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginAddTagByKeyword(AddTagByKeywordRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddTagByKeyword(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginAddTagByKeyword(string url, string keyword, string title, System.Nullable<bool> isPrivate, System.AsyncCallback callback, object asyncState) {
            AddTagByKeywordRequest inValue = new AddTagByKeywordRequest();
            inValue.url = url;
            inValue.keyword = keyword;
            inValue.title = title;
            inValue.isPrivate = isPrivate;
            return ((SocialDataServiceSoap)(this)).BeginAddTagByKeyword(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddTagByKeywordResponse SocialDataServiceSoap.EndAddTagByKeyword(System.IAsyncResult result) {
            return base.Channel.EndAddTagByKeyword(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialTagDetail EndAddTagByKeyword(System.IAsyncResult result) {
            AddTagByKeywordResponse retVal = ((SocialDataServiceSoap)(this)).EndAddTagByKeyword(result);
            return retVal.AddTagByKeywordResult;
        }
        
        private System.IAsyncResult OnBeginAddTagByKeyword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            string keyword = ((string)(inValues[1]));
            string title = ((string)(inValues[2]));
            System.Nullable<bool> isPrivate = ((System.Nullable<bool>)(inValues[3]));
            return this.BeginAddTagByKeyword(url, keyword, title, isPrivate, callback, asyncState);
        }
        
        private object[] OnEndAddTagByKeyword(System.IAsyncResult result) {
            SocialTagDetail retVal = this.EndAddTagByKeyword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddTagByKeywordCompleted(object state) {
            if ((this.AddTagByKeywordCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.AddTagByKeywordCompleted(this, new AddTagByKeywordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddTagByKeywordAsync(string url, string keyword, string title, System.Nullable<bool> isPrivate) {
            this.AddTagByKeywordAsync(url, keyword, title, isPrivate, null);
        }
        
        public void AddTagByKeywordAsync(string url, string keyword, string title, System.Nullable<bool> isPrivate, object userState) {
            if ((this.onBeginAddTagByKeywordDelegate == null)) {
                this.onBeginAddTagByKeywordDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginAddTagByKeyword);
            }
            if ((this.onEndAddTagByKeywordDelegate == null)) {
                this.onEndAddTagByKeywordDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndAddTagByKeyword);
            }
            if ((this.onAddTagByKeywordCompletedDelegate == null)) {
                this.onAddTagByKeywordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddTagByKeywordCompleted);
            }
            base.InvokeAsync(this.onBeginAddTagByKeywordDelegate, new object[] {
                        url,
                        keyword,
                        title,
                        isPrivate}, this.onEndAddTagByKeywordDelegate, this.onAddTagByKeywordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginDeleteTag(string url, System.Guid termID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTag(url, termID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SocialDataServiceSoap.EndDeleteTag(System.IAsyncResult result) {
            base.Channel.EndDeleteTag(result);
        }
        
        private System.IAsyncResult OnBeginDeleteTag(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            System.Guid termID = ((System.Guid)(inValues[1]));
            return ((SocialDataServiceSoap)(this)).BeginDeleteTag(url, termID, callback, asyncState);
        }
        
        private object[] OnEndDeleteTag(System.IAsyncResult result) {
            ((SocialDataServiceSoap)(this)).EndDeleteTag(result);
            return null;
        }
        
        private void OnDeleteTagCompleted(object state) {
            if ((this.DeleteTagCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteTagCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteTagAsync(string url, System.Guid termID) {
            this.DeleteTagAsync(url, termID, null);
        }
        
        public void DeleteTagAsync(string url, System.Guid termID, object userState) {
            if ((this.onBeginDeleteTagDelegate == null)) {
                this.onBeginDeleteTagDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginDeleteTag);
            }
            if ((this.onEndDeleteTagDelegate == null)) {
                this.onEndDeleteTagDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndDeleteTag);
            }
            if ((this.onDeleteTagCompletedDelegate == null)) {
                this.onDeleteTagCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteTagCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteTagDelegate, new object[] {
                        url,
                        termID}, this.onEndDeleteTagDelegate, this.onDeleteTagCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginDeleteTagByKeyword(string url, string keyword, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTagByKeyword(url, keyword, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SocialDataServiceSoap.EndDeleteTagByKeyword(System.IAsyncResult result) {
            base.Channel.EndDeleteTagByKeyword(result);
        }
        
        private System.IAsyncResult OnBeginDeleteTagByKeyword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            string keyword = ((string)(inValues[1]));
            return ((SocialDataServiceSoap)(this)).BeginDeleteTagByKeyword(url, keyword, callback, asyncState);
        }
        
        private object[] OnEndDeleteTagByKeyword(System.IAsyncResult result) {
            ((SocialDataServiceSoap)(this)).EndDeleteTagByKeyword(result);
            return null;
        }
        
        private void OnDeleteTagByKeywordCompleted(object state) {
            if ((this.DeleteTagByKeywordCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteTagByKeywordCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteTagByKeywordAsync(string url, string keyword) {
            this.DeleteTagByKeywordAsync(url, keyword, null);
        }
        
        public void DeleteTagByKeywordAsync(string url, string keyword, object userState) {
            if ((this.onBeginDeleteTagByKeywordDelegate == null)) {
                this.onBeginDeleteTagByKeywordDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginDeleteTagByKeyword);
            }
            if ((this.onEndDeleteTagByKeywordDelegate == null)) {
                this.onEndDeleteTagByKeywordDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndDeleteTagByKeyword);
            }
            if ((this.onDeleteTagByKeywordCompletedDelegate == null)) {
                this.onDeleteTagByKeywordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteTagByKeywordCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteTagByKeywordDelegate, new object[] {
                        url,
                        keyword}, this.onEndDeleteTagByKeywordDelegate, this.onDeleteTagByKeywordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginDeleteTags(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteTags(url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SocialDataServiceSoap.EndDeleteTags(System.IAsyncResult result) {
            base.Channel.EndDeleteTags(result);
        }
        
        private System.IAsyncResult OnBeginDeleteTags(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginDeleteTags(url, callback, asyncState);
        }
        
        private object[] OnEndDeleteTags(System.IAsyncResult result) {
            ((SocialDataServiceSoap)(this)).EndDeleteTags(result);
            return null;
        }
        
        private void OnDeleteTagsCompleted(object state) {
            if ((this.DeleteTagsCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteTagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteTagsAsync(string url) {
            this.DeleteTagsAsync(url, null);
        }
        
        public void DeleteTagsAsync(string url, object userState) {
            if ((this.onBeginDeleteTagsDelegate == null)) {
                this.onBeginDeleteTagsDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginDeleteTags);
            }
            if ((this.onEndDeleteTagsDelegate == null)) {
                this.onEndDeleteTagsDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndDeleteTags);
            }
            if ((this.onDeleteTagsCompletedDelegate == null)) {
                this.onDeleteTagsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteTagsCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteTagsDelegate, new object[] {
                        url}, this.onEndDeleteTagsDelegate, this.onDeleteTagsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetSocialDataForIncrementalReplication(System.DateTime startTime, System.DateTime endTime, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSocialDataForIncrementalReplication(startTime, endTime, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialReplicationData SocialDataServiceSoap.EndGetSocialDataForIncrementalReplication(System.IAsyncResult result) {
            return base.Channel.EndGetSocialDataForIncrementalReplication(result);
        }
        
        private System.IAsyncResult OnBeginGetSocialDataForIncrementalReplication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime startTime = ((System.DateTime)(inValues[0]));
            System.DateTime endTime = ((System.DateTime)(inValues[1]));
            return ((SocialDataServiceSoap)(this)).BeginGetSocialDataForIncrementalReplication(startTime, endTime, callback, asyncState);
        }
        
        private object[] OnEndGetSocialDataForIncrementalReplication(System.IAsyncResult result) {
            SocialReplicationData retVal = ((SocialDataServiceSoap)(this)).EndGetSocialDataForIncrementalReplication(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSocialDataForIncrementalReplicationCompleted(object state) {
            if ((this.GetSocialDataForIncrementalReplicationCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSocialDataForIncrementalReplicationCompleted(this, new GetSocialDataForIncrementalReplicationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSocialDataForIncrementalReplicationAsync(System.DateTime startTime, System.DateTime endTime) {
            this.GetSocialDataForIncrementalReplicationAsync(startTime, endTime, null);
        }
        
        public void GetSocialDataForIncrementalReplicationAsync(System.DateTime startTime, System.DateTime endTime, object userState) {
            if ((this.onBeginGetSocialDataForIncrementalReplicationDelegate == null)) {
                this.onBeginGetSocialDataForIncrementalReplicationDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetSocialDataForIncrementalReplication);
            }
            if ((this.onEndGetSocialDataForIncrementalReplicationDelegate == null)) {
                this.onEndGetSocialDataForIncrementalReplicationDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetSocialDataForIncrementalReplication);
            }
            if ((this.onGetSocialDataForIncrementalReplicationCompletedDelegate == null)) {
                this.onGetSocialDataForIncrementalReplicationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSocialDataForIncrementalReplicationCompleted);
            }
            base.InvokeAsync(this.onBeginGetSocialDataForIncrementalReplicationDelegate, new object[] {
                        startTime,
                        endTime}, this.onEndGetSocialDataForIncrementalReplicationDelegate, this.onGetSocialDataForIncrementalReplicationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetSocialDataForFullReplication(string userAccountName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSocialDataForFullReplication(userAccountName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialReplicationData SocialDataServiceSoap.EndGetSocialDataForFullReplication(System.IAsyncResult result) {
            return base.Channel.EndGetSocialDataForFullReplication(result);
        }
        
        private System.IAsyncResult OnBeginGetSocialDataForFullReplication(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginGetSocialDataForFullReplication(userAccountName, callback, asyncState);
        }
        
        private object[] OnEndGetSocialDataForFullReplication(System.IAsyncResult result) {
            SocialReplicationData retVal = ((SocialDataServiceSoap)(this)).EndGetSocialDataForFullReplication(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSocialDataForFullReplicationCompleted(object state) {
            if ((this.GetSocialDataForFullReplicationCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSocialDataForFullReplicationCompleted(this, new GetSocialDataForFullReplicationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSocialDataForFullReplicationAsync(string userAccountName) {
            this.GetSocialDataForFullReplicationAsync(userAccountName, null);
        }
        
        public void GetSocialDataForFullReplicationAsync(string userAccountName, object userState) {
            if ((this.onBeginGetSocialDataForFullReplicationDelegate == null)) {
                this.onBeginGetSocialDataForFullReplicationDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetSocialDataForFullReplication);
            }
            if ((this.onEndGetSocialDataForFullReplicationDelegate == null)) {
                this.onEndGetSocialDataForFullReplicationDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetSocialDataForFullReplication);
            }
            if ((this.onGetSocialDataForFullReplicationCompletedDelegate == null)) {
                this.onGetSocialDataForFullReplicationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSocialDataForFullReplicationCompleted);
            }
            base.InvokeAsync(this.onBeginGetSocialDataForFullReplicationDelegate, new object[] {
                        userAccountName}, this.onEndGetSocialDataForFullReplicationDelegate, this.onGetSocialDataForFullReplicationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginReplicateIncrementalSocialData(SocialReplicationData changes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReplicateIncrementalSocialData(changes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool SocialDataServiceSoap.EndReplicateIncrementalSocialData(System.IAsyncResult result) {
            return base.Channel.EndReplicateIncrementalSocialData(result);
        }
        
        private System.IAsyncResult OnBeginReplicateIncrementalSocialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SocialReplicationData changes = ((SocialReplicationData)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginReplicateIncrementalSocialData(changes, callback, asyncState);
        }
        
        private object[] OnEndReplicateIncrementalSocialData(System.IAsyncResult result) {
            bool retVal = ((SocialDataServiceSoap)(this)).EndReplicateIncrementalSocialData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReplicateIncrementalSocialDataCompleted(object state) {
            if ((this.ReplicateIncrementalSocialDataCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReplicateIncrementalSocialDataCompleted(this, new ReplicateIncrementalSocialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReplicateIncrementalSocialDataAsync(SocialReplicationData changes) {
            this.ReplicateIncrementalSocialDataAsync(changes, null);
        }
        
        public void ReplicateIncrementalSocialDataAsync(SocialReplicationData changes, object userState) {
            if ((this.onBeginReplicateIncrementalSocialDataDelegate == null)) {
                this.onBeginReplicateIncrementalSocialDataDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginReplicateIncrementalSocialData);
            }
            if ((this.onEndReplicateIncrementalSocialDataDelegate == null)) {
                this.onEndReplicateIncrementalSocialDataDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndReplicateIncrementalSocialData);
            }
            if ((this.onReplicateIncrementalSocialDataCompletedDelegate == null)) {
                this.onReplicateIncrementalSocialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReplicateIncrementalSocialDataCompleted);
            }
            base.InvokeAsync(this.onBeginReplicateIncrementalSocialDataDelegate, new object[] {
                        changes}, this.onEndReplicateIncrementalSocialDataDelegate, this.onReplicateIncrementalSocialDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginReplicateFullSocialData(string userAccountName, SocialReplicationData changes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginReplicateFullSocialData(userAccountName, changes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool SocialDataServiceSoap.EndReplicateFullSocialData(System.IAsyncResult result) {
            return base.Channel.EndReplicateFullSocialData(result);
        }
        
        private System.IAsyncResult OnBeginReplicateFullSocialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            SocialReplicationData changes = ((SocialReplicationData)(inValues[1]));
            return ((SocialDataServiceSoap)(this)).BeginReplicateFullSocialData(userAccountName, changes, callback, asyncState);
        }
        
        private object[] OnEndReplicateFullSocialData(System.IAsyncResult result) {
            bool retVal = ((SocialDataServiceSoap)(this)).EndReplicateFullSocialData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnReplicateFullSocialDataCompleted(object state) {
            if ((this.ReplicateFullSocialDataCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ReplicateFullSocialDataCompleted(this, new ReplicateFullSocialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ReplicateFullSocialDataAsync(string userAccountName, SocialReplicationData changes) {
            this.ReplicateFullSocialDataAsync(userAccountName, changes, null);
        }
        
        public void ReplicateFullSocialDataAsync(string userAccountName, SocialReplicationData changes, object userState) {
            if ((this.onBeginReplicateFullSocialDataDelegate == null)) {
                this.onBeginReplicateFullSocialDataDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginReplicateFullSocialData);
            }
            if ((this.onEndReplicateFullSocialDataDelegate == null)) {
                this.onEndReplicateFullSocialDataDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndReplicateFullSocialData);
            }
            if ((this.onReplicateFullSocialDataCompletedDelegate == null)) {
                this.onReplicateFullSocialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnReplicateFullSocialDataCompleted);
            }
            base.InvokeAsync(this.onBeginReplicateFullSocialDataDelegate, new object[] {
                        userAccountName,
                        changes}, this.onEndReplicateFullSocialDataDelegate, this.onReplicateFullSocialDataCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
    }
}

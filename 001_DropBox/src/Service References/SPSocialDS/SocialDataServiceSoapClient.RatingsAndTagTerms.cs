#pragma warning disable 1591

namespace DropBox.SPSocialDS {
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class SocialDataServiceSoapClient : System.ServiceModel.ClientBase<SocialDataServiceSoap>, SocialDataServiceSoap {
        /// <summary>
        /// Starts the url rating lookup and returns at once. The three delegates are created only
        /// on the first call on this client instance and reused on every later call, because each
        /// field is checked for null before it is assigned.
        /// </summary>
        public void GetRatingOnUrlAsync(string url, object userState) {
            // A null field means this operation has not yet been started on this instance; once
            // set, it stays set for the client's lifetime.
            if ((this.onBeginGetRatingOnUrlDelegate == null)) {
                this.onBeginGetRatingOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetRatingOnUrl);
            }
            if ((this.onEndGetRatingOnUrlDelegate == null)) {
                this.onEndGetRatingOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetRatingOnUrl);
            }
            if ((this.onGetRatingOnUrlCompletedDelegate == null)) {
                this.onGetRatingOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRatingOnUrlCompleted);
            }
            // The one-element array puts url at index 0, which is where the begin handler for this
            // operation reads it. userState is not sent to the service; it comes back as UserState
            // on the completion event, so a caller running several lookups at once can tell them
            // apart.
            base.InvokeAsync(this.onBeginGetRatingOnUrlDelegate, new object[] {
                        url}, this.onEndGetRatingOnUrlDelegate, this.onGetRatingOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface implementation, callable only through a SocialDataServiceSoap
        /// reference, which is why the handlers below cast this before calling it. The attribute
        /// hides it from the default IntelliSense listing.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetRatingOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState) {
            // Forwards to the channel with callback and asyncState unchanged, so the base class's
            // completion machinery gets back exactly what it passed in.
            return base.Channel.BeginGetRatingOfUserOnUrl(userAccountName, url, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by the matching Begin call; following the
        /// standard Begin/End pattern, it waits for the reply if it has not yet arrived and yields
        /// the user's rating detail.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialRatingDetail SocialDataServiceSoap.EndGetRatingOfUserOnUrl(System.IAsyncResult result) {
            return base.Channel.EndGetRatingOfUserOnUrl(result);
        }
        
        /// <summary>
        /// Reads the array built by GetRatingOfUserOnUrlAsync by position: userAccountName at index
        /// 0 and url at index 1. Both are strings, so if the order changed in one place but not the
        /// other, the code would still run but send each value in the other's field.
        /// </summary>
        private System.IAsyncResult OnBeginGetRatingOfUserOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            string url = ((string)(inValues[1]));
            return ((SocialDataServiceSoap)(this)).BeginGetRatingOfUserOnUrl(userAccountName, url, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the single SocialRatingDetail in a one-element array, which the base class passes
        /// to the completion callback as e.Results.
        /// </summary>
        private object[] OnEndGetRatingOfUserOnUrl(System.IAsyncResult result) {
            SocialRatingDetail retVal = ((SocialDataServiceSoap)(this)).EndGetRatingOfUserOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts when the call finishes, and state
        /// is the base class's InvokeAsyncCompletedEventArgs. If no handler is attached, the
        /// outcome is dropped, although the service call has still been made.
        /// </summary>
        private void OnGetRatingOfUserOnUrlCompleted(object state) {
            if ((this.GetRatingOfUserOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Error, Cancelled and UserState are copied unchanged. If the End step failed,
                // handlers see the exception through Error rather than having it thrown to the
                // code that started the call.
                this.GetRatingOfUserOnUrlCompleted(this, new GetRatingOfUserOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so handlers of this call see UserState as null.
        /// </summary>
        public void GetRatingOfUserOnUrlAsync(string userAccountName, string url) {
            this.GetRatingOfUserOnUrlAsync(userAccountName, url, null);
        }
        
        public void GetRatingOfUserOnUrlAsync(string userAccountName, string url, object userState) {
            if ((this.onBeginGetRatingOfUserOnUrlDelegate == null)) {
                this.onBeginGetRatingOfUserOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetRatingOfUserOnUrl);
            }
            if ((this.onEndGetRatingOfUserOnUrlDelegate == null)) {
                this.onEndGetRatingOfUserOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetRatingOfUserOnUrl);
            }
            if ((this.onGetRatingOfUserOnUrlCompletedDelegate == null)) {
                this.onGetRatingOfUserOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRatingOfUserOnUrlCompleted);
            }
            // Packs the arguments in the order the begin handler reads them. For example, a call
            // with ("a", "b") becomes {"a", "b"}, and the handler then reads userAccountName as
            // "a" and url as "b".
            base.InvokeAsync(this.onBeginGetRatingOfUserOnUrlDelegate, new object[] {
                        userAccountName,
                        url}, this.onEndGetRatingOfUserOnUrlDelegate, this.onGetRatingOfUserOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the rating for url together with its title and feedback data. The End side returns
        /// a DateTime from the service.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginSetRating(string url, int rating, string title, FeedbackData analysisDataEntry, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetRating(url, rating, title, analysisDataEntry, callback, asyncState);
        }
        
        /// <summary>
        /// Yields the DateTime the service returned for the stored rating; OnEndSetRating boxes it
        /// into the results array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime SocialDataServiceSoap.EndSetRating(System.IAsyncResult result) {
            return base.Channel.EndSetRating(result);
        }
        
        /// <summary>
        /// Unpacks four slots in fixed order. rating travels boxed as object, and the (int) cast
        /// unboxes it. This works only because SetRatingAsync stored an int there: a rating of 4
        /// sits at index 1 as a boxed int and is read back as 4.
        /// </summary>
        private System.IAsyncResult OnBeginSetRating(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            int rating = ((int)(inValues[1]));
            string title = ((string)(inValues[2]));
            // The cast accepts a null slot, so a null analysisDataEntry passed to SetRatingAsync
            // reaches BeginSetRating as null.
            FeedbackData analysisDataEntry = ((FeedbackData)(inValues[3]));
            return ((SocialDataServiceSoap)(this)).BeginSetRating(url, rating, title, analysisDataEntry, callback, asyncState);
        }
        
        /// <summary>
        /// The DateTime is boxed into a one-element array that reaches SetRatingCompletedEventArgs
        /// as e.Results.
        /// </summary>
        private object[] OnEndSetRating(System.IAsyncResult result) {
            System.DateTime retVal = ((SocialDataServiceSoap)(this)).EndSetRating(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetRatingCompleted(object state) {
            if ((this.SetRatingCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetRatingCompleted(this, new SetRatingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetRatingAsync(string url, int rating, string title, FeedbackData analysisDataEntry) {
            this.SetRatingAsync(url, rating, title, analysisDataEntry, null);
        }
        
        public void SetRatingAsync(string url, int rating, string title, FeedbackData analysisDataEntry, object userState) {
            if ((this.onBeginSetRatingDelegate == null)) {
                this.onBeginSetRatingDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginSetRating);
            }
            if ((this.onEndSetRatingDelegate == null)) {
                this.onEndSetRatingDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndSetRating);
            }
            if ((this.onSetRatingCompletedDelegate == null)) {
                this.onSetRatingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRatingCompleted);
            }
            // The order url, rating, title, analysisDataEntry must match indexes 0 to 3 in
            // OnBeginSetRating. Swapping rating with a string would make the unboxing cast there
            // throw. Swapping url and title would run but send each value in the other's field.
            base.InvokeAsync(this.onBeginSetRatingDelegate, new object[] {
                        url,
                        rating,
                        title,
                        analysisDataEntry}, this.onEndSetRatingDelegate, this.onSetRatingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Asks the service to remove the rating stored for url. The operation has no return value.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginDeleteRating(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteRating(url, callback, asyncState);
        }
        
        /// <summary>
        /// The End call is still required for a void operation: it completes the call, and under
        /// the Begin/End pattern any fault from the service is raised here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SocialDataServiceSoap.EndDeleteRating(System.IAsyncResult result) {
            base.Channel.EndDeleteRating(result);
        }
        
        private System.IAsyncResult OnBeginDeleteRating(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginDeleteRating(url, callback, asyncState);
        }
        
        /// <summary>
        /// Returns null instead of an array because there is no result. Nothing reads e.Results for
        /// this operation, since its completion builds plain AsyncCompletedEventArgs.
        /// </summary>
        private object[] OnEndDeleteRating(System.IAsyncResult result) {
            ((SocialDataServiceSoap)(this)).EndDeleteRating(result);
            return null;
        }
        
        private void OnDeleteRatingCompleted(object state) {
            if ((this.DeleteRatingCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Plain AsyncCompletedEventArgs is enough because there is no result to pass on;
                // handlers get only Error, Cancelled and UserState.
                this.DeleteRatingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteRatingAsync(string url) {
            this.DeleteRatingAsync(url, null);
        }
        
        /// <summary>
        /// Same lazy-delegate setup as the other operations. The single url goes in at index 0 for
        /// OnBeginDeleteRating.
        /// </summary>
        public void DeleteRatingAsync(string url, object userState) {
            if ((this.onBeginDeleteRatingDelegate == null)) {
                this.onBeginDeleteRatingDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginDeleteRating);
            }
            if ((this.onEndDeleteRatingDelegate == null)) {
                this.onEndDeleteRatingDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndDeleteRating);
            }
            if ((this.onDeleteRatingCompletedDelegate == null)) {
                this.onDeleteRatingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteRatingCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteRatingDelegate, new object[] {
                        url}, this.onEndDeleteRatingDelegate, this.onDeleteRatingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Requests the average rating for url; the End side yields a SocialRatingAverageDetail.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetRatingAverageOnUrl(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRatingAverageOnUrl(url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialRatingAverageDetail SocialDataServiceSoap.EndGetRatingAverageOnUrl(System.IAsyncResult result) {
            return base.Channel.EndGetRatingAverageOnUrl(result);
        }
        
        /// <summary>
        /// Reads url from index 0 of the array built by GetRatingAverageOnUrlAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetRatingAverageOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginGetRatingAverageOnUrl(url, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the average detail in a one-element array, which becomes e.Results for
        /// GetRatingAverageOnUrlCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetRatingAverageOnUrl(System.IAsyncResult result) {
            SocialRatingAverageDetail retVal = ((SocialDataServiceSoap)(this)).EndGetRatingAverageOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetRatingAverageOnUrlCompleted(object state) {
            if ((this.GetRatingAverageOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // The handler receives the base class's Results array unchanged, along with the
                // error, cancel flag and user state.
                this.GetRatingAverageOnUrlCompleted(this, new GetRatingAverageOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetRatingAverageOnUrlAsync(string url) {
            this.GetRatingAverageOnUrlAsync(url, null);
        }
        
        /// <summary>
        /// Starts the average lookup. A second call reuses the cached delegates and is tracked by
        /// InvokeAsync separately from the first, so userState is the way to tell their completions
        /// apart.
        /// </summary>
        public void GetRatingAverageOnUrlAsync(string url, object userState) {
            if ((this.onBeginGetRatingAverageOnUrlDelegate == null)) {
                this.onBeginGetRatingAverageOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetRatingAverageOnUrl);
            }
            if ((this.onEndGetRatingAverageOnUrlDelegate == null)) {
                this.onEndGetRatingAverageOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetRatingAverageOnUrl);
            }
            if ((this.onGetRatingAverageOnUrlCompletedDelegate == null)) {
                this.onGetRatingAverageOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRatingAverageOnUrlCompleted);
            }
            base.InvokeAsync(this.onBeginGetRatingAverageOnUrlDelegate, new object[] {
                        url}, this.onEndGetRatingAverageOnUrlDelegate, this.onGetRatingAverageOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Asks the service to propagate the rating for url. Like DeleteRating, it has no return
        /// value.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginPropagateRating(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPropagateRating(url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void SocialDataServiceSoap.EndPropagateRating(System.IAsyncResult result) {
            base.Channel.EndPropagateRating(result);
        }
        
        private System.IAsyncResult OnBeginPropagateRating(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginPropagateRating(url, callback, asyncState);
        }
        
        /// <summary>
        /// The End call is still made so the call completes; null is returned because there is no
        /// result to report.
        /// </summary>
        private object[] OnEndPropagateRating(System.IAsyncResult result) {
            ((SocialDataServiceSoap)(this)).EndPropagateRating(result);
            return null;
        }
        
        private void OnPropagateRatingCompleted(object state) {
            if ((this.PropagateRatingCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Handlers get only the error, cancel and user-state information, because there
                // are no results.
                this.PropagateRatingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PropagateRatingAsync(string url) {
            this.PropagateRatingAsync(url, null);
        }
        
        /// <summary>
        /// The one-element array holds url for OnBeginPropagateRating, and userState is returned
        /// untouched on the completion event.
        /// </summary>
        public void PropagateRatingAsync(string url, object userState) {
            if ((this.onBeginPropagateRatingDelegate == null)) {
                this.onBeginPropagateRatingDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginPropagateRating);
            }
            if ((this.onEndPropagateRatingDelegate == null)) {
                this.onEndPropagateRatingDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndPropagateRating);
            }
            if ((this.onPropagateRatingCompletedDelegate == null)) {
                this.onPropagateRatingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPropagateRatingCompleted);
            }
            base.InvokeAsync(this.onBeginPropagateRatingDelegate, new object[] {
                        url}, this.onEndPropagateRatingDelegate, this.onPropagateRatingCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Asks how many tags the given account holds; the End side returns the count as an int.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginCountTagsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCountTagsOfUser(userAccountName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int SocialDataServiceSoap.EndCountTagsOfUser(System.IAsyncResult result) {
            return base.Channel.EndCountTagsOfUser(result);
        }
        
        /// <summary>
        /// Reads the account name from index 0, the only slot CountTagsOfUserAsync fills.
        /// </summary>
        private System.IAsyncResult OnBeginCountTagsOfUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginCountTagsOfUser(userAccountName, callback, asyncState);
        }
        
        /// <summary>
        /// The int count is boxed into a one-element array. For example, a count of 3 reaches
        /// CountTagsOfUserCompletedEventArgs as e.Results holding a boxed 3.
        /// </summary>
        private object[] OnEndCountTagsOfUser(System.IAsyncResult result) {
            int retVal = ((SocialDataServiceSoap)(this)).EndCountTagsOfUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCountTagsOfUserCompleted(object state) {
            if ((this.CountTagsOfUserCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CountTagsOfUserCompleted(this, new CountTagsOfUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CountTagsOfUserAsync(string userAccountName) {
            this.CountTagsOfUserAsync(userAccountName, null);
        }
        
        /// <summary>
        /// Each call passes its own argument array to InvokeAsync. The cached delegates only route
        /// the call, so concurrent calls do not share argument data.
        /// </summary>
        public void CountTagsOfUserAsync(string userAccountName, object userState) {
            if ((this.onBeginCountTagsOfUserDelegate == null)) {
                this.onBeginCountTagsOfUserDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginCountTagsOfUser);
            }
            if ((this.onEndCountTagsOfUserDelegate == null)) {
                this.onEndCountTagsOfUserDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndCountTagsOfUser);
            }
            if ((this.onCountTagsOfUserCompletedDelegate == null)) {
                this.onCountTagsOfUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCountTagsOfUserCompleted);
            }
            base.InvokeAsync(this.onBeginCountTagsOfUserDelegate, new object[] {
                        userAccountName}, this.onEndCountTagsOfUserDelegate, this.onCountTagsOfUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the rating operations, this interface method takes a whole request message rather
        /// than loose parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagTerms(GetTagTermsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTagTerms(request, callback, asyncState);
        }
        
        /// <summary>
        /// A private method with the same name but a different signature. It builds a
        /// GetTagTermsRequest from the nullable limit, then calls the interface version through a
        /// cast, since that version is reachable only through the interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetTagTerms(System.Nullable<int> maximumItemsToReturn, System.AsyncCallback callback, object asyncState) {
            GetTagTermsRequest inValue = new GetTagTermsRequest();
            // A null limit is copied into the request as null, so no separate branch is needed for
            // the case with no limit.
            inValue.maximumItemsToReturn = maximumItemsToReturn;
            return ((SocialDataServiceSoap)(this)).BeginGetTagTerms(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the whole response message; the private EndGetTagTerms below unwraps it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTagTermsResponse SocialDataServiceSoap.EndGetTagTerms(System.IAsyncResult result) {
            return base.Channel.EndGetTagTerms(result);
        }
        
        /// <summary>
        /// Unwraps the response message and returns only its GetTagTermsResult array, so the
        /// completion event carries the term details rather than the wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialTermDetail[] EndGetTagTerms(System.IAsyncResult result) {
            GetTagTermsResponse retVal = ((SocialDataServiceSoap)(this)).EndGetTagTerms(result);
            return retVal.GetTagTermsResult;
        }
        
        private System.IAsyncResult OnBeginGetTagTerms(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The int? cast handles both cases: a boxed 10 becomes 10, and a null slot, which is
            // how a null int? is stored in an object array, becomes null. For example,
            // GetTagTermsAsync(null) stores null at index 0, and the request goes out with
            // maximumItemsToReturn set to null.
            System.Nullable<int> maximumItemsToReturn = ((System.Nullable<int>)(inValues[0]));
            // Calls the private overload that takes loose parameters, not the interface method, so
            // that the request message is built along this path.
            return this.BeginGetTagTerms(maximumItemsToReturn, callback, asyncState);
        }
        
        private object[] OnEndGetTagTerms(System.IAsyncResult result) {
            // Calls the private End overload, so e.Results holds the SocialTermDetail array rather
            // than the response wrapper.
            SocialTermDetail[] retVal = this.EndGetTagTerms(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTagTermsCompleted(object state) {
            if ((this.GetTagTermsCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagTermsCompleted(this, new GetTagTermsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTagTermsAsync(System.Nullable<int> maximumItemsToReturn) {
            this.GetTagTermsAsync(maximumItemsToReturn, null);
        }
        
        public void GetTagTermsAsync(System.Nullable<int> maximumItemsToReturn, object userState) {
            if ((this.onBeginGetTagTermsDelegate == null)) {
                this.onBeginGetTagTermsDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagTerms);
            }
            if ((this.onEndGetTagTermsDelegate == null)) {
                this.onEndGetTagTermsDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagTerms);
            }
            if ((this.onGetTagTermsCompletedDelegate == null)) {
                this.onGetTagTermsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagTermsCompleted);
            }
            // The limit is the only argument and goes in at index 0, where OnBeginGetTagTerms
            // reads it.
            base.InvokeAsync(this.onBeginGetTagTermsDelegate, new object[] {
                        maximumItemsToReturn}, this.onEndGetTagTermsDelegate, this.onGetTagTermsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a request message holding the account name and the optional limit.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagTermsOfUser(GetTagTermsOfUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTagTermsOfUser(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds a GetTagTermsOfUserRequest from both values before calling the interface Begin.
        /// Either value may be null, and it is copied as is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetTagTermsOfUser(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.AsyncCallback callback, object asyncState) {
            GetTagTermsOfUserRequest inValue = new GetTagTermsOfUserRequest();
            inValue.userAccountName = userAccountName;
            inValue.maximumItemsToReturn = maximumItemsToReturn;
            return ((SocialDataServiceSoap)(this)).BeginGetTagTermsOfUser(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTagTermsOfUserResponse SocialDataServiceSoap.EndGetTagTermsOfUser(System.IAsyncResult result) {
            return base.Channel.EndGetTagTermsOfUser(result);
        }
        
        /// <summary>
        /// Returns only the GetTagTermsOfUserResult array from the response, so completion handlers
        /// see the term details directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialTermDetail[] EndGetTagTermsOfUser(System.IAsyncResult result) {
            GetTagTermsOfUserResponse retVal = ((SocialDataServiceSoap)(this)).EndGetTagTermsOfUser(result);
            return retVal.GetTagTermsOfUserResult;
        }
        
        /// <summary>
        /// Index 0 is the string account name and index 1 the nullable limit. If they were out of
        /// order, these casts would throw for any non-null value, because the types differ.
        /// </summary>
        private System.IAsyncResult OnBeginGetTagTermsOfUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            System.Nullable<int> maximumItemsToReturn = ((System.Nullable<int>)(inValues[1]));
            return this.BeginGetTagTermsOfUser(userAccountName, maximumItemsToReturn, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the term array in a one-element array for GetTagTermsOfUserCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetTagTermsOfUser(System.IAsyncResult result) {
            SocialTermDetail[] retVal = this.EndGetTagTermsOfUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTagTermsOfUserCompleted(object state) {
            if ((this.GetTagTermsOfUserCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagTermsOfUserCompleted(this, new GetTagTermsOfUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTagTermsOfUserAsync(string userAccountName, System.Nullable<int> maximumItemsToReturn) {
            this.GetTagTermsOfUserAsync(userAccountName, maximumItemsToReturn, null);
        }
        
        public void GetTagTermsOfUserAsync(string userAccountName, System.Nullable<int> maximumItemsToReturn, object userState) {
            if ((this.onBeginGetTagTermsOfUserDelegate == null)) {
                this.onBeginGetTagTermsOfUserDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagTermsOfUser);
            }
            if ((this.onEndGetTagTermsOfUserDelegate == null)) {
                this.onEndGetTagTermsOfUserDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagTermsOfUser);
            }
            if ((this.onGetTagTermsOfUserCompletedDelegate == null)) {
                this.onGetTagTermsOfUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagTermsOfUserCompleted);
            }
            // The order userAccountName then maximumItemsToReturn matches the indexes read in
            // OnBeginGetTagTermsOfUser. For example, ("a", 5) becomes {"a", boxed 5}.
            base.InvokeAsync(this.onBeginGetTagTermsOfUserDelegate, new object[] {
                        userAccountName,
                        maximumItemsToReturn}, this.onEndGetTagTermsOfUserDelegate, this.onGetTagTermsOfUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a request message holding the url and the optional limit.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagTermsOnUrl(GetTagTermsOnUrlRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTagTermsOnUrl(request, callback, asyncState);
        }
        
        /// <summary>
        /// Copies url and the limit into a new GetTagTermsOnUrlRequest, then sends it through the
        /// interface Begin, which is the only path to the channel for this operation.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetTagTermsOnUrl(string url, System.Nullable<int> maximumItemsToReturn, System.AsyncCallback callback, object asyncState) {
            GetTagTermsOnUrlRequest inValue = new GetTagTermsOnUrlRequest();
            inValue.url = url;
            inValue.maximumItemsToReturn = maximumItemsToReturn;
            return ((SocialDataServiceSoap)(this)).BeginGetTagTermsOnUrl(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTagTermsOnUrlResponse SocialDataServiceSoap.EndGetTagTermsOnUrl(System.IAsyncResult result) {
            return base.Channel.EndGetTagTermsOnUrl(result);
        }
        
        /// <summary>
        /// Unwraps GetTagTermsOnUrlResult from the response so handlers get the term array rather
        /// than the message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialTermDetail[] EndGetTagTermsOnUrl(System.IAsyncResult result) {
            GetTagTermsOnUrlResponse retVal = ((SocialDataServiceSoap)(this)).EndGetTagTermsOnUrl(result);
            return retVal.GetTagTermsOnUrlResult;
        }
        
        /// <summary>
        /// url comes from index 0 and the nullable limit from index 1. A null in either slot passes
        /// through the casts as null.
        /// </summary>
        private System.IAsyncResult OnBeginGetTagTermsOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            System.Nullable<int> maximumItemsToReturn = ((System.Nullable<int>)(inValues[1]));
            return this.BeginGetTagTermsOnUrl(url, maximumItemsToReturn, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the term array in a one-element array, which becomes e.Results for
        /// GetTagTermsOnUrlCompletedEventArgs.
        /// </summary>
        private object[] OnEndGetTagTermsOnUrl(System.IAsyncResult result) {
            SocialTermDetail[] retVal = this.EndGetTagTermsOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTagTermsOnUrlCompleted(object state) {
            if ((this.GetTagTermsOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagTermsOnUrlCompleted(this, new GetTagTermsOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTagTermsOnUrlAsync(string url, System.Nullable<int> maximumItemsToReturn) {
            this.GetTagTermsOnUrlAsync(url, maximumItemsToReturn, null);
        }
        
        public void GetTagTermsOnUrlAsync(string url, System.Nullable<int> maximumItemsToReturn, object userState) {
            if ((this.onBeginGetTagTermsOnUrlDelegate == null)) {
                this.onBeginGetTagTermsOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagTermsOnUrl);
            }
            if ((this.onEndGetTagTermsOnUrlDelegate == null)) {
                this.onEndGetTagTermsOnUrlDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagTermsOnUrl);
            }
            if ((this.onGetTagTermsOnUrlCompletedDelegate == null)) {
                this.onGetTagTermsOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagTermsOnUrlCompleted);
            }
            // Packs url then maximumItemsToReturn, matching the read order in
            // OnBeginGetTagTermsOnUrl. For example, ("x", null) becomes {"x", null}, and the
            // request goes out with maximumItemsToReturn null.
            base.InvokeAsync(this.onBeginGetTagTermsOnUrlDelegate, new object[] {
                        url,
                        maximumItemsToReturn}, this.onEndGetTagTermsOnUrlDelegate, this.onGetTagTermsOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes a GetAllTagTermsRequest message and forwards it to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetAllTagTerms(GetAllTagTermsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllTagTerms(request, callback, asyncState);
        }
        
        /// <summary>
        /// Follows the same request-building shape as BeginGetTagTerms: only the optional limit is
        /// copied into a new GetAllTagTermsRequest, and a null limit stays null.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetAllTagTerms(System.Nullable<int> maximumItemsToReturn, System.AsyncCallback callback, object asyncState) {
            GetAllTagTermsRequest inValue = new GetAllTagTermsRequest();
            inValue.maximumItemsToReturn = maximumItemsToReturn;
            return ((SocialDataServiceSoap)(this)).BeginGetAllTagTerms(inValue, callback, asyncState);
        }
    }
}

#pragma warning restore 1591

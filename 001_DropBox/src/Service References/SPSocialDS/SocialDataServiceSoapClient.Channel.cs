/*
 * Asynchronous client for a SOAP social-data service. SocialDataServiceSoapClient opens and closes
 * itself through ClientBase's InvokeAsync pipeline, and its nested channel class turns each
 * contract operation into a named BeginInvoke/EndInvoke pair. Open and close each run the same
 * sequence: a cached begin delegate starts the work, a cached end delegate finishes it, and a
 * completion callback raises the public Completed event. The channel methods keep no state of
 * their own; they pack arguments into an object array in contract order and cast the untyped
 * result back. Each Begin call has to be matched by the End call for the same operation, given the
 * IAsyncResult that Begin returned.
 */
namespace DropBox.SPSocialDS {
    public partial class SocialDataServiceSoapClient : System.ServiceModel.ClientBase<SocialDataServiceSoap>, SocialDataServiceSoap {
        /// <remarks/>
        public void OpenAsync(object userState) {
            // Each of the three delegates is created on first use and kept in a field, so later
            // calls reuse the same instances instead of allocating new ones; the close path uses
            // the same null-check pattern with its own fields.
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            // The input array is null because opening takes no arguments. InvokeAsync calls the
            // begin delegate, then the end delegate when the work finishes, and posts the
            // completed callback through an AsyncOperation created for userState, so the callback
            // runs on the synchronization context that was current when OpenAsync was called.
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        /// <summary>
        /// Begin half of the close: inValues is ignored because closing needs no input, and the
        /// cast to ICommunicationObject reaches BeginClose through the interface, passing
        /// InvokeAsync's callback and state straight through.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        /// <summary>
        /// Finishes the close and returns null, since closing yields no output values; InvokeAsync
        /// keeps that null as the results of the completed args, and OnCloseCompleted never reads
        /// them.
        /// </summary>
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        /// <summary>
        /// Completion callback that InvokeAsync posts; state is the InvokeAsyncCompletedEventArgs
        /// that InvokeAsync built from the outcome of the end delegate.
        /// </summary>
        private void OnCloseCompleted(object state) {
            // When nothing is subscribed to CloseCompleted, the outcome, including any Error
            // caught from EndClose, is not raised anywhere.
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Re-wraps the outcome as a plain AsyncCompletedEventArgs, copying only Error,
                // Cancelled and UserState. A failed EndClose arrives here in Error rather than as
                // a thrown exception, so handlers should check Error before treating the close as
                // done.
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        /// <remarks/>
        public void CloseAsync() {
            // Delegates to the userState overload so the lazy delegate setup and the InvokeAsync
            // call live in one place.
            this.CloseAsync(null);
        }
        /// <remarks/>
        public void CloseAsync(object userState) {
            // Same lazy setup as OpenAsync, wired to the close begin, end and completed methods
            // instead of the open ones.
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<SocialDataServiceSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            // Null input array because close has no parameters; userState travels through
            // InvokeAsync into the completed args and comes back as UserState in CloseCompleted.
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        /// <summary>
        /// ClientBase calls this when it needs a channel; returning the nested class makes every
        /// contract call go through the BeginInvoke/EndInvoke mappings below.
        /// </summary>
        protected override SocialDataServiceSoap CreateChannel() {
            return new SocialDataServiceSoapClientChannel(this);
        }
        /// <summary>
        /// Implements the contract on top of ChannelBase. Each operation is a Begin method that
        /// packs its parameters into an object array and an End method that unpacks the single
        /// return value. The operation name string given to the base has to match the operation in
        /// the contract, since ChannelBase looks the operation up by that name.
        /// </summary>
        private class SocialDataServiceSoapClientChannel : System.ServiceModel.ClientBase<SocialDataServiceSoap>.ChannelBase<SocialDataServiceSoap>, SocialDataServiceSoap {
            /// <summary>
            /// Binds the channel to its owning client, so the base works through that client's
            /// channel factory and endpoint.
            /// </summary>
            public SocialDataServiceSoapClientChannel(System.ServiceModel.ClientBase<SocialDataServiceSoap> client) : 
                    base(client) {
            }
            
            /// <summary>
            /// Argument order in _args has to match the parameter order of the contract operation,
            /// because the base maps array positions, not names, onto the parameters. Here there is
            /// one argument, so userAccountName goes in slot 0.
            /// </summary>
            public System.IAsyncResult BeginCountCommentsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = userAccountName;
                // callback is invoked when the reply arrives or the call fails, and asyncState is
                // stored on the returned IAsyncResult for that callback to read back.
                System.IAsyncResult _result = base.BeginInvoke("CountCommentsOfUser", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// End methods pass an empty array because none of these operations has out or ref
            /// parameters to fill. The boxed return value is unboxed to int, and a fault from the
            /// service is thrown from this call rather than from the Begin call.
            /// </summary>
            public int EndCountCommentsOfUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("CountCommentsOfUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same one-argument shape as the count by user, keyed by url instead of an account
            /// name.
            /// </summary>
            public System.IAsyncResult BeginCountCommentsOnUrl(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("CountCommentsOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public int EndCountCommentsOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("CountCommentsOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Two arguments: userAccountName in slot 0 and url in slot 1. Both are strings, so
            /// swapping them would still compile but would send each value to the other parameter.
            /// </summary>
            public System.IAsyncResult BeginCountCommentsOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = userAccountName;
                _args[1] = url;
                System.IAsyncResult _result = base.BeginInvoke("CountCommentsOfUserOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public int EndCountCommentsOfUserOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("CountCommentsOfUserOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Here the whole GetCommentsOfUserRequest object is the single argument, and the End
            /// method returns the matching response type whole instead of a bare value.
            /// </summary>
            public System.IAsyncResult BeginGetCommentsOfUser(GetCommentsOfUserRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetCommentsOfUser", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The cast expects the base to hand back a GetCommentsOfUserResponse; the IAsyncResult
            /// passed in has to be the one BeginGetCommentsOfUser returned, not one from another
            /// operation.
            /// </summary>
            public GetCommentsOfUserResponse EndGetCommentsOfUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetCommentsOfUserResponse _result = ((GetCommentsOfUserResponse)(base.EndInvoke("GetCommentsOfUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same request/response wrapper shape as GetCommentsOfUser, with the url variant of
            /// the request type.
            /// </summary>
            public System.IAsyncResult BeginGetCommentsOnUrl(GetCommentsOnUrlRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetCommentsOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public GetCommentsOnUrlResponse EndGetCommentsOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetCommentsOnUrlResponse _result = ((GetCommentsOnUrlResponse)(base.EndInvoke("GetCommentsOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Unlike the two comment reads above, this one takes plain parameters: userAccountName
            /// in slot 0, then url in slot 1.
            /// </summary>
            public System.IAsyncResult BeginGetCommentsOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = userAccountName;
                _args[1] = url;
                System.IAsyncResult _result = base.BeginInvoke("GetCommentsOfUserOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a bare SocialCommentDetail array rather than a response wrapper object.
            /// </summary>
            public SocialCommentDetail[] EndGetCommentsOfUserOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialCommentDetail[] _result = ((SocialCommentDetail[])(base.EndInvoke("GetCommentsOfUserOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// AddComment goes back to the wrapper shape: one AddCommentRequest in, one
            /// AddCommentResponse out.
            /// </summary>
            public System.IAsyncResult BeginAddComment(AddCommentRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("AddComment", _args, callback, asyncState);
                return _result;
            }
            
            public AddCommentResponse EndAddComment(System.IAsyncResult result) {
                object[] _args = new object[0];
                AddCommentResponse _result = ((AddCommentResponse)(base.EndInvoke("AddComment", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Four arguments packed in contract order: url, lastModifiedTime, comment,
            /// isHighPriority. The DateTime and the bool are boxed as they go into the object
            /// array.
            /// </summary>
            public System.IAsyncResult BeginUpdateComment(string url, System.DateTime lastModifiedTime, string comment, bool isHighPriority, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = url;
                _args[1] = lastModifiedTime;
                _args[2] = comment;
                _args[3] = isHighPriority;
                System.IAsyncResult _result = base.BeginInvoke("UpdateComment", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a DateTime unboxed from the result object.
            /// </summary>
            public System.DateTime EndUpdateComment(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("UpdateComment", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes url and lastModifiedTime in the same first two slots as UpdateComment, but
            /// with no comment text or priority flag.
            /// </summary>
            public System.IAsyncResult BeginDeleteComment(string url, System.DateTime lastModifiedTime, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = url;
                _args[1] = lastModifiedTime;
                System.IAsyncResult _result = base.BeginInvoke("DeleteComment", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Void operations still call EndInvoke: it completes the call and rethrows any fault,
            /// so skipping it would lose errors. Whatever it returns is discarded.
            /// </summary>
            public void EndDeleteComment(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteComment", _args, result);
            }
            
            /// <summary>
            /// The rating operations follow the same pattern; the ones keyed only by url put it in
            /// slot 0.
            /// </summary>
            public System.IAsyncResult BeginCountRatingsOnUrl(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("CountRatingsOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public int EndCountRatingsOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("CountRatingsOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Keyed by account name rather than url, and the reply is an array of
            /// SocialRatingDetail.
            /// </summary>
            public System.IAsyncResult BeginGetRatingsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = userAccountName;
                System.IAsyncResult _result = base.BeginInvoke("GetRatingsOfUser", _args, callback, asyncState);
                return _result;
            }
            
            public SocialRatingDetail[] EndGetRatingsOfUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialRatingDetail[] _result = ((SocialRatingDetail[])(base.EndInvoke("GetRatingsOfUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetRatingsOnUrl(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("GetRatingsOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public SocialRatingDetail[] EndGetRatingsOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialRatingDetail[] _result = ((SocialRatingDetail[])(base.EndInvoke("GetRatingsOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// GetRatingOnUrl returns a single SocialRatingDetail, while GetRatingsOnUrl above
            /// returns an array; the two names differ by one letter, so pick the right one.
            /// </summary>
            public System.IAsyncResult BeginGetRatingOnUrl(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("GetRatingOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public SocialRatingDetail EndGetRatingOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialRatingDetail _result = ((SocialRatingDetail)(base.EndInvoke("GetRatingOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// userAccountName goes before url here, the same order as the comment operations that
            /// combine a user and a url.
            /// </summary>
            public System.IAsyncResult BeginGetRatingOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = userAccountName;
                _args[1] = url;
                System.IAsyncResult _result = base.BeginInvoke("GetRatingOfUserOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public SocialRatingDetail EndGetRatingOfUserOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialRatingDetail _result = ((SocialRatingDetail)(base.EndInvoke("GetRatingOfUserOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// url in slot 0, rating as a boxed int in slot 1, title in slot 2 and the FeedbackData
            /// object in slot 3. The rating is forwarded as given, with no range check in this
            /// method.
            /// </summary>
            public System.IAsyncResult BeginSetRating(string url, int rating, string title, FeedbackData analysisDataEntry, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = url;
                _args[1] = rating;
                _args[2] = title;
                _args[3] = analysisDataEntry;
                System.IAsyncResult _result = base.BeginInvoke("SetRating", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Like UpdateComment, the reply is a DateTime unboxed from the result.
            /// </summary>
            public System.DateTime EndSetRating(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("SetRating", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Keyed by url alone, with no account name or timestamp argument.
            /// </summary>
            public System.IAsyncResult BeginDeleteRating(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("DeleteRating", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// No return value, but EndInvoke is still needed to complete the call and surface any
            /// fault.
            /// </summary>
            public void EndDeleteRating(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteRating", _args, result);
            }
            
            /// <summary>
            /// The reply type is SocialRatingAverageDetail, a separate type from
            /// SocialRatingDetail.
            /// </summary>
            public System.IAsyncResult BeginGetRatingAverageOnUrl(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("GetRatingAverageOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public SocialRatingAverageDetail EndGetRatingAverageOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialRatingAverageDetail _result = ((SocialRatingAverageDetail)(base.EndInvoke("GetRatingAverageOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes only url and returns nothing; EndPropagateRating below must still be called to
            /// finish the call.
            /// </summary>
            public System.IAsyncResult BeginPropagateRating(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("PropagateRating", _args, callback, asyncState);
                return _result;
            }
            
            public void EndPropagateRating(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("PropagateRating", _args, result);
            }
            
            /// <summary>
            /// Mirrors CountCommentsOfUser: one account-name string in, an int out.
            /// </summary>
            public System.IAsyncResult BeginCountTagsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = userAccountName;
                System.IAsyncResult _result = base.BeginInvoke("CountTagsOfUser", _args, callback, asyncState);
                return _result;
            }
            
            public int EndCountTagsOfUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("CountTagsOfUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The tag-term reads use request/response wrappers, like the comment reads: one
            /// request object in slot 0, one response object back.
            /// </summary>
            public System.IAsyncResult BeginGetTagTerms(GetTagTermsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetTagTerms", _args, callback, asyncState);
                return _result;
            }
            
            public GetTagTermsResponse EndGetTagTerms(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetTagTermsResponse _result = ((GetTagTermsResponse)(base.EndInvoke("GetTagTerms", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same wrapper shape, with the per-user request and response types.
            /// </summary>
            public System.IAsyncResult BeginGetTagTermsOfUser(GetTagTermsOfUserRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetTagTermsOfUser", _args, callback, asyncState);
                return _result;
            }
            
            public GetTagTermsOfUserResponse EndGetTagTermsOfUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetTagTermsOfUserResponse _result = ((GetTagTermsOfUserResponse)(base.EndInvoke("GetTagTermsOfUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same wrapper shape, with the per-url request and response types.
            /// </summary>
            public System.IAsyncResult BeginGetTagTermsOnUrl(GetTagTermsOnUrlRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetTagTermsOnUrl", _args, callback, asyncState);
                return _result;
            }
            
            public GetTagTermsOnUrlResponse EndGetTagTermsOnUrl(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetTagTermsOnUrlResponse _result = ((GetTagTermsOnUrlResponse)(base.EndInvoke("GetTagTermsOnUrl", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same wrapper shape; the response type is GetAllTagTermsResponse.
            /// </summary>
            public System.IAsyncResult BeginGetAllTagTerms(GetAllTagTermsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetAllTagTerms", _args, callback, asyncState);
                return _result;
            }
            
            public GetAllTagTermsResponse EndGetAllTagTerms(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetAllTagTermsResponse _result = ((GetAllTagTermsResponse)(base.EndInvoke("GetAllTagTerms", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// urlFolder in slot 0 and maximumItemsToReturn in slot 1. The int is forwarded
            /// unchanged; this method sets no limit of its own.
            /// </summary>
            public System.IAsyncResult BeginGetAllTagTermsForUrlFolder(string urlFolder, int maximumItemsToReturn, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = urlFolder;
                _args[1] = maximumItemsToReturn;
                System.IAsyncResult _result = base.BeginInvoke("GetAllTagTermsForUrlFolder", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a bare SocialTermDetail array rather than a response wrapper.
            /// </summary>
            public SocialTermDetail[] EndGetAllTagTermsForUrlFolder(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialTermDetail[] _result = ((SocialTermDetail[])(base.EndInvoke("GetAllTagTermsForUrlFolder", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Keyed by url; the reply is an array of SocialTagDetail.
            /// </summary>
            public System.IAsyncResult BeginGetTags(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("GetTags", _args, callback, asyncState);
                return _result;
            }
            
            public SocialTagDetail[] EndGetTags(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialTagDetail[] _result = ((SocialTagDetail[])(base.EndInvoke("GetTags", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Back to the wrapper shape: one GetTagsOfUserRequest in, one GetTagsOfUserResponse
            /// out.
            /// </summary>
            public System.IAsyncResult BeginGetTagsOfUser(GetTagsOfUserRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetTagsOfUser", _args, callback, asyncState);
                return _result;
            }
            
            public GetTagsOfUserResponse EndGetTagsOfUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetTagsOfUserResponse _result = ((GetTagsOfUserResponse)(base.EndInvoke("GetTagsOfUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// termID is a Guid, boxed into slot 0; the reply is a plain string array.
            /// </summary>
            public System.IAsyncResult BeginGetTagUrls(System.Guid termID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = termID;
                System.IAsyncResult _result = base.BeginInvoke("GetTagUrls", _args, callback, asyncState);
                return _result;
            }
            
            public string[] EndGetTagUrls(System.IAsyncResult result) {
                object[] _args = new object[0];
                string[] _result = ((string[])(base.EndInvoke("GetTagUrls", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same reply type as GetTagUrls, but selected by a keyword string instead of a Guid.
            /// </summary>
            public System.IAsyncResult BeginGetTagUrlsByKeyword(string keyword, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = keyword;
                System.IAsyncResult _result = base.BeginInvoke("GetTagUrlsByKeyword", _args, callback, asyncState);
                return _result;
            }
            
            public string[] EndGetTagUrlsByKeyword(System.IAsyncResult result) {
                object[] _args = new object[0];
                string[] _result = ((string[])(base.EndInvoke("GetTagUrlsByKeyword", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// termID in slot 0, userAccountName in slot 1; the types differ, so the call fails if
            /// the order is changed here but not in the contract.
            /// </summary>
            public System.IAsyncResult BeginGetTagUrlsOfUser(System.Guid termID, string userAccountName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = termID;
                _args[1] = userAccountName;
                System.IAsyncResult _result = base.BeginInvoke("GetTagUrlsOfUser", _args, callback, asyncState);
                return _result;
            }
            
            public string[] EndGetTagUrlsOfUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                string[] _result = ((string[])(base.EndInvoke("GetTagUrlsOfUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// keyword in slot 0, userAccountName in slot 1. Both are strings, so a swap would
            /// compile and send each value to the other parameter.
            /// </summary>
            public System.IAsyncResult BeginGetTagUrlsOfUserByKeyword(string keyword, string userAccountName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = keyword;
                _args[1] = userAccountName;
                System.IAsyncResult _result = base.BeginInvoke("GetTagUrlsOfUserByKeyword", _args, callback, asyncState);
                return _result;
            }
            
            public string[] EndGetTagUrlsOfUserByKeyword(System.IAsyncResult result) {
                object[] _args = new object[0];
                string[] _result = ((string[])(base.EndInvoke("GetTagUrlsOfUserByKeyword", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Also keyed by a Guid, but the reply is a SocialUrlDetail array rather than the plain
            /// strings GetTagUrls returns.
            /// </summary>
            public System.IAsyncResult BeginGetAllTagUrls(System.Guid termID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = termID;
                System.IAsyncResult _result = base.BeginInvoke("GetAllTagUrls", _args, callback, asyncState);
                return _result;
            }
            
            public SocialUrlDetail[] EndGetAllTagUrls(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialUrlDetail[] _result = ((SocialUrlDetail[])(base.EndInvoke("GetAllTagUrls", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Keyword form of GetAllTagUrls, with the same SocialUrlDetail array reply.
            /// </summary>
            public System.IAsyncResult BeginGetAllTagUrlsByKeyword(string keyword, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = keyword;
                System.IAsyncResult _result = base.BeginInvoke("GetAllTagUrlsByKeyword", _args, callback, asyncState);
                return _result;
            }
            
            public SocialUrlDetail[] EndGetAllTagUrlsByKeyword(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialUrlDetail[] _result = ((SocialUrlDetail[])(base.EndInvoke("GetAllTagUrlsByKeyword", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Adding tags uses the wrapper shape again: one AddTagRequest in slot 0, one
            /// AddTagResponse back.
            /// </summary>
            public System.IAsyncResult BeginAddTag(AddTagRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("AddTag", _args, callback, asyncState);
                return _result;
            }
            
            public AddTagResponse EndAddTag(System.IAsyncResult result) {
                object[] _args = new object[0];
                AddTagResponse _result = ((AddTagResponse)(base.EndInvoke("AddTag", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Keyword variant of AddTag with its own request and response types.
            /// </summary>
            public System.IAsyncResult BeginAddTagByKeyword(AddTagByKeywordRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("AddTagByKeyword", _args, callback, asyncState);
                return _result;
            }
            
            public AddTagByKeywordResponse EndAddTagByKeyword(System.IAsyncResult result) {
                object[] _args = new object[0];
                AddTagByKeywordResponse _result = ((AddTagByKeywordResponse)(base.EndInvoke("AddTagByKeyword", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// url in slot 0, termID in slot 1; void, so the End method only completes the call and
            /// rethrows faults.
            /// </summary>
            public System.IAsyncResult BeginDeleteTag(string url, System.Guid termID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = url;
                _args[1] = termID;
                System.IAsyncResult _result = base.BeginInvoke("DeleteTag", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteTag(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteTag", _args, result);
            }
            
            /// <summary>
            /// url in slot 0, keyword in slot 1; both are strings, so the order has to be kept by
            /// hand.
            /// </summary>
            public System.IAsyncResult BeginDeleteTagByKeyword(string url, string keyword, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = url;
                _args[1] = keyword;
                System.IAsyncResult _result = base.BeginInvoke("DeleteTagByKeyword", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteTagByKeyword(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteTagByKeyword", _args, result);
            }
            
            /// <summary>
            /// Takes only url, unlike DeleteTag and DeleteTagByKeyword, which also name the tag.
            /// </summary>
            public System.IAsyncResult BeginDeleteTags(string url, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = url;
                System.IAsyncResult _result = base.BeginInvoke("DeleteTags", _args, callback, asyncState);
                return _result;
            }
            
            public void EndDeleteTags(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("DeleteTags", _args, result);
            }
            
            /// <summary>
            /// startTime in slot 0, endTime in slot 1. Both are DateTime, so swapping them would
            /// still compile; this method does not check that startTime comes first.
            /// </summary>
            public System.IAsyncResult BeginGetSocialDataForIncrementalReplication(System.DateTime startTime, System.DateTime endTime, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = startTime;
                _args[1] = endTime;
                System.IAsyncResult _result = base.BeginInvoke("GetSocialDataForIncrementalReplication", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a single SocialReplicationData object unboxed from the result.
            /// </summary>
            public SocialReplicationData EndGetSocialDataForIncrementalReplication(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialReplicationData _result = ((SocialReplicationData)(base.EndInvoke("GetSocialDataForIncrementalReplication", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes one account name and returns the same SocialReplicationData type as the
            /// incremental read.
            /// </summary>
            public System.IAsyncResult BeginGetSocialDataForFullReplication(string userAccountName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = userAccountName;
                System.IAsyncResult _result = base.BeginInvoke("GetSocialDataForFullReplication", _args, callback, asyncState);
                return _result;
            }
            
            public SocialReplicationData EndGetSocialDataForFullReplication(System.IAsyncResult result) {
                object[] _args = new object[0];
                SocialReplicationData _result = ((SocialReplicationData)(base.EndInvoke("GetSocialDataForFullReplication", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends a SocialReplicationData object as the single argument; the reply is a bool.
            /// </summary>
            public System.IAsyncResult BeginReplicateIncrementalSocialData(SocialReplicationData changes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = changes;
                System.IAsyncResult _result = base.BeginInvoke("ReplicateIncrementalSocialData", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The bool is unboxed from the result object; a fault is thrown here instead of being
            /// returned as false.
            /// </summary>
            public bool EndReplicateIncrementalSocialData(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ReplicateIncrementalSocialData", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// userAccountName in slot 0, then the SocialReplicationData changes in slot 1.
            /// </summary>
            public System.IAsyncResult BeginReplicateFullSocialData(string userAccountName, SocialReplicationData changes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = userAccountName;
                _args[1] = changes;
                System.IAsyncResult _result = base.BeginInvoke("ReplicateFullSocialData", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Last End method; like the others it passes an empty array because the operation has
            /// no out or ref parameters, and it unboxes the bool reply.
            /// </summary>
            public bool EndReplicateFullSocialData(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ReplicateFullSocialData", _args, result)));
                return _result;
            }
        }
    }
}

/*
 * Implements three comment-count operations and the comments-of-user fetch for a WCF SOAP client,
 * in two styles. Explicit interface Begin/End methods forward straight to the channel. The public
 * *Async methods instead hand three cached delegates to ClientBase.InvokeAsync, which calls the
 * OnBegin adapter with the arguments packed in an object[], calls the OnEnd adapter to pack the
 * result into an object[], and then posts the completed callback. That callback wraps the results
 * in typed event args and raises the matching event. The comments-of-user fetch wraps its
 * arguments in a request object and unwraps the result from a response object.
 */
using System;
using System.ServiceModel;
using System.ComponentModel;
using System.Threading;

namespace DropBox.SPSocialDS {
    /// <remarks/>
    public partial class SocialDataServiceSoapClient : System.ServiceModel.ClientBase<SocialDataServiceSoap>, SocialDataServiceSoap {

        /// <summary>
        /// Explicit interface implementation, so it can only be called through a
        /// SocialDataServiceSoap reference; the EditorBrowsable Advanced attribute hides it from
        /// IntelliSense in other projects.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginCountCommentsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCountCommentsOfUser(userAccountName, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int SocialDataServiceSoap.EndCountCommentsOfUser(System.IAsyncResult result) {
            return base.Channel.EndCountCommentsOfUser(result);
        }
        
        /// <summary>
        /// Adapter for InvokeAsync: inValues arrives in the order built in
        /// CountCommentsOfUserAsync, so index 0 is the account name. The cast to the interface is
        /// needed to reach the explicit implementation above.
        /// </summary>
        private System.IAsyncResult OnBeginCountCommentsOfUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginCountCommentsOfUser(userAccountName, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the int count into a one-element array, because InvokeAsync carries results to the
        /// completed callback only as object[].
        /// </summary>
        private object[] OnEndCountCommentsOfUser(System.IAsyncResult result) {
            int retVal = ((SocialDataServiceSoap)(this)).EndCountCommentsOfUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs as the SendOrPostCallback that InvokeAsync posts through the synchronization
        /// context captured when the call started, so handlers usually run on the caller's UI
        /// thread. If nobody has subscribed, the result and any error are dropped.
        /// </summary>
        private void OnCountCommentsOfUserCompleted(object state) {
            if ((this.CountCommentsOfUserCompleted != null)) {
                // The state posted by InvokeAsync is always an InvokeAsyncCompletedEventArgs
                // holding Results, Error, Cancelled and the caller's userState.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CountCommentsOfUserCompleted(this, new CountCommentsOfUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CountCommentsOfUserAsync(string userAccountName) {
            // Uses a null userState, so handlers cannot tell overlapping calls apart by their
            // state.
            this.CountCommentsOfUserAsync(userAccountName, null);
        }
        
        /// <remarks/>
        public void CountCommentsOfUserAsync(string userAccountName, object userState) {
            // The three delegates are created on the first call and kept in fields, so later calls
            // reuse the same instances instead of allocating new ones.
            if ((this.onBeginCountCommentsOfUserDelegate == null)) {
                this.onBeginCountCommentsOfUserDelegate = new BeginOperationDelegate(this.OnBeginCountCommentsOfUser);
            }
            if ((this.onEndCountCommentsOfUserDelegate == null)) {
                this.onEndCountCommentsOfUserDelegate = new EndOperationDelegate(this.OnEndCountCommentsOfUser);
            }
            if ((this.onCountCommentsOfUserCompletedDelegate == null)) {
                this.onCountCommentsOfUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCountCommentsOfUserCompleted);
            }
            // Example: CountCommentsOfUserAsync("a", s) passes {"a"}. OnBeginCountCommentsOfUser
            // reads "a" and starts the channel call. OnEndCountCommentsOfUser returns {count}.
            // Then OnCountCommentsOfUserCompleted raises the event with UserState s.
            base.InvokeAsync(this.onBeginCountCommentsOfUserDelegate, new object[] {
                        userAccountName}, this.onEndCountCommentsOfUserDelegate, this.onCountCommentsOfUserCompletedDelegate, userState);
        }

        /// <summary>
        /// Same forwarding pattern as the user count, keyed by a single url string.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginCountCommentsOnUrl(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCountCommentsOnUrl(url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int SocialDataServiceSoap.EndCountCommentsOnUrl(System.IAsyncResult result) {
            return base.Channel.EndCountCommentsOnUrl(result);
        }
        
        /// <summary>
        /// inValues[0] is the url, as packed in CountCommentsOnUrlAsync.
        /// </summary>
        private System.IAsyncResult OnBeginCountCommentsOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((SocialDataServiceSoap)(this)).BeginCountCommentsOnUrl(url, callback, asyncState);
        }
        
        private object[] OnEndCountCommentsOnUrl(System.IAsyncResult result) {
            int retVal = ((SocialDataServiceSoap)(this)).EndCountCommentsOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// If the URL-count event has no subscriber, the posted result and any error are discarded.
        /// </summary>
        private void OnCountCommentsOnUrlCompleted(object state) {
            if ((this.CountCommentsOnUrlCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CountCommentsOnUrlCompleted(this, new CountCommentsOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CountCommentsOnUrlAsync(string url) {
            this.CountCommentsOnUrlAsync(url, null);
        }
        
        /// <remarks/>
        public void CountCommentsOnUrlAsync(string url, object userState) {
            // The URL-count delegates are cached separately from the other operations, so each
            // operation keeps its own set of three.
            if ((this.onBeginCountCommentsOnUrlDelegate == null)) {
                this.onBeginCountCommentsOnUrlDelegate = new BeginOperationDelegate(this.OnBeginCountCommentsOnUrl);
            }
            if ((this.onEndCountCommentsOnUrlDelegate == null)) {
                this.onEndCountCommentsOnUrlDelegate = new EndOperationDelegate(this.OnEndCountCommentsOnUrl);
            }
            if ((this.onCountCommentsOnUrlCompletedDelegate == null)) {
                this.onCountCommentsOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCountCommentsOnUrlCompleted);
            }
            base.InvokeAsync(this.onBeginCountCommentsOnUrlDelegate, new object[] {
                        url}, this.onEndCountCommentsOnUrlDelegate, this.onCountCommentsOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Takes two strings; their order matters because both are plain strings and swapping them
        /// would still compile.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginCountCommentsOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCountCommentsOfUserOnUrl(userAccountName, url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int SocialDataServiceSoap.EndCountCommentsOfUserOnUrl(System.IAsyncResult result) {
            return base.Channel.EndCountCommentsOfUserOnUrl(result);
        }
        
        /// <summary>
        /// The indexes must match the array built in CountCommentsOfUserOnUrlAsync: 0 is the
        /// account name and 1 is the url.
        /// </summary>
        private System.IAsyncResult OnBeginCountCommentsOfUserOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            string url = ((string)(inValues[1]));
            return ((SocialDataServiceSoap)(this)).BeginCountCommentsOfUserOnUrl(userAccountName, url, callback, asyncState);
        }
        
        private object[] OnEndCountCommentsOfUserOnUrl(System.IAsyncResult result) {
            int retVal = ((SocialDataServiceSoap)(this)).EndCountCommentsOfUserOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCountCommentsOfUserOnUrlCompleted(object state) {
            if ((this.CountCommentsOfUserOnUrlCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CountCommentsOfUserOnUrlCompleted(this, new CountCommentsOfUserOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CountCommentsOfUserOnUrlAsync(string userAccountName, string url) {
            this.CountCommentsOfUserOnUrlAsync(userAccountName, url, null);
        }
        
        /// <remarks/>
        public void CountCommentsOfUserOnUrlAsync(string userAccountName, string url, object userState) {
            // Lazy creation happens per client instance; the fields are only read back by later
            // calls to this method.
            if ((this.onBeginCountCommentsOfUserOnUrlDelegate == null)) {
                this.onBeginCountCommentsOfUserOnUrlDelegate = new BeginOperationDelegate(this.OnBeginCountCommentsOfUserOnUrl);
            }
            if ((this.onEndCountCommentsOfUserOnUrlDelegate == null)) {
                this.onEndCountCommentsOfUserOnUrlDelegate = new EndOperationDelegate(this.OnEndCountCommentsOfUserOnUrl);
            }
            if ((this.onCountCommentsOfUserOnUrlCompletedDelegate == null)) {
                this.onCountCommentsOfUserOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCountCommentsOfUserOnUrlCompleted);
            }
            // The array order (userAccountName, then url) is the contract that
            // OnBeginCountCommentsOfUserOnUrl relies on when it reads the values by index.
            base.InvokeAsync(this.onBeginCountCommentsOfUserOnUrlDelegate, new object[] {
                        userAccountName,
                        url}, this.onEndCountCommentsOfUserOnUrlDelegate, this.onCountCommentsOfUserOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the count calls, this operation's interface signature takes a
        /// GetCommentsOfUserRequest message object rather than loose parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetCommentsOfUser(GetCommentsOfUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCommentsOfUser(request, callback, asyncState);
        }
        
        /// <summary>
        /// Private overload that builds the request message from loose arguments. Null
        /// maximumItemsToReturn or startIndex are copied into the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetCommentsOfUser(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex, System.AsyncCallback callback, object asyncState) {
            GetCommentsOfUserRequest inValue = new GetCommentsOfUserRequest();
            inValue.userAccountName = userAccountName;
            inValue.maximumItemsToReturn = maximumItemsToReturn;
            inValue.startIndex = startIndex;
            return ((SocialDataServiceSoap)(this)).BeginGetCommentsOfUser(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCommentsOfUserResponse SocialDataServiceSoap.EndGetCommentsOfUser(System.IAsyncResult result) {
            return base.Channel.EndGetCommentsOfUser(result);
        }
        
        /// <summary>
        /// Unwraps the response message so callers get the SocialCommentDetail array directly
        /// instead of the GetCommentsOfUserResponse wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialCommentDetail[] EndGetCommentsOfUser(System.IAsyncResult result) {
            GetCommentsOfUserResponse retVal = ((SocialDataServiceSoap)(this)).EndGetCommentsOfUser(result);
            return retVal.GetCommentsOfUserResult;
        }
        
        /// <summary>
        /// Casting a null element of inValues to int? yields null rather than throwing, so callers
        /// may pass null for maximumItemsToReturn and startIndex.
        /// </summary>
        private System.IAsyncResult OnBeginGetCommentsOfUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            System.Nullable<int> maximumItemsToReturn = ((System.Nullable<int>)(inValues[1]));
            System.Nullable<int> startIndex = ((System.Nullable<int>)(inValues[2]));
            return this.BeginGetCommentsOfUser(userAccountName, maximumItemsToReturn, startIndex, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the comment array as the single result element, matching the one-element shape of
        /// the count adapters.
        /// </summary>
        private object[] OnEndGetCommentsOfUser(System.IAsyncResult result) {
            SocialCommentDetail[] retVal = this.EndGetCommentsOfUser(result);
            return new object[] {
                    retVal};
        }
    }
}

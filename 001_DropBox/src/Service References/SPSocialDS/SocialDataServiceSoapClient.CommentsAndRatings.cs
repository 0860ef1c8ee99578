/*
 * Wraps the SOAP comment and rating operations (reading comments by user or URL, adding, updating
 * and deleting comments, and counting and reading ratings) in an event-based async API on top of
 * ClientBase. Each operation follows the same chain: a public XAsync method packs its arguments
 * into an object array and hands ClientBase.InvokeAsync three cached delegates. The OnBeginX
 * delegate unpacks the array by position and starts the channel call. The OnEndX delegate collects
 * the channel result into an object array. The OnXCompleted callback turns ClientBase's completion
 * arguments into the operation-specific XCompleted event.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel;
using System.Threading;
using System.Xml.Serialization;

namespace DropBox.SPSocialDS
{
    public partial class SocialDataServiceSoapClient : System.ServiceModel.ClientBase<SocialDataServiceSoap>, SocialDataServiceSoap {
        
        /// <summary>
        /// Completion callback for GetCommentsOfUser that InvokeAsync runs once the end delegate
        /// has finished or failed; the state it receives is ClientBase's completion args.
        /// </summary>
        private void OnGetCommentsOfUserCompleted(object state) {
            // With no subscribers the result and any error from the call are dropped without a
            // trace, so callers must attach the handler before starting the call.
            if ((this.GetCommentsOfUserCompleted != null)) {
                // The cast holds only because this method is registered solely as the completion
                // callback passed to InvokeAsync, which supplies InvokeAsyncCompletedEventArgs as
                // state.
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Results, Error, Cancelled and UserState are copied into the typed args so
                // handlers receive the service result along with the caller's state object.
                this.GetCommentsOfUserCompleted(this, new GetCommentsOfUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state, so completions of concurrent calls
        /// made this way cannot be told apart by UserState.
        /// </summary>
        public void GetCommentsOfUserAsync(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex) {
            this.GetCommentsOfUserAsync(userAccountName, maximumItemsToReturn, startIndex, null);
        }

        /// <summary>
        /// Starts GetCommentsOfUser without blocking; the outcome only arrives through the
        /// GetCommentsOfUserCompleted event, never as a return value.
        /// </summary>
        public void GetCommentsOfUserAsync(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex, object userState) {
            // The begin, end and completion delegates are created on first use and kept in fields,
            // so repeated calls reuse the same three delegate instances.
            if ((this.onBeginGetCommentsOfUserDelegate == null)) {
                this.onBeginGetCommentsOfUserDelegate = new BeginOperationDelegate(this.OnBeginGetCommentsOfUser);
            }
            if ((this.onEndGetCommentsOfUserDelegate == null)) {
                this.onEndGetCommentsOfUserDelegate = new EndOperationDelegate(this.OnEndGetCommentsOfUser);
            }
            if ((this.onGetCommentsOfUserCompletedDelegate == null)) {
                this.onGetCommentsOfUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCommentsOfUserCompleted);
            }
            // The array order (account name, maximum items, start index) is a contract with the
            // begin handler, which reads these values back by index; reordering either side breaks
            // the call.
            base.InvokeAsync(this.onBeginGetCommentsOfUserDelegate, new object[] {
                        userAccountName,
                        maximumItemsToReturn,
                        startIndex}, this.onEndGetCommentsOfUserDelegate, this.onGetCommentsOfUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface implementation that hands the already built request message straight
        /// to the WCF channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginGetCommentsOnUrl(DropBox.SPSocialDS.GetCommentsOnUrlRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCommentsOnUrl(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the wrapped request message from loose parameters, because the channel operation
        /// takes one request object rather than separate arguments.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetCommentsOnUrl(string url, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex, System.Nullable<System.DateTime> excludeItemsTime, System.AsyncCallback callback, object asyncState) {
            DropBox.SPSocialDS.GetCommentsOnUrlRequest inValue = new DropBox.SPSocialDS.GetCommentsOnUrlRequest();
            inValue.url = url;
            // Null leaves the maximum unset in the request; the shown code applies no default or
            // range check to it.
            inValue.maximumItemsToReturn = maximumItemsToReturn;
            inValue.startIndex = startIndex;
            inValue.excludeItemsTime = excludeItemsTime;
            // The cast to the interface is required because the explicit implementation is
            // reachable only through the interface type; calling BeginGetCommentsOnUrl on this
            // would resolve to this private overload instead.
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetCommentsOnUrl(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Explicit interface End that returns the whole response message from the channel and is
        /// the only path that completes the channel call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.GetCommentsOnUrlResponse DropBox.SPSocialDS.SocialDataServiceSoap.EndGetCommentsOnUrl(System.IAsyncResult result) {
            return base.Channel.EndGetCommentsOnUrl(result);
        }
        
        /// <summary>
        /// Unwraps the response message so the async pipeline gets just the comment array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        private DropBox.SPSocialDS.SocialCommentDetail[] EndGetCommentsOnUrl(System.IAsyncResult result) {
            DropBox.SPSocialDS.GetCommentsOnUrlResponse retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetCommentsOnUrl(result);
            // Only GetCommentsOnUrlResult is used; any other member of the response is ignored.
            return retVal.GetCommentsOnUrlResult;
        }
        
        /// <summary>
        /// Begin delegate for InvokeAsync; indices 0 to 3 must match the order in which
        /// GetCommentsOnUrlAsync builds its array.
        /// </summary>
        private System.IAsyncResult OnBeginGetCommentsOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            // Casting a null element to int? gives a null value rather than throwing, so callers
            // may leave the optional arguments out.
            System.Nullable<int> maximumItemsToReturn = ((System.Nullable<int>)(inValues[1]));
            System.Nullable<int> startIndex = ((System.Nullable<int>)(inValues[2]));
            // The optional exclusion time travels the same way; a null value reaches the request
            // unchanged.
            System.Nullable<System.DateTime> excludeItemsTime = ((System.Nullable<System.DateTime>)(inValues[3]));
            return this.BeginGetCommentsOnUrl(url, maximumItemsToReturn, startIndex, excludeItemsTime, callback, asyncState);
        }
        
        /// <summary>
        /// End delegate: packs the unwrapped comment array as the only element, which becomes
        /// e.Results in the completion callback.
        /// </summary>
        private object[] OnEndGetCommentsOnUrl(System.IAsyncResult result) {
            DropBox.SPSocialDS.SocialCommentDetail[] retVal = this.EndGetCommentsOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetCommentsOnUrlCompleted from the completion state, in the same way as the other
        /// completion callbacks.
        /// </summary>
        private void OnGetCommentsOnUrlCompleted(object state) {
            if ((this.GetCommentsOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCommentsOnUrlCompleted(this, new GetCommentsOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetCommentsOnUrlAsync(string url, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex, System.Nullable<System.DateTime> excludeItemsTime) {
            this.GetCommentsOnUrlAsync(url, maximumItemsToReturn, startIndex, excludeItemsTime, null);
        }
        
        /// <summary>
        /// Queues GetCommentsOnUrl through InvokeAsync; the result arrives only through
        /// GetCommentsOnUrlCompleted.
        /// </summary>
        public void GetCommentsOnUrlAsync(string url, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex, System.Nullable<System.DateTime> excludeItemsTime, object userState) {
            // Each delegate field is filled only while it is still null, so it is created at most
            // once per client instance in single-threaded use.
            if ((this.onBeginGetCommentsOnUrlDelegate == null)) {
                this.onBeginGetCommentsOnUrlDelegate = new BeginOperationDelegate(this.OnBeginGetCommentsOnUrl);
            }
            if ((this.onEndGetCommentsOnUrlDelegate == null)) {
                this.onEndGetCommentsOnUrlDelegate = new EndOperationDelegate(this.OnEndGetCommentsOnUrl);
            }
            if ((this.onGetCommentsOnUrlCompletedDelegate == null)) {
                this.onGetCommentsOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCommentsOnUrlCompleted);
            }
            // Four values in the order url, maximum, start index, exclusion time, matching the
            // indices read in OnBeginGetCommentsOnUrl.
            base.InvokeAsync(this.onBeginGetCommentsOnUrlDelegate, new object[] {
                        url,
                        maximumItemsToReturn,
                        startIndex,
                        excludeItemsTime}, this.onEndGetCommentsOnUrlDelegate, this.onGetCommentsOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Unlike the wrapped operations, this channel call takes plain arguments, so no request
        /// message is built.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginGetCommentsOfUserOnUrl(string userAccountName, string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCommentsOfUserOnUrl(userAccountName, url, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the comment array directly from the channel, with no response wrapper to open.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.SocialCommentDetail[] DropBox.SPSocialDS.SocialDataServiceSoap.EndGetCommentsOfUserOnUrl(System.IAsyncResult result) {
            return base.Channel.EndGetCommentsOfUserOnUrl(result);
        }
        
        /// <summary>
        /// Reads account name at index 0 and URL at index 1, the order GetCommentsOfUserOnUrlAsync
        /// puts them in.
        /// </summary>
        private System.IAsyncResult OnBeginGetCommentsOfUserOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            string url = ((string)(inValues[1]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetCommentsOfUserOnUrl(userAccountName, url, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the channel call through the interface and wraps the array as the single result
        /// element.
        /// </summary>
        private object[] OnEndGetCommentsOfUserOnUrl(System.IAsyncResult result) {
            DropBox.SPSocialDS.SocialCommentDetail[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetCommentsOfUserOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for GetCommentsOfUserOnUrl; it raises the event only when a handler
        /// is attached.
        /// </summary>
        private void OnGetCommentsOfUserOnUrlCompleted(object state) {
            if ((this.GetCommentsOfUserOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCommentsOfUserOnUrlCompleted(this, new GetCommentsOfUserOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null user state to the full overload.
        /// </summary>
        public void GetCommentsOfUserOnUrlAsync(string userAccountName, string url) {
            this.GetCommentsOfUserOnUrlAsync(userAccountName, url, null);
        }
        
        /// <summary>
        /// Starts GetCommentsOfUserOnUrl; the same lazy delegate caching applies here.
        /// </summary>
        public void GetCommentsOfUserOnUrlAsync(string userAccountName, string url, object userState) {
            if ((this.onBeginGetCommentsOfUserOnUrlDelegate == null)) {
                this.onBeginGetCommentsOfUserOnUrlDelegate = new BeginOperationDelegate(this.OnBeginGetCommentsOfUserOnUrl);
            }
            if ((this.onEndGetCommentsOfUserOnUrlDelegate == null)) {
                this.onEndGetCommentsOfUserOnUrlDelegate = new EndOperationDelegate(this.OnEndGetCommentsOfUserOnUrl);
            }
            if ((this.onGetCommentsOfUserOnUrlCompletedDelegate == null)) {
                this.onGetCommentsOfUserOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCommentsOfUserOnUrlCompleted);
            }
            // Two values, account name then URL; OnBeginGetCommentsOfUserOnUrl depends on this
            // order.
            base.InvokeAsync(this.onBeginGetCommentsOfUserOnUrlDelegate, new object[] {
                        userAccountName,
                        url}, this.onEndGetCommentsOfUserOnUrlDelegate, this.onGetCommentsOfUserOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface Begin for AddComment; it sends the prepared request message over the
        /// channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginAddComment(DropBox.SPSocialDS.AddCommentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddComment(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the four comment fields into an AddCommentRequest before the channel call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginAddComment(string url, string comment, System.Nullable<bool> isHighPriority, string title, System.AsyncCallback callback, object asyncState) {
            DropBox.SPSocialDS.AddCommentRequest inValue = new DropBox.SPSocialDS.AddCommentRequest();
            inValue.url = url;
            inValue.comment = comment;
            // isHighPriority and title go into the request as given, and a null priority stays
            // null.
            inValue.isHighPriority = isHighPriority;
            inValue.title = title;
            // Goes through the interface cast to reach the explicit Begin instead of this
            // overload.
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginAddComment(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Channel End for AddComment that returns the full response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.AddCommentResponse DropBox.SPSocialDS.SocialDataServiceSoap.EndAddComment(System.IAsyncResult result) {
            return base.Channel.EndAddComment(result);
        }
        
        /// <summary>
        /// Unwraps the response so callers get the single SocialCommentDetail that the service
        /// returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        private DropBox.SPSocialDS.SocialCommentDetail EndAddComment(System.IAsyncResult result) {
            DropBox.SPSocialDS.AddCommentResponse retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndAddComment(result);
            return retVal.AddCommentResult;
        }
        
        /// <summary>
        /// Unpacks url, comment, priority and title from indices 0 to 3, the same order
        /// AddCommentAsync uses.
        /// </summary>
        private System.IAsyncResult OnBeginAddComment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            string comment = ((string)(inValues[1]));
            // A boxed null becomes a null bool? here instead of throwing.
            System.Nullable<bool> isHighPriority = ((System.Nullable<bool>)(inValues[2]));
            string title = ((string)(inValues[3]));
            return this.BeginAddComment(url, comment, isHighPriority, title, callback, asyncState);
        }
        
        /// <summary>
        /// Puts the returned comment detail into a one-element array for e.Results.
        /// </summary>
        private object[] OnEndAddComment(System.IAsyncResult result) {
            DropBox.SPSocialDS.SocialCommentDetail retVal = this.EndAddComment(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises AddCommentCompleted with the wrapped result; with no subscriber the outcome is
        /// lost.
        /// </summary>
        private void OnAddCommentCompleted(object state) {
            if ((this.AddCommentCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.AddCommentCompleted(this, new AddCommentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void AddCommentAsync(string url, string comment, System.Nullable<bool> isHighPriority, string title) {
            this.AddCommentAsync(url, comment, isHighPriority, title, null);
        }
        
        /// <summary>
        /// Starts AddComment without blocking and returns before the service answers.
        /// </summary>
        public void AddCommentAsync(string url, string comment, System.Nullable<bool> isHighPriority, string title, object userState) {
            if ((this.onBeginAddCommentDelegate == null)) {
                this.onBeginAddCommentDelegate = new BeginOperationDelegate(this.OnBeginAddComment);
            }
            if ((this.onEndAddCommentDelegate == null)) {
                this.onEndAddCommentDelegate = new EndOperationDelegate(this.OnEndAddComment);
            }
            if ((this.onAddCommentCompletedDelegate == null)) {
                this.onAddCommentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddCommentCompleted);
            }
            // Array order url, comment, isHighPriority, title must stay aligned with
            // OnBeginAddComment.
            base.InvokeAsync(this.onBeginAddCommentDelegate, new object[] {
                        url,
                        comment,
                        isHighPriority,
                        title}, this.onEndAddCommentDelegate, this.onAddCommentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// UpdateComment takes non-nullable time and priority values and passes them to the channel
        /// without a request wrapper.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginUpdateComment(string url, System.DateTime lastModifiedTime, string comment, bool isHighPriority, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateComment(url, lastModifiedTime, comment, isHighPriority, callback, asyncState);
        }
        
        /// <summary>
        /// The channel answers UpdateComment with a DateTime, which is passed on as the operation
        /// result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.DateTime DropBox.SPSocialDS.SocialDataServiceSoap.EndUpdateComment(System.IAsyncResult result) {
            return base.Channel.EndUpdateComment(result);
        }
        
        /// <summary>
        /// Begin delegate for UpdateComment; it unpacks four values by position.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateComment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            // Unboxing to DateTime would throw on null, but UpdateCommentAsync always boxes a
            // non-nullable DateTime here.
            System.DateTime lastModifiedTime = ((System.DateTime)(inValues[1]));
            string comment = ((string)(inValues[2]));
            // The bool cast is non-nullable too and is safe for the same reason: the array is
            // built from a bool parameter.
            bool isHighPriority = ((bool)(inValues[3]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginUpdateComment(url, lastModifiedTime, comment, isHighPriority, callback, asyncState);
        }
        
        /// <summary>
        /// The returned DateTime is boxed into the single-element result array.
        /// </summary>
        private object[] OnEndUpdateComment(System.IAsyncResult result) {
            System.DateTime retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndUpdateComment(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback for UpdateComment, following the same pattern as the others.
        /// </summary>
        private void OnUpdateCommentCompleted(object state) {
            if ((this.UpdateCommentCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateCommentCompleted(this, new UpdateCommentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it passes null.
        /// </summary>
        public void UpdateCommentAsync(string url, System.DateTime lastModifiedTime, string comment, bool isHighPriority) {
            this.UpdateCommentAsync(url, lastModifiedTime, comment, isHighPriority, null);
        }
        
        /// <summary>
        /// Queues UpdateComment; the new DateTime comes back only through UpdateCommentCompleted.
        /// </summary>
        public void UpdateCommentAsync(string url, System.DateTime lastModifiedTime, string comment, bool isHighPriority, object userState) {
            if ((this.onBeginUpdateCommentDelegate == null)) {
                this.onBeginUpdateCommentDelegate = new BeginOperationDelegate(this.OnBeginUpdateComment);
            }
            if ((this.onEndUpdateCommentDelegate == null)) {
                this.onEndUpdateCommentDelegate = new EndOperationDelegate(this.OnEndUpdateComment);
            }
            if ((this.onUpdateCommentCompletedDelegate == null)) {
                this.onUpdateCommentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateCommentCompleted);
            }
            // The order url, lastModifiedTime, comment, isHighPriority is read back by index in
            // OnBeginUpdateComment.
            base.InvokeAsync(this.onBeginUpdateCommentDelegate, new object[] {
                        url,
                        lastModifiedTime,
                        comment,
                        isHighPriority}, this.onEndUpdateCommentDelegate, this.onUpdateCommentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// DeleteComment passes URL and time straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginDeleteComment(string url, System.DateTime lastModifiedTime, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteComment(url, lastModifiedTime, callback, asyncState);
        }
        
        /// <summary>
        /// EndDeleteComment yields nothing, but it still has to be called to finish the channel
        /// call and bring up any fault.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        void DropBox.SPSocialDS.SocialDataServiceSoap.EndDeleteComment(System.IAsyncResult result) {
            base.Channel.EndDeleteComment(result);
        }
        
        /// <summary>
        /// Reads url at index 0 and the DateTime at index 1, in the order DeleteCommentAsync uses.
        /// </summary>
        private System.IAsyncResult OnBeginDeleteComment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            System.DateTime lastModifiedTime = ((System.DateTime)(inValues[1]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginDeleteComment(url, lastModifiedTime, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call through the interface; a service fault surfaces as an exception here and
        /// reaches the completion callback as e.Error.
        /// </summary>
        private object[] OnEndDeleteComment(System.IAsyncResult result) {
            ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndDeleteComment(result);
            // Returns null because DeleteComment has no value to pass on, so e.Results is null in
            // the completion callback.
            return null;
        }
        
        /// <summary>
        /// Completion callback for DeleteComment; it never reads e.Results, which fits the null
        /// returned by the end delegate.
        /// </summary>
        private void OnDeleteCommentCompleted(object state) {
            if ((this.DeleteCommentCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Uses plain AsyncCompletedEventArgs, so handlers see only the error, cancellation
                // and user state.
                this.DeleteCommentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void DeleteCommentAsync(string url, System.DateTime lastModifiedTime) {
            this.DeleteCommentAsync(url, lastModifiedTime, null);
        }
        
        /// <summary>
        /// Starts DeleteComment; success or failure is reported only through
        /// DeleteCommentCompleted.
        /// </summary>
        public void DeleteCommentAsync(string url, System.DateTime lastModifiedTime, object userState) {
            if ((this.onBeginDeleteCommentDelegate == null)) {
                this.onBeginDeleteCommentDelegate = new BeginOperationDelegate(this.OnBeginDeleteComment);
            }
            if ((this.onEndDeleteCommentDelegate == null)) {
                this.onEndDeleteCommentDelegate = new EndOperationDelegate(this.OnEndDeleteComment);
            }
            if ((this.onDeleteCommentCompletedDelegate == null)) {
                this.onDeleteCommentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCommentCompleted);
            }
            // Two values, url then lastModifiedTime, matching OnBeginDeleteComment.
            base.InvokeAsync(this.onBeginDeleteCommentDelegate, new object[] {
                        url,
                        lastModifiedTime}, this.onEndDeleteCommentDelegate, this.onDeleteCommentCompletedDelegate, userState);
        }
        
        /// <summary>
        /// CountRatingsOnUrl sends just the URL and gets back an int count.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginCountRatingsOnUrl(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCountRatingsOnUrl(url, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the count from the channel as a plain int.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        int DropBox.SPSocialDS.SocialDataServiceSoap.EndCountRatingsOnUrl(System.IAsyncResult result) {
            return base.Channel.EndCountRatingsOnUrl(result);
        }
        
        /// <summary>
        /// The URL is the only array element, at index 0.
        /// </summary>
        private System.IAsyncResult OnBeginCountRatingsOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginCountRatingsOnUrl(url, callback, asyncState);
        }
        
        /// <summary>
        /// The int count is boxed into the one-element result array.
        /// </summary>
        private object[] OnEndCountRatingsOnUrl(System.IAsyncResult result) {
            int retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndCountRatingsOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises CountRatingsOnUrlCompleted with the boxed count, provided a handler is attached.
        /// </summary>
        private void OnCountRatingsOnUrlCompleted(object state) {
            if ((this.CountRatingsOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CountRatingsOnUrlCompleted(this, new CountRatingsOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void CountRatingsOnUrlAsync(string url) {
            this.CountRatingsOnUrlAsync(url, null);
        }
        
        /// <summary>
        /// Queues CountRatingsOnUrl with lazily cached delegates, the same way as the other
        /// operations.
        /// </summary>
        public void CountRatingsOnUrlAsync(string url, object userState) {
            if ((this.onBeginCountRatingsOnUrlDelegate == null)) {
                this.onBeginCountRatingsOnUrlDelegate = new BeginOperationDelegate(this.OnBeginCountRatingsOnUrl);
            }
            if ((this.onEndCountRatingsOnUrlDelegate == null)) {
                this.onEndCountRatingsOnUrlDelegate = new EndOperationDelegate(this.OnEndCountRatingsOnUrl);
            }
            if ((this.onCountRatingsOnUrlCompletedDelegate == null)) {
                this.onCountRatingsOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCountRatingsOnUrlCompleted);
            }
            // A single-element array carrying the URL.
            base.InvokeAsync(this.onBeginCountRatingsOnUrlDelegate, new object[] {
                        url}, this.onEndCountRatingsOnUrlDelegate, this.onCountRatingsOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetRatingsOfUser sends only the account name to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginGetRatingsOfUser(string userAccountName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRatingsOfUser(userAccountName, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the rating detail array directly, since there is no response message to unwrap.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.SocialRatingDetail[] DropBox.SPSocialDS.SocialDataServiceSoap.EndGetRatingsOfUser(System.IAsyncResult result) {
            return base.Channel.EndGetRatingsOfUser(result);
        }
        
        /// <summary>
        /// The account name is read from index 0, the only element.
        /// </summary>
        private System.IAsyncResult OnBeginGetRatingsOfUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userAccountName = ((string)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetRatingsOfUser(userAccountName, callback, asyncState);
        }
        
        /// <summary>
        /// The rating array becomes the single result element.
        /// </summary>
        private object[] OnEndGetRatingsOfUser(System.IAsyncResult result) {
            DropBox.SPSocialDS.SocialRatingDetail[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetRatingsOfUser(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback that raises GetRatingsOfUserCompleted.
        /// </summary>
        private void OnGetRatingsOfUserCompleted(object state) {
            if ((this.GetRatingsOfUserCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRatingsOfUserCompleted(this, new GetRatingsOfUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetRatingsOfUserAsync(string userAccountName) {
            this.GetRatingsOfUserAsync(userAccountName, null);
        }
        
        /// <summary>
        /// Starts GetRatingsOfUser; results arrive only through GetRatingsOfUserCompleted.
        /// </summary>
        public void GetRatingsOfUserAsync(string userAccountName, object userState) {
            if ((this.onBeginGetRatingsOfUserDelegate == null)) {
                this.onBeginGetRatingsOfUserDelegate = new BeginOperationDelegate(this.OnBeginGetRatingsOfUser);
            }
            if ((this.onEndGetRatingsOfUserDelegate == null)) {
                this.onEndGetRatingsOfUserDelegate = new EndOperationDelegate(this.OnEndGetRatingsOfUser);
            }
            if ((this.onGetRatingsOfUserCompletedDelegate == null)) {
                this.onGetRatingsOfUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRatingsOfUserCompleted);
            }
            // A single-element array holding the account name.
            base.InvokeAsync(this.onBeginGetRatingsOfUserDelegate, new object[] {
                        userAccountName}, this.onEndGetRatingsOfUserDelegate, this.onGetRatingsOfUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetRatingsOnUrl sends the URL and expects an array of ratings back.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginGetRatingsOnUrl(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRatingsOnUrl(url, callback, asyncState);
        }
        
        /// <summary>
        /// Passes the channel's rating array through unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.SocialRatingDetail[] DropBox.SPSocialDS.SocialDataServiceSoap.EndGetRatingsOnUrl(System.IAsyncResult result) {
            return base.Channel.EndGetRatingsOnUrl(result);
        }
        
        /// <summary>
        /// Unpacks the URL from index 0.
        /// </summary>
        private System.IAsyncResult OnBeginGetRatingsOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetRatingsOnUrl(url, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the rating array as the sole result element.
        /// </summary>
        private object[] OnEndGetRatingsOnUrl(System.IAsyncResult result) {
            DropBox.SPSocialDS.SocialRatingDetail[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetRatingsOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback that raises GetRatingsOnUrlCompleted.
        /// </summary>
        private void OnGetRatingsOnUrlCompleted(object state) {
            if ((this.GetRatingsOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRatingsOnUrlCompleted(this, new GetRatingsOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload without user state; it forwards null.
        /// </summary>
        public void GetRatingsOnUrlAsync(string url) {
            this.GetRatingsOnUrlAsync(url, null);
        }
        
        /// <summary>
        /// Queues GetRatingsOnUrl using cached delegates created on first use.
        /// </summary>
        public void GetRatingsOnUrlAsync(string url, object userState) {
            if ((this.onBeginGetRatingsOnUrlDelegate == null)) {
                this.onBeginGetRatingsOnUrlDelegate = new BeginOperationDelegate(this.OnBeginGetRatingsOnUrl);
            }
            if ((this.onEndGetRatingsOnUrlDelegate == null)) {
                this.onEndGetRatingsOnUrlDelegate = new EndOperationDelegate(this.OnEndGetRatingsOnUrl);
            }
            if ((this.onGetRatingsOnUrlCompletedDelegate == null)) {
                this.onGetRatingsOnUrlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRatingsOnUrlCompleted);
            }
            // A single-element array carrying the URL.
            base.InvokeAsync(this.onBeginGetRatingsOnUrlDelegate, new object[] {
                        url}, this.onEndGetRatingsOnUrlDelegate, this.onGetRatingsOnUrlCompletedDelegate, userState);
        }
        
        /// <summary>
        /// GetRatingOnUrl differs from GetRatingsOnUrl in returning a single SocialRatingDetail
        /// instead of an array.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult DropBox.SPSocialDS.SocialDataServiceSoap.BeginGetRatingOnUrl(string url, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetRatingOnUrl(url, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the one rating detail from the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.SocialRatingDetail DropBox.SPSocialDS.SocialDataServiceSoap.EndGetRatingOnUrl(System.IAsyncResult result) {
            return base.Channel.EndGetRatingOnUrl(result);
        }
        
        /// <summary>
        /// Reads the URL from index 0 of the argument array.
        /// </summary>
        private System.IAsyncResult OnBeginGetRatingOnUrl(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string url = ((string)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetRatingOnUrl(url, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the single rating detail into the one-element result array.
        /// </summary>
        private object[] OnEndGetRatingOnUrl(System.IAsyncResult result) {
            DropBox.SPSocialDS.SocialRatingDetail retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetRatingOnUrl(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Completion callback that raises GetRatingOnUrlCompleted with the wrapped detail.
        /// </summary>
        private void OnGetRatingOnUrlCompleted(object state) {
            if ((this.GetRatingOnUrlCompleted != null)) {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetRatingOnUrlCompleted(this, new GetRatingOnUrlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the overload that takes a user state, passing null.
        /// </summary>
        public void GetRatingOnUrlAsync(string url) {
            this.GetRatingOnUrlAsync(url, null);
        }
    }
}

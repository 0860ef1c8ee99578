/*
 * Runs the tag-related operations of a SOAP social-data service asynchronously over a WCF channel,
 * using the event-based pattern that ClientBase.InvokeAsync supports. For each operation, a public
 * ...Async method lazily creates three delegates, caches them in fields and hands them with a
 * packed argument array to InvokeAsync. The OnBegin handler unpacks that array by position and
 * starts the call, and the OnEnd handler finishes it and wraps the result in a one-element array.
 * The On...Completed handler turns that array into a typed event for subscribers. The explicit
 * Begin/End interface members only forward to base.Channel, while GetTagsOfUser and GetAllTagTerms
 * also pass through request or response wrapper objects.
 */
namespace DropBox.SPSocialDS
{

    public partial class SocialDataServiceSoapClient : System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>, DropBox.SPSocialDS.SocialDataServiceSoap
    {
        
        /// <summary>
        /// Explicit interface implementation that ends the GetAllTagTerms call on the channel and
        /// returns the whole response wrapper. EditorBrowsable Advanced hides it from default
        /// IntelliSense listings, and being explicit it can only be reached through a
        /// SocialDataServiceSoap reference, which is why the code below casts this to the
        /// interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.GetAllTagTermsResponse SocialDataServiceSoap.EndGetAllTagTerms(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllTagTerms(result);
        }
        
        /// <summary>
        /// Unwraps the response message, so callers inside the class get the plain SocialTermDetail
        /// array instead of GetAllTagTermsResponse. It must go through the interface cast because
        /// the explicit member of the same name is not visible through this directly.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialTermDetail[] EndGetAllTagTerms(System.IAsyncResult result)
        {
            DropBox.SPSocialDS.GetAllTagTermsResponse retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetAllTagTerms(result);
            return retVal.GetAllTagTermsResult;
        }
        
        /// <summary>
        /// BeginOperationDelegate target for GetAllTagTerms: InvokeAsync passes back the object
        /// array built in GetAllTagTermsAsync, so index 0 must stay the item limit.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllTagTerms(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // The cast to Nullable<int> accepts a boxed int or null, so a caller that passed no
            // limit reaches BeginGetAllTagTerms with a null value rather than failing on the
            // unboxing.
            System.Nullable<int> maximumItemsToReturn = ((System.Nullable<int>)(inValues[0]));
            return this.BeginGetAllTagTerms(maximumItemsToReturn, callback, asyncState);
        }
        
        /// <summary>
        /// EndOperationDelegate target: InvokeAsync calls it once the channel operation completes,
        /// and the one-element array it returns becomes e.Results in the completion handler.
        /// </summary>
        private object[] OnEndGetAllTagTerms(System.IAsyncResult result)
        {
            SocialTermDetail[] retVal = this.EndGetAllTagTerms(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// SendOrPostCallback target that InvokeAsync invokes with its
        /// InvokeAsyncCompletedEventArgs once the operation has finished, successfully or not.
        /// </summary>
        private void OnGetAllTagTermsCompleted(object state)
        {
            // With no subscriber the result, any error and the cancelled flag are all dropped,
            // because nothing else observes the completion of an InvokeAsync call.
            if ((this.GetAllTagTermsCompleted != null))
            {
                // The state object is the InvokeAsyncCompletedEventArgs built by ClientBase, so
                // this cast holds as long as the method is only registered through
                // GetAllTagTermsAsync.
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                // Copies results, error, cancellation flag and userState into the
                // operation-specific event args, so a handler can match the completion to the call
                // that passed the same userState.
                this.GetAllTagTermsCompleted(this, new DropBox.SPSocialDS.GetAllTagTermsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that starts the call with a null userState, so handlers cannot tell
        /// concurrent calls made through it apart by state.
        /// </summary>
        public void GetAllTagTermsAsync(System.Nullable<int> maximumItemsToReturn)
        {
            this.GetAllTagTermsAsync(maximumItemsToReturn, null);
        }
        
        /// <summary>
        /// Starts GetAllTagTerms without blocking; the result arrives later through the
        /// GetAllTagTermsCompleted event rather than as a return value.
        /// </summary>
        public void GetAllTagTermsAsync(System.Nullable<int> maximumItemsToReturn, object userState)
        {
            // The three delegates are created only on the first call and reused by every later
            // call on this client instance, so each later start allocates only the argument array.
            if ((this.onBeginGetAllTagTermsDelegate == null))
            {
                this.onBeginGetAllTagTermsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetAllTagTerms);
            }
            if ((this.onEndGetAllTagTermsDelegate == null))
            {
                this.onEndGetAllTagTermsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetAllTagTerms);
            }
            if ((this.onGetAllTagTermsCompletedDelegate == null))
            {
                this.onGetAllTagTermsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTagTermsCompleted);
            }
            // The argument array order is the contract with OnBeginGetAllTagTerms, which reads it
            // by index; adding or reordering parameters means changing both places together.
            base.InvokeAsync(this.onBeginGetAllTagTermsDelegate, new object[] {
                        maximumItemsToReturn}, this.onEndGetAllTagTermsDelegate, this.onGetAllTagTermsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member that starts the folder query directly on the channel proxy;
        /// the public async path reaches it through OnBeginGetAllTagTermsForUrlFolder.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetAllTagTermsForUrlFolder(string urlFolder, int maximumItemsToReturn, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllTagTermsForUrlFolder(urlFolder, maximumItemsToReturn, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the folder query on the channel and returns the term array as-is, since this
        /// operation has no response wrapper to unwrap.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialTermDetail[] SocialDataServiceSoap.EndGetAllTagTermsForUrlFolder(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllTagTermsForUrlFolder(result);
        }
        
        /// <summary>
        /// Unpacks the two arguments in the order GetAllTagTermsForUrlFolderAsync packed them:
        /// folder at index 0, item limit at index 1.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllTagTermsForUrlFolder(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string urlFolder = ((string)(inValues[0]));
            // Plain int unboxing works here because the public method takes a non-nullable int, so
            // the array always holds a boxed int at this slot; for example 25 is boxed on entry
            // and comes back as 25.
            int maximumItemsToReturn = ((int)(inValues[1]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetAllTagTermsForUrlFolder(urlFolder, maximumItemsToReturn, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the folder query through the interface cast and wraps the term array as the
        /// single element of e.Results.
        /// </summary>
        private object[] OnEndGetAllTagTermsForUrlFolder(System.IAsyncResult result)
        {
            SocialTermDetail[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetAllTagTermsForUrlFolder(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAllTagTermsForUrlFolderCompleted only when someone has subscribed; otherwise
        /// the outcome, including any error, is discarded.
        /// </summary>
        private void OnGetAllTagTermsForUrlFolderCompleted(object state)
        {
            if ((this.GetAllTagTermsForUrlFolderCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllTagTermsForUrlFolderCompleted(this, new DropBox.SPSocialDS.GetAllTagTermsForUrlFolderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState to the full overload below.
        /// </summary>
        public void GetAllTagTermsForUrlFolderAsync(string urlFolder, int maximumItemsToReturn)
        {
            this.GetAllTagTermsForUrlFolderAsync(urlFolder, maximumItemsToReturn, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other operations, with its own three cached fields, so
        /// the operations never share begin, end or completion handlers.
        /// </summary>
        public void GetAllTagTermsForUrlFolderAsync(string urlFolder, int maximumItemsToReturn, object userState)
        {
            if ((this.onBeginGetAllTagTermsForUrlFolderDelegate == null))
            {
                this.onBeginGetAllTagTermsForUrlFolderDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetAllTagTermsForUrlFolder);
            }
            if ((this.onEndGetAllTagTermsForUrlFolderDelegate == null))
            {
                this.onEndGetAllTagTermsForUrlFolderDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetAllTagTermsForUrlFolder);
            }
            if ((this.onGetAllTagTermsForUrlFolderCompletedDelegate == null))
            {
                this.onGetAllTagTermsForUrlFolderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTagTermsForUrlFolderCompleted);
            }
            // Packs urlFolder then maximumItemsToReturn; OnBeginGetAllTagTermsForUrlFolder depends
            // on exactly this two-element order.
            base.InvokeAsync(this.onBeginGetAllTagTermsForUrlFolderDelegate, new object[] {
                        urlFolder,
                        maximumItemsToReturn}, this.onEndGetAllTagTermsForUrlFolderDelegate, this.onGetAllTagTermsForUrlFolderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts GetTags for a single URL directly on the channel; reached from the async path via
        /// OnBeginGetTags.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTags(string url, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetTags(url, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialTagDetail[] SocialDataServiceSoap.EndGetTags(System.IAsyncResult result)
        {
            return base.Channel.EndGetTags(result);
        }
        
        /// <summary>
        /// Reads the URL from index 0 of the array packed by GetTagsAsync; a null URL passes
        /// through the cast unchanged to the channel call.
        /// </summary>
        private System.IAsyncResult OnBeginGetTags(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string url = ((string)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetTags(url, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes GetTags and wraps the SocialTagDetail array so InvokeAsync can hand it to
        /// OnGetTagsCompleted as e.Results.
        /// </summary>
        private object[] OnEndGetTags(System.IAsyncResult result)
        {
            SocialTagDetail[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetTags(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the generic completion into GetTagsCompletedEventArgs and raises
        /// GetTagsCompleted when it has subscribers.
        /// </summary>
        private void OnGetTagsCompleted(object state)
        {
            if ((this.GetTagsCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagsCompleted(this, new DropBox.SPSocialDS.GetTagsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTagsAsync(string url)
        {
            this.GetTagsAsync(url, null);
        }
        
        /// <summary>
        /// Caches the GetTags delegates on first use and starts the call with the URL as the only
        /// packed argument.
        /// </summary>
        public void GetTagsAsync(string url, object userState)
        {
            if ((this.onBeginGetTagsDelegate == null))
            {
                this.onBeginGetTagsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTags);
            }
            if ((this.onEndGetTagsDelegate == null))
            {
                this.onEndGetTagsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTags);
            }
            if ((this.onGetTagsCompletedDelegate == null))
            {
                this.onGetTagsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagsCompleted);
            }
            base.InvokeAsync(this.onBeginGetTagsDelegate, new object[] {
                        url}, this.onEndGetTagsDelegate, this.onGetTagsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit interface member that takes the already-built request message; the private
        /// overload below builds that message from separate arguments.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagsOfUser(DropBox.SPSocialDS.GetTagsOfUserRequest request, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetTagsOfUser(request, callback, asyncState);
        }
        
        /// <summary>
        /// Packs the three separate arguments into a GetTagsOfUserRequest, because the channel
        /// contract for this operation takes one request object rather than loose parameters.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetTagsOfUser(
                    string userAccountName, 
                    System.Nullable<int> maximumItemsToReturn, 
                    System.Nullable<int> startIndex, 
                    System.AsyncCallback callback, 
                    object asyncState)
        {
            // A new request object is created per call, so concurrent calls never share or
            // overwrite each other's arguments.
            DropBox.SPSocialDS.GetTagsOfUserRequest inValue = new DropBox.SPSocialDS.GetTagsOfUserRequest();
            inValue.userAccountName = userAccountName;
            inValue.maximumItemsToReturn = maximumItemsToReturn;
            // startIndex and maximumItemsToReturn are copied as nullables, so a null from the
            // caller reaches the request as null rather than being replaced by a number here.
            inValue.startIndex = startIndex;
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetTagsOfUser(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call on the channel and returns the response wrapper; the private
        /// EndGetTagsOfUser below extracts the tag array from it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DropBox.SPSocialDS.GetTagsOfUserResponse SocialDataServiceSoap.EndGetTagsOfUser(System.IAsyncResult result)
        {
            return base.Channel.EndGetTagsOfUser(result);
        }
        
        /// <summary>
        /// Unwraps GetTagsOfUserResult so the async path works with SocialTagDetail[] like GetTags
        /// does.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private SocialTagDetail[] EndGetTagsOfUser(System.IAsyncResult result)
        {
            DropBox.SPSocialDS.GetTagsOfUserResponse retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetTagsOfUser(result);
            // Only the result array is kept; anything else carried on the response object is not
            // passed on to callers.
            return retVal.GetTagsOfUserResult;
        }
        
        /// <summary>
        /// Unpacks user, limit and start index by position; for a call GetTagsOfUserAsync("a", 10,
        /// null) the array is {"a", 10, null}, giving limit 10 and a null startIndex.
        /// </summary>
        private System.IAsyncResult OnBeginGetTagsOfUser(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string userAccountName = ((string)(inValues[0]));
            System.Nullable<int> maximumItemsToReturn = ((System.Nullable<int>)(inValues[1]));
            // Calls the private overload, not the interface one, so the arguments are wrapped into
            // a GetTagsOfUserRequest before reaching the channel.
            System.Nullable<int> startIndex = ((System.Nullable<int>)(inValues[2]));
            return this.BeginGetTagsOfUser(userAccountName, maximumItemsToReturn, startIndex, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the private End overload so e.Results holds the unwrapped tag array rather than the
        /// response message.
        /// </summary>
        private object[] OnEndGetTagsOfUser(System.IAsyncResult result)
        {
            SocialTagDetail[] retVal = this.EndGetTagsOfUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTagsOfUserCompleted(object state)
        {
            if ((this.GetTagsOfUserCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagsOfUserCompleted(this, new DropBox.SPSocialDS.GetTagsOfUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState; the nullable limit and start index are passed through
        /// unchanged.
        /// </summary>
        public void GetTagsOfUserAsync(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex)
        {
            this.GetTagsOfUserAsync(userAccountName, maximumItemsToReturn, startIndex, null);
        }
        
        /// <summary>
        /// Starts GetTagsOfUser without blocking, caching its delegates on first use like the other
        /// operations.
        /// </summary>
        public void GetTagsOfUserAsync(string userAccountName, System.Nullable<int> maximumItemsToReturn, System.Nullable<int> startIndex, object userState)
        {
            if ((this.onBeginGetTagsOfUserDelegate == null))
            {
                this.onBeginGetTagsOfUserDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagsOfUser);
            }
            if ((this.onEndGetTagsOfUserDelegate == null))
            {
                this.onEndGetTagsOfUserDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagsOfUser);
            }
            if ((this.onGetTagsOfUserCompletedDelegate == null))
            {
                this.onGetTagsOfUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagsOfUserCompleted);
            }
            // Three-element array whose order is userAccountName, maximumItemsToReturn,
            // startIndex, matching the indexes read in OnBeginGetTagsOfUser.
            base.InvokeAsync(this.onBeginGetTagsOfUserDelegate, new object[] {
                        userAccountName,
                        maximumItemsToReturn,
                        startIndex}, this.onEndGetTagsOfUserDelegate, this.onGetTagsOfUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts GetTagUrls for one term identifier directly on the channel proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagUrls(System.Guid termID, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetTagUrls(termID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string[] SocialDataServiceSoap.EndGetTagUrls(System.IAsyncResult result)
        {
            return base.Channel.EndGetTagUrls(result);
        }
        
        /// <summary>
        /// Begin handler for GetTagUrls, called by InvokeAsync with the array built in
        /// GetTagUrlsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetTagUrls(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            // Unboxes the Guid from index 0; GetTagUrlsAsync always stores a boxed Guid here since
            // its parameter is not nullable.
            System.Guid termID = ((System.Guid)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetTagUrls(termID, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes GetTagUrls and wraps the string array of URLs as the only element of e.Results.
        /// </summary>
        private object[] OnEndGetTagUrls(System.IAsyncResult result)
        {
            string[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetTagUrls(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetTagUrlsCompleted with the URL array, error and userState when a handler is
        /// attached.
        /// </summary>
        private void OnGetTagUrlsCompleted(object state)
        {
            if ((this.GetTagUrlsCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagUrlsCompleted(this, new DropBox.SPSocialDS.GetTagUrlsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTagUrlsAsync(System.Guid termID)
        {
            this.GetTagUrlsAsync(termID, null);
        }
        
        /// <summary>
        /// Lazily creates the GetTagUrls delegates and starts the call with the term identifier as
        /// the only argument.
        /// </summary>
        public void GetTagUrlsAsync(System.Guid termID, object userState)
        {
            if ((this.onBeginGetTagUrlsDelegate == null))
            {
                this.onBeginGetTagUrlsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagUrls);
            }
            if ((this.onEndGetTagUrlsDelegate == null))
            {
                this.onEndGetTagUrlsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagUrls);
            }
            if ((this.onGetTagUrlsCompletedDelegate == null))
            {
                this.onGetTagUrlsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagUrlsCompleted);
            }
            base.InvokeAsync(this.onBeginGetTagUrlsDelegate, new object[] {
                        termID}, this.onEndGetTagUrlsDelegate, this.onGetTagUrlsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the keyword-based URL lookup directly on the channel proxy.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagUrlsByKeyword(string keyword, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetTagUrlsByKeyword(keyword, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string[] SocialDataServiceSoap.EndGetTagUrlsByKeyword(System.IAsyncResult result)
        {
            return base.Channel.EndGetTagUrlsByKeyword(result);
        }
        
        /// <summary>
        /// Reads the keyword from index 0 and starts the call through the explicit interface
        /// member.
        /// </summary>
        private System.IAsyncResult OnBeginGetTagUrlsByKeyword(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string keyword = ((string)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetTagUrlsByKeyword(keyword, callback, asyncState);
        }
        
        private object[] OnEndGetTagUrlsByKeyword(System.IAsyncResult result)
        {
            string[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetTagUrlsByKeyword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTagUrlsByKeywordCompleted(object state)
        {
            if ((this.GetTagUrlsByKeywordCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagUrlsByKeywordCompleted(this, new DropBox.SPSocialDS.GetTagUrlsByKeywordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTagUrlsByKeywordAsync(string keyword)
        {
            this.GetTagUrlsByKeywordAsync(keyword, null);
        }
        
        /// <summary>
        /// Starts GetTagUrlsByKeyword without blocking; results arrive through
        /// GetTagUrlsByKeywordCompleted.
        /// </summary>
        public void GetTagUrlsByKeywordAsync(string keyword, object userState)
        {
            if ((this.onBeginGetTagUrlsByKeywordDelegate == null))
            {
                this.onBeginGetTagUrlsByKeywordDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagUrlsByKeyword);
            }
            if ((this.onEndGetTagUrlsByKeywordDelegate == null))
            {
                this.onEndGetTagUrlsByKeywordDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagUrlsByKeyword);
            }
            if ((this.onGetTagUrlsByKeywordCompletedDelegate == null))
            {
                this.onGetTagUrlsByKeywordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagUrlsByKeywordCompleted);
            }
            base.InvokeAsync(this.onBeginGetTagUrlsByKeywordDelegate, new object[] {
                        keyword}, this.onEndGetTagUrlsByKeywordDelegate, this.onGetTagUrlsByKeywordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the per-user URL lookup for a term on the channel; parameter order is term
        /// identifier, then account name.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagUrlsOfUser(System.Guid termID, string userAccountName, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetTagUrlsOfUser(termID, userAccountName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string[] SocialDataServiceSoap.EndGetTagUrlsOfUser(System.IAsyncResult result)
        {
            return base.Channel.EndGetTagUrlsOfUser(result);
        }
        
        /// <summary>
        /// Unpacks the term identifier at index 0 and the account name at index 1, in the order
        /// GetTagUrlsOfUserAsync packed them.
        /// </summary>
        private System.IAsyncResult OnBeginGetTagUrlsOfUser(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            System.Guid termID = ((System.Guid)(inValues[0]));
            string userAccountName = ((string)(inValues[1]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetTagUrlsOfUser(termID, userAccountName, callback, asyncState);
        }
        
        private object[] OnEndGetTagUrlsOfUser(System.IAsyncResult result)
        {
            string[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetTagUrlsOfUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTagUrlsOfUserCompleted(object state)
        {
            if ((this.GetTagUrlsOfUserCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagUrlsOfUserCompleted(this, new DropBox.SPSocialDS.GetTagUrlsOfUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState to the full overload.
        /// </summary>
        public void GetTagUrlsOfUserAsync(System.Guid termID, string userAccountName)
        {
            this.GetTagUrlsOfUserAsync(termID, userAccountName, null);
        }
        
        /// <summary>
        /// Caches the three GetTagUrlsOfUser delegates on first use and then starts the call.
        /// </summary>
        public void GetTagUrlsOfUserAsync(System.Guid termID, string userAccountName, object userState)
        {
            if ((this.onBeginGetTagUrlsOfUserDelegate == null))
            {
                this.onBeginGetTagUrlsOfUserDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagUrlsOfUser);
            }
            if ((this.onEndGetTagUrlsOfUserDelegate == null))
            {
                this.onEndGetTagUrlsOfUserDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagUrlsOfUser);
            }
            if ((this.onGetTagUrlsOfUserCompletedDelegate == null))
            {
                this.onGetTagUrlsOfUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagUrlsOfUserCompleted);
            }
            // termID must stay first and userAccountName second, because OnBeginGetTagUrlsOfUser
            // casts each slot to a fixed type and a swap would fail at the cast.
            base.InvokeAsync(this.onBeginGetTagUrlsOfUserDelegate, new object[] {
                        termID,
                        userAccountName}, this.onEndGetTagUrlsOfUserDelegate, this.onGetTagUrlsOfUserCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the per-user keyword lookup on the channel with keyword first and account name
        /// second.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetTagUrlsOfUserByKeyword(string keyword, string userAccountName, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetTagUrlsOfUserByKeyword(keyword, userAccountName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string[] SocialDataServiceSoap.EndGetTagUrlsOfUserByKeyword(System.IAsyncResult result)
        {
            return base.Channel.EndGetTagUrlsOfUserByKeyword(result);
        }
        
        /// <summary>
        /// Both slots are strings, so swapping them in the packed array would not fail a cast and
        /// would send the keyword as the account name; the order here must match
        /// GetTagUrlsOfUserByKeywordAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetTagUrlsOfUserByKeyword(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string keyword = ((string)(inValues[0]));
            string userAccountName = ((string)(inValues[1]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetTagUrlsOfUserByKeyword(keyword, userAccountName, callback, asyncState);
        }
        
        private object[] OnEndGetTagUrlsOfUserByKeyword(System.IAsyncResult result)
        {
            string[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetTagUrlsOfUserByKeyword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTagUrlsOfUserByKeywordCompleted(object state)
        {
            if ((this.GetTagUrlsOfUserByKeywordCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTagUrlsOfUserByKeywordCompleted(this, new DropBox.SPSocialDS.GetTagUrlsOfUserByKeywordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTagUrlsOfUserByKeywordAsync(string keyword, string userAccountName)
        {
            this.GetTagUrlsOfUserByKeywordAsync(keyword, userAccountName, null);
        }
        
        /// <summary>
        /// Starts GetTagUrlsOfUserByKeyword asynchronously, reusing cached delegates after the
        /// first call.
        /// </summary>
        public void GetTagUrlsOfUserByKeywordAsync(string keyword, string userAccountName, object userState)
        {
            if ((this.onBeginGetTagUrlsOfUserByKeywordDelegate == null))
            {
                this.onBeginGetTagUrlsOfUserByKeywordDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetTagUrlsOfUserByKeyword);
            }
            if ((this.onEndGetTagUrlsOfUserByKeywordDelegate == null))
            {
                this.onEndGetTagUrlsOfUserByKeywordDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetTagUrlsOfUserByKeyword);
            }
            if ((this.onGetTagUrlsOfUserByKeywordCompletedDelegate == null))
            {
                this.onGetTagUrlsOfUserByKeywordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTagUrlsOfUserByKeywordCompleted);
            }
            base.InvokeAsync(this.onBeginGetTagUrlsOfUserByKeywordDelegate, new object[] {
                        keyword,
                        userAccountName}, this.onEndGetTagUrlsOfUserByKeywordDelegate, this.onGetTagUrlsOfUserByKeywordCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts GetAllTagUrls for a term on the channel; unlike GetTagUrls its result is an array
        /// of SocialUrlDetail objects rather than plain strings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetAllTagUrls(System.Guid termID, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllTagUrls(termID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialUrlDetail[] SocialDataServiceSoap.EndGetAllTagUrls(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllTagUrls(result);
        }
        
        /// <summary>
        /// Unboxes the term Guid from index 0 of the array packed by GetAllTagUrlsAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllTagUrls(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            System.Guid termID = ((System.Guid)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetAllTagUrls(termID, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes GetAllTagUrls and wraps the SocialUrlDetail array for the completion handler.
        /// </summary>
        private object[] OnEndGetAllTagUrls(System.IAsyncResult result)
        {
            SocialUrlDetail[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetAllTagUrls(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllTagUrlsCompleted(object state)
        {
            if ((this.GetAllTagUrlsCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllTagUrlsCompleted(this, new DropBox.SPSocialDS.GetAllTagUrlsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState to the full overload.
        /// </summary>
        public void GetAllTagUrlsAsync(System.Guid termID)
        {
            this.GetAllTagUrlsAsync(termID, null);
        }
        
        /// <summary>
        /// Lazily creates the GetAllTagUrls delegates and starts the call with the term identifier
        /// as the only argument.
        /// </summary>
        public void GetAllTagUrlsAsync(System.Guid termID, object userState)
        {
            if ((this.onBeginGetAllTagUrlsDelegate == null))
            {
                this.onBeginGetAllTagUrlsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.BeginOperationDelegate(this.OnBeginGetAllTagUrls);
            }
            if ((this.onEndGetAllTagUrlsDelegate == null))
            {
                this.onEndGetAllTagUrlsDelegate = new System.ServiceModel.ClientBase<DropBox.SPSocialDS.SocialDataServiceSoap>.EndOperationDelegate(this.OnEndGetAllTagUrls);
            }
            if ((this.onGetAllTagUrlsCompletedDelegate == null))
            {
                this.onGetAllTagUrlsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllTagUrlsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllTagUrlsDelegate, new object[] {
                        termID}, this.onEndGetAllTagUrlsDelegate, this.onGetAllTagUrlsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Starts the keyword-based lookup that returns SocialUrlDetail objects, forwarding
        /// straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SocialDataServiceSoap.BeginGetAllTagUrlsByKeyword(string keyword, System.AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginGetAllTagUrlsByKeyword(keyword, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SocialUrlDetail[] SocialDataServiceSoap.EndGetAllTagUrlsByKeyword(System.IAsyncResult result)
        {
            return base.Channel.EndGetAllTagUrlsByKeyword(result);
        }
        
        /// <summary>
        /// Reads the keyword from index 0 and starts the call through the explicit interface
        /// member.
        /// </summary>
        private System.IAsyncResult OnBeginGetAllTagUrlsByKeyword(object[] inValues, System.AsyncCallback callback, object asyncState)
        {
            string keyword = ((string)(inValues[0]));
            return ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).BeginGetAllTagUrlsByKeyword(keyword, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the keyword lookup and returns its SocialUrlDetail array as the single element
        /// of e.Results.
        /// </summary>
        private object[] OnEndGetAllTagUrlsByKeyword(System.IAsyncResult result)
        {
            SocialUrlDetail[] retVal = ((DropBox.SPSocialDS.SocialDataServiceSoap)(this)).EndGetAllTagUrlsByKeyword(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetAllTagUrlsByKeywordCompleted with the results when a handler is attached; with
        /// no handler the outcome is dropped.
        /// </summary>
        private void OnGetAllTagUrlsByKeywordCompleted(object state)
        {
            if ((this.GetAllTagUrlsByKeywordCompleted != null))
            {
                System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<SocialDataServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllTagUrlsByKeywordCompleted(this, new DropBox.SPSocialDS.GetAllTagUrlsByKeywordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that starts GetAllTagUrlsByKeyword with a null userState.
        /// </summary>
        public void GetAllTagUrlsByKeywordAsync(string keyword)
        {
            this.GetAllTagUrlsByKeywordAsync(keyword, null);
        }
    }
}

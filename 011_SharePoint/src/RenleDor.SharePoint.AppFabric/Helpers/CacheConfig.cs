using System;
using System.Collections.Generic;

namespace RenleDor.SharePoint.AppFabric.Helpers
{
    /// <summary>
    /// Read-only store of properties for the DC Cache
    /// </summary>
    class CacheConfig
    {

        /// <summary>
        /// DC Cache name
        /// </summary>
        public string CacheName
        {
            get { return _CacheName; }
        }

        /// <summary>
        /// Servers on which the DC Cache resides
        /// </summary>
        public List<string> CacheServers
        {
            get { return _CacheServers; }
        }

        /// <summary>
        /// Is local cache enabled?
        /// </summary>
        public bool LocalCacheEnabled
        {
            get { return _LocalCacheEnabled; }
        }

        /// <summary>
        /// Will local cache invalidation be controlled by policies based on notification updates
        /// <see cref="NotificationPolling"/>
        /// </summary>
        public bool LocalCacheNotificationPolicyEnabled
        {
            get { return _LocalCacheNotificationPolicyEnabled; }
        }

        /// <summary>
        /// Port of DC Cache
        /// </summary>
        public string CachePort
        {
            get { return _CachePort; }
        }

        /// <summary>
        /// Local Cache Timeout
        /// </summary>
        public TimeSpan LocalTimeOut
        {
            get { return _LocalTimeOut; }
        }

        /// <summary>
        /// Local cache polling for notifications to refresh locally cached items
        /// </summary>
        public TimeSpan NotificationPolling
        {
            get { return _NotificationPolling; }
        }



        #region Private storage vars
        /// <summary>
        /// The values are set only by the constructor; there are no setters, so a change needs a
        /// new instance.
        /// </summary>
        private string _CacheName = null;
        /// <summary>
        /// This holds the list that was passed in, not a copy.
        /// </summary>
        private List<string> _CacheServers;
        private bool _LocalCacheEnabled = false;
        private bool _LocalCacheNotificationPolicyEnabled = false;
        private string _CachePort;
        private TimeSpan _LocalTimeOut = TimeSpan.Zero;
        private TimeSpan _NotificationPolling = TimeSpan.Zero;
        #endregion

        /// <summary>
        /// Default CacheConfig constructor
        /// </summary>
        public CacheConfig()
        {
            
        }

        /// <summary>
        /// CacheConfig constructor
        /// </summary>
        /// <param name="cachename">DC Cache name</param>
        /// <param name="servers">Servers on which the DC Cache resides</param>
        /// <param name="port">port used to access the DC Cache</param>
        /// <param name="localcacheenabled">Enable Local Cache cache</param>
        /// <param name="notificationsenabled">Use Notification Policy</param>
        /// <param name="localtimeout">Local Cache Timeout</param>
        /// <param name="notificationpolling">Notification Policy Polling Rate</param>
        public CacheConfig(string cachename, List<string> servers, string port, bool localcacheenabled, 
                bool notificationsenabled, TimeSpan localtimeout, TimeSpan notificationpolling)
        {
            // Values are kept exactly as passed. The 5 and 10 minute defaults come only from the
            // SPWrapperStoredConfig getters, which GetConfiguration reads through.
            this._CacheName = cachename;
            this._CacheServers = servers;
            this._CachePort = port;
            this._LocalCacheEnabled = localcacheenabled;
            this._LocalTimeOut = localtimeout;
            this._NotificationPolling = notificationpolling;
            this._LocalCacheNotificationPolicyEnabled = notificationsenabled;
        }
    }
}

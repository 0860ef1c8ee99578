using System;
using RenleDor.SharePoint.AppFabric.Helpers;

namespace RenleDor.SharePoint.AppFabric.Wrapper
{
    /// <summary>
    /// Static store of configured properties
    /// </summary>
    public static class SPCacheConfig
    {


        /// <summary>
        /// Name of the wrappered cache
        /// </summary>
        public static string CacheName
        {
            get {

                if (String.IsNullOrEmpty(_CacheName))
                {
                    _CacheName = ConfigHelper.DefaultSP2013CacheName();
                }
                return _CacheName; 
            }
            set { _CacheName = value; }
        }





        /// <summary>
        /// Object Count for maintaining Local Cache
        /// </summary>
        public static long ObjectCount
        {
            get { return _ObjectCount; }
        }

        /// <summary>
        /// Timeout on items cached locally
        /// </summary>
        public static TimeSpan LocalTimeout
        {
            get { return _LocalTimeout; }
        }

        /// <summary>
        /// Is local cache enabled?
        /// </summary>
        public static bool LocalCacheEnabled
        {
            get { return _LocalCacheEnabled; }
        }

        /// <summary>
        /// Does cache use local Cache Notification?
        /// </summary>
        public static bool LocalCacheNotificationPolicyEnabled
        {
            get { return _LocalCacheNotificationPolicyEnabled; }
        }

        /// <summary>
        /// Cache Notification Polling time span
        /// </summary>
        public static TimeSpan LocalCacheNotifcationPolling
        {
            get { return _LocalCacheNotifcationPolling; }
        }


        /// <summary>
        /// Enable the cache to use local cache (default timeout, default object count)
        /// </summary>
        public static void EnableLocalCache()
        {
            _LocalCacheEnabled = true;
        }
        /// <summary>
        /// Enable the cache to use local cache (specific timeout, default object count)
        /// </summary>
        /// <param name="timeout">Time to cache an item in local cache before expiring</param>
        public static void EnableLocalCache(TimeSpan timeout)
        {
            _LocalCacheEnabled = true;
            _LocalTimeout = timeout;
        }
        /// <summary>
        /// Enable the cache to use local (specific timeout, specific object count)
        /// </summary>
        /// <param name="timeout">Time to cache an item in local cache before expiring</param>
        /// <param name="objectcount">Number of items to be kept in local cache</param>
        public static void EnableLocalCache(TimeSpan timeout, long objectcount)
        {
            _LocalCacheEnabled = true;
            _LocalTimeout = timeout;
            _ObjectCount = objectcount;
        }

        /// <summary>
        /// Enable the cache to use local (specific timeout, specific polling for notifications)
        /// </summary>
        /// <param name="timeout">Time to cache an item in local cache before expiring</param>
        /// <param name="notificationpolling">Polling time span for local cache updates</param>
        public static void EnableLocalCache(TimeSpan timeout, TimeSpan notificationpolling)
        {
            _LocalCacheEnabled = true;
            _LocalTimeout = timeout;
            _LocalCacheNotificationPolicyEnabled = true;
            _LocalCacheNotifcationPolling = notificationpolling;
        }


        /// <summary>
        /// Enable the cache to use local (specific timeout, specific object count, specific polling)
        /// </summary>
        /// <param name="timeout">Time to cache an item in local cache before expiring</param>
        /// <param name="notificationpolling">Polling time span for local cache updates</param>
        /// <param name="objectcount">Number of items to be kept in local cache</param>
        public static void EnableLocalCache(TimeSpan timeout, TimeSpan notificationpolling, long objectcount)
        {
            _LocalCacheEnabled = true;
            _LocalTimeout = timeout;
            _LocalCacheNotificationPolicyEnabled = true;
            _LocalCacheNotifcationPolling = notificationpolling;
            _ObjectCount = objectcount;
        }


        #region Private Static Vars
        private static string _CacheName = null;
        private static long _ObjectCount = 10000;
        private static TimeSpan _LocalTimeout = new TimeSpan(0,10,0);
        private static bool _LocalCacheEnabled = false;
        private static bool _LocalCacheNotificationPolicyEnabled = false;
        private static TimeSpan _LocalCacheNotifcationPolling = new TimeSpan(0,5,0);
        #endregion
        
    }


}

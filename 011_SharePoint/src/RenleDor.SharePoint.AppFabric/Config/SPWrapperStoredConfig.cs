using Microsoft.SharePoint.Administration;
using System;
using System.Collections.Generic;

namespace RenleDor.SharePoint.AppFabric.Config
{
    /// <summary>
    /// Persisted settings for DC Cache
    /// </summary>
    public class SPWrapperStoredConfig : SPPersistedObject
    {
        /// <summary>
        /// Only fields marked [Persisted] are saved with the object when Update is called on it; an
        /// unmarked field would come back with its default.
        /// </summary>
        [Persisted]
        private string _CacheName;

        [Persisted]
        private string _port;

        [Persisted]
        private List<string> _Servers;

        [Persisted]
        private bool _LocalCacheEnabled = false;

        [Persisted]
        private bool _LocalCacheNotificationPolicyEnabled = false;

        [Persisted]
        private TimeSpan _LocalCacheNotifcationPolling = TimeSpan.Zero;

        [Persisted]
        private TimeSpan _LocalTimeOut = TimeSpan.Zero;

        /// <summary>
        /// Name of the DC Cache
        /// </summary>
        public string CacheName
        {
            get { return _CacheName; }
            set { _CacheName = value; }
        }

        /// <summary>
        /// Port for the DC Cache
        /// </summary>
        public string port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Servers to which the DC Cache resides
        /// </summary>
        public List<string> Servers
        {
            get { return _Servers; }
            set { _Servers = value; }
        }

        /// <summary>
        /// Will the cache use the Local Cache?
        /// </summary>
        public bool LocalCacheEnabled
        {
            get { return _LocalCacheEnabled; }
            set { _LocalCacheEnabled = value; }
        }

        /// <summary>
        /// Will the cache use local cache notifications? This requires client-side Cache Invalidation policies configured
        /// <see cref="LocalCacheNotifcationPolling"/> 
        /// </summary>
        public bool LocalCacheNotificationPolicyEnabled
        {
            get { return _LocalCacheNotificationPolicyEnabled; }
            set { _LocalCacheNotificationPolicyEnabled = value; }
        }

        /// <summary>
        /// How often to poll for notifications re: items in local cache
        /// </summary>
        public TimeSpan LocalCacheNotifcationPolling
        {
            get
            {
                // A stored zero reads as 5 minutes when notifications are on, but the field itself
                // stays zero.
                if (_LocalCacheNotifcationPolling == TimeSpan.Zero && _LocalCacheNotificationPolicyEnabled)
                {
                    return new TimeSpan(0, 5, 0);
                }
                return _LocalCacheNotifcationPolling;
            }
            set 
            {
                // A nonzero polling interval switches on both the notification policy and the
                // local cache. Zero leaves both flags as they are.
                if (value != TimeSpan.Zero)
                {
                    _LocalCacheNotificationPolicyEnabled = true;
                    _LocalCacheEnabled = true;
                }
                _LocalCacheNotifcationPolling = value; 
            }
        }

        /// <summary>
        /// Local cache item timeout
        /// </summary>
        public TimeSpan LocalTimeOut
        {
            get 
            {
                // A stored zero reads as 10 minutes while the local cache is on, but the field
                // itself stays zero.
                if (_LocalTimeOut == TimeSpan.Zero && _LocalCacheEnabled)
                    return new TimeSpan(0, 10, 0);
                return _LocalTimeOut; 
            }
            set 
            {
                // A nonzero timeout switches on the local cache. Zero leaves the flag as it is.
                if (value != TimeSpan.Zero)
                {
                    _LocalCacheEnabled = true;
                }
                _LocalTimeOut = value; 
            }
        }




        /// <summary>
        /// A parameterless constructor is needed so the object can be rebuilt when it is loaded
        /// from the store.
        /// </summary>
        public SPWrapperStoredConfig() { }

        public SPWrapperStoredConfig(string name, SPPersistedObject parent)
            : base(name, parent) { }

    }




}

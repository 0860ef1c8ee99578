/*
 * Builds one shared AppFabric DataCache client the first time Cache is read, and hands that same
 * instance to every later caller. Settings come from the stored configuration ConfigHelper
 * returns, or, when there is none, from discovered hosts plus a new CacheConfig. SPCacheConfig
 * values can also switch on local caching. The lock keeps the build to one thread at a time. A
 * build that throws leaves _Cache null, so the next read tries again.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.ApplicationServer.Caching;
using Microsoft.SharePoint.ApplicationRuntime;
using RenleDor.SharePoint.AppFabric.Helpers;
using RenleDor.SharePoint.AppFabric.Exceptions;

namespace RenleDor.SharePoint.AppFabric.Wrapper
{
   public sealed class SPDistributedCacheWrapper
    {
        private SPDistributedCacheWrapper() { }
        /// <summary>
        /// Fallback port for when the configuration has no CachePort; it is parsed with
        /// Convert.ToInt32 for each endpoint.
        /// </summary>
        private const string AppFabricServerPort = "22233";
        private static readonly object _lock = new object();
        private  static DataCacheFactory _DataCacheFactory;
        private  static DataCache _Cache;

        public static DataCache Cache
        {
            get
            {
                // The lock is taken on every read, even after the cache exists.
                lock (_lock)
                {
                    if (_Cache == null)
                    {
                        List<string> CacheHosts = null;
                        var StoredConfig = ConfigHelper.GetConfiguration();
                        // With no stored configuration, a new CacheConfig with its default values
                        // stands in, so the later reads of StoredConfig properties still have an
                        // object.
                        if (StoredConfig == null)
                        {
                            CacheHosts = ConfigHelper.GetDistributedCacheHosts();
                            StoredConfig = new CacheConfig();
                        }
                        else
                            CacheHosts = StoredConfig.CacheServers;

                        // Zero hosts raises the custom exception before any endpoint or factory is
                        // built.
                        if (CacheHosts.Count == 0)
                            throw new SPDistributedCacheWrapperNoService();

                        List<DataCacheServerEndpoint> DataCacheServers = new List<DataCacheServerEndpoint>();
                        foreach (var Server in CacheHosts)
                            DataCacheServers.Add(new DataCacheServerEndpoint(Server, Convert.ToInt32(StoredConfig.CachePort ?? SPDistributedCacheWrapper.AppFabricServerPort)));

                        DataCacheFactoryConfiguration CacheFactoryConfig = new DataCacheFactoryConfiguration();
                        CacheFactoryConfig.Servers = DataCacheServers;

                        DataCacheLocalCacheProperties LocalCacheConfig = null;
                        // Local caching turns on if either SPCacheConfig or the stored
                        // configuration enables it.
                        if (SPCacheConfig.LocalCacheEnabled || StoredConfig.LocalCacheEnabled)
                        {
                            if (SPCacheConfig.LocalCacheNotificationPolicyEnabled || StoredConfig.LocalCacheNotificationPolicyEnabled)
                            {
                                // Polling comes from the stored configuration only when it enables
                                // the notification policy itself; if only SPCacheConfig enabled
                                // it, SPCacheConfig's polling is used.
                                DataCacheNotificationProperties cachenotificationProperties = new DataCacheNotificationProperties(10000, StoredConfig.LocalCacheNotificationPolicyEnabled == true ? StoredConfig.NotificationPolling : SPCacheConfig.LocalCacheNotifcationPolling);
                                CacheFactoryConfig.NotificationProperties = cachenotificationProperties;
                                // The object count always comes from SPCacheConfig. The timeout
                                // comes from StoredConfig only when StoredConfig enables local
                                // caching.
                                LocalCacheConfig = new DataCacheLocalCacheProperties(SPCacheConfig.ObjectCount, StoredConfig.LocalCacheEnabled == true ? StoredConfig.LocalTimeOut : SPCacheConfig.LocalTimeout, DataCacheLocalCacheInvalidationPolicy.NotificationBased);
                            }
                            else
                            {
                                LocalCacheConfig = new DataCacheLocalCacheProperties(SPCacheConfig.ObjectCount, StoredConfig.LocalCacheEnabled == true ? StoredConfig.LocalTimeOut : SPCacheConfig.LocalTimeout, DataCacheLocalCacheInvalidationPolicy.TimeoutBased);
                            }
                        }
                        else
                            LocalCacheConfig = new DataCacheLocalCacheProperties();

                        CacheFactoryConfig.LocalCacheProperties = LocalCacheConfig;

                        _DataCacheFactory = new DataCacheFactory(CacheFactoryConfig);

                        // A non-empty stored CacheName is used; a null or empty one falls back to
                        // SPCacheConfig.CacheName.
                        _Cache = !string.IsNullOrEmpty(StoredConfig.CacheName) ? _DataCacheFactory.GetCache(StoredConfig.CacheName) : _DataCacheFactory.GetCache(SPCacheConfig.CacheName);
                    }
                }

                return _Cache;
            }
        }
    }
}

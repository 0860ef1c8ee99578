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
        private const string AppFabricServerPort = "22233";
        private static readonly object _lock = new object();
        private  static DataCacheFactory _DataCacheFactory;
        private  static DataCache _Cache;

        public static DataCache Cache
        {
            get
            {
                lock (_lock)
                {
                    if (_Cache == null)
                    {
                        List<string> CacheHosts = null;
                        var CacheConfigSection = ConfigHelper.GetConfiguration();
                        if (CacheConfigSection == null)
                        {
                            CacheHosts = ConfigHelper.GetDistributedCacheHosts();
                            CacheConfigSection = new CacheConfig();
                        }
                        else
                            CacheHosts = CacheConfigSection.CacheServers;

                        if (CacheHosts.Count == 0)
                            throw new SPDistributedCacheWrapperNoService();

                        List<DataCacheServerEndpoint> DataCacheServers = new List<DataCacheServerEndpoint>();
                        foreach (var Server in CacheHosts)
                            DataCacheServers.Add(new DataCacheServerEndpoint(Server, Convert.ToInt32(CacheConfigSection.CachePort ?? SPDistributedCacheWrapper.AppFabricServerPort)));

                        DataCacheFactoryConfiguration CacheFactorConfig = new DataCacheFactoryConfiguration();
                        CacheFactorConfig.Servers = DataCacheServers;

                        DataCacheLocalCacheProperties LocalCacheConfig = null;
                        if (SPCacheConfig.LocalCacheEnabled || CacheConfigSection.LocalCacheEnabled)
                        {
                            if (SPCacheConfig.LocalCacheNotificationPolicyEnabled || CacheConfigSection.LocalCacheNotificationPolicyEnabled)
                            {
                                DataCacheNotificationProperties cachenotificationProperties = new DataCacheNotificationProperties(10000, CacheConfigSection.LocalCacheNotificationPolicyEnabled == true ? CacheConfigSection.NotificationPolling : SPCacheConfig.LocalCacheNotifcationPolling);
                                CacheFactorConfig.NotificationProperties = cachenotificationProperties;
                                LocalCacheConfig = new DataCacheLocalCacheProperties(SPCacheConfig.ObjectCount, CacheConfigSection.LocalCacheEnabled == true ? CacheConfigSection.LocalTimeOut : SPCacheConfig.LocalTimeout, DataCacheLocalCacheInvalidationPolicy.NotificationBased);
                            }
                            else
                            {
                                LocalCacheConfig = new DataCacheLocalCacheProperties(SPCacheConfig.ObjectCount, CacheConfigSection.LocalCacheEnabled == true ? CacheConfigSection.LocalTimeOut : SPCacheConfig.LocalTimeout, DataCacheLocalCacheInvalidationPolicy.TimeoutBased);
                            }
                        }
                        else
                            LocalCacheConfig = new DataCacheLocalCacheProperties();

                        CacheFactorConfig.LocalCacheProperties = LocalCacheConfig;

                        _DataCacheFactory = new DataCacheFactory(CacheFactorConfig);

                        _Cache = !string.IsNullOrEmpty(CacheConfigSection.CacheName) ? _DataCacheFactory.GetCache(CacheConfigSection.CacheName) : _DataCacheFactory.GetCache(SPCacheConfig.CacheName);
                    }
                }

                return _Cache;
            }
        }
    }
}

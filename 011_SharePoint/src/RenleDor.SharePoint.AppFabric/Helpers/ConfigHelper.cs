using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using System.Linq;
using RenleDor.SharePoint.AppFabric.Config;
using Microsoft.SharePoint.DistributedCaching.Utilities;

namespace RenleDor.SharePoint.AppFabric.Helpers
{
    /// <summary>
    /// Keeps one SPWrapperStoredConfig under the local farm. Its Id is stored as text in the farm
    /// property bag under ConfigKey.
    /// </summary>
    internal class ConfigHelper
    {
        // keys to find the persisted settings in SPFarm.
        const string ConfigKey = "SIAppFabricWrapperConfigKey";
        /// <summary>
        /// Name given to the persisted object under SPFarm.Local.
        /// </summary>
        const string PersistedConfigKey = "SITAppFabricWrapperPersistedConfigKey";

        // persist settings
        public static void SaveConfiguration(CacheConfig conf)
        {
            SPWrapperStoredConfig PersistedConfig = null;
            //get the config key for this farm (if exists)
            Guid id = GetConfigKey();
            // Guid.Empty means the farm has no ConfigKey property yet.
            if (id == Guid.Empty)
            {
                // if not create the SPPersistedObject
                PersistedConfig = new SPWrapperStoredConfig(ConfigHelper.PersistedConfigKey, SPFarm.Local);
                // set it up to persist the values in the CachConfig class
                SetConfig(conf, PersistedConfig);
                // save it's ID / GUID on SPFarm properties
                SPPropertyObject<SPFarm>.AddOrUpdateProperty(SPFarm.Local, ConfigKey, PersistedConfig.Id.ToString());

            }
            else
            {
                // get the object persisted object from the farm using the id
                PersistedConfig = SPFarm.Local.GetObject(id) as SPWrapperStoredConfig;
                // update (persist) the settings
                SetConfig(conf, PersistedConfig);
            }
            // update the object (save changes)
            PersistedConfig.Update();
        }

        /// <summary>
        /// The polling and timeout setters can switch the flags on, so they run after the flags.
        /// For example, a notifications-off flag with a 3 minute polling interval is saved with
        /// notifications on.
        /// </summary>
        private static void SetConfig(CacheConfig conf, SPWrapperStoredConfig PersistedConfig)
        {
            PersistedConfig.CacheName = conf.CacheName;
            PersistedConfig.Servers = conf.CacheServers;
            PersistedConfig.port = conf.CachePort;
            PersistedConfig.LocalCacheEnabled = conf.LocalCacheEnabled; 
            PersistedConfig.LocalCacheNotificationPolicyEnabled = conf.LocalCacheNotificationPolicyEnabled;
            PersistedConfig.LocalCacheNotifcationPolling = conf.NotificationPolling;
            PersistedConfig.LocalTimeOut = conf.LocalTimeOut;
        }

        // get the ConfigKey - the persisted settings key
        private static Guid GetConfigKey()
        {
            string id = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, ConfigKey);
            // new Guid throws FormatException if the stored text is not a Guid.
            if (String.IsNullOrEmpty(id)) return Guid.Empty;
            else return new Guid(id);
        }

        /// <summary>
        /// Check to see if there are any stored settings for the cache
        /// </summary>
        /// <returns>True if they exist, False if not</returns>
        public static bool IsStoredConfigurationAvailable()
        {
            string id = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, ConfigKey);
            // Checks only that the key exists, not that the object it names can be loaded.
            return (!String.IsNullOrEmpty(id));
        }


        /// <summary>
        /// Get back a structure representing the settings configured for the App Fabric Wrapper
        /// </summary>
        /// <returns>Configuration object or null (if there are none)</returns>
        public static CacheConfig GetConfiguration()
        {
            // find the Config Key ID if it exists
            string id = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, ConfigKey);
            if (String.IsNullOrEmpty(id)) return null;
            else
            {
                // retrieve the persisted settings object with the ID
                SPWrapperStoredConfig storedconfig = SPFarm.Local.GetObject(new Guid(id)) as SPWrapperStoredConfig;
                // The key exists, but no object with that Id and type was found.
                if (storedconfig == null) throw new ApplicationException("Could not retrieve SPPersistedObject although the key was found");
                // return a new readonly Config Object itializing it with the persisted settings
                return new CacheConfig(storedconfig.CacheName, storedconfig.Servers, storedconfig.port, storedconfig.LocalCacheEnabled, 
                    storedconfig.LocalCacheNotificationPolicyEnabled, storedconfig.LocalTimeOut, storedconfig.LocalCacheNotifcationPolling);
            }
        }

        /// <summary>
        /// Get the default SP2013 Farm Distributed Cache Name
        /// </summary>
        public static string DefaultSP2013CacheName()
        {
            // Gives "DistributedDefaultCache_" followed by the farm Guid in its default string
            // form.
            return "DistributedDefaultCache_" + SPFarm.Local.Id;
        }

        /// <summary>
        /// Get a List of server names representing the DC Cache Hosts
        /// </summary>
        public static List<string> GetDistributedCacheHosts()
        {
            // The TypeName of a fresh instance is used only as the text to match service instances
            // against.
            var cacheServiceName = new Microsoft.SharePoint.DistributedCaching.Utilities.SPDistributedCacheService().TypeName;

            List<string> cacheservers = new List<string>(); 

            // Yields one sequence per farm server, holding its online instances whose TypeName
            // contains that text.
            var serviceInstances = SPFarm.Local.Servers.Select(ss => ss.ServiceInstances.Where(ssi => ssi.TypeName.Contains(cacheServiceName) && 
                                                  ssi.Status == SPObjectStatus.Online));

            foreach (var f in serviceInstances)
            {
                // A server with no match is skipped. SingleOrDefault throws
                // InvalidOperationException if one server has two or more matching online
                // instances.
                var s = f.SingleOrDefault();
                if (s != null) cacheservers.Add(s.Server.Name);
            }
            return cacheservers;
        }
    }
}

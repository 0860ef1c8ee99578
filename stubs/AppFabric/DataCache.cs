// Stand-in for the AppFabric cache client (Microsoft.ApplicationServer.Caching, as SharePoint 2013's
// distributed cache uses it). The cache host cluster is a server that cannot be had here, so the
// cluster is held in this process: a named cache keeps serialized copies of its items, shared by
// every client that asks for that name on the same cache hosts. A client's local cache keeps the
// objects it got until they time out (or, notification based, until a poll sees them changed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Microsoft.ApplicationServer.Caching
{
    public enum DataCacheLocalCacheInvalidationPolicy { NotificationBased, TimeoutBased }

    public class DataCacheServerEndpoint
    {
        public DataCacheServerEndpoint(string hostName, int cachePort) { HostName = hostName; CachePort = cachePort; }

        public string HostName { get; private set; }
        public int CachePort { get; private set; }
    }

    public class DataCacheLocalCacheProperties
    {
        public DataCacheLocalCacheProperties() { }

        public DataCacheLocalCacheProperties(long objectCount, TimeSpan defaultTimeout, DataCacheLocalCacheInvalidationPolicy invalidationPolicy)
        {
            IsEnabled = true;
            ObjectCount = objectCount;
            DefaultTimeout = defaultTimeout;
            InvalidationPolicy = invalidationPolicy;
        }

        public bool IsEnabled { get; private set; }
        public long ObjectCount { get; private set; }
        public TimeSpan DefaultTimeout { get; private set; }
        public DataCacheLocalCacheInvalidationPolicy InvalidationPolicy { get; private set; }
    }

    public class DataCacheNotificationProperties
    {
        public DataCacheNotificationProperties(long maxQueueLength, TimeSpan pollInterval) { MaxQueueLength = maxQueueLength; PollInterval = pollInterval; }

        public long MaxQueueLength { get; private set; }
        public TimeSpan PollInterval { get; private set; }
    }

    public class DataCacheFactoryConfiguration
    {
        public DataCacheFactoryConfiguration() { LocalCacheProperties = new DataCacheLocalCacheProperties(); }

        public IEnumerable<DataCacheServerEndpoint> Servers { get; set; }
        public DataCacheLocalCacheProperties LocalCacheProperties { get; set; }
        public DataCacheNotificationProperties NotificationProperties { get; set; }
    }

    public class DataCacheFactory : IDisposable
    {
        // The cluster: per cache host, its named caches; a named cache's items by key.
        private static readonly Dictionary<string, Dictionary<string, Dictionary<string, Item>>> Hosts = new Dictionary<string, Dictionary<string, Dictionary<string, Item>>>();
        private readonly DataCacheFactoryConfiguration _Configuration;

        internal sealed class Item
        {
            public byte[] Value;
            public long Version;
        }

        public DataCacheFactory(DataCacheFactoryConfiguration configuration) { _Configuration = configuration; }

        /// <summary>The named cache on the configured hosts: the one a host already holds under that name, or a new one.</summary>
        public DataCache GetCache(string cacheName)
        {
            if (string.IsNullOrEmpty(cacheName)) throw new ArgumentNullException("cacheName");
            lock (Hosts)
            {
                List<Dictionary<string, Dictionary<string, Item>>> hosts = new List<Dictionary<string, Dictionary<string, Item>>>();
                foreach (DataCacheServerEndpoint server in _Configuration.Servers)
                {
                    string host = server.HostName.ToLowerInvariant() + ":" + server.CachePort;
                    if (!Hosts.ContainsKey(host)) Hosts[host] = new Dictionary<string, Dictionary<string, Item>>();
                    hosts.Add(Hosts[host]);
                }
                Dictionary<string, Item> items = hosts.Where(h => h.ContainsKey(cacheName)).Select(h => h[cacheName]).FirstOrDefault() ?? new Dictionary<string, Item>();
                foreach (Dictionary<string, Dictionary<string, Item>> host in hosts) host[cacheName] = items;
                return new DataCache(items, _Configuration);
            }
        }

        public void Dispose() { }
    }

    public class DataCache
    {
        private readonly Dictionary<string, DataCacheFactory.Item> _Items;
        private readonly DataCacheFactoryConfiguration _Configuration;
        private readonly Dictionary<string, Local> _Local = new Dictionary<string, Local>();
        private DateTime _LastPoll = DateTime.UtcNow;
        private static long _Versions;

        private sealed class Local
        {
            public object Value;
            public long Version;
            public DateTime Expires;
        }

        internal DataCache(Dictionary<string, DataCacheFactory.Item> items, DataCacheFactoryConfiguration configuration)
        {
            _Items = items;
            _Configuration = configuration;
        }

        /// <summary>Stores the object (serialized, as the cluster keeps it) under the key.</summary>
        public void Put(string key, object value)
        {
            if (key == null) throw new ArgumentNullException("key");
            if (value == null) throw new ArgumentNullException("value");
            byte[] bytes;
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                bytes = stream.ToArray();
            }
            lock (_Items) _Items[key] = new DataCacheFactory.Item { Value = bytes, Version = System.Threading.Interlocked.Increment(ref _Versions) };
            lock (_Local) _Local.Remove(key);
        }

        /// <summary>The object under the key (null if none): from the local cache while it holds it, else a copy from the cluster.</summary>
        public object Get(string key)
        {
            if (key == null) throw new ArgumentNullException("key");
            DataCacheLocalCacheProperties local = _Configuration.LocalCacheProperties;
            bool localCache = local != null && local.IsEnabled;
            lock (_Local)
            {
                if (localCache)
                {
                    DateTime now = DateTime.UtcNow;
                    if (local.InvalidationPolicy == DataCacheLocalCacheInvalidationPolicy.NotificationBased && _Configuration.NotificationProperties != null
                        && now - _LastPoll >= _Configuration.NotificationProperties.PollInterval)
                    {
                        _LastPoll = now;
                        lock (_Items)
                            foreach (string changed in _Local.Where(l => !_Items.ContainsKey(l.Key) || _Items[l.Key].Version != l.Value.Version).Select(l => l.Key).ToList())
                                _Local.Remove(changed);
                    }
                    Local kept;
                    if (_Local.TryGetValue(key, out kept) && kept.Expires > now) return kept.Value;
                    _Local.Remove(key);
                }
                DataCacheFactory.Item item;
                lock (_Items)
                    if (!_Items.TryGetValue(key, out item)) return null;
                object value;
                using (MemoryStream stream = new MemoryStream(item.Value)) value = new BinaryFormatter().Deserialize(stream);
                if (localCache)
                {
                    if (_Local.Count > 0 && _Local.Count >= local.ObjectCount)
                        _Local.Remove(_Local.OrderBy(l => l.Value.Expires).First().Key);
                    _Local[key] = new Local { Value = value, Version = item.Version, Expires = DateTime.UtcNow + local.DefaultTimeout };
                }
                return value;
            }
        }

        /// <summary>Removes the object under the key; false if there was none.</summary>
        public bool Remove(string key)
        {
            lock (_Local) _Local.Remove(key);
            lock (_Items) return _Items.Remove(key);
        }
    }
}

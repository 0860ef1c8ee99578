// Stand-in for SharePoint's farm object model (Microsoft.SharePoint.Administration): one farm per
// process, held in memory. Persisted objects are kept by id on the farm when they are updated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.SharePoint.Administration
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PersistedAttribute : Attribute { }

    public enum SPObjectStatus { Online, Disabled, Offline, Unprovisioning, Provisioning, Upgrading }
    public enum SPJobLockType { None, ContentDatabase, Job }
    public enum SPUrlZone { Default, Intranet, Internet, Custom, Extranet }

    public class SPPersistedObject
    {
        private Guid _Id = Guid.NewGuid();
        private string _Name;
        private SPPersistedObject _Parent;
        private readonly Hashtable _Properties = new Hashtable();

        protected SPPersistedObject() { }
        protected SPPersistedObject(string name, SPPersistedObject parent) { _Name = name; _Parent = parent; }
        protected SPPersistedObject(string name, SPPersistedObject parent, Guid id) : this(name, parent) { _Id = id; }

        public Guid Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public virtual string DisplayName { get { return _Name; } }
        public virtual string TypeName { get { return GetType().FullName; } }
        public SPPersistedObject Parent { get { return _Parent; } }
        public SPFarm Farm { get { return SPFarm.Local; } }
        public Hashtable Properties { get { return _Properties; } }

        public virtual void Update() { SPFarm.Local.Objects[Id] = this; }
        public virtual void Delete() { SPFarm.Local.Objects.Remove(Id); }
        public virtual void Provision() { Update(); }
    }

    public sealed class SPFarm : SPPersistedObject
    {
        private static readonly object _lock = new object();
        private static SPFarm _Local;
        internal readonly Dictionary<Guid, SPPersistedObject> Objects = new Dictionary<Guid, SPPersistedObject>();
        internal readonly List<SPServer> ServerList = new List<SPServer>();

        private SPFarm() : base("SharePoint_Config", null) { }

        public static SPFarm Local
        {
            get
            {
                lock (_lock)
                {
                    if (_Local == null)
                    {
                        _Local = new SPFarm();
                        new SPServer(Environment.MachineName, _Local).Update();
                    }
                    return _Local;
                }
            }
        }

        public IEnumerable<SPServer> Servers { get { return ServerList.ToList(); } }

        public SPPersistedObject GetObject(Guid id)
        {
            SPPersistedObject found;
            return Objects.TryGetValue(id, out found) ? found : null;
        }

        public override void Update() { }
    }

    public class SPServer : SPPersistedObject
    {
        internal readonly List<SPServiceInstance> Instances = new List<SPServiceInstance>();

        public SPServer(string address, SPFarm farm) : base(address, farm) { }

        public string Address { get { return Name; } }
        public IEnumerable<SPServiceInstance> ServiceInstances { get { return Instances.ToList(); } }
        public static SPServer Local { get { return SPFarm.Local.ServerList[0]; } }

        public override void Update()
        {
            base.Update();
            if (!SPFarm.Local.ServerList.Contains(this)) SPFarm.Local.ServerList.Add(this);
        }
    }

    public class SPService : SPPersistedObject
    {
        public SPService() { }
        public SPService(string name, SPFarm farm) : base(name, farm) { }
    }

    public class SPServiceInstance : SPPersistedObject
    {
        private SPObjectStatus _Status = SPObjectStatus.Disabled;

        public SPServiceInstance() { }
        public SPServiceInstance(string name, SPServer server, SPService service) : base(name, server) { Service = service; }

        public SPServer Server { get { return Parent as SPServer; } }
        public SPService Service { get; private set; }
        public SPObjectStatus Status { get { return _Status; } set { _Status = value; } }
        public override string TypeName { get { return Service != null ? Service.TypeName : base.TypeName; } }

        public override void Provision() { _Status = SPObjectStatus.Online; Update(); }

        public override void Update()
        {
            base.Update();
            if (Server != null && !Server.Instances.Contains(this)) Server.Instances.Add(this);
        }
    }
}

namespace Microsoft.SharePoint.DistributedCaching.Utilities
{
    /// <summary>Stand-in for SharePoint 2013's distributed cache service type.</summary>
    public sealed class SPDistributedCacheService : Microsoft.SharePoint.Administration.SPService
    {
        public override string TypeName { get { return "Distributed Cache"; } }
    }
}

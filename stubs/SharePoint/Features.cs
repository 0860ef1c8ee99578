// Stand-in for SharePoint's features (Microsoft.SharePoint.SPFeature, SPFeatureCollection, SPFeatureReceiver).
// Definitions are read from the deployed FEATURES/<name>/Feature.xml. Activation provisions the
// elements that are made once (ListInstance, Module, Field, ContentType) and calls the receiver's
// FeatureActivated; Control and CustomAction elements act while their feature is active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint
{
    public enum SPFeatureScope { ScopeInvalid = -1, Farm = 0, WebApplication = 1, Site = 2, Web = 3 }

    public class SPFeatureDefinition
    {
        internal static readonly XNamespace Ns = "http://schemas.microsoft.com/sharepoint/";
        private static Dictionary<Guid, SPFeatureDefinition> _All;
        private readonly XElement _Xml;

        private SPFeatureDefinition(string path)
        {
            RootDirectory = Path.GetDirectoryName(path);
            _Xml = XDocument.Load(path).Root;
            Id = new Guid((string)_Xml.Attribute("Id"));
            DisplayName = (string)_Xml.Attribute("Title");
            SPFeatureScope scope;
            Scope = Enum.TryParse((string)_Xml.Attribute("Scope"), out scope) ? scope : SPFeatureScope.Web;
            ReceiverAssembly = (string)_Xml.Attribute("ReceiverAssembly");
            ReceiverClass = (string)_Xml.Attribute("ReceiverClass");
            ActivateOnDefault = !string.Equals((string)_Xml.Attribute("ActivateOnDefault"), "FALSE", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Every feature deployed to the hive, by id.</summary>
        internal static Dictionary<Guid, SPFeatureDefinition> All
        {
            get
            {
                if (_All == null)
                {
                    string folder = SPUtility.GetGenericSetupPath("TEMPLATE\\FEATURES");
                    _All = !Directory.Exists(folder) ? new Dictionary<Guid, SPFeatureDefinition>()
                        : Directory.GetDirectories(folder).Select(d => Path.Combine(d, "Feature.xml")).Where(File.Exists)
                            .Select(p => new SPFeatureDefinition(p)).ToDictionary(d => d.Id);
                }
                return _All;
            }
        }

        public Guid Id { get; private set; }
        public string DisplayName { get; private set; }
        public string RootDirectory { get; private set; }
        public SPFeatureScope Scope { get; private set; }
        public string ReceiverAssembly { get; private set; }
        public string ReceiverClass { get; private set; }
        public bool ActivateOnDefault { get; private set; }

        /// <summary>The elements of the feature's element manifests.</summary>
        internal IEnumerable<XElement> Elements
        {
            get
            {
                XElement manifests = _Xml.Element(Ns + "ElementManifests");
                if (manifests == null) return Enumerable.Empty<XElement>();
                return manifests.Elements(Ns + "ElementManifest")
                    .Select(m => XDocument.Load(Path.Combine(RootDirectory, ((string)m.Attribute("Location")).Replace('\\', '/'))).Root)
                    .SelectMany(e => e.Elements().Select(x => { x.SetAttributeValue("FeatureFolder", RootDirectory); return x; })).ToList();
            }
        }
    }

    public class SPFeature
    {
        internal SPFeature(Guid id, object parent) { DefinitionId = id; Parent = parent; }

        public Guid DefinitionId { get; private set; }
        public SPFeatureDefinition Definition { get { SPFeatureDefinition d; return SPFeatureDefinition.All.TryGetValue(DefinitionId, out d) ? d : null; } }
        public object Parent { get; internal set; }
        public Hashtable Properties { get { return new Hashtable(); } }
    }

    public class SPFeatureReceiverProperties
    {
        public SPFeature Feature { get; internal set; }
        public SPFeatureDefinition Definition { get { return Feature.Definition; } }
        public SPSite UserCodeSite { get { return null; } }
    }

    public abstract class SPFeatureReceiver
    {
        public virtual void FeatureActivated(SPFeatureReceiverProperties properties) { }
        public virtual void FeatureDeactivating(SPFeatureReceiverProperties properties) { }
        public virtual void FeatureInstalled(SPFeatureReceiverProperties properties) { }
        public virtual void FeatureUninstalling(SPFeatureReceiverProperties properties) { }
    }

    public class SPFeatureCollection : IEnumerable
    {
        private readonly object _Parent;
        private readonly SPFeatureScope _Scope;
        private static readonly Dictionary<object, List<SPFeature>> FarmAndApplications = new Dictionary<object, List<SPFeature>>();

        internal SPFeatureCollection(object parent, SPFeatureScope scope) { _Parent = parent; _Scope = scope; }

        internal List<SPFeature> Active
        {
            get
            {
                if (_Parent is SPWeb) return ((SPWeb)_Parent).Data.Features;
                if (_Parent is SPSite) return ((SPSite)_Parent).Data.Features;
                lock (FarmAndApplications)
                {
                    List<SPFeature> list;
                    if (!FarmAndApplications.TryGetValue(_Parent, out list)) FarmAndApplications[_Parent] = list = new List<SPFeature>();
                    return list;
                }
            }
        }

        public int Count { get { return Active.Count; } }
        public SPFeature this[Guid featureId] { get { return Active.FirstOrDefault(f => f.DefinitionId == featureId); } }

        public SPFeature Add(Guid featureId) { return Add(featureId, false); }

        /// <summary>Activates the feature: its elements, then its receiver's FeatureActivated.</summary>
        public SPFeature Add(Guid featureId, bool force)
        {
            SPFeature existing = this[featureId];
            if (existing != null)
            {
                if (!force) throw new InvalidOperationException("Feature '" + featureId + "' is already activated at scope '" + _Scope + "'.");
                return existing;
            }
            SPFeature feature = new SPFeature(featureId, _Parent);
            SPFeatureDefinition definition = feature.Definition;
            if (definition != null)
            {
                foreach (XElement element in definition.Elements) SPElementProvisioner.Provision(_Parent, element, feature);
            }
            Active.Add(feature);
            SPFeatureReceiver receiver = Receiver(definition);
            if (receiver != null)
            {
                try { receiver.FeatureActivated(new SPFeatureReceiverProperties { Feature = feature }); }
                catch { Active.Remove(feature); throw; }
            }
            return feature;
        }

        public void Remove(Guid featureId) { Remove(featureId, false); }

        /// <summary>Deactivates the feature: its receiver's FeatureDeactivating, then its elements stop acting.</summary>
        public void Remove(Guid featureId, bool force)
        {
            SPFeature feature = this[featureId];
            if (feature == null)
            {
                if (!force) throw new InvalidOperationException("Feature '" + featureId + "' is not activated at this scope.");
                return;
            }
            SPFeatureReceiver receiver = Receiver(feature.Definition);
            if (receiver != null) receiver.FeatureDeactivating(new SPFeatureReceiverProperties { Feature = feature });
            Active.Remove(feature);
        }

        private static SPFeatureReceiver Receiver(SPFeatureDefinition definition)
        {
            if (definition == null || string.IsNullOrEmpty(definition.ReceiverClass)) return null;
            return (SPFeatureReceiver)Activator.CreateInstance(SPUtility.LoadType(definition.ReceiverClass + ", " + definition.ReceiverAssembly));
        }

        public IEnumerator GetEnumerator() { return Active.ToList().GetEnumerator(); }

        /// <summary>The elements of a kind in the features active for a web: its own, its site's, its web application's and the farm's.</summary>
        internal static IEnumerable<XElement> ActiveElements(SPWeb web, string name)
        {
            IEnumerable<SPFeature> features = SPWebService.ContentService.Features.Active
                .Concat(web.Site.WebApplication.Features.Active).Concat(web.Site.Data.Features).Concat(web.Data.Features).ToList();
            return features.Select(f => f.Definition).Where(d => d != null).SelectMany(d => d.Elements).Where(e => e.Name.LocalName == name);
        }
    }
}

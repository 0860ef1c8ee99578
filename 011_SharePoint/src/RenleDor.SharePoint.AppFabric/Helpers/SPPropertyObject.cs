using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;


namespace RenleDor.SharePoint.AppFabric.Helpers
{
    /// <summary>
    /// Allow for simple getting of properties on objects that derive from SPObject (along with others)
    /// </summary>
    public class SPPropertyObject<T>
    {
        #region GetProperty
        /// <summary>
        /// Get the value of a Property from SPWeb/SPSite/SPFolder/etc..
        /// </summary>
        /// <param name="SPObject">SPWeb/SPSite/SPFolder (and more)</param>
        /// <param name="PropertyName">Name of the Property</param>
        /// <returns>Value of a Property</returns>
        public static string GetProperty(T SPObject, string PropertyName)
        {
            //SPWeb 
            if (SPObject is SPWeb)
            {
                // A missing property comes back as an empty string, never null, so callers test
                // with IsNullOrEmpty. A property stored as an empty string looks the same as a
                // missing one.
                SPWeb web = SPObject as SPWeb;
                return (web.Properties[PropertyName] != null) ? web.Properties[PropertyName].ToString() : "";
            }
            //SPSite 
            else if (SPObject is SPSite)
            {

                // For a site, properties are read from and written to its RootWeb.
                SPSite site = SPObject as SPSite;
                return (site.RootWeb.Properties[PropertyName] != null) ? site.RootWeb.Properties[PropertyName].ToString() : "";
            }
            //SPFolder 
            else if (SPObject is SPFolder)
            {
                SPFolder folder = SPObject as SPFolder;
                return (folder.Properties[PropertyName] != null) ? folder.Properties[PropertyName].ToString() : "";
            }
            // SPWebApplication
            else if (SPObject is SPWebApplication)
            {
                SPWebApplication webapp = SPObject as SPWebApplication;
                return (webapp.Properties[PropertyName] != null) ? webapp.Properties[PropertyName].ToString() : "";
            }
            // SPFarm
            else if (SPObject is SPFarm)
            {
                SPFarm farm = SPObject as SPFarm;
                return (farm.Properties[PropertyName] != null) ? farm.Properties[PropertyName].ToString() : "";
            }
            //No Value 
            else throw new ApplicationException(String.Format("Type {0} not supported", SPObject.GetType()));
        }

        /// <summary>
        /// Farm only. Returns null when the key is missing or its value is not an SPPropertyBag.
        /// </summary>
        public static SPPropertyBag GetPropertyBag(SPFarm SPObject, string PropertyName)
        {
            return SPObject.Properties[PropertyName] != null ?
                       SPObject.Properties[PropertyName] as SPPropertyBag : null;
        }

        #endregion

        #region AddOrUpdate


        // helper to add or udpate Sharepoint web properties
        private static void AddOrUpdateProperty(SPWeb TargetSPObject, string PropertyName, string PropertyValue)
        {
            // if the property is not set, set it, otherwise update it
            if (TargetSPObject.Properties[PropertyName] == null)
            {
                // A key that is absent or holds null is added; an existing key is overwritten
                // through the indexer.
                TargetSPObject.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.Properties[PropertyName] = PropertyValue;
            }
            // SPWeb.Properties is an SPPropertyBag, which is saved by its own Update. The web is
            // then updated as well.
            TargetSPObject.Properties.Update();
            TargetSPObject.Update();
        }

        // add or update SPSite
        private static void AddOrUpdateProperty(SPSite TargetSPObject, string PropertyName, string PropertyValue)
        {
            // if the property is not set, set it, otherwise update it
            if (TargetSPObject.RootWeb.Properties[PropertyName] == null)
            {
                TargetSPObject.RootWeb.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.RootWeb.Properties[PropertyName] = PropertyValue;
            }
            // Same two-step save as for SPWeb, applied to the root web.
            TargetSPObject.RootWeb.Properties.Update();
            TargetSPObject.RootWeb.Update();
        }

        // add or update SPFolder
        private static void AddOrUpdateProperty(SPFolder TargetSPObject, string PropertyName, string PropertyValue)
        {
            // if the property is not set, set it, otherwise update it
            if (TargetSPObject.Properties[PropertyName] == null)
            {
                TargetSPObject.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.Properties[PropertyName] = PropertyValue;
            }
            // For folders, web applications and the farm, only the owning object's Update is
            // called to save the change.
            TargetSPObject.Update();
        }

        // add or update a web application setting
        private static void AddOrUpdateProperty(SPWebApplication TargetSPObject, string PropertyName, string PropertyValue)
        {
            // if the property is not set, set it, otherwise update it
            if (TargetSPObject.Properties[PropertyName] == null)
            {
                TargetSPObject.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.Properties[PropertyName] = PropertyValue;

            }
            TargetSPObject.Update();
        }

        // add or update a setting of the SharePoint farm
        private static void AddOrUpdateProperty(SPFarm TargetSPObject, string PropertyName, string PropertyValue)
        {
            // if the property is not set, set it, otherwise update it
            if (TargetSPObject.Properties[PropertyName] == null)
            {
                TargetSPObject.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.Properties[PropertyName] = PropertyValue;

            }
            // The farm Update writes the change to the farm configuration; ConfigHelper relies on
            // this to store its key.
            TargetSPObject.Update();
        }

        #endregion

        #region RemoveProperty

        // remove setting from SPWeb
        private static void RemoveProperty(SPWeb TargetSPObject, string PropertyName)
        {
            // if the object has the setting 
            if (TargetSPObject.Properties[PropertyName] != null)
            {
                // remove it
                TargetSPObject.Properties.Remove(PropertyName);
            }
            // Both updates run even when the key was absent and nothing was removed.
            TargetSPObject.Properties.Update();
            TargetSPObject.Update();
        }

        // remove setting from SPSite
        private static void RemoveProperty(SPSite TargetSPObject, string PropertyName)
        {
            // if the setting exists on the object, remov it
            if (TargetSPObject.RootWeb.Properties[PropertyName] != null)
            {
                TargetSPObject.RootWeb.Properties.Remove(PropertyName);
            }
            TargetSPObject.RootWeb.Properties.Update();
            TargetSPObject.RootWeb.Update();
        }

        // remove property from SPFolder
        private static void RemoveProperty(SPFolder TargetSPObject, string PropertyName)
        {
            // if the setting exists on the object, remove it
            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);
            }
            TargetSPObject.Update();
        }

        // remove setting from SPWebApplication
        private static void RemoveProperty(SPWebApplication TargetSPObject, string PropertyName)
        {
            // if the object has the setting 
            if (TargetSPObject.Properties[PropertyName] != null)
            {
                // remove it
                TargetSPObject.Properties.Remove(PropertyName);
            }
            TargetSPObject.Update();
        }

        // remove setting from sharepoint itself
        private static void RemoveProperty(SPFarm TargetSPObject, string PropertyName)
        {
            // if the object has the setting 
            if (TargetSPObject.Properties[PropertyName] != null)
            {
                // remove it
                TargetSPObject.Properties.Remove(PropertyName);
            }
            TargetSPObject.Update();
        }
        #endregion

        #region generic add, remove, update, delete
        /// <summary>
        /// Remove a Property that is inside a SPWeb/SPSite/SPFolder/etc..
        /// </summary>
        /// <param name="SPObject">SPWeb/SPSite/SPFolder</param>
        /// <param name="PropertyName">Name of the Property</param>
        public static void RemoveProperty(T SPObject, string PropertyName)
        {

            //SPWeb 
            if (SPObject is SPWeb)
            {
                // Each cast follows a matching type check, so it never yields null here.
                RemoveProperty(SPObject as SPWeb, PropertyName);
            }
            //SPSite 
            else if (SPObject is SPSite)
            {
                RemoveProperty(SPObject as SPSite, PropertyName);
            }
            //SPFolder 
            else if (SPObject is SPFolder)
            {
                RemoveProperty(SPObject as SPFolder, PropertyName);
            }
            // SPWebApplication 
            else if (SPObject is SPWebApplication)
            {
                RemoveProperty(SPObject as SPWebApplication, PropertyName);
            }
            // SharePoint
            else if (SPObject is SPFarm)
            {
                RemoveProperty(SPObject as SPFarm, PropertyName);
            }
            //No Value 
            else throw new ApplicationException(String.Format("Type {0} not supported", SPObject.GetType()));
        }
        /// <summary>
        /// Add or update a Property in SPWeb/SPSite/SPFolder
        /// </summary>
        /// <param name="SPObject">SPWeb/SPSite/SPFolder</param>
        /// <param name="PropertyName">Name of the property </param>
        /// <param name="PropertyValue">Value of the property</param>
        public static void AddOrUpdateProperty(T SPObject, string PropertyName, string PropertyValue)
        {
            //SPWeb 
            if (SPObject is SPWeb)
            {
                AddOrUpdateProperty(SPObject as SPWeb, PropertyName, PropertyValue);
            }
            //SPSite 
            else if (SPObject is SPSite)
            {
                AddOrUpdateProperty(SPObject as SPSite, PropertyName, PropertyValue);
            }
            //SPFolder 
            else if (SPObject is SPFolder)
            {
                AddOrUpdateProperty(SPObject as SPFolder, PropertyName, PropertyValue);
            }
            // SPWebApplication
            else if (SPObject is SPWebApplication)
            {
                AddOrUpdateProperty(SPObject as SPWebApplication, PropertyName, PropertyValue);
            }
            // SPFarm
            else if (SPObject is SPFarm)
            {
                AddOrUpdateProperty(SPObject as SPFarm, PropertyName, PropertyValue);
            }

            //No Value
            else throw new ApplicationException(String.Format("Type {0} not supported", SPObject.GetType()));
        }

        #endregion






    }
}

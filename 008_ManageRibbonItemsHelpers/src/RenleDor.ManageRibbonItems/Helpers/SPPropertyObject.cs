/*
 * Reads, writes and removes string properties on SharePoint objects of five kinds behind one
 * generic entry point. Each public method tests the runtime type of its argument in the order
 * SPWeb, SPSite, SPFolder, SPWebApplication, SPFarm and forwards to a private overload for that
 * type. Any other type raises ApplicationException. An SPSite is treated as its RootWeb's property
 * bag, and a null argument matches no type test, so the final GetType call throws
 * NullReferenceException.
 */
namespace RenleDor.ManageRibbonItems.Helpers
{
    using System;
    using System.Collections.Generic;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;

    /// <summary>
    /// T is unconstrained and only sets the static type of the public parameters; dispatch is by
    /// runtime type, so SPPropertyObject&lt;object&gt; given an SPFolder behaves as
    /// SPPropertyObject&lt;SPFolder&gt; does.
    /// </summary>
    public class SPPropertyObject<T>
    {
        public static string GetProperty(T SPObject, string PropertyName)
        {
            if (SPObject is SPWeb)
            {
                var InSPObject = SPObject as SPWeb;
                // A missing key reads as null and is returned as an empty string, so callers
                // cannot tell it from a stored empty value.
                if (InSPObject.Properties[PropertyName] == null) return "";
                return InSPObject.Properties[PropertyName].ToString();
            }

            if (SPObject is SPSite)
            {
                var InSPObject = SPObject as SPSite;
                // Site-level values live on the root web, so reading through an SPSite and through
                // its root SPWeb gives the same value.
                if (InSPObject.RootWeb.Properties[PropertyName] == null) return "";
                return InSPObject.RootWeb.Properties[PropertyName].ToString();
            }


            // ManageRibbonHelper reads through this branch, passing the list's root folder.
            if (SPObject is SPFolder)
            {
                var InSPObject = SPObject as SPFolder;
                if (InSPObject.Properties[PropertyName] == null) return "";
                return InSPObject.Properties[PropertyName].ToString();
            }


            if (SPObject is SPWebApplication)
            {
                var InSPObject = SPObject as SPWebApplication;
                if (InSPObject.Properties[PropertyName] == null) return "";
                return InSPObject.Properties[PropertyName].ToString();
            }

            if (SPObject is SPFarm)
            {
                var InSPObject = SPObject as SPFarm;
                if (InSPObject.Properties[PropertyName] == null) return "";
                return InSPObject.Properties[PropertyName].ToString();
            }

            // The message includes the runtime type name, e.g. "Type Microsoft.SharePoint.SPList
            // not supported" for an SPList.
            throw new ApplicationException(string.Format("Type {0} not supported", SPObject.GetType()));
        }

        /// <summary>
        /// Add is used only when the key reads as null, otherwise the indexer overwrites;
        /// Properties.Update persists the web's property bag and Update then saves the web.
        /// </summary>
        private static void AddOrUpdateProperty(SPWeb TargetSPObject, string PropertyName, string PropertyValue)
        {


            if (TargetSPObject.Properties[PropertyName] == null)
            {
                TargetSPObject.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.Properties[PropertyName] = PropertyValue;
            }
            TargetSPObject.Properties.Update();
            TargetSPObject.Update();

        }

        /// <summary>
        /// Same steps as the SPWeb overload, applied to RootWeb.
        /// </summary>
        private static void AddOrUpdateProperty(SPSite TargetSPObject, string PropertyName, string PropertyValue)
        {


            if (TargetSPObject.RootWeb.Properties[PropertyName] == null)
            {
                TargetSPObject.RootWeb.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.RootWeb.Properties[PropertyName] = PropertyValue;
            }
            TargetSPObject.RootWeb.Properties.Update();
            TargetSPObject.RootWeb.Update();
        }

        /// <summary>
        /// Folder properties are saved by SPFolder.Update alone, with no separate property-bag
        /// Update.
        /// </summary>
        private static void AddOrUpdateProperty(SPFolder TargetSPObject, string PropertyName, string PropertyValue)
        {


            if (TargetSPObject.Properties[PropertyName] == null)
            {
                TargetSPObject.Properties.Add(PropertyName, PropertyValue);
            }
            else
            {
                TargetSPObject.Properties[PropertyName] = PropertyValue;
            }
            TargetSPObject.Update(); ;

        }

        /// <summary>
        /// Update persists the web application object, including its Properties, to the farm
        /// configuration.
        /// </summary>
        private static void AddOrUpdateProperty(SPWebApplication TargetSPObject, string PropertyName, string PropertyValue)
        {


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

        /// <summary>
        /// Same steps as the SPWebApplication overload, for the farm object.
        /// </summary>
        private static void AddOrUpdateProperty(SPFarm TargetSPObject, string PropertyName, string PropertyValue)
        {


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

        /// <summary>
        /// Removes the key only if present, but saves the web either way.
        /// </summary>
        private static void RemoveProperty(SPWeb TargetSPObject, string PropertyName)
        {

            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);
            }

            TargetSPObject.Properties.Update();
            TargetSPObject.Update();

        }

        /// <summary>
        /// Removes from RootWeb's bag and saves both the bag and the root web.
        /// </summary>
        private static void RemoveProperty(SPSite TargetSPObject, string PropertyName)
        {

            if (TargetSPObject.RootWeb.Properties[PropertyName] != null)
            {
                TargetSPObject.RootWeb.Properties.Remove(PropertyName);
            }

            TargetSPObject.RootWeb.Properties.Update();
            TargetSPObject.RootWeb.Update();

        }

        /// <summary>
        /// As the SPWeb version, without a property-bag Update.
        /// </summary>
        private static void RemoveProperty(SPFolder TargetSPObject, string PropertyName)
        {


            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);

            }
            TargetSPObject.Update(); ;
        }

        private static void RemoveProperty(SPWebApplication TargetSPObject, string PropertyName)
        {

            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);

            }
            TargetSPObject.Update();
        }

        /// <summary>
        /// Saves the farm even when the key was absent.
        /// </summary>
        private static void RemoveProperty(SPFarm TargetSPObject, string PropertyName)
        {

            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);

            }
            TargetSPObject.Update();
        }

        /// <summary>
        /// Each branch calls RemoveProperty with a concretely typed variable; a concrete type does
        /// not convert to the open T, so the call binds at compile time to the matching private
        /// overload rather than back to this method.
        /// </summary>
        public static void RemoveProperty(T SPObject, string PropertyName)
        {
            if (SPObject is SPWeb)
            {
                var InSPObject = SPObject as SPWeb;
                SPPropertyObject<T>.RemoveProperty(InSPObject, PropertyName);

                return;
            }

            if (SPObject is SPSite)
            {
                var InSPObject = SPObject as SPSite;
                SPPropertyObject<T>.RemoveProperty(InSPObject, PropertyName);
                return;
            }


            if (SPObject is SPFolder)
            {
                var InSPObject = SPObject as SPFolder;
                SPPropertyObject<T>.RemoveProperty(InSPObject, PropertyName);
                return;
            }


            if (SPObject is SPWebApplication)
            {
                var InSPObject = SPObject as SPWebApplication;
                SPPropertyObject<T>.RemoveProperty(InSPObject, PropertyName);
                return;
            }

            if (SPObject is SPFarm)
            {
                var InSPObject = SPObject as SPFarm;
                SPPropertyObject<T>.RemoveProperty(InSPObject, PropertyName);
                return;

            }

            // Unsupported types are rejected only after all five tests fail, so nothing is written
            // for them.
            throw new ApplicationException(string.Format("Type {0} not supported", SPObject.GetType()));
        }

        /// <summary>
        /// ManageRibbonHelper calls this with named arguments; the name SPObject exists only on
        /// this public method, so that call lands here and the root SPFolder then takes the third
        /// branch.
        /// </summary>
        public static void AddOrUpdateProperty(T SPObject, string PropertyName, string PropertyValue)
        {
            if (SPObject is SPWeb)
            {
                var InSPObject = SPObject as SPWeb;
                SPPropertyObject<T>.AddOrUpdateProperty(InSPObject, PropertyName, PropertyValue);

                return;
            }

            if (SPObject is SPSite)
            {
                var InSPObject = SPObject as SPSite;
                SPPropertyObject<T>.AddOrUpdateProperty(InSPObject, PropertyName, PropertyValue);
                return;
            }


            if (SPObject is SPFolder)
            {
                var InSPObject = SPObject as SPFolder;
                SPPropertyObject<T>.AddOrUpdateProperty(InSPObject, PropertyName, PropertyValue);
                return;
            }


            if (SPObject is SPWebApplication)
            {
                var InSPObject = SPObject as SPWebApplication;
                SPPropertyObject<T>.AddOrUpdateProperty(InSPObject, PropertyName, PropertyValue);
                return;
            }

            if (SPObject is SPFarm)
            {
                var InSPObject = SPObject as SPFarm;
                SPPropertyObject<T>.AddOrUpdateProperty(InSPObject, PropertyName, PropertyValue);
                return;

            }

            throw new ApplicationException(string.Format("Type {0} not supported", SPObject.GetType()));
        }
    }
}

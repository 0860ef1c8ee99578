/*
 * Reads, writes and removes named string properties on SharePoint objects, with one generic entry
 * point for each operation. Each public method tests the runtime type of its argument against
 * SPWeb, SPSite, SPFolder, SPWebApplication and SPFarm, in that order. It then hands the argument
 * to the matching private overload, which edits the object's property bag and persists it. For an
 * SPSite the root web's bag is used, and any other type raises ApplicationException naming that
 * type.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;

namespace RenleDor.DropBox.Helpers
{
    public class SPPropertyObject<T>
    {
        #region public members

        /// <summary>
        /// Returns string.Empty, never null, when the property is missing, so callers cannot tell
        /// an unset property from an empty one. A null object matches none of the tests and fails
        /// at GetType with NullReferenceException.
        /// </summary>
        public static string GetProperty(T SPObject, string PropertyName)
        {
            if (SPObject is SPWeb)
            {
                SPWeb oWeb = SPObject as SPWeb;
                if (oWeb.Properties[PropertyName] == null)
                    return string.Empty;
                else
                    return oWeb.Properties[PropertyName].ToString();
            }

            if (SPObject is SPSite)
            {
                SPSite oSite = SPObject as SPSite;
                if (oSite.RootWeb.Properties[PropertyName] == null)
                    return string.Empty;
                else
                    return oSite.RootWeb.Properties[PropertyName].ToString();
            }
            if (SPObject is SPFolder)
            {
                SPFolder oFolder = SPObject as SPFolder;
                if (oFolder.Properties[PropertyName] == null)
                    return string.Empty;
                else
                    return oFolder.Properties[PropertyName].ToString();
            }

            if (SPObject is SPWebApplication)
            {
                SPWebApplication oWebApp = SPObject as SPWebApplication;
                if (oWebApp.Properties[PropertyName] == null)
                    return string.Empty;
                else
                    return oWebApp.Properties[PropertyName].ToString();
            }

            if (SPObject is SPFarm)
            {
                SPFarm oFarm = SPObject as SPFarm;

                if (oFarm.Properties[PropertyName] == null)
                    return string.Empty;
                else
                    return oFarm.Properties[PropertyName].ToString();
            }

            // This is reached only when no case returned, and the message names the runtime type.
            throw new ApplicationException(string.Format("Type {0} not supported",SPObject.GetType()));

        }

        /// <summary>
        /// Returns the farm entry as an SPPropertyBag, or null when it is missing or holds some
        /// other type.
        /// </summary>
        public static SPPropertyBag GetPropertyBag(SPFarm SPObject, string PropertyName)
        {
            if (SPObject.Properties[PropertyName] == null)
                return null;
            else
                return SPObject.Properties[PropertyName] as SPPropertyBag;
            
        }

        #endregion
        #region private methods

        /// <summary>
        /// Add is used for a new key and the indexer for an existing one. A web's property bag has
        /// its own Update, which runs before the web itself is updated.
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
		/// A folder's Properties are persisted by the folder's own Update.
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

            TargetSPObject.Update();

        }

        /// <summary>
        /// Web application and farm properties are saved by updating the object itself.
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
        /// Removing an absent key changes nothing, but the object is still updated.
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

        private static void RemoveProperty(SPSite TargetSPObject, string PropertyName)
        {

            if (TargetSPObject.RootWeb.Properties[PropertyName] != null)
            {
                TargetSPObject.RootWeb.Properties.Remove(PropertyName);
            }

            TargetSPObject.RootWeb.Properties.Update();
            TargetSPObject.RootWeb.Update();

        }

        private static void RemoveProperty(SPFolder TargetSPObject, string PropertyName)
        {

            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);
            }

            TargetSPObject.Update();

        }

        private static void RemoveProperty(SPWebApplication TargetSPObject, string PropertyName)
        {
            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);
            }

            TargetSPObject.Update();
        }

        private static void RemoveProperty(SPFarm TargetSPObject, string PropertyName)
        {
            if (TargetSPObject.Properties[PropertyName] != null)
            {
                TargetSPObject.Properties.Remove(PropertyName);
            }
            TargetSPObject.Update();
        }

        /// <summary>
        /// Each cast argument has a concrete SharePoint type, so the compiler binds the call to the
        /// private overload rather than back to this generic method.
        /// </summary>
        public static void RemoveProperty(T SPObject, string PropertyName)
        {

            if (SPObject is SPWeb)
            {
                RemoveProperty(SPObject as SPWeb, PropertyName);
                return;
            }

            if (SPObject is SPSite)
            {
                RemoveProperty(SPObject as SPSite, PropertyName);
                return;
            }

			if (SPObject is SPFolder)
            {
                RemoveProperty(SPObject as SPFolder, PropertyName);
                return;
            }

            if (SPObject is SPWebApplication)
            {
                RemoveProperty(SPObject as SPWebApplication, PropertyName);
                return;
            }

            if (SPObject is SPFarm)
            {
                RemoveProperty(SPObject as SPFarm, PropertyName);
                return;
            }

            throw new ApplicationException(string.Format("Type {0} not supported", SPObject.GetType()));

        }

        /// <summary>
        /// Dispatches in the same order as RemoveProperty, so an object matching none of the five
        /// types throws.
        /// </summary>
        public static void AddOrUpdateProperty(T SPObject, string PropertyName, string PropertyValue)
        {
            if (SPObject is SPWeb)
            {
                AddOrUpdateProperty(SPObject as SPWeb, PropertyName, PropertyValue);
                return;
            }
            if (SPObject is SPSite)
            {
                AddOrUpdateProperty(SPObject as SPSite, PropertyName, PropertyValue);
                return;
            }
			if (SPObject is SPFolder)
            {
                AddOrUpdateProperty(SPObject as SPFolder, PropertyName, PropertyValue);
                return;
            }
            if (SPObject is SPWebApplication)
            {
                AddOrUpdateProperty(SPObject as SPWebApplication, PropertyName, PropertyValue);
                return;
            }
            if (SPObject is SPFarm)
            {
                AddOrUpdateProperty(SPObject as SPFarm, PropertyName, PropertyValue);
                return;
            }

            throw new ApplicationException(string.Format("Type {0} not supported", SPObject.GetType()));
        }
        #endregion
    }
}

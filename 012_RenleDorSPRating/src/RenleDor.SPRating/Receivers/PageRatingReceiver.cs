/*
 * Feature receiver that does its only work on deactivation. It walks every web of the parent site
 * collection and deletes the list named PageRating from each one, ignoring any web where the
 * lookup or the deletion throws.
 */
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
namespace RenleDor.Receivers
{
    class FeatureReceiver : SPFeatureReceiver
    {
        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
        }
        
        /// <summary>
        /// Deletes the PageRating list from every web of the site collection
        /// </summary>        
        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            SPSite Site = properties.Feature.Parent as SPSite;

            foreach (SPWeb Web in Site.AllWebs)
            {
                try
                {
                    // The name matches RatingConstants.PageRatingListName. A web without the list
                    // throws here and is skipped by the empty catch.
                    SPList ListToDelete = Web.Lists["PageRating"];
                    ListToDelete.Delete();                    
                }
                catch { }
                finally { Web.Dispose(); }
            }
        }

        public override void FeatureInstalled(SPFeatureReceiverProperties properties)
        {
        }

        public override void FeatureUninstalling(SPFeatureReceiverProperties properties)
        {
        }
    }
}

/*
 * Sets up farm-wide pieces of the drop box. Activation writes a default maximum folder size of 10
 * to a farm property. It then opens the Central Administration site collection into the TargetSite
 * field and, while it is open, registers an activity application, type and template, and creates a
 * keyword term whose id is saved in a farm property. Deactivation opens the same site and deletes
 * that term by the saved id. TargetSite is valid only inside the using blocks, so the helper
 * methods must be called from there.
 */
using System;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Runtime.InteropServices;
using Microsoft.SharePoint.Navigation;
using RenleDor.DropBox.Helpers;
using Microsoft.Office.Server.UserProfiles;
using Microsoft.Office.Server.ActivityFeed;
using Microsoft.SharePoint.Taxonomy;

namespace RenleDor.DropBox.Features.ManageDropBox
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("6d498468-00e7-44ba-8f7b-d6fcc17125da")]
    public class ManageDropBoxEventReceiver : SPFeatureReceiver
    {
        SPFarm FeatureFarm;
        SPSite TargetSite;
        #region Overloaded Methods

        public override void FeatureActivated(SPFeatureReceiverProperties properties)
        {
            // The feature's parent is cast to SPWebService, and its Farm is kept for storing and
            // reading the term id property.
            FeatureFarm = (properties.Feature.Parent as SPWebService).Farm;
            SPPropertyObject<SPFarm>.AddOrUpdateProperty(SPFarm.Local, "DropBoxMaxFolderSize", "10");
            // The first alternate URL of the Central Administration web application gives a site
            // collection for the service context and taxonomy session; the using block disposes it
            // after both steps.
            using (TargetSite = new SPSite(SPAdministrationWebApplication.Local.AlternateUrls[0].Uri.ToString()))
            {
                RegisterDropBoxActivityFeed();
                RegisterTag();
            }
        }

        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            FeatureFarm = (properties.Feature.Parent as SPWebService).Farm;
            using (TargetSite = new SPSite(SPAdministrationWebApplication.Local.AlternateUrls[0].Uri.ToString()))
            {
                UnRegisterDropBoxActivityFeed();
                UnRegisterTag();
            }
        }

        private void RegisterDropBoxActivityFeed()
        {
            try
            {
            SPServiceContext DropBoxActivityContext = SPServiceContext.GetContext(TargetSite);
            UserProfileManager DropBoxUserProfileManager = new UserProfileManager(DropBoxActivityContext);
            // GetUserProfile(true) gets the running account's profile and creates it if it is
            // missing, because ActivityManager needs a profile to work with.
            UserProfile DropBoxUserProfile = DropBoxUserProfileManager.GetUserProfile(true);
            ActivityManager DropBoxActivityManager = new ActivityManager(DropBoxUserProfile, DropBoxActivityContext);
            // This call must come before any activity application, type or template is created.
            DropBoxActivityManager.PrepareToAllowSchemaChanges();

            // Each lookup returns null when the entry is absent, and the application, the type and
            // the template are each created only in that case, so activating again reuses entries
            // that already exist.
            ActivityApplication DropBoxActivityApp = DropBoxActivityManager.ActivityApplications["DropBoxFeed"];

            if (DropBoxActivityApp == null)
            {
                DropBoxActivityApp = DropBoxActivityManager.ActivityApplications.Create("DropBoxFeed");
                DropBoxActivityApp.Commit();
                DropBoxActivityApp.Refresh(false);
            }

            // SPDropBoxActivityFeedJob looks up this exact type name when it publishes events.
            ActivityType DropBoxActivityType = DropBoxActivityApp.ActivityTypes["ActivityFeed_DropBox_Type_Pub"];
            
            if (DropBoxActivityType == null)
            {
                DropBoxActivityType = DropBoxActivityApp.ActivityTypes.Create("ActivityFeed_DropBox_Type_Pub");
                // The display name is resolved at runtime from the resource file "DropBoxFeed" by
                // key; IsPublished and IsConsolidated are set before the first Commit.
                DropBoxActivityType.ActivityTypeNameLocStringResourceFile = "DropBoxFeed";
                DropBoxActivityType.ActivityTypeNameLocStringName = "ActivityFeed_SentDropBox_Type_Display";
                DropBoxActivityType.IsPublished = true;
                DropBoxActivityType.IsConsolidated = true;
                DropBoxActivityType.Commit();
                DropBoxActivityType.Refresh(false);
            }
            // CreateKey(false) addresses the non-multivalued template. Its title format also comes
            // from the "DropBoxFeed" resource file.
            ActivityTemplate DropBoxActivityTemplateSV = DropBoxActivityType.ActivityTemplates[ActivityTemplatesCollection.CreateKey(false)];
            if (DropBoxActivityTemplateSV == null)
            {
                DropBoxActivityTemplateSV = DropBoxActivityType.ActivityTemplates.Create(false);
                DropBoxActivityTemplateSV.TitleFormatLocStringResourceFile = "DropBoxFeed";
                DropBoxActivityTemplateSV.TitleFormatLocStringName = "ActivityFeed_DropBox_SV_Template";
                DropBoxActivityTemplateSV.Commit();
                DropBoxActivityTemplateSV.Refresh(false);
            }
            }
            catch(Exception ex)
            {
                Logger.LogError(Logger.LOGCATEGORY_DROPBOX, ex.Message);
                throw;
            }
            
        }

        private void RegisterTag()
        {
            TaxonomySession session = new TaxonomySession(TargetSite);
            // The keyword is created with locale 1033 in the default keywords term set, and
            // CommitAll saves it before its id is read.
            Term Keyword = session.DefaultKeywordsTermStore.KeywordsTermSet.CreateTerm("I Like this DropBox Document", 1033);
            session.DefaultKeywordsTermStore.CommitAll();
            // The term id is stored on the farm so UnRegisterTag can find the term later by id
            // rather than by label.
            SPPropertyObject<SPFarm>.AddOrUpdateProperty(FeatureFarm, "DropBoxTermId", Keyword.Id.ToString());
        }

        private void UnRegisterTag()
        {
            try
            {
                string TermStringId = SPPropertyObject<SPFarm>.GetProperty(FeatureFarm, "DropBoxTermId");
                // A missing or empty id skips removal. Any exception, including a bad id or a
                // failed delete, is swallowed so deactivation goes on.
                if (!String.IsNullOrEmpty(TermStringId))
                {
                    Guid TermId = new Guid(TermStringId);
                    TaxonomySession session = new TaxonomySession(TargetSite);
                    Term Keyword = session.DefaultKeywordsTermStore.KeywordsTermSet.GetTerm(TermId);
                    Keyword.Delete();
                    session.DefaultKeywordsTermStore.CommitAll();
                }
            }
            catch { }
        }
        private void UnRegisterDropBoxActivityFeed()
        {
            
        }
        #endregion
    }
}

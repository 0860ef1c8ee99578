/*
 * Serves a SharePoint settings page for the cache wrapper. On first load it fills the form from
 * the farm-stored configuration, if any. Confirm parses the form into a CacheConfig and saves it
 * through ConfigHelper. Auto-detect fills the server list and cache name from the farm's online
 * Distributed Cache hosts without saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;
using RenleDor.SharePoint.AppFabric.Helpers;

namespace RenleDor.SharePoint.AppFabric.Layouts.RenleDor.SharePoint.AppFabric
{
    public partial class AppFabricWrapperConfigurationPage : LayoutsPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {         
                // Filling only on the first request keeps a postback from overwriting what the
                // user just typed.
                if (!Page.IsPostBack)
                {
                    // get the config read-only
                    CacheConfig conf = global::RenleDor.SharePoint.AppFabric.Helpers.ConfigHelper.GetConfiguration();
                    // it may be null, the config is optional
                    if (conf != null)
                    {
                        CacheNameTxt.Text = conf.CacheName;
                        AppFabricServers.Text = string.Join(";", conf.CacheServers);
                        AppFabricServerPort.Text = conf.CachePort;
                        EnableLocalCache.Checked = conf.LocalCacheEnabled;
                        // Whole minutes, truncated: 90 seconds shows as 1. A stored zero timeout
                        // with local cache enabled comes back as 10, the stored object's default.
                        LocalCacheTimeout.Text = ((int)conf.LocalTimeOut.TotalMinutes).ToString();
                        NotificationPolicyEnabled.Checked = conf.LocalCacheNotificationPolicyEnabled;
                        NotificationPolling.Text = ((int)conf.NotificationPolling.TotalMinutes).ToString();

                    }
                }            
        }

        protected void Confirm_Click(object sender, EventArgs e)
        {
            // The cache name is optional; an empty box is saved as null.
            if (String.IsNullOrEmpty(AppFabricServers.Text) || 
                String.IsNullOrEmpty(AppFabricServerPort.Text))
            {
                ErrorLabel.Text = "All fields must be filled in";
                return;
            }
            // A non-zero polling or timeout value switches local cache on when stored, even with
            // the boxes unchecked. A non-numeric minutes box makes int.Parse throw, and the catch
            // shows that message.
            try
            {
                // apply the changes made, persist
                string cachename = (String.IsNullOrEmpty(CacheNameTxt.Text)) ? null : CacheNameTxt.Text;

                // "a; b;;" becomes ["a", "b"]: empty entries are dropped, then each name is
                // trimmed.
                string[] sservers = AppFabricServers.Text.Split(new char[] { ';' },
                    StringSplitOptions.RemoveEmptyEntries);
                var serverlist = sservers.Select(s => s.Trim()).ToList<string>();
                // apply the settings to the Cache object
                ConfigHelper.SaveConfiguration(
                    new CacheConfig(
                        cachename,
                        serverlist,
                        AppFabricServerPort.Text,
                        EnableLocalCache.Checked,
                        NotificationPolicyEnabled.Checked,
                        (String.IsNullOrEmpty(LocalCacheTimeout.Text)) ? TimeSpan.Zero : new TimeSpan(0, int.Parse(LocalCacheTimeout.Text), 0),
                        (String.IsNullOrEmpty(NotificationPolling.Text)) ? TimeSpan.Zero : new TimeSpan(0, int.Parse(NotificationPolling.Text), 0)
                    ));
                ErrorLabel.Text = "Changes successfully applied!";
            }
            catch (Exception ex)
            {
                ErrorLabel.Text = ex.Message;
            }
        }

  

        protected void AutoDetectBtn_Click(object sender, EventArgs e)
        {


            List<string> cacheservers = ConfigHelper.GetDistributedCacheHosts();

            // When no online host is found, the form is left as it was.
            if (cacheservers.Count > 0)
            {
                this.AppFabricServers.Text = string.Join(";", cacheservers);

                this.CacheNameTxt.Text = ConfigHelper.DefaultSP2013CacheName();
            }
        }
    }
}

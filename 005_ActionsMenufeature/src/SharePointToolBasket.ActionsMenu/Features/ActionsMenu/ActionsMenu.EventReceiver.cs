using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using SharePointToolBasket.ActionsMenu.Helpers;

namespace SharePointToolBasket.ActionsMenu.Features.ActionsMenu
{
    /// <summary>
    /// This class handles events raised during feature activation, deactivation, installation, uninstallation, and upgrade.
    /// </summary>
    /// <remarks>
    /// The GUID attached to this class may be used during packaging and should not be modified.
    /// </remarks>

    [Guid("4439d950-223f-4d03-897f-433740f99039")]
    public class ActionsMenuEventReceiver : SPFeatureReceiver
    {
        /// <summary>
        /// Clears the stored hidden-action settings when the feature is deactivated. The parent is
        /// cast to SPWeb, so this expects a web-scoped feature.
        /// </summary>
        public override void FeatureDeactivating(SPFeatureReceiverProperties properties)
        {
            using (ActionsHelper Helper = new ActionsHelper(properties.Feature.Parent as SPWeb))
            {
                Helper.ResetCurrentWebActionMenuSettings();
            }
        }


    }
}

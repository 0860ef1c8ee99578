/*
 * Settings page code that shows and saves two farm properties: the drop box maximum folder size
 * and the valid extensions text. OnLoad fills the text boxes only on the first request, and
 * Btn_Click parses the size as a 16-bit integer and then writes the values back.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Web.UI;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Portal.WebControls;
using System.Web.UI.WebControls;
using RenleDor.DropBox.Helpers;

namespace RenleDor.DropBox.Layouts.RenleDor.DropBox
{
    public class ManageDropBox : LayoutsPageBase
    {
        protected Microsoft.SharePoint.Portal.WebControls.InputFormTextBox DropBoxQuota;
        protected Microsoft.SharePoint.Portal.WebControls.InputFormTextBox ValidExtensions;
        protected Label ErrorText;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filling the boxes only on the first request keeps what the user typed across
            // postbacks.
            if(!Page.IsPostBack)
            {
                string quota = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, "DropBoxMaxFolderSize");
                if (!string.IsNullOrEmpty(quota))
                {
                    DropBoxQuota.Text = quota;
                }
                else
                {
                    // The value 25 is only displayed when the property is empty; it is stored only
                    // if the user saves.
                    DropBoxQuota.Text = "25";
                }
                ValidExtensions.Text = SPPropertyObject<SPFarm>.GetProperty(SPFarm.Local, "ValidExtensions");
            }
        }

        public void Btn_Click(object sender, EventArgs e)
        {
            short quota = 0;
            if(!string.IsNullOrEmpty(DropBoxQuota.Text))
            {
                try
                {
                    // For example, "12" is saved as "12", while "abc" throws FormatException, so
                    // the quota property is left unchanged and the message is shown.
                    quota = Convert.ToInt16((DropBoxQuota.Text));
                    SPPropertyObject<SPFarm>.AddOrUpdateProperty(SPFarm.Local, "DropBoxMaxFolderSize", quota.ToString());
                }
                catch(FormatException fex)
                {
                    ErrorText.Visible = true;
                    ErrorText.Text = fex.Message;
                }
            }

            // The extensions text is saved as typed on every click, even when the quota failed to
            // parse.
            SPPropertyObject<SPFarm>.AddOrUpdateProperty(SPFarm.Local, "ValidExtensions", ValidExtensions.Text);
        }
    }
}

/*
 * Embeds a Silverlight picture gallery for a chosen document library in a SharePoint page, and
 * supplies an editor part for choosing that library. The editor fills a drop-down with the web's
 * document libraries, using each list's ID as the value. ApplyChanges copies the selected ID into
 * the personalizable PictureListName property. SyncChanges reselects that ID when the tool pane
 * opens. RenderContents writes the Silverlight object with the ID in its init params, or a link
 * that opens the tool pane while no library is set.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace DorraRen.PictureViewer.PictureViewer
{
    public class PictureViewer : WebPart
    {
        private string _PictureListName;

        /// <summary>
        /// Exposes this instance as the object whose browsable properties the standard editor parts
        /// show.
        /// </summary>
        public override object WebBrowsableObject
        {
            get { return this; }
        }

        /// <summary>
        /// Hidden from the generic property grid because PictureViewerEditorPart edits it. Despite
        /// its name, it holds the selected library's ID as a string, not its title.
        /// </summary>
        [WebBrowsable(false)]
        [Personalizable]
        public string PictureListName
        {
            get 
            {
                return _PictureListName;
            }
            set 
            {
                _PictureListName = value;
            }
        }

        /// <summary>
        /// Returns the base editor parts plus one PictureViewerEditorPart. Its ID is built from
        /// this part's ID, so each viewer on a page gets its own editor ID.
        /// </summary>
        public override EditorPartCollection CreateEditorParts()
        {
            List<EditorPart> editorParts = new List<EditorPart>(1);

            EditorPart editorPart = new PictureViewerEditorPart();
            editorPart.ID = this.ID + "_PictureEditor";
            editorPart.Title = "Target image list";
            editorParts.Add(editorPart);
            EditorPartCollection existingEditorParts = base.CreateEditorParts();

            return new EditorPartCollection(
              existingEditorParts, editorParts);
        }

        public string SiverLightAppRenderString()
        {
            StringBuilder output = new StringBuilder();
            // The xap is loaded from the site collection's Style Library, while initParams passes
            // the current web's URL, so the library is looked up in the web that holds the part.
            output.Append("<object data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"99%\" height=\"99%\">");
            output.AppendFormat("<param name=\"source\" value=\"{0}/Style Library/SPPictureGallery.xap\"/>", 
                SPContext.Current.Site.Url);
            output.Append("<param name=\"onError\" value=\"onSilverlightError\" />");
            output.Append("<param name=\"background\" value=\"white\" />");
            output.Append("<param name=\"minRuntimeVersion\" value=\"3.0.40818.0\" />");
            output.Append("<param name=\"autoUpgrade\" value=\"true\" />");
            // Silverlight reads initParams as comma-separated key=value pairs, here the library ID
            // and the web URL.
            output.AppendFormat("<param name=\"initParams\" value=\"TargetPictureLibrary={0},TargetSiteUrl={1}\" />",
                PictureListName,
                SPContext.Current.Web.Url);
            // Fallback content inside the object element, shown when the Silverlight plug-in is
            // not available.
            output.Append("<a href=\"http://go.microsoft.com/fwlink/?LinkID=149156&v=4.0.41019.0\" style=\"text-decoration:none\">");
            output.Append("<img src=\"http://go.microsoft.com/fwlink/?LinkId=161376\" alt=\"Get Microsoft Silverlight\" style=\"border-style:none\"/>");
            output.Append("</a>");
            output.Append("</object>");

            return output.ToString();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // A null or empty value means no library has been chosen yet, so a prompt is written
            // instead of the object.
            if (!String.IsNullOrEmpty(PictureListName))
            {
                writer.Write(SiverLightAppRenderString());
            }
            else
            {
                // Passes this part's ID to the SharePoint script so the tool pane opens in Edit
                // mode for this particular part.
                writer.Write(@"<a href=""javascript:MSOTlPn_ShowToolPane2Wrapper('Edit', this,'"
                    + this.ID
                    + @"')"">Open tool pane to specify a target document/picture library</a>");
            }
        }
    }

    #region Editor classes
    [AspNetHostingPermission(SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal)]
    internal class PictureViewerEditorPart : EditorPart
    {
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            //Add available lists to DropDown
            SPListCollection lists = SPContext.Current.Web.GetListsOfType(SPBaseType.DocumentLibrary);
            // Each item shows the library title but carries its ID as the value, which
            // ApplyChanges stores.
            foreach (SPList list in lists)
            {
                PictureLists.Items.Add(new ListItem(list.Title, list.ID.ToString()));
            }

            this.Controls.Add(PictureLists);
            this.Controls.Add(ErrorLabel);
        }

        private DropDownList PictureLists = new DropDownList();
        private Label ErrorLabel = new Label();

        /// <summary>
        /// An empty selection is stored as an empty string, which makes RenderContents show the
        /// prompt again.
        /// </summary>
        public override bool ApplyChanges()
        {
            PictureViewer webpart = WebPartToEdit as PictureViewer;

            // Apply the selected List ID to the Web Part
            webpart.PictureListName = PictureLists.SelectedValue;

            return true;
        }

        public override void SyncChanges()
        {
            // Builds the drop-down items before one is selected, since the tool pane may call
            // SyncChanges before the child controls exist.
            EnsureChildControls();
            PictureViewer webpart = WebPartToEdit as PictureViewer;

            // Mark the right List in the DropDown
            if (!String.IsNullOrEmpty(webpart.PictureListName))
            {
                try
                {
                    // FindByValue returns null when no listed library has the stored ID. The
                    // resulting exception is caught and its message is shown in the label.
                    PictureLists.Items.FindByValue(webpart.PictureListName).Selected = true;
                }
                catch (Exception ex)
                {
                    ErrorLabel.Text = ex.Message;
                }
            }
        }
    }
    #endregion
}

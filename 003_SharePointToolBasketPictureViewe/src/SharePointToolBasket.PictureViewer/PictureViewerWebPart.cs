/*
 * Renders a Silverlight picture gallery inside a web part, or a link prompting the user to open
 * the tool pane while no library is chosen. The chosen library is a personalizable string set
 * through the custom editor part added in CreateEditorParts. When that string is set,
 * RenderContents writes the object markup built by SiverLightAppRenderString. That markup passes
 * the string and the current web's URL to the gallery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using System.ComponentModel;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.Utilities;

namespace SharePointToolBasket.PictureViewer
{
    public class PictureViewerWebPart : System.Web.UI.WebControls.WebParts.WebPart
    {
        /// <summary>
        /// Holds the list ID string written by the editor part's ApplyChanges, despite the
        /// property's name.
        /// </summary>
        private string _PictureListName;

        /// <summary>
        /// Name of the picture library from which pictures are being rendered
        /// </summary>
        [Browsable(false)]
        [Personalizable]
        public string PictureListName
        {
            get { return _PictureListName; }
            set { _PictureListName = value; }
        }

        /// <summary>
        /// Add custom editor part.
        /// </summary>
        public override EditorPartCollection CreateEditorParts()
        {

            // Capacity one, since only the custom editor is added here.
            List<EditorPart> editors = new List<EditorPart>(1);

            EditorPart picdlgEditor = new PictureViewerEditorPart();
            // Derived from this part's ID, so a part with ID wp1 gets an editor with ID
            // wp1_PictureEditor.
            picdlgEditor.ID = this.ID + "_PictureEditor";
            picdlgEditor.Title = "Target image list";

            editors.Add(picdlgEditor);
            EditorPartCollection baseEditors = base.CreateEditorParts();
            // Keeps the base editors and places the custom editor alongside them.
            return new EditorPartCollection(baseEditors, editors);

        }

        /// <summary>
        /// Render SilverLight application
        /// </summary>
        public string SiverLightAppRenderString()
        {
            StringBuilder SilverLightControlSB = new StringBuilder();

            SilverLightControlSB.Append("<object data=\"data:application/x-silverlight-2,\" type=\"application/x-silverlight-2\" width=\"99%\" height=\"99%\">");
            SilverLightControlSB.Append("<param name=\"source\" value=\"/_layouts/SharePointToolBasket/PictureGallery.xap\"/>");
            SilverLightControlSB.Append("<param name=\"onError\" value=\"onSilverlightError\" />");
            SilverLightControlSB.Append("<param name=\"background\" value=\"white\" />");
            SilverLightControlSB.Append("<param name=\"minRuntimeVersion\" value=\"3.0.40818.0\" />");
            SilverLightControlSB.Append("<param name=\"autoUpgrade\" value=\"true\" />");
            // Builds comma-separated key=value pairs. For example, a stored ID abc on the current
            // web yields TargetPictureLibrary=abc followed by TargetSiteUrl set to that web's URL.
            SilverLightControlSB.AppendFormat("<param name=\"initParams\" value=\"TargetPictureLibrary={0},TargetSiteUrl={1}\" />", PictureListName, SPContext.Current.Web.Url);
            // This anchor and image sit inside the object element, so they appear only when the
            // Silverlight plug-in cannot render the object.
            SilverLightControlSB.Append("<a href=\"http://go.microsoft.com/fwlink/?LinkID=149156&v=3.0.40818.0\" style=\"text-decoration:none\">");
            SilverLightControlSB.Append("<img src=\"http://go.microsoft.com/fwlink/?LinkId=161376\" alt=\"Get Microsoft Silverlight\" style=\"border-style:none\"/>");
            SilverLightControlSB.Append("</a>");
            SilverLightControlSB.Append("</object>");

            return SilverLightControlSB.ToString();
        }

        /// <summary>
        /// Render contents inside the webpart.Perform necessary checks and render Silverlight app
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // An empty string counts as unset, just like null, so the gallery is never rendered
            // without a target library.
            if (!String.IsNullOrEmpty(PictureListName))
            {
                writer.Write(SiverLightAppRenderString());
            }
            else
            {
                // The link text asks the user to open the tool pane, and its script call passes
                // this web part's ID.
                writer.Write("<a href=\"javascript:MSOTlPn_ShowToolPane2Wrapper('Edit', this,'" + ID + "')\">Open tool pane to specify a target document/picture library</a>");
            }
        }


    }
}

/*
 * Supplies the editor for the picture viewer web part. It fills a dropdown with every document
 * library in the current web, copies the chosen library's ID into the web part when changes are
 * applied, and preselects the stored ID when the editor syncs. Any failure while preselecting is
 * shown in a label.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint.WebControls;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace SharePointToolBasket.PictureViewer
{
    class PictureViewerEditorPart : EditorPart
    {
        /// <summary>
        /// Each option's text is the list title and its value is the list ID as a string, so the
        /// value saved and later matched is the ID, not the name.
        /// </summary>
        DropDownList PictureLists = new DropDownList();
        Label ErrorLabel = new Label();

        /// <summary>
        /// Load all picture libraries in current web.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // Picture libraries share the document library base type, so this returns them
            // together with ordinary document libraries.
            SPListCollection allLists = SPContext.Current.Web.GetListsOfType(SPBaseType.DocumentLibrary);

            foreach (SPList list in allLists)
            {
                PictureLists.Items.Add(new ListItem(list.Title, list.ID.ToString()));
            }

            Controls.Add(PictureLists);
            Controls.Add(ErrorLabel);
        }

        /// <summary>
        /// Set picture list name in webpart.
        /// </summary>
        public override bool ApplyChanges()
        {

            PictureViewerWebPart wp = WebPartToEdit as PictureViewerWebPart;
            // This stores the ID string of the selected list, not its title.
            wp.PictureListName = PictureLists.SelectedValue;
            return true;

        }

        /// <summary>
        /// Set dropdown for picture lists for exsitng webpart.
        /// </summary>
        public override void SyncChanges()
        {
            // Without this the dropdown could still be empty here, and no saved value would be
            // found.
            EnsureChildControls();

            PictureViewerWebPart wp = WebPartToEdit as PictureViewerWebPart;
            if (!String.IsNullOrEmpty(wp.PictureListName))
            {
                try
                {
                    // If no option holds the saved ID, FindByValue returns null and this line
                    // throws; the catch below shows that message instead.
                    PictureLists.Items.FindByValue(wp.PictureListName).Selected = true;
                }
                catch (Exception ex)
                {
                    ErrorLabel.Text = ex.Message;
                }
            }
        }
    }
}

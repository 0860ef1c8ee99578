/*
 * Editor part for PageRatingWebPart that lets the user pick a jQuery corner effect and preview it
 * on a sample comment panel. CreateChildControls builds a list box of 21 effect names beside a
 * preview cell. SyncChanges selects the web part's current JQueryCornerAnimation value, and
 * ApplyChanges writes the chosen value back. OnPreRender registers a script that applies the
 * selected effect to the preview when the document is ready. Both this script and the list box's
 * onchange handler call $ and .corner, so those must already be loaded on the page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using System.Drawing;
using Microsoft.SharePoint.WebPartPages;
using System.Text;
using RenleDor.Helpers;

namespace RenleDor.WebParts
{
    class PageRatingEditorPart : EditorPart
    {
        
        ListBox AvailableAnimations = null;
        Label ErrorText;

        protected override void CreateChildControls()
        {
            //TEMPLATE
            AvailableAnimations = new ListBox();
            AvailableAnimations.Items.Add(new ListItem("None", "none"));
            AvailableAnimations.Items.Add(new ListItem("Round", "round"));
            AvailableAnimations.Items.Add(new ListItem("Bevel", "bevel"));
            AvailableAnimations.Items.Add(new ListItem("Notch", "notch"));
            AvailableAnimations.Items.Add(new ListItem("Bite", "bite"));
            AvailableAnimations.Items.Add(new ListItem("Cool", "cool"));
            AvailableAnimations.Items.Add(new ListItem("Sharp", "sharp"));
            AvailableAnimations.Items.Add(new ListItem("Slide", "slide"));
            AvailableAnimations.Items.Add(new ListItem("Jut", "jut"));
            AvailableAnimations.Items.Add(new ListItem("Curl", "curl"));
            AvailableAnimations.Items.Add(new ListItem("Tear", "tear"));
            AvailableAnimations.Items.Add(new ListItem("Fray", "fray"));
            AvailableAnimations.Items.Add(new ListItem("Wicked", "wicked"));
            AvailableAnimations.Items.Add(new ListItem("Sculpt", "sculpt"));
            AvailableAnimations.Items.Add(new ListItem("Long", "long"));
            AvailableAnimations.Items.Add(new ListItem("Dog Ear", "dogear"));
            AvailableAnimations.Items.Add(new ListItem("Dog 2", "dog2"));
            AvailableAnimations.Items.Add(new ListItem("Dog 3", "dog3"));
            AvailableAnimations.Items.Add(new ListItem("Dog 20", "dog20"));
            AvailableAnimations.Items.Add(new ListItem("Dog2 30", "dog230"));
            AvailableAnimations.Items.Add(new ListItem("Dog3 30", "dog330"));
            // Before a new effect is applied, the preview markup is reset from DivInnerHTML to
            // remove the previous effect; "none" only resets it.
            AvailableAnimations.Attributes.Add("onchange", "javascript:document.getElementById('supercontainer').innerHTML=DivInnerHTML;if(this.value!='none') eval(\"$('#CommentPreviewPange').corner('\"+this.value+\"')\");");
            HtmlTable tableToEdit = new HtmlTable();
            HtmlTableRow row = null;
            HtmlTableCell cell = null;
            row = new HtmlTableRow();
            cell = new HtmlTableCell();
            cell.InnerText = "Effect";
            row.Cells.Add(cell);
            cell = new HtmlTableCell();
            cell.InnerText = "Preview";
            row.Cells.Add(cell);
            tableToEdit.Rows.Add(row);
            row = new HtmlTableRow();
            cell = new HtmlTableCell();
            cell.Controls.Add(AvailableAnimations);
            row.Cells.Add(cell);
            cell = new HtmlTableCell();
            // The ids supercontainer and CommentPreviewPange are the targets of both the onchange
            // handler and the ready script. DivInnerHTML has to match the inner div here so that
            // the reset restores the original preview.
            cell.InnerHtml = "<div id=\"supercontainer\"><div style=\"text-align:center;background-color:gray\" id=\"CommentPreviewPange\"><br/><textarea disabled=\"true\" style=\"background-color:gray;overflow:hidden;border:none;\" rows=\"5\" cols=\"25\"/></textarea><br/></div></div>";
            row.Cells.Add(cell);
            tableToEdit.Rows.Add(row);
            this.Controls.Add(tableToEdit);
            ErrorText = new Label();
            ErrorText.ForeColor = Color.Red;
            this.Controls.Add(ErrorText);
            base.CreateChildControls();
           
        }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!this.Page.ClientScript.IsClientScriptBlockRegistered("ToolPaneScript"))
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ToolPaneScript", ClientCode());
        }
        private string ClientCode()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language=\"javascript\">");
            sb.Append("    var DivInnerHTML='<div style=\"text-align:center;background-color:gray;\" id=\"CommentPreviewPange\"><br/><textarea disabled=\"true\" style=\"background-color:gray;border:none;overflow:hidden;\" rows=\"5\" cols=\"25\"/></textarea><br/></div>';");
            // Reads SelectedItem, so an item must already be selected when this runs; SyncChanges
            // makes sure one is.
            sb.Append("$(document).ready(function() { if('" + AvailableAnimations.SelectedItem.Value + "'!='none') eval(\"$('#CommentPreviewPange').corner('" + AvailableAnimations.SelectedItem.Value + "')\"); });");
            sb.Append("</script>");
            return sb.ToString();
        }
        public override void SyncChanges()
        {
            EnsureChildControls();
            PageRatingWebPart pagerating = (PageRatingWebPart)WebPartToEdit;
            // The stored value is matched against the option values; a value that is not found,
            // including null, selects the first item, "none".
            ListItem SelectedItem = AvailableAnimations.Items.FindByValue(pagerating.JQueryCornerAnimation);
            if (SelectedItem != null)
                SelectedItem.Selected = true;
            else
                AvailableAnimations.Items[0].Selected = true;
        }
        private bool CheckIfListValid(string TargetList)
        {
            try
            {
                SPList TaskList = SPContext.Current.Web.Lists[new Guid(TargetList)];
                return true;
            }
            catch
            {
                ErrorText.Text = string.Format("The specified task list width ID {0} does not exist or you don't have the permission to access it!",TargetList);
                return false;
            }
        }
        public override bool ApplyChanges()
        {
            EnsureChildControls();
            PageRatingWebPart pagerating = (PageRatingWebPart)WebPartToEdit;
            // Stores the selected option value as the effect name; the method returns true
            // whatever was chosen.
            pagerating.JQueryCornerAnimation = AvailableAnimations.SelectedItem.Value;
            return true;
        }
    }
}

/*
 * Code-behind for a layouts page that lists the XSL settings of web parts on another page, named
 * by the Source query string value, and lets the user edit them. On first load it builds a
 * WebPartHelper for that page and binds its table to the repeater, or shows a message when Source
 * is missing or no rows come back. A repeater command reads the ID and edited text boxes from its
 * item and writes them back through SetWebpartProperties, showing any exception text. GetPageUrl
 * derives the page URL from Source each time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using SCWP = Microsoft.SharePoint.Publishing.WebControls;
using SPWP = Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Portal.WebControls;
using RenleDor.XsltHelper.Helpers;

namespace RenleDor.XsltHelper.Layouts.RenleDor.XsltHelper
{
    public partial class managewebpartxslt : LayoutsPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps a postback from rebinding and resetting the
            // edited text boxes.
            if (!Page.IsPostBack)
            {
                if (string.IsNullOrEmpty(Request.QueryString[Helpers.Constants.SourceQueryStringParameter]))
                {
                    //Show a message if no source parameter passed through querystring
                    ErrorLabel.Text = LocalizationHelper.GetTranslatedMessage(Helpers.Constants.InvalidPage, Microsoft.SharePoint.SPContext.Current.Web.Language);
                }
                else
                {
                    WebPartHelper wh = new WebPartHelper(GetPageUrl());
                    DataTable webPartTable = wh.GetWebPartData();

                    if (webPartTable.Rows.Count > 0)
                    {
                        //Bind the repeater
                        PageWebParts.DataSource = webPartTable;
                        PageWebParts.DataBind();
                    }
                    else
                    {
                        //Show a "no webparts" message if no webparts were found on the target page
                        this.NoWebParts.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Expects each repeater item to hold controls with IDs WebpartId, XslWp, XslLinkWp, Params
        /// and NotificationMessage; a missing one makes the cast or Text access throw, which the
        /// catch reports.
        /// </summary>
        protected void PageWebPartsItemCommand(object source, RepeaterCommandEventArgs e)
        {
            try
            {
                WebPartHelper wh = new WebPartHelper(GetPageUrl());

                //Change the webpart properties
                wh.SetWebpartProperties(((Label)e.Item.FindControl("WebpartId")).Text,
                                        ((TextBox)e.Item.FindControl("XslWp")).Text,
                                        ((TextBox)e.Item.FindControl("XslLinkWp")).Text,                                        
                                        ((TextBox)e.Item.FindControl("Params")).Text
                                        );

                ((Label)e.Item.FindControl("NotificationMessage")).Text = "Changes successfully applied";
            }
            catch (Exception ex)
            {
                // Covers the not-found exception from SetWebpartProperties as well as any failure
                // while saving.
                ErrorLabel.Text = ex.Message;
            }
        }

        private string GetPageUrl()
        {
            // Strips the current web's URL plus a slash, then the query string: a Source of {web
            // URL}/Pages/a.aspx?x=1 gives Pages/a.aspx.
            string pageUrl = Request.QueryString[Helpers.Constants.SourceQueryStringParameter].Replace(Microsoft.SharePoint.SPContext.Current.Web.Url + "/", "");
            // Keeps only the part before the first question mark.
            if (pageUrl.IndexOf("?") != -1) pageUrl = pageUrl.Substring(0, pageUrl.IndexOf("?"));
            return pageUrl;

        }
    }
}

/*
 * Settings page where a user with ManageLists rights chooses which actions-menu entries stay
 * visible for the list named in the List query parameter. The first load fills a checkbox list
 * from ActionsHelper, ticking each action not stored as hidden. The button saves the unticked ones
 * and returns to the Source URL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using SharePointToolBasket.ActionsMenu.Helpers;

namespace SharePointToolBasket.ActionsMenu.Layouts.SharePointToolBasket.ActionsMenu
{
    public class ActionsMenuSettingsPage : LayoutsPageBase
    {
        #region Form fields

        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Literal LitSelectAll;
        protected global::System.Web.UI.WebControls.Literal LitUnSelectAll;
        protected global::System.Web.UI.WebControls.PlaceHolder ActionItemsPlaceHolder;
        protected global::System.Web.UI.WebControls.CheckBoxList ActionsItems;
        protected global::System.Web.UI.WebControls.Button Btn;
        protected global::System.Web.UI.WebControls.Label Error;

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Anonymous users, and users without ManageLists permission on the web, get
            // UnauthorizedAccessException before any settings are read.
            if (SPContext.Current.Web.CurrentUser == null || !SPContext.Current.Web.DoesUserHavePermissions(SPBasePermissions.ManageLists))
                throw new UnauthorizedAccessException();

            using (ActionsHelper Helper = new ActionsHelper(Microsoft.SharePoint.SPContext.Current.Web, Request.QueryString["List"]))
            {


                try
                {
                    // Checkboxes are built only on the first request. On postback the control
                    // keeps the submitted states.
                    if (!Page.IsPostBack)
                    {
                        List<string> Actions = Helper.ActionsIds();
                        foreach (string Action in Actions)
                        {
                            // The text is the localized resource for the id, and the value is the
                            // id itself, which is what gets stored.
                            ListItem newItem = new ListItem(ActionsMenuMessages.GetTranslatedMessage(Action, SPContext.Current.Web.Language), Action);
                            newItem.Selected = (!Helper.FindCurrentAction(Action)) ? true : false;
                            ActionsItems.Items.Add(newItem);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Errors are shown in the Error label rather than failing the page.
                    Error.Text = ex.Message;
                }
            }
        }

        public void Btn_Click(object sender, EventArgs e)
        {
            using (ActionsHelper Helper = new ActionsHelper(Microsoft.SharePoint.SPContext.Current.Web, Request.QueryString["List"]))
            {
                try
                {
                    StringBuilder Str = new StringBuilder();
                    // Unticked boxes build the hidden string, with each id followed by a
                    // semicolon: unticking TotalsButton and ViewRSS gives "TotalsButton;ViewRSS;".
                    // An empty string removes the list's entry.
                    for (int i = 0; i < ActionsItems.Items.Count; i++)
                    {
                        if (!ActionsItems.Items[i].Selected)
                        {
                            Str.AppendFormat("{0};", ActionsItems.Items[i].Value);
                        }
                    }

                    Helper.UpdateActionList(Str.ToString());
                    SPUtility.Redirect(Server.UrlDecode(Request.QueryString["Source"]), SPRedirectFlags.Default, Context);


                }
                catch (Exception ex)
                {
                    Error.Text = ex.Message;
                }
            }
        }

    }
}

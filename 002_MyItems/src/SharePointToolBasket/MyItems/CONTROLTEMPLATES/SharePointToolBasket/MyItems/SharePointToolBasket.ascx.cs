using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SharePointToolBasket.MyItems.CONTROLTEMPLATES.SharePointToolBasket.MyItems
{
    public class SharePointToolBasket : System.Web.UI.UserControl
    {
        protected override void OnInit(EventArgs e)
        {

            string path = Page.Request.Url.AbsolutePath;
            if (path.IndexOf("/Lists") != -1 || path.IndexOf("/Forms") != -1)
            {

                Page.PreRender += (sender, e_Init) =>
                {
                    HtmlLink link = new HtmlLink();
                    this.Page.Header.Controls.Add(link);

                    link.Href = "/_layouts/SharePointToolBasket.MyToolbar/SharePointToolBasket.MyToolbar.css";
                    link.Attributes["rel"] = "stylesheet";
                    link.Attributes["type"] = "text/css";
                    link.Attributes["media"] = "all";
                };

            }

            base.OnInit(e);
        }
    }
}

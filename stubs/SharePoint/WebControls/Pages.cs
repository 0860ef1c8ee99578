// Stand-in for SharePoint's page controls (Microsoft.SharePoint.WebControls): application page bases,
// delegate controls, toolbar menus and their custom actions, the ribbon, CSS registration, toolbars, the form digest.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using Microsoft.SharePoint.Utilities;

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>An application page that refuses anonymous users unless it allows them.</summary>
    public class UnsecuredLayoutsPageBase : Page
    {
        protected virtual bool AllowAnonymousAccess { get { return false; } }
        protected virtual bool AllowNullWeb { get { return false; } }
        public SPWeb Web { get { return SPContext.Current.Web; } }
        public SPSite Site { get { return SPContext.Current.Site; } }
        protected internal bool IsDialogMode { get { return Request.QueryString["IsDlg"] == "1"; } }

        protected override void OnPreInit(EventArgs e)
        {
            if (!AllowAnonymousAccess && Web.CurrentUser == null) throw new UnauthorizedAccessException();
            base.OnPreInit(e);
        }
    }

    /// <summary>An application page for users who hold the rights it requires.</summary>
    public class LayoutsPageBase : UnsecuredLayoutsPageBase
    {
        protected virtual SPBasePermissions RightsRequired { get { return SPBasePermissions.EmptyMask; } }
        protected virtual bool RequireSiteAdministrator { get { return false; } }

        protected override void OnPreInit(EventArgs e)
        {
            base.OnPreInit(e);
            if (!Web.DoesUserHavePermissions(RightsRequired) || RequireSiteAdministrator && !Web.CurrentUser.IsSiteAdmin)
                throw new UnauthorizedAccessException();
        }
    }

    internal static class CustomControls
    {
        /// <summary>Creates the control an element names: an .ascx (ControlSrc) or a class, with its Property values.</summary>
        internal static Control Create(Page page, XElement element)
        {
            string source = (string)element.Attribute("ControlSrc");
            Control control = source != null ? page.LoadControl(source)
                : (Control)Activator.CreateInstance(SPUtility.LoadType((string)element.Attribute("ControlClass") + ", " + (string)element.Attribute("ControlAssembly")));
            foreach (XElement property in element.Elements(SPFeatureDefinition.Ns + "Property"))
            {
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(control)[(string)property.Attribute("Name")];
                if (descriptor != null) descriptor.SetValue(control, descriptor.Converter.ConvertFromInvariantString(property.Value));
            }
            return control;
        }

        internal static int Sequence(XElement element)
        {
            int sequence;
            return int.TryParse((string)element.Attribute("Sequence"), out sequence) ? sequence : int.MaxValue;
        }
    }

    /// <summary>Holds the controls that active features register for its ControlId.</summary>
    public class DelegateControl : Control
    {
        public string ControlId { get; set; }
        public bool AllowMultipleControls { get; set; }
        public string Scope { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            IEnumerable<XElement> elements = SPFeatureCollection.ActiveElements(SPContext.Current.Web, "Control")
                .Where(c => (string)c.Attribute("Id") == ControlId).OrderBy(CustomControls.Sequence);
            foreach (XElement element in AllowMultipleControls ? elements : elements.Take(1))
                Controls.Add(CustomControls.Create(Page, element));
        }
    }

    public class MenuItemTemplate : WebControl
    {
        public string Text { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public string ClientOnClickNavigateUrl { get; set; }
        public string ClientOnClickScript { get; set; }
        public int Sequence { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<li class=\"ms-MenuUIItem\" id=\"{0}\"><a href=\"{1}\">{2}</a></li>", ID,
                HttpUtility.HtmlAttributeEncode(ClientOnClickNavigateUrl ?? "javascript:" + ClientOnClickScript), HttpUtility.HtmlEncode(Text));
        }
    }

    /// <summary>A toolbar menu: its items, and the controls of the custom actions active for its Location and GroupId.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class FeatureMenuTemplate : WebControl
    {
        public string Location { get; set; }
        public string GroupId { get; set; }
        public string Text { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            foreach (XElement action in SPFeatureCollection.ActiveElements(SPContext.Current.Web, "CustomAction")
                .Where(a => (string)a.Attribute("Location") == Location && (string)a.Attribute("GroupId") == GroupId
                    && (a.Attribute("ControlClass") != null || a.Attribute("ControlSrc") != null))
                .OrderBy(CustomControls.Sequence))
                Controls.Add(CustomControls.Create(Page, action));
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"ms-menutoolbar\" id=\"{0}\"><span>{1}</span><ul>", ClientID, HttpUtility.HtmlEncode(Text));
            RenderChildren(writer);
            writer.Write("</ul></div>");
        }
    }
}

namespace Microsoft.Web.CommandUI
{
    public class Ribbon : System.Web.UI.WebControls.WebControl
    {
        public bool CommandUIVisible { get; set; }
        public Ribbon() { CommandUIVisible = true; }
    }
}

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>The page's ribbon; it renders only while CommandUIVisible.</summary>
    public class SPRibbon : Microsoft.Web.CommandUI.Ribbon
    {
        private const string Key = "Microsoft.SharePoint.WebControls.SPRibbon";

        public static SPRibbon GetCurrent(Page page) { return page.Items[Key] as SPRibbon; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.Items[Key] = this;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!CommandUIVisible) return;
            writer.Write("<div id=\"s4-ribbonrow\" class=\"ms-cui-ribbon\"><ul class=\"ms-cui-tts\"><li class=\"ms-cui-tt\">Browse</li><li class=\"ms-cui-tt\">Items</li><li class=\"ms-cui-tt\">List</li></ul></div>");
        }
    }

    /// <summary>Adds a stylesheet link to the page head.</summary>
    public class CssRegistration : Control
    {
        public string Name { get; set; }
        public string After { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page.Header != null && !string.IsNullOrEmpty(Name))
            {
                HtmlLink link = new HtmlLink { Href = Name };
                link.Attributes["rel"] = "stylesheet";
                link.Attributes["type"] = "text/css";
                Page.Header.Controls.Add(link);
            }
        }
    }

    public class CssLink : WebControl
    {
        public string DefaultUrl { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(DefaultUrl))
                writer.Write("<link rel=\"stylesheet\" type=\"text/css\" href=\"{0}\"/>", HttpUtility.HtmlAttributeEncode(DefaultUrl));
        }
    }

    public class ScriptLink : Control
    {
        public string Name { get; set; }
        public bool LoadAfterUI { get; set; }
        public bool Localizable { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<script type=\"text/javascript\" src=\"{0}\"></script>", HttpUtility.HtmlAttributeEncode(Name.StartsWith("/") ? Name : "/_layouts/" + Name));
        }
    }

    public enum SPEncodeMethod { HtmlEncode, HtmlEncodeAllowSimpleTextFormatting, EcmaScriptStringLiteralEncode, NoEncode }

    public class EncodedLiteral : WebControl, ITextControl
    {
        public string Text { get; set; }
        public SPEncodeMethod EncodeMethod { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(EncodeMethod == SPEncodeMethod.NoEncode ? Text
                : EncodeMethod == SPEncodeMethod.EcmaScriptStringLiteralEncode ? HttpUtility.JavaScriptStringEncode(Text) : HttpUtility.HtmlEncode(Text));
        }
    }

    /// <summary>The request digest of the current user in the page's form (__REQUESTDIGEST), which SPUtility.ValidateFormDigest checks.</summary>
    public class FormDigest : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"hidden\" name=\"__REQUESTDIGEST\" id=\"__REQUESTDIGEST\" value=\"" + SPUtility.FormDigest() + "\" />");
        }
    }

    public class SPGridView : GridView { }

    public class RepeatedControls : Control
    {
        public string HeaderHtml { get; set; }
        public string BeforeControlHtml { get; set; }
        public string AfterControlHtml { get; set; }
        public string SeparatorHtml { get; set; }
        public string FooterHtml { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write(HeaderHtml);
            foreach (Control control in Controls)
            {
                writer.Write(BeforeControlHtml);
                control.RenderControl(writer);
                writer.Write(AfterControlHtml);
            }
            writer.Write(FooterHtml);
        }
    }

    /// <summary>The toolbar user control (CONTROLTEMPLATES/ToolBar.ascx): its Buttons in a row.</summary>
    public class ToolBar : UserControl
    {
        private readonly RepeatedControls _Buttons = new RepeatedControls { HeaderHtml = "<table class=\"ms-toolbar\"><tr>", BeforeControlHtml = "<td class=\"ms-toolbar\">", AfterControlHtml = "</td>", FooterHtml = "</tr></table>" };

        public RepeatedControls Buttons { get { return _Buttons; } }
        public string Title { get; set; }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            Controls.Add(_Buttons);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }
    }

    /// <summary>A toolbar button (CONTROLTEMPLATES/ToolBarButton.ascx) that posts back to its Click.</summary>
    public class ToolBarButton : UserControl, IPostBackEventHandler
    {
        public string Text { get; set; }
        public string ImageUrl { get; set; }
        public string NavigateUrl { get; set; }
        public string OnClientClick { get; set; }
        public event EventHandler Click;

        protected override void Render(HtmlTextWriter writer)
        {
            string href = NavigateUrl ?? Page.ClientScript.GetPostBackClientHyperlink(this, "");
            writer.Write("<a id=\"{0}\" href=\"{1}\">", ClientID, HttpUtility.HtmlAttributeEncode(href));
            if (!string.IsNullOrEmpty(ImageUrl)) writer.Write("<img src=\"{0}\" alt=\"\"/>", HttpUtility.HtmlAttributeEncode(ImageUrl));
            writer.Write("{0}</a>", HttpUtility.HtmlEncode(Text));
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.SharePoint.Portal.WebControls
{
    public class InputFormTextBox : TextBox
    {
        public bool RichText { get; set; }
        public string RichTextMode { get; set; }
    }
}

// Stand-in for SharePoint's list form controls (Microsoft.SharePoint.WebControls): rendering templates
// read from every CONTROLTEMPLATES/*.ascx (a later file's template of the same ID replaces an
// earlier one), the field iterator, the field controls and the save button.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    public enum SPControlMode { Invalid, Display, Edit, New }

    public class SPFormContext
    {
        internal SPFormContext(string path)
        {
            string page = path.Split('/').Last().ToLowerInvariant();
            FormMode = page == "dispform.aspx" ? SPControlMode.Display : page == "editform.aspx" ? SPControlMode.Edit
                : page == "newform.aspx" || page == "upload.aspx" ? SPControlMode.New : SPControlMode.Invalid;
            FieldControlCollection = new ArrayList();
        }

        public SPControlMode FormMode { get; set; }
        public ArrayList FieldControlCollection { get; private set; }
    }

    [ParseChildren(true)]
    public class RenderingTemplate : Control
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TemplateContainer))]
        public ITemplate Template { get; set; }
    }

    public class TemplateContainer : Control, INamingContainer { }

    internal static class SPControlTemplateManager
    {
        /// <summary>The rendering template of the ID from the .ascx files of CONTROLTEMPLATES, in name order.</summary>
        internal static RenderingTemplate GetTemplateByName(Page page, string name)
        {
            RenderingTemplate found = null;
            string folder = HostingEnvironment.MapPath("~/_controltemplates");
            foreach (string file in Directory.GetFiles(folder, "*.ascx").OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase))
            {
                Control control = page.LoadControl("~/_controltemplates/" + Path.GetFileName(file));
                RenderingTemplate template = control.Controls.OfType<RenderingTemplate>().FirstOrDefault(t => t.ID == name);
                if (template != null) found = template;
            }
            return found;
        }
    }

    public class TemplateBasedControl : WebControl, INamingContainer
    {
        public string TemplateName { get; set; }
        public SPContext ItemContext { get { return SPContext.Current; } }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            if (string.IsNullOrEmpty(TemplateName)) return;
            RenderingTemplate template = SPControlTemplateManager.GetTemplateByName(Page, TemplateName);
            if (template != null && template.Template != null)
            {
                TemplateContainer container = new TemplateContainer();
                template.Template.InstantiateIn(container);
                Controls.Add(container);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            EnsureChildControls();
        }

        protected override void Render(HtmlTextWriter writer) { RenderChildren(writer); }
    }

    public class FormComponent : TemplateBasedControl
    {
        private SPControlMode _Mode;
        public SPControlMode ControlMode
        {
            get { return _Mode == SPControlMode.Invalid ? ItemContext.FormContext.FormMode : _Mode; }
            set { _Mode = value; }
        }
        public SPList List { get { return ItemContext.List; } }
        public SPListItem ListItem { get { return ItemContext.ListItem; } }
    }

    /// <summary>Renders a control for each field of the list that it does not exclude.</summary>
    public class ListFieldIterator : FormComponent
    {
        protected virtual bool IsFieldExcluded(SPField field)
        {
            return field.Hidden || field.ReadOnlyField || field.Type == SPFieldType.Computed
                || field.Type == SPFieldType.Attachments && !List.EnableAttachments;
        }

        protected override void CreateChildControls()
        {
            foreach (SPField field in List.Fields)
            {
                if (IsFieldExcluded(field)) continue;
                BaseFieldControl control = field.FieldRenderingControl;
                control.FieldName = field.InternalName;
                control.ControlMode = ControlMode;
                Controls.Add(control);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<table class=\"ms-formtable\" width=\"100%\">");
            foreach (BaseFieldControl control in Controls.OfType<BaseFieldControl>())
            {
                string label = HttpUtility.HtmlEncode(control.Field.Title);
                if (control.Field.Required && ControlMode != SPControlMode.Display) label += "<span class=\"ms-formvalidation\"> *</span>";
                writer.Write("<tr><td class=\"ms-formlabel\"><h3 class=\"ms-standardheader\"><nobr>{0}</nobr></h3></td><td class=\"ms-formbody\">", label);
                control.RenderControl(writer);
                if (!string.IsNullOrEmpty(control.Field.Description) && ControlMode != SPControlMode.Display)
                    writer.Write("<span class=\"ms-formdescription\">{0}</span>", HttpUtility.HtmlEncode(control.Field.Description));
                writer.Write("</td></tr>");
            }
            writer.Write("</table>");
        }
    }

    /// <summary>The control of one field on a list form; it joins the form context's field controls.</summary>
    public class BaseFieldControl : FormComponent
    {
        public string FieldName { get; set; }
        public SPField Field { get { return List.Fields.GetFieldByInternalName(FieldName); } }
        public virtual object ItemFieldValue { get { return ListItem[FieldName]; } set { ListItem[FieldName] = value; } }

        /// <summary>The value posted for the field, or the item's own.</summary>
        public virtual object Value
        {
            get
            {
                string posted = Page.Request.Form[UniqueID + "$value"];
                return posted ?? ItemFieldValue;
            }
            set { ItemFieldValue = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ItemContext.FormContext.FieldControlCollection.Add(this);
        }

        protected override void CreateChildControls() { }

        protected override void Render(HtmlTextWriter writer)
        {
            object value = ItemFieldValue;
            string text = value == null ? "" : Field.GetFieldValueAsText(value);
            if (ControlMode == SPControlMode.Display) writer.Write(HttpUtility.HtmlEncode(text));
            else RenderInput(writer, text);
        }

        protected virtual void RenderInput(HtmlTextWriter writer, string text)
        {
            writer.Write("<input type=\"text\" class=\"ms-long\" name=\"{0}$value\" title=\"{1}\" value=\"{2}\"/>", UniqueID,
                HttpUtility.HtmlAttributeEncode(Field.Title), HttpUtility.HtmlAttributeEncode(text));
        }
    }

    public class TextField : BaseFieldControl { }

    public class NoteField : BaseFieldControl
    {
        protected override void RenderInput(HtmlTextWriter writer, string text)
        {
            writer.Write("<textarea rows=\"6\" cols=\"20\" class=\"ms-long\" name=\"{0}$value\" title=\"{1}\">{2}</textarea>", UniqueID,
                HttpUtility.HtmlAttributeEncode(Field.Title), HttpUtility.HtmlEncode(text));
        }
    }

    public class AttachmentsField : BaseFieldControl
    {
        protected override void Render(HtmlTextWriter writer) { writer.Write("<table id=\"idAttachmentsTable\"></table>"); }
    }

    /// <summary>Saves the form's field values to its item, then returns to the Source page or the list.</summary>
    public class SaveButton : FormComponent
    {
        public string Text { get; set; }

        protected override void CreateChildControls()
        {
            Button button = new Button { ID = "SaveItem", Text = Text ?? "Save" };
            button.Click += delegate
            {
                SPListItem item = ListItem;
                foreach (BaseFieldControl control in ItemContext.FormContext.FieldControlCollection)
                    if (control.ControlMode != SPControlMode.Display && !(control is AttachmentsField)) item[control.FieldName] = control.Value;
                item.Update();
                Page.Response.Redirect(Page.Request.QueryString["Source"] ?? List.DefaultViewUrl);
            };
            Controls.Add(button);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (ControlMode != SPControlMode.Display) RenderChildren(writer);
        }
    }
}

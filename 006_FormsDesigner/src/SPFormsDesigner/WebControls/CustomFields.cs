/*
 * Replaces the stock list form layout with a table built from a layout string, which is stored in
 * a list root-folder property chosen by form mode. CreateChildControls loads that string and the
 * description setting before the base iterator builds the field controls. IsFieldExcluded then
 * drops every field the layout does not name. OnPreRender adds the stylesheet, and Render parses
 * the layout into sections and writes each section as one table row of labels, field controls,
 * headings and descriptions. With an empty layout, the base rendering is used unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace SPFormsDesigner.WebControls
{
    public class CustomFields : ListFieldIterator
    {
        /// <summary>
        /// Layout for the current form mode, as comma-separated entries of the form
        /// section|column|fieldName. An empty value means stock rendering.
        /// </summary>
        private string CurrentMatrix = null;
        /// <summary>
        /// Becomes false once the layout contains any label marker. After that, labels come only
        /// from explicit label entries.
        /// </summary>
        private bool DisplayLabel = true;
        private bool UseRegularFieldDescription = true;
        private const short MaxHeader = 4;

        /// <summary>
        /// Determines whether the field is excluded.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>
        /// 	<c>true</c> if the field is excluded; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsFieldExcluded(SPField field)
        {
            // A field is kept only if some entry ends with '|' plus its internal name; the
            // appended comma lets the last entry match as well. Example: layout '1|0|Title'
            // becomes '1|0|Title,', which contains '|Title,', so Title stays and Status is
            // excluded.
            if (!string.IsNullOrEmpty(this.CurrentMatrix) && (this.CurrentMatrix + ",").Contains(string.Format("|{0},", field.InternalName)) == false)
                return true;
            return base.IsFieldExcluded(field);
        }

        protected override void CreateChildControls()
        {
            // Picks the layout property by form mode. A missing property gives an empty layout,
            // and so the default form.
            switch (this.ItemContext.FormContext.FormMode)
            {
                case SPControlMode.Display:
                    this.CurrentMatrix = SPContext.Current.List.RootFolder.Properties["ListFieldMatrix"] != null ? SPContext.Current.List.RootFolder.Properties["ListFieldMatrix"].ToString() : "";
                    break;
                case SPControlMode.Edit:
                    this.CurrentMatrix = SPContext.Current.List.RootFolder.Properties["ListFieldMatrixEdit"] != null ? SPContext.Current.List.RootFolder.Properties["ListFieldMatrixEdit"].ToString() : "";
                    break;
                case SPControlMode.New:
                    this.CurrentMatrix = SPContext.Current.List.RootFolder.Properties["ListFieldMatrixNew"] != null ? SPContext.Current.List.RootFolder.Properties["ListFieldMatrixNew"].ToString() : "";
                    break;
            }

            // Defaults to true when the property is absent, so descriptions appear after the
            // control rather than behind an info icon.
            UseRegularFieldDescription = SPContext.Current.List.RootFolder.Properties["UseRegularFieldDescription"] != null ? Convert.ToBoolean(SPContext.Current.List.RootFolder.Properties["UseRegularFieldDescription"]) : true;

            if (this.CurrentMatrix.IndexOf("_Lbl_") != -1)
                DisplayLabel = false;

            // Runs after CurrentMatrix is set, so IsFieldExcluded already sees the layout while
            // the base iterator creates the field controls.
            base.CreateChildControls();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Only a designed layout adds the stylesheet and the 200-pixel width rule for .ms-long
            // elements.
            if (!string.IsNullOrEmpty(this.CurrentMatrix))
            {
                HtmlLink myLink = new HtmlLink();
                myLink.Href = "/_layouts/SPFormsDesigner/SPFormsDesignerStyle.css";
                myLink.Attributes["rel"] = "stylesheet";
                myLink.Attributes["type"] = "text/css";
                myLink.Attributes["media"] = "all";
                this.Page.Header.Controls.Add(myLink);

                Style myStyle = new Style();
                myStyle.Width = new Unit(200, UnitType.Pixel);
                Page.Header.StyleSheet.CreateStyleRule(myStyle, null, ".ms-long");
            }
        }

        protected override void Render(HtmlTextWriter output)
        {
            if (!string.IsNullOrEmpty(this.CurrentMatrix))
            {
                StringBuilder sb = new StringBuilder();

                short maxItemsInLine = 0;
                short maxItemsInLineCopy = 0;
                short currentItemsInLine = 0;

                Dictionary<string, Dictionary<string, string>> fieldMatrix = new Dictionary<string, Dictionary<string, string>>();

                // Each nonempty entry must split into at least three '|' parts: section, column
                // and field name. A name repeated within one section makes Add throw.
                string[] fieldMatrixPart = this.CurrentMatrix.Split(",".ToCharArray());

                for (int i = 0; i < fieldMatrixPart.Length; i++)
                {
                    string rowPart = fieldMatrixPart[i];

                    if (!string.IsNullOrEmpty(rowPart))
                    {
                        string[] formatedRow = rowPart.Split("|".ToCharArray());

                        string fieldName = formatedRow[2];
                        string section = formatedRow[0];
                        string col = formatedRow[1];

                        // Groups field names by section, storing each field's column value under
                        // its name.
                        if (!fieldMatrix.ContainsKey(section))
                        {
                            fieldMatrix.Add(section, new Dictionary<string, string>());
                        }

                        fieldMatrix[section].Add(fieldName, col);
                    }
                }

                BaseFieldControl customAttachmentsControl = null;

                output.Write("<table width='100%'><tr>");

                foreach (string section in fieldMatrix.Keys)
                {
                    // Every section starts a new table row, and sb collects that section's label
                    // row.
                    sb.Append("</tr><tr>");

                    if (this.DisplayLabel)
                    {
                        foreach (string fieldName in fieldMatrix[section].Keys)
                        {
                            try
                            {
                                // Title-column entries get no label. Names not found among the
                                // list fields throw in GetFieldByInternalName and are skipped, so
                                // maxItemsInLine counts only labeled fields that exist.
                                if (fieldName.IndexOf("_TitleColumn_") == -1)
                                {
                                    sb.AppendFormat("<td class='ms-formlabel'>{0}</td>", HttpUtility.HtmlEncode(SPContext.Current.List.Fields.GetFieldByInternalName(fieldName).Title));
                                    maxItemsInLine++;
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Six or more labels are written as a separate row above the controls.
                        // With fewer, this row is discarded just below and each label is written
                        // beside its control instead.
                        if (maxItemsInLine >= 6)
                        {
                            sb.Append("</tr><tr>");
                            output.Write(sb.ToString());
                        }
                    }

                    sb = new StringBuilder();

                    foreach (string fieldName in fieldMatrix[section].Keys)
                    {
                        // Looks for the control the base iterator built for this name. Excluded
                        // fields have no control in this collection.
                        for (int i = 0; i < SPContext.Current.FormContext.FieldControlCollection.Count; i++)
                        {
                            BaseFieldControl field = SPContext.Current.FormContext.FieldControlCollection[i] as BaseFieldControl;

                            string fieldLabel = "";
                            string info = "";

                            if (fieldName == field.FieldName)
                            {
                                fieldLabel = HttpUtility.HtmlEncode(field.Field.Title);

                                // New and Edit forms mark required fields with an asterisk.
                                if (this.ItemContext.FormContext.FormMode == SPControlMode.New || this.ItemContext.FormContext.FormMode == SPControlMode.Edit)
                                {
                                    if (field.Field.Required == true)
                                    {
                                        fieldLabel = string.Format("{0}<span class='ms-formvalidation'> *</span>", HttpUtility.HtmlEncode(field.Field.Title));
                                    }
                                }

                                // Descriptions appear only outside Display mode, either as a hover
                                // span behind an info icon in the label or, with regular
                                // descriptions on, after the control. Line breaks become <br/>
                                // after HTML encoding.
                                if (!string.IsNullOrEmpty(field.Field.Description) && this.ItemContext.FormContext.FormMode != SPControlMode.Display)
                                {
                                    if (!UseRegularFieldDescription)
                                    {
                                        fieldLabel += string.Format(" <a class='info' onclick='return false;' href='#'><img border='0' src='/_layouts/images/SPFormsDesigner/info16by16.gif'/><span>{0}</span></a>", HttpUtility.HtmlEncode(field.Field.Description).Replace("\r\n", "<br/>"));
                                    }
                                    else
                                        info = string.Format("{0}", HttpUtility.HtmlEncode(field.Field.Description).Replace("\r\n", "<br/>"));
                                }

                                if (maxItemsInLine < 6 && DisplayLabel)
                                    output.Write("<td class='ms-formlabel'><H3 class='ms-standardheader'><nobr>" + fieldLabel + "</nobr></H3></td>");

                                // maxItemsInLineCopy holds the widest earlier section. If this
                                // section is narrower, its first control cell spans the missing
                                // columns: with 3 fields before and 1 now, colspan is (3-1)*2+1 =
                                // 5. When labels are hidden, both counts stay 0 and no colspan is
                                // written.
                                if (maxItemsInLine < maxItemsInLineCopy)
                                {
                                    if (currentItemsInLine == 0)
                                    {
                                        int cols = (maxItemsInLineCopy - maxItemsInLine) * 2 + 1;
                                        output.Write(string.Format("<td class='ms-formbody' colspan='{0}'>", cols.ToString()));
                                    }
                                    else
                                    {
                                        output.Write("<td class='ms-formbody'>");
                                    }
                                }
                                else
                                {
                                    output.Write("<td class='ms-formbody'>");
                                }

                                field.RenderControl(output);

                                if (!string.IsNullOrEmpty(info))
                                    output.Write(info);

                                output.Write("</td>");

                                currentItemsInLine++;

                                // Stops the scan once the control is written, so each control is
                                // rendered only once.
                                break;
                            }
                            else if (fieldName.IndexOf("_Lbl_") != -1 && fieldName.Substring(5) == field.FieldName)
                            {
                                output.Write("<td class='ms-formlabel'>" + HttpUtility.HtmlEncode(field.Field.Title) + "</td>");
                            }
                            else if (fieldName.IndexOf("_TitleColumn_") != -1)
                            {
                                // Writes a heading row spanning 12 columns from the text after the
                                // first 14 characters, URL-decoded and then HTML-encoded. The
                                // break limits each entry to one heading.
                                output.Write("</tr><tr><td colspan='12'><h2>" + HttpUtility.HtmlEncode(this.Page.Server.UrlDecode(fieldName.Substring(14))) + "</h2></td></tr>");
                                break;
                            }

                            // Keeps the first Attachments control the scan passes over without
                            // matching, and renders it in its own row after all sections.
                            if (field.FieldName == "Attachments" && customAttachmentsControl == null)
                            {
                                customAttachmentsControl = field;
                            }
                        }
                    }

                    // Records the widest section so that later, narrower sections can stretch
                    // their first cell.
                    if (maxItemsInLine > maxItemsInLineCopy)
                        maxItemsInLineCopy = maxItemsInLine;

                    currentItemsInLine = 0;
                    maxItemsInLine = 0;

                    output.WriteLine("</tr><tr>");
                }

                output.Write("</tr>");

                if (customAttachmentsControl != null)
                {
                    output.Write("<tr><td class='ms-formbody'>");
                    customAttachmentsControl.RenderControl(output);
                    output.Write("</td></tr>");
                }

                output.Write("</table>");
            }
            else
            {
                // Without a layout, the stock iterator rendering applies.
                base.Render(output);
            }
        }
    }
}

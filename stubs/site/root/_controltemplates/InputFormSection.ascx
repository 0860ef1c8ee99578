<%@ Control Language="C#" %>
<%-- Stand-in for SharePoint's InputFormSection.ascx: a settings page section, its title and description beside its input controls. --%>
<script runat="server">
  public string Title { get; set; }
  public string Description { get; set; }
  [TemplateInstance(TemplateInstance.Single)]
  public ITemplate Template_InputFormControls { get; set; }

  protected override void OnInit(EventArgs e)
  {
    if (Template_InputFormControls != null) Template_InputFormControls.InstantiateIn(InputFormControls);
    base.OnInit(e);
  }
</script>
<tr><td class="ms-sectionheader"><h3><%= HttpUtility.HtmlEncode(Title) %></h3><div class="ms-descriptiontext"><%= HttpUtility.HtmlEncode(Description) %></div></td>
<td class="ms-authoringcontrols"><asp:PlaceHolder ID="InputFormControls" runat="server" /></td></tr>

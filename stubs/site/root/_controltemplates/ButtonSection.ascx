<%@ Control Language="C#" %>
<%-- Stand-in for SharePoint's ButtonSection.ascx: the row of a settings page's buttons. --%>
<script runat="server">
  [TemplateInstance(TemplateInstance.Single)]
  public ITemplate Template_Buttons { get; set; }

  protected override void OnInit(EventArgs e)
  {
    if (Template_Buttons != null) Template_Buttons.InstantiateIn(Buttons);
    base.OnInit(e);
  }
</script>
<tr><td colspan="2" class="ms-buttonsection"><asp:PlaceHolder ID="Buttons" runat="server" /></td></tr>

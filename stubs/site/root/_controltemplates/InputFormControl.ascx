<%@ Control Language="C#" %>
<%-- Stand-in for SharePoint's InputFormControl.ascx: one labelled row of an input form, holding its Template_Control. --%>
<script runat="server">
    public string LabelText { get; set; }
    public string ExampleText { get; set; }

    [TemplateInstance(TemplateInstance.Single)]
    public ITemplate Template_Control { get; set; }

    protected override void OnInit(EventArgs e)
    {
        if (Template_Control != null) Template_Control.InstantiateIn(Control);
        base.OnInit(e);
    }
</script>
<tr>
  <td class="ms-authoringcontrols"><%= HttpUtility.HtmlEncode(LabelText) %></td>
  <td class="ms-authoringcontrols"><asp:PlaceHolder ID="Control" runat="server" />
    <div class="ms-descriptiontext"><%= HttpUtility.HtmlEncode(ExampleText) %></div></td>
</tr>

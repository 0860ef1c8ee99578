<%@ Control Language="C#" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<%@ Register Tagprefix="SPFormsDesigner" Namespace="SPFormsDesigner.WebControls" Assembly="SPFormsDesigner" %>
<%-- The list forms' template with the designed layout of the fields in place of the standard field iterator. --%>
<SharePoint:RenderingTemplate ID="ListForm" runat="server">
  <Template>
    <SPFormsDesigner:CustomFields runat="server" />
    <SharePoint:SaveButton runat="server" />
  </Template>
</SharePoint:RenderingTemplate>

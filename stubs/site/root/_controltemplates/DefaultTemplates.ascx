<%@ Control Language="C#" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<%-- Stand-in for SharePoint's default rendering templates. --%>
<SharePoint:RenderingTemplate ID="ListForm" runat="server">
  <Template>
    <SharePoint:ListFieldIterator runat="server" />
    <SharePoint:SaveButton runat="server" />
  </Template>
</SharePoint:RenderingTemplate>

<%@ Page Language="C#" MasterPageFile="~masterurl/default.master" Inherits="Microsoft.SharePoint.WebPartPages.WebPartPage" %>
<%@ Register Tagprefix="WebPartPages" Namespace="Microsoft.SharePoint.WebPartPages" Assembly="Microsoft.SharePoint" %>
<%-- Stand-in for SharePoint's web part page (a team site's home page). --%>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitle" runat="server"><%= Microsoft.SharePoint.SPContext.Current.Web.Title %></asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderMain" runat="server">
  <table width="100%"><tr>
    <td valign="top" width="70%"><WebPartPages:WebPartZone runat="server" ID="Left" Title="Left" /></td>
    <td valign="top"><WebPartPages:WebPartZone runat="server" ID="Right" Title="Right" /></td>
  </tr></table>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~masterurl/default.master" Inherits="Microsoft.SharePoint.WebPartPages.WebPartPage" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<%-- Stand-in for SharePoint's list form page: the ListForm rendering template, in the page's mode. --%>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitle" runat="server"><%= Microsoft.SharePoint.SPContext.Current.List.Title %></asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderMain" runat="server">
  <SharePoint:FormComponent runat="server" ID="ListForm" TemplateName="ListForm" />
</asp:Content>

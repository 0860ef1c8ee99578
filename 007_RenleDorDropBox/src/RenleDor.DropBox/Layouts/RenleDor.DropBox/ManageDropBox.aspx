<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.DropBox.Layouts.RenleDor.DropBox.ManageDropBox" MasterPageFile="~/_layouts/application.master" %>
<%@ Register Tagprefix="Portal" Namespace="Microsoft.SharePoint.Portal.WebControls" Assembly="Microsoft.SharePoint" %>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitle" runat="server">Manage DropBox</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitleInTitleArea" runat="server">Manage DropBox</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderMain" runat="server">
  <table>
    <tr><td><label for="<%= DropBoxQuota.ClientID %>">Quota per user (MB)</label></td><td><Portal:InputFormTextBox ID="DropBoxQuota" runat="server" /></td></tr>
    <tr><td><label for="<%= ValidExtensions.ClientID %>">Forbidden extensions (e.g. .exe;.bat)</label></td><td><Portal:InputFormTextBox ID="ValidExtensions" runat="server" /></td></tr>
  </table>
  <asp:Label ID="ErrorText" runat="server" Visible="false" ForeColor="Red" />
  <asp:Button ID="Btn" runat="server" Text="Save" OnClick="Btn_Click" />
</asp:Content>

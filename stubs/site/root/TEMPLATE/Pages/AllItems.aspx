<%@ Page Language="C#" MasterPageFile="~masterurl/default.master" Inherits="Microsoft.SharePoint.WebPartPages.WebPartPage" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<%@ Register Tagprefix="WebPartPages" Namespace="Microsoft.SharePoint.WebPartPages" Assembly="Microsoft.SharePoint" %>
<%-- Stand-in for SharePoint's list view page: the toolbar's New, Upload and Actions menus and the view's items. --%>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitle" runat="server"><%= Microsoft.SharePoint.SPContext.Current.List.Title %></asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitleInTitleArea" runat="server"><%= Microsoft.SharePoint.SPContext.Current.List.Title %></asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderMain" runat="server">
  <div class="ms-menutoolbar">
    <SharePoint:FeatureMenuTemplate runat="server" ID="NewMenu" Text="New" Location="Microsoft.SharePoint.StandardMenu" GroupId="NewMenu">
      <SharePoint:MenuItemTemplate runat="server" ID="New0" Text="New Item" ClientOnClickScript="location.href='NewForm.aspx'" />
      <SharePoint:MenuItemTemplate runat="server" ID="NewFolder" Text="New Folder" />
    </SharePoint:FeatureMenuTemplate>
    <SharePoint:FeatureMenuTemplate runat="server" ID="UploadMenu" Text="Upload" Location="Microsoft.SharePoint.StandardMenu" GroupId="UploadMenu">
      <SharePoint:MenuItemTemplate runat="server" ID="Upload" Text="Upload Document" />
      <SharePoint:MenuItemTemplate runat="server" ID="MultipleUpload" Text="Upload Multiple Documents" />
    </SharePoint:FeatureMenuTemplate>
    <SharePoint:FeatureMenuTemplate runat="server" ID="ActionsMenu" Text="Actions" Location="Microsoft.SharePoint.StandardMenu" GroupId="ActionsMenu">
      <SharePoint:MenuItemTemplate runat="server" ID="EditInGridButton" Text="Edit in Datasheet" ClientOnClickScript="location.search='?ShowInGrid=True'" />
      <SharePoint:MenuItemTemplate runat="server" ID="ChangeOrder" Text="Change Order" />
      <SharePoint:MenuItemTemplate runat="server" ID="OpenInExplorer" Text="Open with Windows Explorer" />
      <SharePoint:MenuItemTemplate runat="server" ID="ShowInStdViewButton" Text="Show in Standard View" />
      <SharePoint:MenuItemTemplate runat="server" ID="SubscribeButton" Text="Alert Me" />
      <SharePoint:MenuItemTemplate runat="server" ID="NewRowButton" Text="New Row" />
      <SharePoint:MenuItemTemplate runat="server" ID="TaskPaneButton" Text="Task Pane" />
      <SharePoint:MenuItemTemplate runat="server" ID="TotalsButton" Text="Totals" />
      <SharePoint:MenuItemTemplate runat="server" ID="RefreshDataButton" Text="Refresh Data" />
      <SharePoint:MenuItemTemplate runat="server" ID="ExportToSpreadsheet" Text="Export to Spreadsheet" />
      <SharePoint:MenuItemTemplate runat="server" ID="ExportToDatabase" Text="Open with Access" />
      <SharePoint:MenuItemTemplate runat="server" ID="DiagramButton" Text="Create Visio Diagram" />
      <SharePoint:MenuItemTemplate runat="server" ID="ViewRSS" Text="View RSS Feed" />
      <SharePoint:MenuItemTemplate runat="server" ID="AddToMyLinksButton" Text="Add to My Links" />
      <SharePoint:MenuItemTemplate runat="server" ID="OfflineButton" Text="Sync to SharePoint Workspace" />
    </SharePoint:FeatureMenuTemplate>
  </div>
  <SharePoint:ListView runat="server" ID="ListView" />
</asp:Content>

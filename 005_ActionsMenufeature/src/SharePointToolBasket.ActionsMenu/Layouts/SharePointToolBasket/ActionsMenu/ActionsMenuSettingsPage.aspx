<%@ Page Language="C#" AutoEventWireup="true" Inherits="SharePointToolBasket.ActionsMenu.Layouts.SharePointToolBasket.ActionsMenu.ActionsMenuSettingsPage" MasterPageFile="~/_layouts/application.master" %>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitle" runat="server">Actions menu settings</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitleInTitleArea" runat="server">Actions menu settings</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderMain" runat="server">
  <script type="text/javascript">
    function ActionsMenuCheckAll(on) { var boxes = document.getElementById('<%= ActionsItems.ClientID %>').getElementsByTagName('input'); for (var i = 0; i < boxes.length; i++) boxes[i].checked = on; }
  </script>
  <asp:Label ID="Error" runat="server" CssClass="ms-error" />
  <p><asp:Label ID="Label1" runat="server" Text="Checked items are shown in the list's Actions menu, unchecked ones hidden." /></p>
  <asp:PlaceHolder ID="ActionItemsPlaceHolder" runat="server">
    <asp:Literal ID="LitSelectAll" runat="server" Text="<a href='javascript:ActionsMenuCheckAll(true)'>Select all</a>" />
    <asp:Literal ID="LitUnSelectAll" runat="server" Text="<a href='javascript:ActionsMenuCheckAll(false)'>Unselect all</a>" />
    <asp:CheckBoxList ID="ActionsItems" runat="server" />
  </asp:PlaceHolder>
  <asp:Button ID="Btn" runat="server" Text="OK" OnClick="Btn_Click" />
</asp:Content>

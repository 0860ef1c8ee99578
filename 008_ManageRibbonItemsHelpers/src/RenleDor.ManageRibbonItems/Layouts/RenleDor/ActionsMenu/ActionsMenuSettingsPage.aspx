<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.ManageRibbonItems.Layouts.RenleDor.ActionsMenu.ActionsMenuSettingsPage" MasterPageFile="~/_layouts/application.master" %>
<%@ Register TagPrefix="wssuc" TagName="InputFormSection" Src="~/_controltemplates/InputFormSection.ascx" %>
<%@ Register TagPrefix="wssuc" TagName="ButtonSection" Src="~/_controltemplates/ButtonSection.ascx" %>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitle" runat="server">Manage ribbon items</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitleInTitleArea" runat="server">Manage ribbon items</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderMain" runat="server">
  <script type="text/javascript">
    function ManageRibbonCheckAll(on) { var boxes = document.getElementById('<%= ActionsItems.ClientID %>').getElementsByTagName('input'); for (var i = 0; i < boxes.length; i++) boxes[i].checked = on; }
  </script>
  <asp:Label ID="Error" runat="server" CssClass="ms-error" />
  <p><asp:Label ID="Label1" runat="server" Text="Choose what the list's ribbon and its Actions, New and Upload menus show." /></p>
  <table class="ms-propertysheet">
    <asp:PlaceHolder ID="ApplyOnlyToListviewInstances" runat="server">
      <wssuc:InputFormSection ID="InputFormSection1" runat="server" Title="List view instances" Description="Hide the items only on pages whose address holds wpribbon.">
        <Template_InputFormControls>
          <asp:CheckBox ID="ApplyToListViews" runat="server" Text="Apply only to list view instances" />
        </Template_InputFormControls>
      </wssuc:InputFormSection>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="ActionItemsPlaceHolder" runat="server">
      <wssuc:InputFormSection ID="InputFormSection2" runat="server" Title="Items" Description="Checked items are shown, unchecked ones hidden.">
        <Template_InputFormControls>
          <asp:Literal ID="LitSelectAll" runat="server" Text="<a href='javascript:ManageRibbonCheckAll(true)'>Select all</a>" />
          <asp:Literal ID="LitUnSelectAll" runat="server" Text="<a href='javascript:ManageRibbonCheckAll(false)'>Unselect all</a>" />
          <asp:CheckBoxList ID="ActionsItems" runat="server" />
        </Template_InputFormControls>
      </wssuc:InputFormSection>
    </asp:PlaceHolder>
    <wssuc:ButtonSection ID="ButtonSection1" runat="server">
      <Template_Buttons>
        <asp:Button ID="Btn" runat="server" Text="OK" OnClick="Btn_Click" />
      </Template_Buttons>
    </wssuc:ButtonSection>
  </table>
</asp:Content>

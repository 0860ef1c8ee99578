<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.XsltHelper.Layouts.RenleDor.XsltHelper.managewebpartxslt" MasterPageFile="~/_layouts/application.master" %>
<asp:Content ID="PageTitle" ContentPlaceHolderID="PlaceHolderPageTitle" runat="server">Web part XSLT</asp:Content>
<asp:Content ID="PageTitleInTitleArea" ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server">Web part XSLT</asp:Content>
<asp:Content ID="Main" ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <asp:ScriptManager ID="ScriptManager" runat="server" />
  <asp:UpdatePanel ID="PageWebPartsUpdatePanel" runat="server">
    <ContentTemplate>
      <asp:Label ID="ErrorLabel" runat="server" CssClass="ms-error" />
      <asp:Label ID="NoWebParts" runat="server" Visible="false" Text="This page has no Business Data or Content Query web parts." />
      <asp:Repeater ID="PageWebParts" runat="server" OnItemCommand="PageWebPartsItemCommand">
        <HeaderTemplate><table class="ms-formtable"></HeaderTemplate>
        <ItemTemplate>
          <tr><td class="ms-formlabel" colspan="2"><h3 class="ms-standardheader"><%# Eval("Title") %></h3> <asp:Label ID="WebpartId" runat="server" Text='<%# Eval("WpId") %>' /></td></tr>
          <tr><td class="ms-formlabel">Xsl</td><td class="ms-formbody"><asp:TextBox ID="XslWp" runat="server" TextMode="MultiLine" Rows="8" Columns="80" Text='<%# Eval("XSL") %>' /></td></tr>
          <tr><td class="ms-formlabel">XslLink</td><td class="ms-formbody"><asp:TextBox ID="XslLinkWp" runat="server" Columns="80" Text='<%# Eval("XSLLink") %>' /></td></tr>
          <tr><td class="ms-formlabel">ParameterBindings</td><td class="ms-formbody"><asp:TextBox ID="Params" runat="server" TextMode="MultiLine" Rows="4" Columns="80" Text='<%# Eval("Params") %>' /></td></tr>
          <tr><td></td><td class="ms-formbody"><asp:Button ID="Apply" runat="server" CommandName="Apply" Text="Apply" /> <asp:Label ID="NotificationMessage" runat="server" /></td></tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
      </asp:Repeater>
    </ContentTemplate>
  </asp:UpdatePanel>
</asp:Content>

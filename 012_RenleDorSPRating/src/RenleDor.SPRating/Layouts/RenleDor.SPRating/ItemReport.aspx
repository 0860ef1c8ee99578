<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.SPRating.Layouts.RenleDor.SPRating.ItemReport" MasterPageFile="~/_layouts/application.master" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<asp:Content ContentPlaceHolderID="PlaceHolderAdditionalPageHead" runat="server">
  <link rel="stylesheet" type="text/css" href="/_layouts/RenleDor.SPRating/star_rating.css" />
  <script type="text/javascript" src="/_layouts/RenleDor.SPRating/js/jquery.min.js"></script>
  <script type="text/javascript" src="/_layouts/RenleDor.SPRating/js/documentrating.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitle" runat="server">
  <SharePoint:EncodedLiteral ID="EncodedLiteral2" runat="server" Text="Item Report" />
</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server">Item Report</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <asp:Panel ID="HeaderToolBarPanel" runat="server" />
  <table id="VoteTable" runat="server" width="100%"><tr><td><asp:Label ID="VoteValue" runat="server" /></td></tr></table>
  <asp:Label ID="ErrorLabel" runat="server" CssClass="ms-error" />
  <asp:Panel ID="VoteData" runat="server" />
</asp:Content>

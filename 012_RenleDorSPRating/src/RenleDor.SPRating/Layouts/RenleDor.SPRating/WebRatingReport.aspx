<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.SPRating.Layouts.RenleDor.SPRating.WebRatingReport" MasterPageFile="~/_layouts/application.master" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<%@ Register Tagprefix="Rating" Namespace="RenleDor.WebControls" Assembly="RenleDor.SPRating" %>
<asp:Content ContentPlaceHolderID="PlaceHolderAdditionalPageHead" runat="server">
  <link rel="stylesheet" type="text/css" href="/_layouts/RenleDor.SPRating/star_rating.css" />
</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitle" runat="server">
  <SharePoint:EncodedLiteral ID="EncodedLiteral2" runat="server" Text="Web Rating Report" />
</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server">Web Rating Report</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <p><SharePoint:EncodedLiteral ID="Warning" runat="server" Text="The votes given on the rated items of this web." /></p>
  <p><asp:Label ID="ErrorLabel" runat="server" CssClass="ms-error" /></p>
  <Rating:ReportWebControl ID="Report" runat="server" />
</asp:Content>

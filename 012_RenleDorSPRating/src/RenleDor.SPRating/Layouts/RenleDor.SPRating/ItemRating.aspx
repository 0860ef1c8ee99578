<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.SPRating.Layouts.RenleDor.SPRating.ItemRating" MasterPageFile="~/_layouts/application.master" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<asp:Content ContentPlaceHolderID="PlaceHolderAdditionalPageHead" runat="server">
  <link rel="stylesheet" type="text/css" href="/_layouts/RenleDor.SPRating/star_rating.css" />
  <script type="text/javascript" src="/_layouts/RenleDor.SPRating/js/anonymousrating.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitle" runat="server">
  <SharePoint:EncodedLiteral ID="EncodedLiteral2" runat="server" Text="Rate this item" />
</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server">Rate this item</asp:Content>
<asp:Content ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <p>
    <SharePoint:EncodedLiteral ID="RatingPrompt1" runat="server" Text="5 Stars (Best)" />
    <asp:RadioButtonList ID="RatingChoice" runat="server" Visible="false" RepeatDirection="Horizontal" RepeatLayout="Flow">
      <asp:ListItem Value="5" Text="5" /><asp:ListItem Value="4" Text="4" /><asp:ListItem Value="3" Text="3" /><asp:ListItem Value="2" Text="2" /><asp:ListItem Value="1" Text="1" />
    </asp:RadioButtonList>
    <SharePoint:EncodedLiteral ID="RatingPrompt2" runat="server" Text="1 Star (Worst)" />
  </p>
  <asp:Panel ID="AnonymousControls" runat="server" Visible="false">
    <p><asp:Literal ID="Anon1" runat="server" Text="Your name: " /><asp:TextBox ID="FullName" runat="server" /></p>
    <p><asp:Literal ID="Anon3" runat="server" Text="Your e-mail address: " /><asp:TextBox ID="EmailAddress" runat="server" onkeyup="ValidateEmailAddress(this);" /></p>
    <p><asp:Literal ID="AnswerQuestion" runat="server" Text="Answer this question" /> <asp:TextBox ID="Answer" runat="server" /></p>
  </asp:Panel>
  <p><asp:Label ID="Label1" runat="server" Text="Comment:" /><br /><asp:TextBox ID="UserComment" runat="server" TextMode="MultiLine" Rows="5" Columns="40" /></p>
  <p><asp:Label ID="ErrorLabel" runat="server" CssClass="ms-error" /></p>
  <p>
    <asp:Button ID="Btn" runat="server" Text="OK" OnClick="Btn_Click" />
    <asp:Button ID="BtnCancel" runat="server" Text="Cancel" OnClick="BtnCancel_Click" />
  </p>
  <asp:Panel ID="VoteData" runat="server" />
</asp:Content>

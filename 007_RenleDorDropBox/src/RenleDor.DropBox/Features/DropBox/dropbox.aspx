<%@ Page Language="C#" MasterPageFile="~masterurl/default.master" Inherits="Microsoft.SharePoint.WebPartPages.WebPartPage" %>
<%@ Register Tagprefix="DropBox" Namespace="RenleDor.DropBox.webcontrols" Assembly="RenleDor.DropBox, Version=1.0.0.0, Culture=neutral, PublicKeyToken=c9df45fabad0b6fe" %>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitle" runat="server">Dropbox</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderAdditionalPageHead" runat="server">
  <script type="text/javascript">
    function onSilverlightError(sender, args) {
      throw new Error("Unhandled Error in Silverlight Application: " + args.ErrorType + " " + args.ErrorCode + " " + args.ErrorMessage);
    }
  </script>
</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderPageTitleInTitleArea" runat="server">Dropbox</asp:Content>
<asp:Content ContentPlaceHolderId="PlaceHolderMain" runat="server">
  <div style="height:600px"><DropBox:dropboxcontrol runat="server" ID="DropBoxControl" /></div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RenleDor.SharePoint.AppFabric.Layouts.RenleDor.SharePoint.AppFabric.AppFabricWrapperConfigurationPage" MasterPageFile="~/_layouts/application.master" %>
<%@ Register Tagprefix="SharePoint" Namespace="Microsoft.SharePoint.WebControls" Assembly="Microsoft.SharePoint" %>
<%@ Register TagPrefix="wssuc" TagName="InputFormControl" Src="~/_controltemplates/InputFormControl.ascx" %>

<asp:Content ID="PageTitle" ContentPlaceHolderID="PlaceHolderPageTitle" runat="server">AppFabric Wrapper Configuration</asp:Content>
<asp:Content ID="PageTitleInTitleArea" ContentPlaceHolderID="PlaceHolderPageTitleInTitleArea" runat="server">AppFabric Wrapper Configuration</asp:Content>
<asp:Content ID="Main" ContentPlaceHolderID="PlaceHolderMain" runat="server">
  <asp:Button ID="m_updateButtonTop" runat="server" Text="Apply" OnClick="Confirm_Click" />
  <asp:Label ID="ErrorLabel" runat="server" CssClass="ms-error" />
  <table class="ms-propertysheet">
    <wssuc:InputFormControl ID="InputFormControl4" runat="server" LabelText="Cache name" ExampleText="Empty: the farm's default cache">
      <Template_Control><asp:TextBox ID="CacheNameTxt" runat="server" /></Template_Control>
    </wssuc:InputFormControl>
    <wssuc:InputFormControl ID="InputFormControl1" runat="server" LabelText="Local cache" ExampleText="Timeout in minutes">
      <Template_Control><asp:CheckBox ID="EnableLocalCache" runat="server" Text="Enable local cache" />
        <asp:TextBox ID="LocalCacheTimeout" runat="server" /></Template_Control>
    </wssuc:InputFormControl>
    <wssuc:InputFormControl ID="NotificationPolicy" runat="server" LabelText="Notifications" ExampleText="Polling interval in minutes">
      <Template_Control><asp:CheckBox ID="NotificationPolicyEnabled" runat="server" Text="Invalidate the local cache by notifications" />
        <asp:TextBox ID="NotificationPolling" runat="server" /></Template_Control>
    </wssuc:InputFormControl>
    <wssuc:InputFormControl ID="InputFormControl2" runat="server" LabelText="Cache servers" ExampleText="Separate the servers with ';'">
      <Template_Control><asp:TextBox ID="AppFabricServers" runat="server" /></Template_Control>
    </wssuc:InputFormControl>
    <wssuc:InputFormControl ID="InputFormControl3" runat="server" LabelText="Cache port">
      <Template_Control><asp:TextBox ID="AppFabricServerPort" runat="server" /></Template_Control>
    </wssuc:InputFormControl>
    <wssuc:InputFormControl ID="InputAutoDetect" runat="server" LabelText="Detect the farm's distributed cache servers">
      <Template_Control><asp:Button ID="AutoDetectBtn" runat="server" Text="Auto-detect" OnClick="AutoDetectBtn_Click" /></Template_Control>
    </wssuc:InputFormControl>
  </table>
</asp:Content>

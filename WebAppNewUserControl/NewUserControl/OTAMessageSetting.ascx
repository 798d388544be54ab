<%@ Control Language="C#" Inherits="WebApp.NewUserControl.OTAMessageSetting" %>
<asp:Label ID="lblMainTitle" runat="server" /><br />
<asp:Label ID="lblOTAPasswordTitle" runat="server" Text="OTA password" /><br />
<asp:Label ID="PassWord" runat="server" /> <asp:Label ID="lblPassWord" runat="server" /><br />
<asp:Label ID="ConfirmPassword" runat="server" /> <asp:Label ID="lblConfirmPassword" runat="server" /><br />
<asp:Label ID="lblRemoteMonitor" runat="server" Text="Remote monitor" /><br />
<div id="divRemotemonitorEnabled" runat="server">
    <asp:Label ID="lblMonitorTime" runat="server" /> <asp:Label ID="MonitorTime" runat="server" /> <asp:Label ID="unitMonitorTime" runat="server" Text="s" /><br />
    <asp:Label ID="lblIsSilence" runat="server" /> <asp:Label ID="IsSilence" runat="server" /><br />
</div>
<asp:Label ID="lblStunSetting" runat="server" Text="Stun" /><br />
<div id="divStunSetting" runat="server">
    <asp:Label ID="lblOTAChannel" runat="server" /> <asp:Label ID="lblAllZone" runat="server" /> <asp:Label ID="lblZoneChannel" runat="server" /><br />
</div>

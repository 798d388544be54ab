<%@ Control Language="C#" Inherits="WebApp.NewUserControl.VoiceCallSetting" %>
<asp:Label ID="lblMainTitle" runat="server" /><br />
<asp:Label ID="lblVoiceCallTitle" runat="server" /><br />
<asp:Label ID="lblCallTimeLimit" runat="server" /><br />
<asp:Label ID="CallTimeLimitOption" runat="server" /> <asp:Label ID="lblCallTimeLimitOption" runat="server" /><br />
<asp:Panel ID="pnlUserDefineCallTimeLimit" runat="server">
    <asp:Label ID="lblUserDefineCallTimeLimit" runat="server" /> <asp:Label ID="unitUserDefineCallTimeLimit" runat="server" /><br />
</asp:Panel>
<asp:Label ID="NPP" runat="server" /> <asp:Label ID="lblNPP" runat="server" /><br />
<asp:Label ID="lblEmergencyCallTitle" runat="server" /><br />
<asp:Label ID="lblEmergencyCallTitle2" runat="server" /><br />
<asp:Label ID="EmgType" runat="server" /> <asp:Label ID="lblEmgType" runat="server" /> <asp:Label ID="lblVoiceType" runat="server" /><br />
<asp:Panel ID="pnlForEmerVoice" runat="server">
    <asp:Label ID="ContactType" runat="server" /> <asp:Label ID="lblSendType" runat="server" /><br />
    <asp:Label ID="lblChannel" runat="server" /> <asp:Label ID="lblAllZone" runat="server" /> <asp:Label ID="lblZoneChannel" runat="server" /><br />
    <asp:Label ID="Sender" runat="server" /> <asp:Label ID="lblSendName" runat="server" /><br />
    <asp:Label ID="ACKTimeLimit" runat="server" /> <asp:Label ID="lblACKTimeLimit" runat="server" /> <asp:Label ID="unitACKTimeLimit" runat="server" /><br />
    <asp:Label ID="lblNoAckRetryTimes" runat="server" /><br />
    <asp:Label ID="ImpoliteRetryTimes" runat="server" /> <asp:Label ID="lblImpoliteRetryTimes" runat="server" /><br />
    <asp:Label ID="PoliteRetryTimes" runat="server" /> <asp:Label ID="lblPoliteRetryTimes" runat="server" /><br />
    <asp:Label ID="GPSInformInterval" runat="server" /> <asp:Label ID="lblGPSInformInterval" runat="server" /> <asp:Label ID="unitGPSInformInterval" runat="server" /><br />
</asp:Panel>
<asp:Panel ID="pnlHotMicLength" runat="server">
    <asp:Label ID="HotMicLength" runat="server" /> <asp:Label ID="lblHotMicLength" runat="server" /> <asp:Label ID="unitHotMicLength" runat="server" /><br />
</asp:Panel>
<asp:Label ID="lblMandownTitle" runat="server" /><br />
<asp:Label ID="TiltOnOff" runat="server" /> <asp:Label ID="lblTiltOnOff" runat="server" /><br />
<asp:Label ID="TiltLevel" runat="server" /> <asp:Label ID="lblTiltLevel" runat="server" /><br />
<asp:Label ID="TiltDuration" runat="server" /> <asp:Label ID="lblTiltDuration" runat="server" /> <asp:Label ID="unitTiltDuration" runat="server" /><br />
<asp:Label ID="TilePreAlertTime" runat="server" /> <asp:Label ID="lblTilePreAlertTime" runat="server" /> <asp:Label ID="unitTilePreAlertTime" runat="server" /><br />
<asp:Label ID="StillOnOff" runat="server" /> <asp:Label ID="lblStillOnOff" runat="server" /><br />
<asp:Label ID="StillDuration" runat="server" /> <asp:Label ID="lblStillDuration" runat="server" /> <asp:Label ID="unitStillDuration" runat="server" /><br />
<asp:Label ID="FreeFallOnOff" runat="server" /> <asp:Label ID="lblFreeFallOnOff" runat="server" /><br />
<asp:Label ID="FreeFallDuration" runat="server" /> <asp:Label ID="lblFreeFallDuration" runat="server" /> <asp:Label ID="unitFreeFallDuration" runat="server" /><br />

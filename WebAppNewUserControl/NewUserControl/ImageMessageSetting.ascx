<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ImageMessageSetting" %>
<asp:Label ID="lblMainTitle" runat="server" /><br />
<asp:Label ID="lblEditImage" runat="server" /><br />
<asp:Label ID="MaxVoiceNoteLen" runat="server" /> <asp:Label ID="lblMaxVoiceNoteLen" runat="server" /> <asp:Label ID="unitMaxVoiceNoteLen" runat="server" /><br />
<asp:Label ID="MaxTextNoteLen" runat="server" /> <asp:Label ID="lblMaxTextNoteLen" runat="server" /><br />
<asp:Label ID="lblSendImage" runat="server" /><br />
<asp:Label ID="SplitTime" runat="server" /> <asp:Label ID="lblSplitTime" runat="server" /> <asp:Label ID="unitSplitTime" runat="server" /><br />
<asp:Label ID="SplitRestTime" runat="server" /> <asp:Label ID="lblSplitRestTime" runat="server" /> <asp:Label ID="unitSplitRestTime" runat="server" /><br />
<asp:Label ID="lblReceiveImage" runat="server" /><br />
<asp:Label ID="ShowPercent" runat="server" /> <asp:Label ID="lblShowPercent" runat="server" /><br />
<asp:Label ID="lblResendImage" runat="server" /><br />
<asp:Label ID="EnableAutoResendReq" runat="server" /> <asp:Label ID="lblEnableAutoResendReq" runat="server" /><br />
<asp:Panel ID="pnlResend" runat="server">
    <asp:Label ID="CheckResendReqIntv" runat="server" /> <asp:Label ID="lblCheckResendReqIntv" runat="server" /> <asp:Label ID="unitCheckResendReqIntv" runat="server" Text="s" /><br />
    <asp:Label ID="AutoResendReqCount" runat="server" /> <asp:Label ID="lblAutoResendReqCount" runat="server" /><br />
    <asp:Label ID="ResendReqIntv" runat="server" /> <asp:Label ID="lblResendReqIntv" runat="server" /> <asp:Label ID="unitResendReqIntv" runat="server" Text="s" /><br />
</asp:Panel>

<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ZoneDetailMultiChannelScan" %>
<asp:Label ID="lblChannelList" runat="server" Text="Channels:" /> <asp:Label ID="txtChannelList" runat="server" /><br />
<asp:Label ID="lblPriorityScan" runat="server" Text="Priority scan:" /> <asp:Label ID="txtPriorityScanEnable" runat="server" /><br />
<asp:Label ID="lblPriorityCH1" runat="server" Text="Priority channel:" /> <asp:Label ID="txtPriorityCH1" runat="server" /><br />
<asp:Label ID="lblPrioritySamplingEnable" runat="server" Text="Priority sampling:" /> <asp:Label ID="txtPrioritySamplingEnable" runat="server" /><br />
<asp:Label ID="lblSamplingTimeSpan" runat="server" Text="Sampling time:" /> <asp:Label ID="txtSamplingTimeSpan" runat="server" /><br />
<asp:Label ID="lblStayTime" runat="server" Text="Stay time:" /> <asp:Label ID="txtStayTime" runat="server" /><br />
<asp:Label ID="Label3" runat="server" Text="Reset mode:" /> <asp:Label ID="txtResetMode" runat="server" /><br />
<asp:Label ID="Label7" runat="server" Text="Delay timer:" /> <asp:Label ID="txtDelayTimer" runat="server" /><br />
<asp:Label ID="Label5" runat="server" Text="Record delay:" /> <asp:Label ID="txtRecordDelayFunction" runat="server" /><br />
<asp:Label ID="Label11" runat="server" Text="Record delay timer:" /> <asp:Label ID="txtRecordDelayTimer" runat="server" /><br />
<asp:Label ID="Label13" runat="server" Text="Push to listen:" /> <asp:Label ID="txtPushtoListen" runat="server" /><br />
<asp:Label ID="Label15" runat="server" Text="Privacy:" /> <asp:Label ID="txtPrivacy" runat="server" /><br />
<asp:Label ID="Label17" runat="server" Text="Voice storage:" /> <asp:Label ID="txtVoiceStorage" runat="server" /><br />
<asp:Label ID="Label21" runat="server" Text="CTCSS/CDCSS:" /> <asp:Label ID="txtCTCDCSSOption" runat="server" /><br />

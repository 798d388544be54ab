<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucTwoToneParameter" %>
<div id="divTwoTone" runat="server">
    <asp:Label ID="TwoTone_Pretime" runat="server" Text="Pre-time:" /> <asp:Label ID="lbl2Tone_Pretime" runat="server" /> <asp:Label ID="unitTwoTone_Pretime" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_Tone1TxDuration" runat="server" Text="Tone 1 TX duration:" /> <asp:Label ID="lbl2Tone_Tone1TxDuration" runat="server" /> <asp:Label ID="unit2Tone_Tone1TxDuration" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_Gap1TxDuration" runat="server" Text="Gap 1 TX duration:" /> <asp:Label ID="lbl2Tone_Gap1TxDuration" runat="server" /> <asp:Label ID="unit2Tone_Gap1TxDuration" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_Tone2TxDurtaion" runat="server" Text="Tone 2 TX duration:" /> <asp:Label ID="lbl2Tone_Tone2TxDurtaion" runat="server" /> <asp:Label ID="unit2Tone_Tone2TxDurtaion" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_Gap2TxDuration" runat="server" Text="Gap 2 TX duration:" /> <asp:Label ID="lbl2Tone_Gap2TxDuration" runat="server" /> <asp:Label ID="unit2Tone_Gap2TxDuration" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_LongToneDuation" runat="server" Text="Long tone duration:" /> <asp:Label ID="lbl2Tone_LongToneDuation" runat="server" /> <asp:Label ID="unitTone_LongToneDuation" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_LongToneTxGap" runat="server" Text="Long tone TX gap:" /> <asp:Label ID="lbl2Tone_LongToneTxGap" runat="server" /> <asp:Label ID="unit2Tone_LongToneTxGap" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_LongToneRxTmout" runat="server" Text="Long tone RX timeout:" /> <asp:Label ID="lbl2Tone_LongToneRxTmout" runat="server" /> <asp:Label ID="unitTone_LongToneRxTmout" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_RxTimeout" runat="server" Text="RX timeout:" /> <asp:Label ID="lbl2Tone_RxTimeout" runat="server" /> <asp:Label ID="unit2Tone_RxTimeout" runat="server" Text="ms" /><br />
    <asp:Label ID="TwoTone_SignalingActivityTimeout" runat="server" Text="Signalling activity timeout:" /> <asp:Label ID="lbl2Tone_SignalingActivityTimeout" runat="server" /> <asp:Label ID="unit2Tone_SignalingActivityTimeout" runat="server" Text="ms" /><br />
</div>

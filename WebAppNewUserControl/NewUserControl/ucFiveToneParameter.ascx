<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucFiveToneParameter" %>
<div id="div5Tone" runat="server">
    <asp:Label ID="ToneTableType" runat="server" Text="Tone table:" /> <asp:Label ID="lbl5Tone_ToneTableType" runat="server" /><br />
    <asp:Label ID="Tone1" runat="server" Text="Tone 1:" /> <asp:Label ID="lbl5Tone_Tone1" runat="server" /> <asp:Label ID="unit5Tone_Tone1" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone2" runat="server" Text="Tone 2:" /> <asp:Label ID="lbl5Tone_Tone2" runat="server" /> <asp:Label ID="unit5Tone_Tone2" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone3" runat="server" Text="Tone 3:" /> <asp:Label ID="lbl5Tone_Tone3" runat="server" /> <asp:Label ID="unit5Tone_Tone3" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone4" runat="server" Text="Tone 4:" /> <asp:Label ID="lbl5Tone_Tone4" runat="server" /> <asp:Label ID="unit5Tone_Tone4" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone5" runat="server" Text="Tone 5:" /> <asp:Label ID="lbl5Tone_Tone5" runat="server" /> <asp:Label ID="unit5Tone_Tone5" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone6" runat="server" Text="Tone 6:" /> <asp:Label ID="lbl5Tone_Tone6" runat="server" /> <asp:Label ID="unit5Tone_Tone6" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone7" runat="server" Text="Tone 7:" /> <asp:Label ID="lbl5Tone_Tone7" runat="server" /> <asp:Label ID="unit5Tone_Tone7" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone8" runat="server" Text="Tone 8:" /> <asp:Label ID="lbl5Tone_Tone8" runat="server" /> <asp:Label ID="unit5Tone_Tone8" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone9" runat="server" Text="Tone 9:" /> <asp:Label ID="lbl5Tone_Tone9" runat="server" /> <asp:Label ID="unit5Tone_Tone9" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone10" runat="server" Text="Tone 10:" /> <asp:Label ID="lbl5Tone_Tone10" runat="server" /> <asp:Label ID="unit5Tone_Tone10" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone11" runat="server" Text="Tone 11:" /> <asp:Label ID="lbl5Tone_Tone11" runat="server" /> <asp:Label ID="unit5Tone_Tone11" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone12" runat="server" Text="Tone 12:" /> <asp:Label ID="lbl5Tone_Tone12" runat="server" /> <asp:Label ID="unit5Tone_Tone12" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone13" runat="server" Text="Tone 13:" /> <asp:Label ID="lbl5Tone_Tone13" runat="server" /> <asp:Label ID="unit5Tone_Tone13" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone14" runat="server" Text="Tone 14:" /> <asp:Label ID="lbl5Tone_Tone14" runat="server" /> <asp:Label ID="unit5Tone_Tone14" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone15" runat="server" Text="Tone 15:" /> <asp:Label ID="lbl5Tone_Tone15" runat="server" /> <asp:Label ID="unit5Tone_Tone15" runat="server" Text="Hz" /><br />
    <asp:Label ID="Tone16" runat="server" Text="Tone 16:" /> <asp:Label ID="lbl5Tone_Tone16" runat="server" /> <asp:Label ID="unit5Tone_Tone16" runat="server" Text="Hz" /><br />
    <asp:Label ID="ToneRepeater" runat="server" Text="Repeat tone:" /> <asp:Label ID="lbl5Tone_ToneRepeater" runat="server" /><br />
    <asp:Label ID="ToneGroup" runat="server" Text="Group tone:" /> <asp:Label ID="lbl5Tone_ToneGroup" runat="server" /><br />
    <asp:Label ID="ToneAck" runat="server" Text="ACK tone:" /> <asp:Label ID="lbl5Tone_ToneAck" runat="server" /><br />
    <asp:Label ID="ToneLink" runat="server" Text="Link tone:" /> <asp:Label ID="lbl5Tone_ToneLink" runat="server" /><br />
    <asp:Label ID="SrcIdTxFlag" runat="server" Text="Send own ID:" /> <asp:Label ID="lbl5Tone_SrcIdTxFlag" runat="server" /><br />
    <asp:Label ID="Ling2TxType" runat="server" Text="Link 2 TX type:" /> <asp:Label ID="lbl5Tone_Ling2TxType" runat="server" /><br />
    <asp:Label ID="AckTxType" runat="server" Text="ACK TX type:" /> <asp:Label ID="lbl5Tone_AckTxType" runat="server" /><br />
    <asp:Label ID="RepeaterAccTxType" runat="server" Text="Repeater access:" /> <asp:Label ID="lbl5Tone_RepeaterAccTxType" runat="server" /><br />
    <asp:Label ID="RepeaterID" runat="server" Text="Repeater ID:" /> <asp:Label ID="lblRepeaterID" runat="server" /><br />
    <asp:Label ID="NormalDigitTxDur" runat="server" Text="Digit TX duration:" /> <asp:Label ID="lbl5Tone_NormalDigitTxDur" runat="server" /> <asp:Label ID="unit5Tone_NormalDigitTxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="RepeaterIDFristToneTimeout" runat="server" Text="First repeater ID tone duration:" /> <asp:Label ID="lbl5Tone_RepeaterIDFristToneTimeout" runat="server" /> <asp:Label ID="unitRepeaterIDFristToneTimeout" runat="server" Text="ms" /><br />
    <asp:Label ID="FirstSrcIdTxDur" runat="server" Text="First source ID tone duration:" /> <asp:Label ID="lbl5Tone_FirstSrcIdTxDur" runat="server" /> <asp:Label ID="unit5Tone_FirstSrcIdTxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="FirstDestIdTxDur" runat="server" Text="First destination ID tone duration:" /> <asp:Label ID="lbl5Tone_FirstDestIdTxDur" runat="server" /> <asp:Label ID="unit5Tone_FirstDestIdTxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="LinkTxDur" runat="server" Text="Link tone duration:" /> <asp:Label ID="lbl5Tone_LinkTxDur" runat="server" /> <asp:Label ID="unit5Tone_LinkTxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="Link1TxDur" runat="server" Text="Link 1 tone duration:" /> <asp:Label ID="lbl5Tone_Link1TxDur" runat="server" /> <asp:Label ID="unit5Tone_Link1TxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="Link2TxDur" runat="server" Text="Link 2 tone duration:" /> <asp:Label ID="lbl5Tone_Link2TxDur" runat="server" /> <asp:Label ID="unit5Tone_Link2TxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="LinkaTxDur" runat="server" Text="Link A tone duration:" /> <asp:Label ID="lbl5Tone_LinkaTxDur" runat="server" /> <asp:Label ID="unit5Tone_LinkaTxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="LeadOutTxDur" runat="server" Text="Lead-out duration:" /> <asp:Label ID="lbl5Tone_LeadOutTxDur" runat="server" /> <asp:Label ID="unit5Tone_LeadOutTxDur" runat="server" Text="ms" /><br />
    <asp:Label ID="NoSigActTimeout" runat="server" Text="Signalling activity timeout:" /> <asp:Label ID="lbl5Tone_NoSigActTimeout" runat="server" /> <asp:Label ID="unit5Tone_NoSigActTimeout" runat="server" Text="ms" /><br />
    <asp:Label ID="AcCKWaitTimeout" runat="server" Text="ACK wait timeout:" /> <asp:Label ID="lbl5Tone_AcCKWaitTimeout" runat="server" /> <asp:Label ID="unit5Tone_AcCKWaitTimeout" runat="server" Text="ms" /><br />
    <asp:Label ID="RxToneGap" runat="server" Text="RX tone gap:" /> <asp:Label ID="lbl5Tone_RxToneGap" runat="server" /> <asp:Label ID="unit5Tone_RxToneGap" runat="server" Text="ms" /><br />
    <asp:Label ID="RxTimeout" runat="server" Text="RX timeout:" /> <asp:Label ID="lbl5Tone_RxTimeout" runat="server" /> <asp:Label ID="unit5Tone_RxTimeout" runat="server" Text="ms" /><br />
    <asp:Label ID="ACKWaitFlag" runat="server" Text="Wait for ACK:" /> <asp:Label ID="lbl5Tone_ACKWaitFlag" runat="server" /><br />
</div>

<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucDMRParameter" %>
<div id="divDMR" runat="server">
    <asp:Label ID="DMRCompatibility" runat="server" /> <asp:Label ID="lblDMRCopatibility" runat="server" /><br />
    <asp:Label ID="TxPreFrames" runat="server" /> <asp:Label ID="lblDMR_TxPreFrames" runat="server" /><br />
    <asp:Label ID="SignalingActivityTimeout" runat="server" /> <asp:Label ID="lblDMR_SignalingActivityTimeout" runat="server" /> <asp:Label ID="unitSignalingActivityTimeou" runat="server" Text="ms" /><br />
    <asp:Label ID="ACKWaitTimeout" runat="server" /> <asp:Label ID="lblDMR_ACKWaitTimeout" runat="server" /> <asp:Label ID="unitACKWaitTimeout" runat="server" Text="ms" /><br />
    <asp:Label ID="RCRxEnable" runat="server" /> <asp:Label ID="lblDMR_RCRxEnable" runat="server" /><br />
    <asp:Label ID="RepeaterSlot" runat="server" /> <asp:Label ID="lblRepeaterSlot" runat="server" /><br />
    <asp:Label ID="RepeaterTiming" runat="server" /> <asp:Label ID="lblRepeaterTiming" runat="server" /><br />
</div>

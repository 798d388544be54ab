<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucP25CParameter" %>
<div id="divP25C" runat="server">
    <asp:Label ID="P25C_TxPreTime" runat="server" /> <asp:Label ID="lblP25C_TxPreTime" runat="server" /> <asp:Label ID="unitP25C_TxPreTime" runat="server" Text="ms" /><br />
    <asp:Label ID="P25C_SAT" runat="server" /> <asp:Label ID="lblP25C_SAT" runat="server" /> <asp:Label ID="unitP25C_SAT" runat="server" Text="ms" /><br />
    <asp:Label ID="P25C_ACK" runat="server" /> <asp:Label ID="lblP25C_ACK" runat="server" /> <asp:Label ID="unitP25C_ACK" runat="server" Text="ms" /><br />
</div>

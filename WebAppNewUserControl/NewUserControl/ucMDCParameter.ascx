<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucMDCParameter" %>
<div id="divMDC" runat="server">
    <asp:Label ID="SignallingActivityTimeout" runat="server" /> <asp:Label ID="lblMDC1200_SignallingActivityTimeout" runat="server" /> <asp:Label ID="unitMDC1200SignallingActivityTimeout" runat="server" Text="ms" /><br />
</div>

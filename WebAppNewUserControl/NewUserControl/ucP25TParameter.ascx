<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucP25TParameter" %>
<div id="divP25T" runat="server">
    <asp:Label ID="P25T_RFSSTimeout" runat="server" /> <asp:Label ID="lblP25T_RFSSTimeout" runat="server" /> <asp:Label ID="unitP25T_RFSSTimeout" runat="server" Text="ms" /><br />
</div>

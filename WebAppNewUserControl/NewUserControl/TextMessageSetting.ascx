<%@ Control Language="C#" Inherits="WebApp.NewUserControl.TextMessageSetting" %>
<asp:Label ID="lblMainTitle" runat="server" /><br />
<asp:Label ID="ConnedMessageTitle" runat="server" /><br />
<asp:Repeater ID="rpConnedMsg" runat="server" OnItemDataBound="rpConnedMsg_OnItemDataBound">
    <HeaderTemplate><table><tr><th><asp:Label ID="lblConnedMsg" runat="server" /></th></tr></HeaderTemplate>
    <ItemTemplate><tr><td><%# Eval("Content") %></td></tr></ItemTemplate>
    <FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Label ID="lblTextMessageTitle" runat="server" /><br />
<asp:Label ID="MaxLen" runat="server" /> <asp:Label ID="lblMaxLen" runat="server" /><br />

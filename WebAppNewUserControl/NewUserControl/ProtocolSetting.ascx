<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ProtocolSetting" %>
<asp:Label ID="lblFreSystemTitle" runat="server" /><br />
<asp:Label ID="lblProtocolTitle" runat="server" Text="Protocols:" /> <asp:Label ID="lblProtocolCount" runat="server" /><br />
<table>
    <tr id="Tr1" runat="server"><td><asp:Label ID="lblProtocolNo1" runat="server" Text="1" /></td><td><asp:Label ID="lblProtocolType1" runat="server" /></td></tr>
    <tr id="Tr2" runat="server"><td></td><td><asp:Panel ID="Panel1" runat="server" /></td></tr>
    <tr id="Tr3" runat="server"><td><asp:Label ID="lblProtocolNo2" runat="server" Text="2" /></td><td><asp:Label ID="lblProtocolType2" runat="server" /></td></tr>
    <tr id="Tr4" runat="server"><td></td><td><asp:Panel ID="Panel2" runat="server" /></td></tr>
    <tr id="Tr5" runat="server"><td><asp:Label ID="lblProtocolNo3" runat="server" Text="3" /></td><td><asp:Label ID="lblProtocolType3" runat="server" /></td></tr>
    <tr id="Tr6" runat="server"><td></td><td><asp:Panel ID="Panel3" runat="server" /></td></tr>
    <tr id="Tr7" runat="server"><td><asp:Label ID="lblProtocolNo4" runat="server" Text="4" /></td><td><asp:Label ID="lblProtocolType4" runat="server" /></td></tr>
    <tr id="Tr8" runat="server"><td></td><td><asp:Panel ID="Panel4" runat="server" /></td></tr>
    <tr id="Tr9" runat="server"><td><asp:Label ID="lblProtocolNo5" runat="server" Text="5" /></td><td><asp:Label ID="lblProtocolType5" runat="server" /></td></tr>
    <tr id="Tr10" runat="server"><td></td><td><asp:Panel ID="Panel5" runat="server" /></td></tr>
    <tr id="Tr11" runat="server"><td><asp:Label ID="lblProtocolNo6" runat="server" Text="6" /></td><td><asp:Label ID="lblProtocolType6" runat="server" /></td></tr>
    <tr id="Tr12" runat="server"><td></td><td><asp:Panel ID="Panel6" runat="server" /></td></tr>
    <tr id="Tr13" runat="server"><td><asp:Label ID="lblProtocolNo7" runat="server" Text="7" /></td><td><asp:Label ID="lblProtocolType7" runat="server" /></td></tr>
    <tr id="Tr14" runat="server"><td></td><td><asp:Panel ID="Panel7" runat="server" /></td></tr>
    <tr id="Tr15" runat="server"><td><asp:Label ID="lblProtocolNo8" runat="server" Text="8" /></td><td><asp:Label ID="lblProtocolType8" runat="server" /></td></tr>
    <tr id="Tr16" runat="server"><td></td><td><asp:Panel ID="Panel8" runat="server" /></td></tr>
    <tr id="Tr17" runat="server"><td><asp:Label ID="lblProtocolNo9" runat="server" Text="9" /></td><td><asp:Label ID="lblProtocolType9" runat="server" /></td></tr>
    <tr id="Tr18" runat="server"><td></td><td><asp:Panel ID="Panel9" runat="server" /></td></tr>
    <tr id="Tr19" runat="server"><td><asp:Label ID="lblProtocolNo10" runat="server" Text="10" /></td><td><asp:Label ID="lblProtocolType10" runat="server" /></td></tr>
    <tr id="Tr20" runat="server"><td></td><td><asp:Panel ID="Panel10" runat="server" /></td></tr>
    <tr id="Tr21" runat="server"><td><asp:Label ID="lblProtocolNo11" runat="server" Text="11" /></td><td><asp:Label ID="lblProtocolType11" runat="server" /></td></tr>
    <tr id="Tr22" runat="server"><td></td><td><asp:Panel ID="Panel11" runat="server" /></td></tr>
    <tr id="Tr23" runat="server"><td><asp:Label ID="lblProtocolNo12" runat="server" Text="12" /></td><td><asp:Label ID="lblProtocolType12" runat="server" /></td></tr>
    <tr id="Tr24" runat="server"><td></td><td><asp:Panel ID="Panel12" runat="server" /></td></tr>
    <tr id="Tr25" runat="server"><td><asp:Label ID="lblProtocolNo13" runat="server" Text="13" /></td><td><asp:Label ID="lblProtocolType13" runat="server" /></td></tr>
    <tr id="Tr26" runat="server"><td></td><td><asp:Panel ID="Panel13" runat="server" /></td></tr>
    <tr id="Tr27" runat="server"><td><asp:Label ID="lblProtocolNo14" runat="server" Text="14" /></td><td><asp:Label ID="lblProtocolType14" runat="server" /></td></tr>
    <tr id="Tr28" runat="server"><td></td><td><asp:Panel ID="Panel14" runat="server" /></td></tr>
    <tr id="Tr29" runat="server"><td><asp:Label ID="lblProtocolNo15" runat="server" Text="15" /></td><td><asp:Label ID="lblProtocolType15" runat="server" /></td></tr>
    <tr id="Tr30" runat="server"><td></td><td><asp:Panel ID="Panel15" runat="server" /></td></tr>
    <tr id="Tr31" runat="server"><td><asp:Label ID="lblProtocolNo16" runat="server" Text="16" /></td><td><asp:Label ID="lblProtocolType16" runat="server" /></td></tr>
    <tr id="Tr32" runat="server"><td></td><td><asp:Panel ID="Panel16" runat="server" /></td></tr>
</table>

<%@ Control Language="C#" Inherits="WebApp.NewUserControl.unEnableDisableFuntion" %>
<asp:Panel ID="pnlFunction" runat="server">
    <asp:Label ID="lblFunction" runat="server" /><br />
    <asp:GridView ID="dgvFunction" runat="server" ShowHeader="false" />
</asp:Panel>

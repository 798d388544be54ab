<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucFunctionSelect" %>
<%@ Register TagPrefix="uc" TagName="unEnableDisableFuntion" Src="~/NewUserControl/unEnableDisableFuntion.ascx" %>
<asp:Label ID="lblMainTitle" runat="server" /><br />
<asp:Label ID="lblCount" runat="server" /><br />
<asp:GridView ID="dgvStandardFunction" runat="server" ShowHeader="false" />
<asp:Label ID="lblFunctionEnableDisable" runat="server" Text="Enabled functions" /><br />
<asp:Repeater ID="rpEnableDisableFuntion" runat="server" OnItemDataBound="rpEnableDisableFuntion_ItemDataBound">
    <ItemTemplate><uc:unEnableDisableFuntion ID="unEnableDisableFuntion" runat="server" /></ItemTemplate>
</asp:Repeater>

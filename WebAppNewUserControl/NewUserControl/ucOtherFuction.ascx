<%@ Control Language="C#" Inherits="WebApp.NewUserControl.ucOtherFuction" %>
<asp:Label ID="lblMainTitle" runat="server" /><br />
<asp:Label ID="RadioLocationInform" runat="server" /><br />
<div id="divRadioLocationInform" runat="server">
    <asp:Label ID="IntervalForInform" runat="server" /> <asp:Label ID="lblIntervalForInform" runat="server" /> <asp:Label ID="unitIntervalForInform" runat="server" Text="s" /><br />
    <asp:Label ID="lblInform" runat="server" /><br />
    <asp:Label ID="labInformNum" runat="server" /> <asp:Label ID="lblInformNum" runat="server" /><br />
    <asp:Repeater ID="rpRadioLocationInform" runat="server" OnItemDataBound="rpRadioLocationInform_ItemDataBound">
        <HeaderTemplate>
            <table><tr>
                <th><asp:Label ID="lblInformNo" runat="server" /></th>
                <th><asp:Label ID="lblZone" runat="server" /></th>
                <th><asp:Label ID="lblChannelID" runat="server" /></th>
                <th><asp:Label ID="lblContactType" runat="server" /></th>
                <th><asp:Label ID="lblContactID" runat="server" /></th>
            </tr>
        </HeaderTemplate>
        <ItemTemplate>
            <tr><td><%# Eval("InformNo") %></td><td><%# Eval("Zone") %></td><td><%# Eval("ChannelID") %></td><td><%# Eval("ContactType") %></td><td><%# Eval("ContactID") %></td></tr>
        </ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
    </asp:Repeater>
</div>
<asp:Label ID="lblOutRangeSetting" runat="server" Text="Out of range alert" /><br />
<div id="div1" runat="server">
    <asp:Label ID="lblHysteresisTime" runat="server" Text="Hysteresis time:" /> <asp:Label ID="txtHysteresisTime" runat="server" /><br />
    <asp:Label ID="lblAlertRepeatedly" runat="server" Text="Alert repeatedly:" /> <asp:Label ID="txtAlertRepeatedly" runat="server" /><br />
    <asp:Panel ID="pnlOutRangeSetting" runat="server">
        <asp:Label ID="lblAlertDuration" runat="server" Text="Alert duration:" /> <asp:Label ID="txtAlertDuration" runat="server" /> <asp:Label ID="unitAlertDuration" runat="server" Text="s" /><br />
        <asp:Label ID="lblAlertInterval" runat="server" Text="Alert interval:" /> <asp:Label ID="txtAlertInterval" runat="server" /> <asp:Label ID="unitAlertInterval" runat="server" Text="s" /><br />
    </asp:Panel>
</div>
<asp:Label ID="DisplayFormatTitle" runat="server" /><br />
<div id="divDisplayFormat" runat="server">
    <asp:Label ID="FreqVisible" runat="server" /> <asp:Label ID="lblFreqVisible" runat="server" /><br />
    <asp:Label ID="MenuUIType" runat="server" /> <asp:Label ID="lblMenuUIType" runat="server" /><br />
    <asp:Label ID="GpsShowType" runat="server" /> <asp:Label ID="lblGpsShowType" runat="server" /><br />
    <asp:Label ID="lblCallIdShowType" runat="server" Text="Call ID:" /> <asp:Label ID="txtCallIdShowType" runat="server" /><br />
    <asp:Label ID="lblSysIdShowType" runat="server" Text="System ID:" /> <asp:Label ID="txtSysIdShowType" runat="server" /><br />
</div>
<asp:Label ID="TodaySettingTitle" runat="server" /><br />
<div id="divTodaySetting" runat="server">
    <asp:Label ID="ReadTone" runat="server" /> <asp:Label ID="lblReadTone" runat="server" /><br />
    <asp:Panel ID="pnlAlertTone" runat="server">
        <asp:Label ID="AlertToneInterval" runat="server" /> <asp:Label ID="lblAlertToneInterval" runat="server" /> <asp:Label ID="unitAlertToneInterval" runat="server" Text="s" /><br />
    </asp:Panel>
</div>

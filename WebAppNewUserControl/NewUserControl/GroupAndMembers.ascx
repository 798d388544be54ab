<%@ Control Language="C#" Inherits="WebApp.NewUserControl.GroupAndMembers" %>
<asp:Label ID="lblGroupMemberCodeTitle" runat="server" /><br />
<asp:Label ID="lblGroupAddressTitle" runat="server" Text="Group address" /><br />
<asp:Label ID="lblGroupCountTitle" runat="server" /> <asp:Label ID="lblGroupCount" runat="server" /><br />
<asp:GridView ID="gvGroupAddress" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="GroupNo" />
        <asp:BoundField DataField="GroupName" HeaderText="Group name" />
        <asp:BoundField DataField="RecordFlag" HeaderText="Recording" />
        <asp:BoundField DataField="AlertMode" HeaderText="Alert mode" />
        <asp:BoundField DataField="AlertToneID" HeaderText="Alert tone" />
        <asp:BoundField DataField="Relay" HeaderText="Relay" />
        <asp:BoundField DataField="TwoTone" HeaderText="2-Tone" HtmlEncode="false" />
        <asp:BoundField DataField="FiveSixTone" HeaderText="5/6-Tone" HtmlEncode="false" />
        <asp:BoundField DataField="MDC1200" HeaderText="MDC1200" HtmlEncode="false" />
        <asp:BoundField DataField="DVOA" HeaderText="DVOA" HtmlEncode="false" />
        <asp:BoundField DataField="DMR" HeaderText="DMR" HtmlEncode="false" />
        <asp:BoundField DataField="P25C" HeaderText="P25C" HtmlEncode="false" />
        <asp:BoundField DataField="P25T" HeaderText="P25T" HtmlEncode="false" />
        <asp:BoundField DataField="P25T_SubGroup" HeaderText="P25T sub-group" HtmlEncode="false" />
    </Columns>
</asp:GridView>
<asp:GridView ID="gvMemberAddress" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="RadioNo" HeaderText="Radio number" />
        <asp:BoundField DataField="MemberName" HeaderText="Member name" />
        <asp:BoundField DataField="MemberType" HeaderText="Member type" />
        <asp:BoundField DataField="RadioType" HeaderText="Radio type" />
        <asp:BoundField DataField="TwoTone" HeaderText="2-Tone" HtmlEncode="false" />
        <asp:BoundField DataField="FiveSixTone" HeaderText="5/6-Tone" HtmlEncode="false" />
        <asp:BoundField DataField="MDC1200" HeaderText="MDC1200" HtmlEncode="false" />
        <asp:BoundField DataField="DVOA" HeaderText="DVOA" HtmlEncode="false" />
        <asp:BoundField DataField="DMR" HeaderText="DMR" HtmlEncode="false" />
        <asp:BoundField DataField="P25C" HeaderText="P25C" HtmlEncode="false" />
        <asp:BoundField DataField="P25T" HeaderText="P25T" HtmlEncode="false" />
    </Columns>
</asp:GridView>
<asp:GridView ID="gvGroupMembers" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="GroupNo" />
        <asp:BoundField DataField="GroupName" HeaderText="Group name" />
        <asp:BoundField DataField="GroupMember" HeaderText="Group members" HtmlEncode="false" />
    </Columns>
</asp:GridView>

<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="PelsaVan.Business" %>
<%@ Import Namespace="PelsaVan.ZoneData" %>
<script runat="server">
    // A test page of the web tests: the multi-channel scan of knob position ?knob=N of zone
    // ?zone=ID in the profile ?db=PATH, bound as the zone detail binds it.
    protected void Page_Load(object sender, EventArgs e)
    {
        PelsaVan.FilePath.PathsManagement.DbFileFullPath = Request.QueryString["db"];
        int knob = int.Parse(Request.QueryString["knob"]);
        Zone zone;
        List<ReceivingMode> modes;
        List<SingleChannel> singles;
        List<MultiChannelScan> scans;
        List<AllBandScan> allBand;
        List<P25TKnobGroup> p25;
        new ZoneBiz().GetZoneAllInfoByZoneId(Request.QueryString["zone"], out zone, out modes, out singles, out scans, out allBand, out p25);
        VoiceCallBiz calls = new VoiceCallBiz();
        WebApp.NewUserControl.ZoneDetailMultiChannelScan control = (WebApp.NewUserControl.ZoneDetailMultiChannelScan)LoadControl("~/NewUserControl/ZoneDetailMultiChannelScan.ascx");
        form.Controls.Add(control);
        control.BindData(modes.Find(m => m.KnobIndex == knob), scans.Find(s => s.KnobIndex == knob), null, calls.GetAllZoneRecevingModeLst(), calls.GetAllSingleConvCHKnob(), calls.GetAllAdvancedConvCHKnob());
    }
</script>
<html>
<body>
    <form id="form" runat="server"></form>
</body>
</html>

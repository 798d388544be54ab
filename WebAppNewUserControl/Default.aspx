<%@ Page Language="C#" %>
<%@ Import Namespace="System.Reflection" %>
<script runat="server">
    // The example page (README): shows the web user control named by ?control=NAME, bound to the
    // profile database ?db=PATH through its BindControl(dbPath, order, isJustView). Controls
    // without it (the protocol parameters, unEnableDisableFuntion, ZoneDetailMultiChannelScan)
    // are bound by the controls that hold them, so here they show unbound.
    protected void Page_Load(object sender, EventArgs e)
    {
        Control control = LoadControl("~/NewUserControl/" + Request.QueryString["control"] + ".ascx");
        form.Controls.Add(control);
        MethodInfo bind = control.GetType().GetMethod("BindControl", new[] { typeof(string), typeof(int), typeof(string) });
        if (bind != null)
            bind.Invoke(control, new object[] { Request.QueryString["db"], 1, "1" });
    }
</script>
<html>
<body>
    <form id="form" runat="server"></form>
</body>
</html>

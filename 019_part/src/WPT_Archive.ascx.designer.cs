public partial class WPT_Archive
{
    protected global::System.Web.UI.WebControls.Menu Menu3;
    protected global::System.Web.UI.WebControls.MultiView MultiView1;
}

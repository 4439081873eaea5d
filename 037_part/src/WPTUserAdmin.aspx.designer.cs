public partial class WPTUserAdmin
{
    protected global::System.Web.UI.WebControls.Menu Menu3;
    protected global::System.Web.UI.WebControls.MultiView MultiView1;
    protected global::System.Web.UI.WebControls.View Tab1;
    protected global::System.Web.UI.WebControls.View Tab2;
}

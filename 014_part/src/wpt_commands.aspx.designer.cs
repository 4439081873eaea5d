public partial class WPTCommands
{
    protected global::System.Web.UI.WebControls.Menu menuCommand;
    protected global::System.Web.UI.WebControls.MultiView MultiView1;
}

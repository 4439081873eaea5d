public partial class Configuration_Node
{
    protected global::System.Web.UI.WebControls.TextBox txtRepeaterID;
    protected global::System.Web.UI.WebControls.TextBox txtLocation;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::WPT_DisplayMessage objWPT_DisplayMessage;
    protected global::System.Web.UI.WebControls.GridView gvRepeater;
    protected global::System.Web.UI.WebControls.SqlDataSource sqldsRepeaters;
}

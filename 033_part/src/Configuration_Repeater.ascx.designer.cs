public partial class Configuration_Repeater
{
    protected global::System.Web.UI.WebControls.TextBox txtNodeID;
    protected global::System.Web.UI.WebControls.TextBox txtNodeName;
    protected global::System.Web.UI.WebControls.TextBox txtLocation;
    protected global::System.Web.UI.WebControls.TextBox txtBacnetID;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::WPT_DisplayMessage objWPT_DisplayMessage;
    protected global::System.Web.UI.WebControls.GridView gvNodes;
    protected global::System.Web.UI.WebControls.SqlDataSource sqldsNodes;
}

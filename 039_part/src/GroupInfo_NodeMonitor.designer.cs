public partial class GroupInfo_NodeMonitor
{
    protected global::System.Web.UI.WebControls.GridView gvNodeMonitor;
    protected global::System.Web.UI.WebControls.SqlDataSource WPTData;
    protected global::System.Web.UI.WebControls.Button btnUpdate;
    protected global::System.Web.UI.WebControls.Button btnRefresh;
}

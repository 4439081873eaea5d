public partial class Commands_NodeStatus
{
    protected global::System.Web.UI.WebControls.GridView gvNodeStatus;
}

public partial class TreeViewPage
{
    protected System.Web.UI.WebControls.Label lblGroupStructure;
    protected System.Web.UI.WebControls.Menu Menu3;
    protected System.Web.UI.WebControls.TextBox txtSearch;
    protected System.Web.UI.WebControls.ImageButton imgbtnSearch;
    protected System.Web.UI.WebControls.TreeView TreeView1;
    protected System.Web.UI.WebControls.Panel panelTreeview;
    protected System.Web.UI.WebControls.HiddenField hdnGroupType;
    protected System.Web.UI.WebControls.HiddenField hdnGroupName;
    protected System.Web.UI.WebControls.HiddenField hdnGroupValue;
    protected System.Web.UI.WebControls.HiddenField hdnTreeViewChange;
    protected System.Web.UI.WebControls.HiddenField hdnNodeDetail;
    protected GroupInfo_NodeMonitor NodeMonitor1;
    protected System.Web.UI.WebControls.View Dashboard;
    protected GroupInfo_ChangeSetPoint ChangeSetPoint1;
    protected System.Web.UI.WebControls.View ChangeSetpoint;
    protected NodeMonitorTab_WPT_Report WPT_Report1;
    protected System.Web.UI.WebControls.View Reports;
    protected Commands_NodeStatus NetworkMonitor1;
    protected System.Web.UI.WebControls.View RepeaterHealth;
    protected NodeMonitorTab_Search Search1;
    protected System.Web.UI.WebControls.View View1;
    protected System.Web.UI.WebControls.MultiView MultiView1;
    protected System.Web.UI.WebControls.Panel Panel1;
}

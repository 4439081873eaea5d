using System;
using System.Data;
using System.Web.UI.WebControls;

/// <summary>
/// The dashboard's search tab: lists the nodes whose hex ID or name matches the text typed.
/// </summary>
public partial class NodeMonitorTab_Search : System.Web.UI.UserControl
{
    protected TextBox txtSearchNode;
    protected Button btnSearchNode;
    protected GridView gvSearchResult;

    protected void btnSearchNode_Click(object sender, EventArgs e)
    {
        WPT_Common objCommon = new WPT_Common();
        DataView dvNodes = new DBComponents().GetGridViewData().Tables[0].DefaultView;
        string strNodeID = objCommon.ParseHextoString(txtSearchNode.Text);

        // A node ID that matches no row falls back to the name.
        if (strNodeID != "" && strNodeID != "0")
            dvNodes.RowFilter = String.Format("NodeID={0}", strNodeID);
        if (dvNodes.RowFilter == "" || dvNodes.Count == 0)
            dvNodes.RowFilter = String.Format("NodeName like '%{0}%'", txtSearchNode.Text);

        gvSearchResult.DataSource = dvNodes;
        gvSearchResult.DataBind();
        objCommon.makeTreeViewVisible(Page);
    }
}

/*
 * Builds a two-level tree of node groups and their nodes from two DataSets on the first request,
 * appending a type tag after a semicolon to each node value. Selecting a tree node, running a
 * search or loading the page writes the chosen id, display text, type and a change flag into
 * hidden fields that the other controls on the page read. The search scans the children of the
 * first group only, so populateTreeview must have filled the tree before a search can match
 * anything. A tab menu switches the MultiView and hides the tree and search controls on one of the
 * views.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls.Expressions;

public partial class TreeViewPage : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Data source shared by populateTreeview and GetDataView; each call fetches a fresh DataSet.
    /// </summary>
    DBComponents objDBComponents = new DBComponents();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every load, postbacks included, and only when the master page has a control with
        // this ID.
        Menu m = (Menu)Master.FindControl("Menu1");
        if (m != null)
        {
            m.Items[0].Selected = true;
        }
        // The tree is built and the first tab chosen only on the first request, not on postbacks.
        if (!IsPostBack)
        {
            Menu3.Items[0].Selected = true;
            MultiView1.ActiveViewIndex = 0;
            populateTreeview();
        }
        imgbtnSearch.Enabled = true;
    }

    protected void populateTreeview()
    {
        DataSet dsGetNodeGroup = objDBComponents.GetNodeGroup();
        DataSet dsGetNodeGroupDetails = objDBComponents.GetNodeGroupDetails();
        foreach (DataRow dr in dsGetNodeGroup.Tables[0].Rows)
        {
            // Counts the children of the current group that are flagged as deadband, to classify
            // the group below.
            int i = 0;
            TreeNode tn = new TreeNode();
            tn.Text = dr["NodeGroupName"].ToString();
            tn.Value = dr["NodeGroupID"].ToString();
            tn.SelectAction = TreeNodeSelectAction.SelectExpand;
            DataView myDataView = dsGetNodeGroupDetails.Tables[0].DefaultView;
            // The same DefaultView is filtered again for each group, so each pass replaces the
            // previous group's filter.
            myDataView.RowFilter = String.Format("NodeGroupID={0}", dr["NodeGroupID"].ToString());
            foreach (DataRowView gd in myDataView)
            {
                TreeNode tnChild = new TreeNode();
                // A NodeID of 255 named Pump gives the text "Pump - (00FF)"; int.Parse throws if
                // NodeID is not numeric.
                tnChild.Text = gd["NodeName"].ToString() + " - (" + String.Format("{0:X4}", int.Parse(gd["NodeID"].ToString())) + ")";
                tnChild.Value = gd["NodeID"].ToString();
                // Compares against the string form of the column value, so only a value that
                // prints as "True" counts as deadband.
                if (gd["IsDeadband"].ToString() == "True")
                {
                    tnChild.Value = tnChild.Value + ";DB";
                    i++;
                }
                else
                {
                    tnChild.Value = tnChild.Value + ";WPT";
                }
                tnChild.PopulateOnDemand = true;
                tnChild.SelectAction = TreeNodeSelectAction.SelectExpand;
                tn.ChildNodes.Add(tnChild);
            }
            int x = myDataView.Count;
            // Three children with one deadband give HYBRID, none give WPT, and all deadband give
            // DB. A group with no children has x = i = 0 and so is tagged DB.
            if (x == i)
            {
                tn.Value = tn.Value + ";DB";
            }
            else if ((x != i) && (i > 0))
            {
                tn.Value = tn.Value + ";HYBRID";

            }
            else
            {
                tn.Value = tn.Value + ";WPT";
            }

            TreeView1.Nodes.Add(tn);
        }
        // Needs at least one group row. A value such as "12;DB" splits into the id "12" and the
        // type "DB".
        TreeView1.Nodes[0].Selected = true;
        hdnNodeDetail.Value = TreeView1.SelectedValue.Split(';')[1];
        hdnGroupValue.Value = TreeView1.SelectedValue.Split(';')[0];
        hdnGroupName.Value = TreeView1.SelectedNode.Text;
    }

    protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
    {
        // Any node with children counts as a group, whichever level it sits on.
        if (TreeView1.SelectedNode.ChildNodes.Count > 0)
        {
            hdnGroupType.Value = "GROUP";
        }
        else
        {
            hdnGroupType.Value = "NODE";
        }
        hdnGroupValue.Value = TreeView1.SelectedValue.Split(';')[0];
        hdnGroupName.Value = TreeView1.SelectedNode.Text;
        hdnTreeViewChange.Value = "YES";
        hdnNodeDetail.Value = TreeView1.SelectedValue.Split(';')[1];
    }

    protected void imgbtnSearch_Click(object sender, ImageClickEventArgs e)
    {
        Menu3.Items[0].Selected = true;
        MultiView1.ActiveViewIndex = 0;
        TreeView1.Nodes[0].Selected = true;

        TreeView myTreeView = TreeView1;
        WPT_Common wpt = new WPT_Common();
        DataView dvResult = new DataView();

        string strNodeName = "";
        int ID = 0;
        int nodecount = 0;

        TreeNode temperatureNode;
        // Looks only at the children of the first root node and stops at the first one whose id
        // equals the converted search text or whose display text contains the search text,
        // ignoring case.
        for (nodecount = 0; nodecount < myTreeView.Nodes[0].ChildNodes.Count; nodecount++)
        {
            temperatureNode = myTreeView.Nodes[0].ChildNodes[nodecount];
            if (txtSearch.Text != "" && (((temperatureNode.Value).Split(';')[0] == wpt.ParseHextoString(txtSearch.Text)) || temperatureNode.Text.ToUpper().Contains(txtSearch.Text.ToUpper())))
            {
                temperatureNode.Selected = true;
                int.TryParse((temperatureNode.Value).Split(';')[0], out ID);
                strNodeName = temperatureNode.Text;
                // Removes the 9-character suffix " - (00FF)" added in populateTreeview, leaving
                // the bare node name.
                if (strNodeName.Length > 8)
                {
                    strNodeName = strNodeName.Substring(0, strNodeName.Length - 9);
                }
                break;
            }
        }

        // ID stays 0 when nothing matched or when the matched id does not parse.
        if (ID != 0)
        {
            hdnGroupValue.Value = ID.ToString();
            hdnGroupName.Value = TreeView1.SelectedNode.Text;
            hdnGroupType.Value = "NODE";
            hdnTreeViewChange.Value = "YES";
        }
        else
        {
            //*** Pop alert
            ScriptManager.RegisterClientScriptBlock(this, typeof(Page), "alert", "javascript: alert('No matching Data Found')", true);
            // With no match, the hidden fields fall back to id "0", name "ALL" and type GROUP.
            hdnGroupValue.Value = "0";
            hdnGroupName.Value = "ALL";
            hdnTreeViewChange.Value = "YES";
            hdnGroupType.Value = "GROUP";
        }
    }

    /// <summary>
    /// Filters by NodeID unless the id is empty or "0", and falls back to a name LIKE filter when
    /// that finds no rows. The view is returned even when it is empty.
    /// </summary>
    private DataView GetDataView(string strNodeID, string strNodeName)
    {
        DataSet dsGetGridViewData = objDBComponents.GetGridViewData();
        DataView myDataView = dsGetGridViewData.Tables[0].DefaultView;

        if ((strNodeID != "") && (strNodeID != "0"))
        {
            myDataView.RowFilter = String.Format("NodeID={0}", strNodeID);
            if (myDataView.Count > 0)
            {
                return myDataView;
            }
        }

        myDataView = dsGetGridViewData.Tables[0].DefaultView;
        myDataView.RowFilter = String.Format("NodeName  like '%{0}%'", strNodeName);

        if (myDataView.Count > 0)
        {
            return myDataView;
        }

        return myDataView;
    }

    protected void Menu3_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value must be a view index; index 2 hides the tree and the search box.
        MultiView1.ActiveViewIndex = int.Parse(e.Item.Value);
        if (MultiView1.ActiveViewIndex == 2)
        {
            TreeView1.Visible = false;
            lblGroupStructure.Visible = false;
            panelTreeview.Visible = false;
            txtSearch.Visible = false;
            imgbtnSearch.Visible = false;
        }
        else
        {
            TreeView1.Visible = true;
            lblGroupStructure.Visible = true;
            panelTreeview.Visible = true;
            txtSearch.Visible = true;
            imgbtnSearch.Visible = true;
        }
    }
    /// <summary>
    /// Typed access to the request's profile by a direct cast.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

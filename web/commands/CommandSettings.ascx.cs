using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// The node or node group picker of the command controls: its Go button calls the host's btnGoClick.
/// </summary>
public partial class Commands_CommandSettings : System.Web.UI.UserControl
{
    protected HtmlTable tblCommandSettings;
    protected RadioButton rbtnNode;
    protected DropDownList ddlNode;
    protected RadioButton rbtnNodeGroup;
    protected DropDownList ddlNodeGroup;
    protected Button btnGo;

    /// <summary>True when a node group is picked, false for a single node.</summary>
    public bool NodeGroupFlag
    {
        get { return rbtnNodeGroup.Checked; }
    }

    /// <summary>The picked node, or 0 when none is.</summary>
    public int NodeID
    {
        get
        {
            int nodeID;
            return int.TryParse(ddlNode.SelectedValue, out nodeID) ? nodeID : 0;
        }
    }

    public int NodeGroupID
    {
        get
        {
            int nodeGroupID;
            return int.TryParse(ddlNodeGroup.SelectedValue, out nodeGroupID) ? nodeGroupID : 0;
        }
    }

    public bool goButtonVisible
    {
        set { btnGo.Visible = value; }
    }

    public void removeTableStyle()
    {
        tblCommandSettings.Attributes.Remove("class");
        tblCommandSettings.Border = 0;
    }

    protected void btnGo_Click(object sender, EventArgs e)
    {
        IGoEvent host = NamingContainer as IGoEvent;
        if (host != null)
            host.btnGoClick();
    }
}

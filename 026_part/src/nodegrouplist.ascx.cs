/*
 * A drop-down of node groups is wrapped so a host page can read or preselect a group by ID or by
 * display text, and can show, hide, enable or disable the list. Both getters read the list's
 * current selection each time, so they do not depend on the selection-changed handler having run.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class Common_WPT_NodeGroupList : System.Web.UI.UserControl
{
    protected DropDownList ddlNodeGroup;
    protected SqlDataSource SqlDataSource1;

    string strNodeGroupName = "";
    int intNodeGroupID;

    protected void ddlNodeGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        intNodeGroupID = int.Parse(ddlNodeGroup.SelectedValue);
        strNodeGroupName = ddlNodeGroup.SelectedItem.Text;
    }

    public int NodeGroupID
    {
        set
        {
            if (int.TryParse(value.ToString(), out intNodeGroupID))
            {
                ddlNodeGroup.SelectedValue = intNodeGroupID.ToString();
            }
            else
            {
                ddlNodeGroup.SelectedValue = "0";
            }
        }
        get
        {
            // A selected value that does not parse as an integer, such as "abc", gives 0 instead
            // of an exception.
            if (!int.TryParse(ddlNodeGroup.SelectedValue, out intNodeGroupID))
            {
                intNodeGroupID = 0;
            }
            return intNodeGroupID;
        }
    }
    public string NodeGroupName
    {
        set
        {
            // When no item has that text, FindByText gives null and IndexOf gives -1, which clears
            // the selection.
            ddlNodeGroup.SelectedIndex = ddlNodeGroup.Items.IndexOf(ddlNodeGroup.Items.FindByText(value));
        }
        get
        {
            // Gives an empty string when nothing is selected.
            return ddlNodeGroup.SelectedItem == null ? "" : ddlNodeGroup.SelectedItem.Text;
        }
    }
    public bool Visibility
    {
        set
        {
            ddlNodeGroup.Visible = value;
        }
    }
    public bool Enabled
    {
        set
        {
            ddlNodeGroup.Enabled = value;
        }
        get
        {
            return ddlNodeGroup.Enabled;
        }
    }
}

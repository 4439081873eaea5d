/*
 * Sets up a tabbed admin page, marking the master page's third main-menu item as selected and
 * switching a MultiView from a local menu. A menu click turns the item's Value into the active
 * view index. Switching to view 1 rebinds the available-users list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

public partial class WPTUserAdmin : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The master may not contain Menu1, so selection happens only when it is found.
        Menu main = (Menu)Master.FindControl("Menu1");
        if (main != null)
        {
            main.Items[2].Selected = true;
        }

        // Postbacks keep the current tab, so the first-tab default applies only on the initial
        // request.
        if (!IsPostBack)
        {
            this.Menu3.Items[0].Selected = true;
            this.MultiView1.ActiveViewIndex = 0;
        }
    }

    protected void Menu3_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Value must parse to a valid view index, for example "1" for the group tab.
        this.MultiView1.ActiveViewIndex = Int32.Parse(e.Item.Value);
    }

    protected void MultiView1_OnActiveViewChanged(object sender, EventArgs e)
    {
        if (this.MultiView1.ActiveViewIndex == 0)
        {
            // Add User
        }
        else if (this.MultiView1.ActiveViewIndex == 1)
        {
            // Add Group
            ListControl User = (ListControl)Tab2.FindControl("UserGroup1").FindControl("lstAvailableUsers");
            if (User != null)
            {
                // Rebinding on every switch to view 1 reloads the list from its data source.
                User.DataBind();
            }
        }
    }
}

/*
 * Highlights the sixth master-menu item and shows the MultiView1 pane whose index is the clicked
 * menuCommand item's Value, starting on pane 0.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class WPTCommands : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Menu myMenu = (Menu)(Master.FindControl("Menu1"));
        if (myMenu != null) {
            myMenu.Items[5].Selected = true;
        }
        // Only on first load, so postbacks keep the chosen pane.
        if (!IsPostBack)
        {
            menuCommand.Items[0].Selected = true;
            MultiView1.ActiveViewIndex = 0;
        }
    }

    protected void menuCommand_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Value must parse as a view index: "2" shows the third view.
        MultiView1.ActiveViewIndex = int.Parse(e.Item.Value);
    }
}

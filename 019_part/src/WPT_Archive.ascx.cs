/*
 * Pairs a menu with a multi-view: on first load the first item and view are selected, and each
 * menu click shows the view whose index is the clicked item's value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class WPT_Archive : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on first load, so a postback keeps the view chosen by the last click.
        if (!IsPostBack)
        {
            Menu3.Items[0].Selected = true;
            MultiView1.ActiveViewIndex = 0;
        }
    }

    protected void Page_Prerender(object sender, EventArgs e)
    {
    }

    protected void Menu3_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each item value must parse as an integer; a non-numeric value makes int.Parse throw.
        MultiView1.ActiveViewIndex = int.Parse(e.Item.Value);
    }


}

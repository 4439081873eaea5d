/*
 * Shows an alarm-configuration page that marks an item in the master page's menu and uses a second
 * menu to switch views in a MultiView, starting on the first view and changing to the view named
 * by each clicked item's value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

    public partial class WPT_ConfigureAlarm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Highlight the appropriate menu selection
            Menu menu = (Menu)Master.FindControl("Menu1");
            if (menu != null)
            {
                // Index 3 is the fourth top-level item of the master menu.
                menu.Items[3].Selected = true;
            }

            // Runs only on the first request, so postbacks keep the view the user chose.
            if (!IsPostBack)
            {
                menuAlarm.Items[0].Selected = true;
                MultiView1.ActiveViewIndex = 0;
            }
        }
        protected void menuAlarm_MenuItemClick(object sender, MenuEventArgs e)
        {
            // Each item's Value must parse as an integer view index; "2" shows the third view.
            MultiView1.ActiveViewIndex = (int.Parse(e.Item.Value));
        }
    }

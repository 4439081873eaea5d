/*
 * Page that shows one configuration tab at a time in a MultiView, with a local menu whose item
 * values are view indexes. The first load opens the first tab, and later menu clicks set the
 * active view from the clicked item's value.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class ConfigHome : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Menu Menu3;
    protected Hub Hub1;
    protected View Tab1;
    protected Configuration_Node Repeater1;
    protected View Tab2;
    protected Configuration_Repeater Node1;
    protected View Tab3;
    protected Configuration_NodeGroup NodeGroup1;
    protected View NodeGroup;
    protected WPT_RptNetworkDetails WPT_RptNetworkDetails1;
    protected View Tab5;
    protected MultiView MultiView1;
    protected Panel Panel1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // select menu item in Masterpage
        Menu mymenu = (Menu)Master.FindControl("Menu1");
        // Skipped when the master page has no Menu1 control, but Menu1 must have at least two
        // items or Items[1] throws.
        if (mymenu != null)
            mymenu.Items[1].Selected = true;


        // First request only, so postbacks keep the tab the user picked.
        if (!IsPostBack)
        {

            Menu3.Items[0].Selected = true;
            MultiView1.ActiveViewIndex = 0;

        }



    }

    protected void Menu3_MenuItemClick(object sender, MenuEventArgs e)
    {

        // Item values must be integer strings naming an existing view, because Parse throws on
        // non-numeric text; value "2" shows the third view.
        MultiView1.ActiveViewIndex = Int32.Parse(e.Item.Value);
    }


    protected DefaultProfile Profile
    {
        get
        {
            // The cast throws if the current profile is not a DefaultProfile.
            return (DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }


}

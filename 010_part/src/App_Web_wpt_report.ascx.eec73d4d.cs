/*
 * Shows one of several report views inside a MultiView and switches between them with a Menu. On
 * the first request the first menu item is selected and view 0 is shown; after that, each menu
 * click picks the active view from the clicked item's Value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



public class NodeMonitorTab_WPT_Report : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Menu Menu3;
    protected WPT_RptDailyPerformanceMixed_Archive WPT_RptDailyPerformance1;
    protected System.Web.UI.WebControls.View Tab1;
    protected WPT_RptOccOverrideAlarm WPT_TableAlarmDetails1;
    protected System.Web.UI.WebControls.View Tab2;
    protected WPT_RptOccOverrideAlarm WPT_RptOccOverrideAlarm1;
    protected System.Web.UI.WebControls.View Tab3;
    protected WPT_Graph TrendReport1;
    protected System.Web.UI.WebControls.View View1;
    protected System.Web.UI.WebControls.MultiView MultiView1;
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.ScriptManager ScriptManager1;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Skipped on postbacks, so a view chosen by a menu click is not reset to the first one.
        if (!IsPostBack)
        {

            Menu3.Items[0].Selected = true;
            MultiView1.ActiveViewIndex = 0;
        }



    }
    #region "Functions for repeating navigation ccontrols"
    protected void Page_Prerender(object sender, EventArgs e)
    {

    }

    protected void Menu3_MenuItemClick(object sender, System.Web.UI.WebControls.MenuEventArgs e)
    {
        // Each item's Value must be the zero-based position of its view in MultiView1; a
        // non-numeric value makes Int32.Parse throw.
        MultiView1.ActiveViewIndex = Int32.Parse(e.Item.Value);
    }
    #endregion




}

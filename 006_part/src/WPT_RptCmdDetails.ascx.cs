/*
 * Shows a grid of set-point data for the signed-in user: loading and the button click both rebind
 * it through SqlDataSource1, passing the session value TempUnitF as an integer parameter, and a
 * TempUnitF of "0" relabels two header columns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class WPT_RptCmdDetails : System.Web.UI.UserControl
{
    protected Button btnViewChart;
    protected SqlDataSource SqlDataSource1;
    protected GridView GridView1;

    protected void Page_PreRender(object sender, EventArgs e)
    {
    }
    protected void btnViewChart_Click(object sender, EventArgs e)
    {
        populateGridView();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session entry converts to an empty string, so absent user IDs also redirect,
        // and the redirect ends the response before binding.
        if (Convert.ToString(Session.Contents["UserID"]) == "")
        {
            Response.Redirect("default.aspx");
        }
        populateGridView();
    }

    private void populateGridView()
    {
        // Clearing first stops a rebind from adding a second TempUnitF parameter.
        SqlDataSource1.SelectParameters.Clear();
        SqlDataSource1.SelectParameters.Add("TempUnitF", System.TypeCode.Int32, Session["TempUnitF"].ToString());
        SqlDataSource1.DataBind();
        GridView1.DataSourceID = SqlDataSource1.ID;
        GridView1.DataBind();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridViewRow row = e.Row;

        if (Session["TempUnitF"].ToString() == "0")
        {
            // Only header cells 2 and 3 change; data rows keep their values.
            if (row.RowType == DataControlRowType.Header)
            {
                row.Cells[2].Text = "SetPointLowLimit(C)";
                row.Cells[3].Text = "SetPointHighLimit(C)";
            }

        }
    }
}

/*
 * A Web Forms user control that reports daily performance for a chosen node group over a date and
 * hour range. On first load it fills the date boxes and hour lists with defaults. The view button
 * binds SqlDataSource2 with the node group, the range and a temperature-unit flag from Session,
 * and the grid shows the rows, relabelling its temperature headers in Celsius when the flag is
 * "0". The export button rebinds the grid without paging and sends its cells as tab-separated text
 * in a file download.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class WPT_RptDailyPerformance : System.Web.UI.UserControl
{
    protected Label Label1;
    protected DropDownList ddlNodeGroup;
    protected Label Label3;
    protected TextBox txtStartDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected DropDownList StartTime_DropDownList;
    protected Label Label4;
    protected TextBox txtEndDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected DropDownList EndTime_DropDownList;
    protected Button btnViewChart;
    protected Button Export_Button;
    protected SqlDataSource SqlDataSource1;
    protected ImageButton btnFromDate;
    protected ImageButton btnEndDate;
    protected SqlDataSource SqlDataSource2;
    protected GridView GridView1;

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return (global::ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {

    }
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            // The date is taken as everything before the first space of the current culture's
            // default date-time string, so the start box shows yesterday's date and the end box
            // shows today's.
            txtStartDate.Text = DateTime.Now.AddDays(-1).ToString().Split(' ')[0];
            txtEndDate.Text = DateTime.Now.ToString().Split(' ')[0];
            StartTime_DropDownList.Text = DateTime.Now.ToString("h:00 tt");
            EndTime_DropDownList.Text = DateTime.Now.ToString("h:00 tt");

            // At hour 12 the value becomes "12:00 " plus the third space-separated token of the
            // default string, which is the AM/PM designator in cultures that print one. At other
            // hours the end is one hour after the start, so 3:40 PM gives 3:00 PM to 4:00 PM.
            if (DateTime.Now.Hour == 12)
            {
                StartTime_DropDownList.SelectedValue = DateTime.Now.Hour + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                EndTime_DropDownList.SelectedValue = DateTime.Now.Hour + ":00 " + DateTime.Now.ToString().Split(' ')[2];
            }
            else
            {
                StartTime_DropDownList.SelectedValue = DateTime.Now.ToString("h:00 tt");
                EndTime_DropDownList.SelectedValue = DateTime.Now.AddHours(1).ToString("h:00 tt");
            }
        }
    }

    private void populateGridView()
    {
        int NodeGroupID = 0;
        // If the selected value is not an integer, NodeGroupID stays 0 and that is what the query
        // receives.
        int.TryParse(ddlNodeGroup.SelectedValue, out NodeGroupID);

        SqlDataSource2.SelectParameters.Clear();
        SqlDataSource2.SelectParameters.Add("p_NodeGroupID", TypeCode.Int32, NodeGroupID.ToString());
        // The date text and hour text are joined with a space and converted to DateTime when the
        // query runs, so both must be in a form the culture can parse.
        SqlDataSource2.SelectParameters.Add("p_FromDate", TypeCode.DateTime, txtStartDate.Text + " " + StartTime_DropDownList.Text);
        SqlDataSource2.SelectParameters.Add("p_ToDate", TypeCode.DateTime, txtEndDate.Text + " " + EndTime_DropDownList.Text);
        // Session["TempUnitF"] must already be set, because ToString is called on it directly.
        SqlDataSource2.SelectParameters.Add("TempUnitF", TypeCode.Int32, Session["TempUnitF"].ToString());
        SqlDataSource2.DataBind();

        // Binding through DataSourceID runs the select and raises GridView1_RowDataBound for each
        // row.
        GridView1.DataSourceID = SqlDataSource2.ID;
        GridView1.DataBind();


    }

    protected void btnViewChart_Click(object sender, EventArgs e)
    {
        populateGridView();
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header cells 3 and 4 are renamed only when the flag is "0". Otherwise the headers from
        // the markup stay.
        if (Session["TempUnitF"].ToString() == "0")
        {
            GridViewRow row = e.Row;
            if (row.RowType == DataControlRowType.Header)//If header created
            {
                row.Cells[3].Text = "Setpoint Temp (°C)";
                row.Cells[4].Text = "Zone Temp (°C)";
            }
        }
    }
    protected void Export_Button_Click(object sender, EventArgs e)
    {
        try
        {
            // Paging is turned off so that Rows holds every record and not just the current page.
            GridView1.AllowPaging = false;
            GridView1.DataBind();

            HttpContext.Current.Response.Clear();

            int totalcol = GridView1.Columns.Count;

            // Only the declared Columns are written. Each header, and then each cell with its
            // semicolons removed, is followed by a tab.
            for (int i = 0; i <= totalcol - 1; i++)
            {
                HttpContext.Current.Response.Write(GridView1.Columns[i].HeaderText.ToString() + '\t');
            }

            HttpContext.Current.Response.Write(Environment.NewLine);

            foreach (GridViewRow gr in GridView1.Rows)
            {

                for (int i = 0; i <= totalcol - 1; i++)
                {
                    HttpContext.Current.Response.Write(gr.Cells[i].Text.Replace(";", string.Empty) + '\t');
                }
                HttpContext.Current.Response.Write(Environment.NewLine);
            }

            HttpContext.Current.Response.ContentType = "text/csv";
            HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment; filename=WPTDailyPerf_Report.xls");
            // End stops the rest of the page from being rendered, so the response carries only the
            // exported text.
            HttpContext.Current.Response.End();
        }
        catch (Exception)
        {

        }
       
    }
}

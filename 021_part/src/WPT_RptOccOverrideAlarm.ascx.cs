/*
 * A report control that defaults a start and end date and hour to the past day, then fills a data
 * source's node group, start and end parameters from the inputs and binds a grid. The same query
 * can be streamed back as tab-separated text for download. The view button and the export button
 * each rebuild the parameters before binding. Column 1 is hidden on screen and shown only while
 * exporting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class WPT_RptOccOverrideAlarm : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Default the range to the last day
            txtStartDate.Text = DateTime.Now.AddDays(-1).ToString().Split(' ')[0];
            txtEndDate.Text = DateTime.Now.ToString().Split(' ')[0];

            // Split(' ')[2] below assumes DateTime.ToString() prints "date time AM/PM" with spaces;
            // a culture without a designator makes this index throw.
            StartTime_DropDownList.Text = DateTime.Now.ToString("h:00 tt");
            EndTime_DropDownList.Text = DateTime.Now.ToString("h:00 tt");

            if (DateTime.Now.Hour == 12)
            {
                StartTime_DropDownList.SelectedValue = DateTime.Now.Hour.ToString() + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                // At noon the start becomes "12:00 PM" and the end becomes "1:00 PM", because 12 -
                // 11 = 1 and the designator is the current one.
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11).ToString() + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                return;
            }

            if (DateTime.Now.Hour > 12)
            {
                // For example, at hour 15 the start is "3:00 PM" and the end is "4:00 PM". At hour
                // 23 the end would come out as "12:00 PM", so the next check replaces it.
                StartTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 12).ToString() + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11).ToString() + ":00 " + DateTime.Now.ToString().Split(' ')[2];

                // One hour after 11 PM is midnight
                if (DateTime.Now.Hour == 23 && DateTime.Now.ToString().Split(' ')[2] == "PM")
                {
                    EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11).ToString() + ":00 AM";
                    return;
                }
            }
            else if (DateTime.Now.Hour < 12)
            {
                // Hours before noon print in 12-hour form, so midnight gives "12:00 AM".
                StartTime_DropDownList.SelectedValue = DateTime.Now.ToString("h:00 tt");
                // At hour 9 the end is "10:00 AM". At hour 11 the end would read "12:00 AM" until
                // the check below changes it to PM.
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour + 1).ToString() + ":00 " + DateTime.Now.ToString().Split(' ')[2];

                // One hour after 11 AM is noon
                if (DateTime.Now.Hour == 11 && DateTime.Now.ToString().Split(' ')[2] == "AM")
                {
                    EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour + 1).ToString() + ":00 PM";
                }
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
    }

    protected void Page_UnLoad(object sender, EventArgs e)
    {
    }

    protected void btnViewChart_Click(object sender, EventArgs e)
    {
        populateGridView();
    }

    private void populateGridView()
    {
        int nodeGroupId = 0;
        // If the selected value is not a number, TryParse leaves 0 and the query runs with node
        // group 0.
        int.TryParse(ddlNodeGroup.SelectedValue, out nodeGroupId);

        // Parameters are cleared first so that a second click does not add duplicate names.
        SqlDataSource2.SelectParameters.Clear();
        SqlDataSource2.SelectParameters.Add("p_NodeGroupID", TypeCode.Int32, nodeGroupId.ToString());
        // The date text and the hour text are joined with a space, and the data source converts
        // the result to a DateTime when it selects.
        SqlDataSource2.SelectParameters.Add("p_AlarmStartDate", TypeCode.DateTime, txtStartDate.Text + " " + StartTime_DropDownList.Text);
        SqlDataSource2.SelectParameters.Add("p_AlarmEndDate", TypeCode.DateTime, txtEndDate.Text + " " + EndTime_DropDownList.Text);
        SqlDataSource2.DataBind();

        GridView1.DataSourceID = SqlDataSource2.ID;
        GridView1.DataBind();
        GridView1.Columns[1].Visible = false;
    }

    // Export the whole result set as a tab separated spreadsheet
    protected void Export_Button_Click(object sender, EventArgs e)
    {
        try
        {
            int nodeGroupId = 0;
            int.TryParse(ddlNodeGroup.SelectedValue, out nodeGroupId);

            // Paging is turned off so the grid binds every row, not just the current page.
            GridView1.AllowPaging = false;
            GridView1.Columns[1].Visible = true;

            SqlDataSource2.SelectParameters.Clear();
            SqlDataSource2.SelectParameters.Add("p_NodeGroupID", TypeCode.Int32, nodeGroupId.ToString());
            SqlDataSource2.SelectParameters.Add("p_AlarmStartDate", TypeCode.DateTime, txtStartDate.Text + " " + StartTime_DropDownList.Text);
            SqlDataSource2.SelectParameters.Add("p_AlarmEndDate", TypeCode.DateTime, txtEndDate.Text + " " + EndTime_DropDownList.Text);
            SqlDataSource2.DataBind();

            GridView1.DataSourceID = SqlDataSource2.ID;
            GridView1.DataBind();

            int maxValue = 0;
            int cellValue = 0;
            for (int rowIndex = 0; rowIndex < GridView1.Rows.Count; rowIndex++)
            {
                // int.Parse throws on any cell text that is not an integer. That ends the export
                // in the catch, and nothing is written.
                cellValue = int.Parse(GridView1.Rows[rowIndex].Cells[1].Text);
                if (cellValue > maxValue)
                {
                    maxValue = cellValue;
                }
            }

            HttpContext context = HttpContext.Current;
            // Clearing the buffered page markup leaves only the exported table in the response.
            context.Response.Clear();

            int columnCount = GridView1.Columns.Count;
            for (int col = 0; col <= columnCount - 1; col++)
            {
                // Every header, including the last one, is followed by a tab.
                context.Response.Write(GridView1.Columns[col].HeaderText.ToString() + '\t');
            }
            context.Response.Write(Environment.NewLine);

            foreach (GridViewRow row in GridView1.Rows)
            {
                for (int col = 0; col <= columnCount - 1; col++)
                {
                    // Empty cells render as "&nbsp;", which is stripped so the spreadsheet cell
                    // stays blank.
                    context.Response.Write(row.Cells[col].Text.Replace("&nbsp;", string.Empty) + '\t');
                }
                context.Response.Write(Environment.NewLine);
            }

            context.Response.ContentType = "text/csv";
            context.Response.AppendHeader("Content-Disposition", "attachment; filename=WPT_After_Hour_Usage.xls");
            // Response.End stops the request by throwing ThreadAbortException. The finally block
            // still runs.
            context.Response.End();
        }
        catch (Exception)
        {
        }
        finally
        {
            // This restores the on-screen state after the export, whether it succeeded or threw.
            GridView1.Columns[1].Visible = false;
            GridView1.AllowPaging = true;
        }
    }
}

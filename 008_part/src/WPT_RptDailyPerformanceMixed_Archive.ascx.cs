/*
 * Shows a node group's performance records for a chosen date and time range in a paged grid, and
 * exports the same records as a tab-separated download. On first load, Page_Load fills in a
 * default range running from yesterday to today, with hour lists set to the current hour and the
 * next one. The view button and the export button both rebuild SqlDataSource2's four select
 * parameters from the inputs and rebind GridView1, which raises GridView1_RowDataBound for every
 * row. Export also turns paging off and shows column 1 so it can read hop counts, then writes to
 * the response and ends it. Session["TempUnitF"] must hold a value before either button is used,
 * because each handler calls ToString() on it.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class WPT_RptDailyPerformanceMixed_Archive : System.Web.UI.UserControl
{
    /// <summary>
    /// One helper instance per control instance, used only to reformat RSSI and battery cells while
    /// rows are bound.
    /// </summary>
    WPT_BusinessLayer objBusinessLayer = new WPT_BusinessLayer();
    /// <summary>
    /// Cell positions in each grid row, so they must match the column order declared in the grid
    /// markup.
    /// </summary>
    const int BATTERY_Index = 9;
    const int RSSI_Index = 12;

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

    /// <summary>
    /// Gets the profile.
    /// </summary>
    /// <value>The profile.</value>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Casts the running application object to the site's generated global_asax type, so the cast
    /// fails if the application instance has any other type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Takes the date part of the culture's general format, for example "1/2/2024" out of
            // "1/2/2024 3:04:05 PM", so the start date defaults to yesterday.
            txtStartDate.Text = DateTime.Now.AddDays(-1).ToString().Split(' ')[0];
            txtEndDate.Text = DateTime.Now.ToString().Split(' ')[0];
            // Split(' ')[2] below assumes the current culture formats times with a trailing AM/PM
            // marker, such as "1/2/2024 3:04:05 PM". Under a 24-hour culture there is no index 2,
            // and this throws.
            StartTime_DropDownList.Text = DateTime.Now.ToString("h:00 tt");
            // At 15:20 this gives "3:00 PM", and setting Text selects the list item whose value
            // matches. The branches below overwrite the end value in every case and the start
            // value in some cases.
            EndTime_DropDownList.Text = DateTime.Now.ToString("h:00 tt");

            // At noon the start is "12:00 PM" and the end hour is 12 - 11 = 1, giving "1:00 PM".
            if (DateTime.Now.Hour == 12)
            {
                StartTime_DropDownList.SelectedValue = DateTime.Now.Hour + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11) + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                return;
            }
            else if (DateTime.Now.Hour > 12)
            {
                // At 15:xx the start is "3:00 PM" and the end is 15 - 11 = 4, giving "4:00 PM".
                StartTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 12) + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11) + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                // At 23:xx the end hour works out to 12, so the marker flips to AM and gives
                // "12:00 AM".
                if (DateTime.Now.Hour == 23 && DateTime.Now.ToString().Split(' ')[2] == "PM")
                {
                    EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11) + ":00 " + "AM";
                    return;
                }
            }
            else if (DateTime.Now.Hour < 12)
            {
                // Before noon the start comes straight from the "h:00 tt" format, so hour 0
                // becomes "12:00 AM" and the end becomes "1:00 AM".
                StartTime_DropDownList.SelectedValue = DateTime.Now.ToString("h:00 tt");
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour + 1) + ":00 " + DateTime.Now.ToString().Split(' ')[2];
                // At 11:xx the end hour is 12, which must read "12:00 PM" rather than AM.
                if (DateTime.Now.Hour == 11 && DateTime.Now.ToString().Split(' ')[2] == "AM")
                {
                    EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour + 1) + ":00 " + "PM";
                    return;
                }
            }
        }
    }
    private void populateGridView()
    {
        int RelayNodeID;
        // A selection that is not an integer leaves RelayNodeID at 0, and that value is still sent
        // as the group ID.
        Int32.TryParse(ddlNodeGroup.SelectedValue, out RelayNodeID);
        // The parameters are cleared first so that repeated clicks do not add a second set with
        // the same names.
        SqlDataSource2.SelectParameters.Clear();
        SqlDataSource2.SelectParameters.Add("p_NodeGroupID", System.TypeCode.Int32, RelayNodeID.ToString());
        // Date text and time text are joined, for example "1/2/2024 3:00 PM", and converted as a
        // DateTime by the data source.
        SqlDataSource2.SelectParameters.Add("p_FromDate", System.TypeCode.DateTime, txtStartDate.Text + " " + StartTime_DropDownList.Text);
        SqlDataSource2.SelectParameters.Add("p_ToDate", System.TypeCode.DateTime, txtEndDate.Text + " " + EndTime_DropDownList.Text);
        SqlDataSource2.SelectParameters.Add("TempUnitF", System.TypeCode.Int32, Session["TempUnitF"].ToString());

        SqlDataSource2.DataBind();
        GridView1.DataSourceID = SqlDataSource2.ID;
        GridView1.DataBind();
        // Column 1 holds the hop count, which appears only in the export and is hidden again after
        // every view.
        GridView1.Columns[1].Visible = false;       
    }
    protected void btnViewChart_Click(object sender, EventArgs e)
    {
        populateGridView();
    }   
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridViewRow row = e.Row;
        #region Header
        // Only the header cell text is changed here, not the column HeaderText values, so the
        // export still finds the "°F" header names from the markup.
        if (Session["TempUnitF"].ToString() == "0")
        {
            if (row.RowType == DataControlRowType.Header)
            {
                row.Cells[4].Text = "Setpoint (°C)";
                row.Cells[5].Text = "Cool Above (°C)";
                row.Cells[6].Text = "Heat Below (°C)";
                row.Cells[7].Text = "Zone Temp (°C)";
            }
        }
        #endregion Header
        #region Data Row
        // These rows are bound again during export, so the exported RSSI and battery cells carry
        // the text produced here.
        if (row.RowType == DataControlRowType.DataRow)
        {
            //-------------------------------------------------------------------------------------
            // RSSI Data
            //-------------------------------------------------------------------------------------
            string[] RSSI_Values = (DataBinder.Eval(row.DataItem, "RSSI").ToString().Trim()).Split(char.Parse(" "));
            StringBuilder builder = new StringBuilder();

            // Splitting an empty or all-space value yields a single empty token, and that case
            // leaves the cell blank.
            if (RSSI_Values.Length == 1 && RSSI_Values[0] == "")
            {
                row.Cells[RSSI_Index].Text = "";
            }
            else
            {
                // Each space-separated token is scaled and followed by a space, so "a b" becomes
                // two scaled values, each with a trailing space. Two spaces in a row give an empty
                // token, which is still passed on for scaling.
                for (int i = 0; i < RSSI_Values.Length; i++)
                {
                    builder.Append(objBusinessLayer.getScaledRSSI(RSSI_Values[i]) + " ");
                }
                row.Cells[RSSI_Index].Text = builder.ToString();
            }
            //-------------------------------------------------------------------------------------
            // Battery Data
            //-------------------------------------------------------------------------------------
            row.Cells[BATTERY_Index].Text = objBusinessLayer.GetBatteryString(row.Cells[BATTERY_Index].Text);
        }
        #endregion Data Row
    }


    protected void Export_Button_Click(object sender, EventArgs e)
    {
        try
        {
            int RelayNodeID;
            Int32.TryParse(ddlNodeGroup.SelectedValue, out RelayNodeID);
            // Paging is turned off so that every matching record is bound and exported, not only
            // the current page. Column 1 is made visible so its hop-count text is bound into the
            // cells read below.
            GridView1.AllowPaging = false;
            GridView1.Columns[1].Visible = true;
            SqlDataSource2.SelectParameters.Clear();
            SqlDataSource2.SelectParameters.Add("p_NodeGroupID", System.TypeCode.Int32, RelayNodeID.ToString());
            SqlDataSource2.SelectParameters.Add("p_FromDate", System.TypeCode.DateTime, txtStartDate.Text + " " + StartTime_DropDownList.Text);
            SqlDataSource2.SelectParameters.Add("p_ToDate", System.TypeCode.DateTime, txtEndDate.Text + " " + EndTime_DropDownList.Text);
            SqlDataSource2.SelectParameters.Add("TempUnitF", System.TypeCode.Int32, Session["TempUnitF"].ToString());
            SqlDataSource2.DataBind();
            GridView1.DataSourceID = SqlDataSource2.ID;
            GridView1.DataBind();

            // The largest hop count sets how many columns Routing Path and RSSI each expand into.
            // For example, counts of 0, 2 and 1 give MaxHopCount 2, so three columns each.
            int MaxHopCount = 0;
            int currentHopCount=0;
            for (int i = 0; i < GridView1.Rows.Count; i++)
            {
                // Column 1 is the hop count. It is visible only during export, and this line
                // throws if the cell is not a plain integer, for example "&nbsp;" when the value
                // is empty.
                currentHopCount = int.Parse(GridView1.Rows[i].Cells[1].Text);
                if (currentHopCount > MaxHopCount)
                {
                    MaxHopCount = currentHopCount;
                }
            }
            
            HttpContext context = HttpContext.Current;
            // Clearing discards the page markup already buffered, so the response carries only the
            // tab-separated text.
            context.Response.Clear();
            int ColumnsCount = GridView1.Columns.Count;
            for (int i = 0; i <= ColumnsCount - 1; i++)
            {
                // The hop-count column is left out of the export entirely, and the row loop below
                // skips it in the same way.
                if (GridView1.Columns[i].HeaderText.ToString() == "Hop Count")
                {
                }
                else if (GridView1.Columns[i].HeaderText.ToString() == "Routing Path")
                {
                    // Writes Hop-1 to Hop-(MaxHopCount+1) in place of the single Routing Path
                    // header.
                    for (int j = 1; j <= MaxHopCount+1; j++)
                    {
                        context.Response.Write("Hop-" + j.ToString() + '\t');
                    }
                }
                else if (GridView1.Columns[i].HeaderText.ToString() == "RSSI")
                {
                    for (int j = 1; j <= MaxHopCount+1; j++)
                    {
                        context.Response.Write("RSSI-" + j.ToString() + '\t');
                    }
                } 
                else if (Session["TempUnitF"].ToString() == "0")
                {
                    if (GridView1.Columns[i].HeaderText.ToString() == "Setpoint (°F)")
                    {
                        context.Response.Write("Setpoint (C)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Heat Below (°F)")
                    {
                        context.Response.Write("Heat Below (C)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Cool Above (°F)")
                    {
                        context.Response.Write("Cool Above (C)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Zone Temp (°F)")
                    {
                        context.Response.Write("Zone Temp (C)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Setpoint (°F)")
                    {
                        context.Response.Write("Setpoint (C)" + '\t');
                    }
                    else
                    {
                        context.Response.Write(GridView1.Columns[i].HeaderText.ToString() + '\t');
                    }
                }
                else if (Session["TempUnitF"].ToString() == "1")
                {
                    if (GridView1.Columns[i].HeaderText.ToString() == "Setpoint (°F)")
                    {
                        context.Response.Write("Setpoint (F)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Heat Below (°F)")
                    {
                        context.Response.Write("Heat Below (F)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Cool Above (°F)")
                    {
                        context.Response.Write("Cool Above (F)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Zone Temp (°F)")
                    {
                        context.Response.Write("Zone Temp (F)" + '\t');
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Setpoint (°F)")
                    {
                        context.Response.Write("Setpoint (F)" + '\t');
                    }
                    else
                    {
                        context.Response.Write(GridView1.Columns[i].HeaderText.ToString() + '\t');
                    }
                }
                else
                {
                    context.Response.Write(GridView1.Columns[i].HeaderText.ToString() + '\t');
                }
            }
            context.Response.Write(Environment.NewLine);
            foreach (GridViewRow Row in GridView1.Rows)
            {
                for (int i = 0; i <= ColumnsCount - 1; i++)
                {
                    if (GridView1.Columns[i].HeaderText.ToString() == "Hop Count")
                    {
                    }
                    else if (GridView1.Columns[i].HeaderText.ToString() == "Routing Path" || GridView1.Columns[i].HeaderText.ToString()=="RSSI")
                    {
                        // The cell text is trimmed first, which removes the trailing space added
                        // to RSSI cells during binding, and is then split into one token per hop.
                        string[] bufferString = ((Row.Cells[i].Text.Trim()).Split(char.Parse(" ")));
                        for (int j = 1; j <= MaxHopCount+1; j++)
                        {
                            // Rows with fewer tokens than slots are padded with empty tab fields,
                            // so a path "A B" with MaxHopCount 2 is written as "A\tB\t\t" and
                            // every row keeps the same column count.
                            if (j <= bufferString.Length)
                            {
                                // Empty grid cells render as "&nbsp;", which is turned into a
                                // blank so the file has no HTML entities.
                                if (bufferString[j - 1] == "&nbsp;")
                                {
                                    bufferString[j - 1] = "";
                                }
                                context.Response.Write(bufferString[j - 1] + '\t');
                            }
                            else
                            {
                                context.Response.Write('\t');
                            }
                        }
                    }
                    else
                    {
                        context.Response.Write(Row.Cells[i].Text.Replace("&nbsp;", string.Empty) + '\t');
                    }
                }
                context.Response.Write(Environment.NewLine);
            }
            context.Response.ContentType = "text/csv";
            // Asks the browser to save the content as an attachment under this file name.
            context.Response.AppendHeader("Content-Disposition", "attachment; filename=WPTDailyPerf_Report.xls");
            // Response.End stops the request by throwing ThreadAbortException, which the catch
            // below receives and the runtime rethrows after it.
            context.Response.End();
        }
        catch(Exception)
        { }
        finally
        {
            // Runs whether the export finishes, ends the response or fails, restoring the hidden
            // hop-count column and paging for later views.
            GridView1.Columns[1].Visible = false;
            GridView1.AllowPaging = true;
        }

    }
}

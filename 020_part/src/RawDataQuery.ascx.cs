/*
 * Builds a downloadable tab-separated file of diagnostic data for a set of nodes over a date and
 * time range. On first load, the date boxes and hour lists are filled in around the current time.
 * The two node-group handlers add the chosen group's text to the node ID box. The button handler
 * parses the range, turns the comma-separated hex node IDs into a decimal list and reads the
 * temperature unit from session. GetDiagnosticData then runs a stored procedure and hands every
 * result set to ExportData, which writes them into the HTTP response.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class Commands_RawDataQuery : System.Web.UI.UserControl
{
    /// <summary>
    /// Fills the form only on the first request, so that values the user entered survive postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // Splitting the default DateTime text at the first space keeps only its date part, so
            // the start box gets yesterday's date and the end box gets today's.
            txtStartDate.Text = System.DateTime.Now.AddDays(-1).ToString().Split(' ')[0];

            txtEndDate.Text = System.DateTime.Now.ToString().Split(' ')[0];

            StartTime_DropDownList.Text = System.DateTime.Now.ToString("h:00 tt");

            EndTime_DropDownList.Text = System.DateTime.Now.ToString("h:00 tt");

            // Hour is on the 24-hour clock, so this branch runs only during the noon hour. Here
            // both lists get the same hour, built from the AM/PM designator that the default
            // DateTime text holds at index 2 after splitting on spaces. The else branch instead
            // sets the end one hour after the start.
            if (System.DateTime.Now.Hour == 12)
            {
                StartTime_DropDownList.SelectedValue = System.DateTime.Now.Hour.ToString() + ":00 " + System.DateTime.Now.ToString().Split(' ')[2];
                EndTime_DropDownList.SelectedValue = System.DateTime.Now.Hour.ToString() + ":00 " + System.DateTime.Now.ToString().Split(' ')[2];
            }
            else
            {
                // This gives the 12-hour form used by the list items. For example, Hour 15 gives
                // start "3:00 PM" and end "4:00 PM", and Hour 9 gives "9:00 AM" and "10:00 AM".
                StartTime_DropDownList.SelectedValue = System.DateTime.Now.ToString("h:00 tt");
                EndTime_DropDownList.SelectedValue = System.DateTime.Now.AddHours(1).ToString("h:00 tt");
            }
        }
        
    }

    protected void btnGetRawData_Click(object sender, EventArgs e)
    {
        DateTime stDate;
        if (txtStartDate.Text != "")
        {
            // The time list text is appended to the date, so a date plus "3:00 PM" parses as a
            // single moment. The TryParse result is ignored, so text that cannot be parsed leaves
            // stDate at DateTime.MinValue and the query still runs.
            DateTime.TryParse(txtStartDate.Text + " " + StartTime_DropDownList.Text, out stDate);
        }
        else
        {
            return;
        }

        DateTime edDate;
        if (txtEndDate.Text !="")
        {
            DateTime.TryParse(txtEndDate.Text + " " + EndTime_DropDownList.Text, out edDate);
        }
        else
        {
            return;
        }
        

        // The single empty entry is never used, because an empty ID box returns before the loop.
        string[] nodelist = { "" };
        if (txtNodeIDs.Text != "")
        {
            nodelist = txtNodeIDs.Text.Split(',');
            // A new request with IDs clears any error shown by an earlier failed attempt.
            objWPT_DisplayMessage.Message = "";
            objWPT_DisplayMessage.Visible = false;
        }
        else
        {
            return;
        }

        // Fahrenheit, marked by 1, is the default. Only the exact session text "0" switches the
        // stored procedure to 0. ExportData reads the same session key again to label the columns.
        int TempUnitF = 1;
        if (Session["TempUnitF"].ToString() == "0")
        {
            TempUnitF = 0;
        }

        StringBuilder sb = new StringBuilder();
        try
        {
            // Blank entries, such as those from "1A,,FF" or a trailing comma, are skipped and add
            // nothing to the list.
            for (int i = 0; i < nodelist.Count(); i++)
            {
                if (nodelist[i].Trim() != "")
                {
                    // The first ID gets no leading comma. For example, "1A,FF" becomes "26,255",
                    // the decimal list the stored procedure receives. Convert.ToInt32 with base 16
                    // throws FormatException on a non-hex entry, which is shown as a failure.
                    if (sb.Length != 0)
                    {
                        sb.Append("," + Convert.ToInt32(nodelist[i].Trim(),16)).ToString();
                    }
                    else
                    {
                        sb.Append(Convert.ToInt32(nodelist[i].Trim(), 16)).ToString();
                    }
                }
            
            }
        }
        catch (FormatException ex)
        {
            objWPT_DisplayMessage.Message = "Failed to get rawdata." + ex.Message;
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
            return;
        }

        // If every entry was blank, for example ",,", no query is made and nothing is shown.
        if (sb.ToString().Trim() == "") return;

        // Both dates and the unit flag go to the query along with the decimal ID list.
        GetDiagnosticData(sb.ToString(), stDate, edDate, TempUnitF);
    }

    /// <summary>
    /// Behaves the same as ddlNodeGroup_SelectedIndexChanged. A group value of "0" adds nothing.
    /// </summary>
    protected void imgbtnSelect_Click(object sender, ImageClickEventArgs e)
    {
        string NodeIDs = "";

        objWPT_DisplayMessage.Visible = false;
        if (ddlNodeGroup.SelectedValue != "0")
        {
            NodeIDs = txtNodeIDs.Text;
            // A group whose text already stands in the box as whole entries is not appended again.
            if (("," + txtNodeIDs.Text + ",").Contains("," + ddlNodeGroup.SelectedItem.Text + ",") == true) return;
            if (txtNodeIDs.Text == "")
            {
                NodeIDs = ddlNodeGroup.SelectedItem.Text;
            }
            else
            {
                NodeIDs = NodeIDs + "," + ddlNodeGroup.SelectedItem.Text;
            }
            txtNodeIDs.Text = NodeIDs;
        }
    }

    /// <summary>
    /// The database comes from the Enterprise Library default configuration. Any exception, whether
    /// from connecting, the procedure itself or ExportData, is shown in the message control instead
    /// of being thrown further.
    /// </summary>
    private void GetDiagnosticData(string NodeList, DateTime stDate, DateTime edDate, int TempUnitF)
    {
        try
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand cmd = db.GetStoredProcCommand("[usp_GetDiagnosticData]");

            db.AddInParameter(cmd, "@p_NodeID", DbType.String, NodeList);
            db.AddInParameter(cmd, "@p_StartDate", DbType.DateTime, stDate);
            db.AddInParameter(cmd, "@p_EndDate", DbType.DateTime, edDate);
            db.AddInParameter(cmd, "@TempUnitF", DbType.Int32, TempUnitF);

            // The timeout is given in seconds, so the procedure may run for up to one hour.
            cmd.CommandTimeout = 3600;

            // Every result set the procedure returns becomes one table in ds, in order. ExportData
            // relies on those positions.
            DataSet ds = db.ExecuteDataSet(cmd);
            ExportData(ds);
        }
        catch (Exception ex)
        {
            objWPT_DisplayMessage.Message = "Failed to get rawdata." + ex.Message;
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }

    /// <summary>
    /// Writes every table one after another as a header line of column captions followed by its
    /// data rows. Cells are separated by tabs, and each line keeps a trailing tab. Tables 1, 3, 11
    /// and 13 get some headers relabelled, and "Column1" is removed from every caption that
    /// contains it.
    /// </summary>
    private void ExportData(DataSet ds)
    {
        HttpContext context = HttpContext.Current;
        // Clearing the response first drops any page output already buffered, so the download
        // holds only the table text.
        context.Response.Clear();

        for (int k = 0; k < ds.Tables.Count; k++)
        {
            DataTable dtbl = ds.Tables[k];
            int count = dtbl.Columns.Count;

            // In table 1, the four temperature headers get a (C) or (F) suffix that follows the
            // session unit, and "OrginatorId" is written as "OriginatorID". Headers are written
            // only when the session value is "0" or "1".
            if(k == 1)
            { 
                for (var i = 0; i <= count - 1; i++)
                {
                    if (Session["TempUnitF"].ToString() == "0")
                    {
                        if (dtbl.Columns[i].Caption.ToString() == "AmbientTemp")
                        {
                            context.Response.Write("AmbientTemp(C)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "SetTemp")
                        {
                            context.Response.Write("SetTemp(C)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "CoolAbove")
                        {
                            context.Response.Write("CoolAbove(C)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "HeatBelow")
                        {
                            context.Response.Write("HeatBelow(C)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "OrginatorId")
                        {
                            context.Response.Write("OriginatorID" + '\t');
                        }
                        else
                        {
                            context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                        }
                    }
                    else if (Session["TempUnitF"].ToString() == "1")
                    {
                        if (dtbl.Columns[i].Caption.ToString() == "AmbientTemp")
                        {
                            context.Response.Write("AmbientTemp(F)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "SetTemp")
                        {
                            context.Response.Write("SetTemp(F)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "CoolAbove")
                        {
                            context.Response.Write("CoolAbove(F)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "HeatBelow")
                        {
                            context.Response.Write("HeatBelow(F)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "OrginatorId")
                        {
                            context.Response.Write("OriginatorID" + '\t');
                        }
                        else
                        {
                            context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                        }
                    }
                }
            }
            else if (k == 3)
            {
                // Table 3 only has its originator header respelled.
                for (var i = 0; i <= count - 1; i++)
                {
                    if (dtbl.Columns[i].Caption.ToString() == "OrginatorId")
                    {
                        context.Response.Write("OriginatorID" + '\t');
                    }
                    else
                    {
                        context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                    }
                }
            }
            else if (k == 11)
            {
                // In table 11, the setpoint header is relabelled to (C) for unit "0". For "1" it
                // keeps its (F) text with a capital S.
                for (var i = 0; i <= count - 1; i++)
                {
                    if (Session["TempUnitF"].ToString() == "0")
                    {
                        if (dtbl.Columns[i].Caption.ToString() == "setpointtemperature(F)")
                        {
                            context.Response.Write("Setpointtemperature(C)" + '\t');
                        }
                        else
                        {
                            context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                        }
                    }
                    else if (Session["TempUnitF"].ToString() == "1")
                    {
                        if (dtbl.Columns[i].Caption.ToString() == "setpointtemperature(F)")
                        {
                            context.Response.Write("Setpointtemperature(F)" + '\t');
                        }
                        else
                        {
                            context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                        }
                    }
                }
            }
            else if (k == 13)
            {
                // Table 13 changes its four occupancy temperature headers only for unit "0". For
                // any other value, its captions pass through unchanged apart from the removal of
                // "Column1".
                for (var i = 0; i <= count - 1; i++)
                {
                    if (Session["TempUnitF"].ToString() == "0")
                    {
                        if (dtbl.Columns[i].Caption.ToString() == "Occupancytemp(F)")
                        {
                            context.Response.Write("Occupancytemp(C)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "Unoccupancytemp(F)")
                        {
                            context.Response.Write("Unoccupancytemp(C)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "OccupiedDBTemp(F)")
                        {
                            context.Response.Write("OccupiedDBTemp(C)" + '\t');
                        }
                        else if (dtbl.Columns[i].Caption.ToString() == "UnoccupiedDBTemp(F)")
                        {
                            context.Response.Write("UnoccupiedDBTemp(C)" + '\t');
                        }
                        else
                        {
                            context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                        }
                    }
                    else
                    {
                        context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                    }
                }
            }
            else
            {
                for (var i = 0; i <= count - 1; i++)
                {
                    context.Response.Write(dtbl.Columns[i].Caption.ToString().Replace("Column1", string.Empty) + '\t');
                }
            }
            // Ends the header line, so the data rows start on their own lines.
            context.Response.Write(Environment.NewLine);
            foreach (DataRow row in dtbl.Rows)
            {
                // Cells are written by column position, in the same order as the headers. A
                // database null gives an empty cell, because DBNull converts to an empty string.
                for (var i = 0; i <= count - 1; i++)
                {
                    // "&nbsp;" is removed from cell text so it does not show up literally in the
                    // spreadsheet.
                    context.Response.Write(row[i].ToString().Replace("&nbsp;", string.Empty) + '\t');
                }
                context.Response.Write(Environment.NewLine);
            }
        }

        context.Response.ContentType = "text/csv";
        // The attachment name ends in .xls, so a spreadsheet program opens the tab-separated text
        // as columns.
        context.Response.AppendHeader("Content-Disposition", "attachment; filename=WPT_Diagnostic_Data.xls");
        // Ending the response sends the buffered text and stops page processing, so no page markup
        // follows the data.
        context.Response.End();
    }

    protected void ddlNodeGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        string NodeIDs = "";

        objWPT_DisplayMessage.Visible = false;
        if (ddlNodeGroup.SelectedValue != "0")
        {
            NodeIDs = txtNodeIDs.Text;
            // Adding commas around both strings makes only whole entries match. For example, box
            // "3,112" with group "12" tests ",3,112," for ",12,", finds no match, and so appends
            // the group.
            if (("," + txtNodeIDs.Text + ",").Contains("," + ddlNodeGroup.SelectedItem.Text + ",") == true) return;
            if (txtNodeIDs.Text == "")
            {
                NodeIDs = ddlNodeGroup.SelectedItem.Text;
            }
            else
            {
                NodeIDs = NodeIDs + "," + ddlNodeGroup.SelectedItem.Text;
            }
            txtNodeIDs.Text = NodeIDs;
        }
    }

}

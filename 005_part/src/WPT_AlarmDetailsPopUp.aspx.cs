/*
 * Shows a popup for one node: Page_Load reads the node from the query string and the temperature
 * unit from session, then fetches one DataSet of four tables. Each table is bound to its own grid,
 * or that grid's "no data" label is shown instead. As each grid row binds, its RowDataBound
 * handler rewrites cells through WPT_BusinessLayer: scaled RSSI lists, battery text, and
 * calibration offset and status. The handlers address cells by fixed position, so each grid's
 * column order must match the indexes used here.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class WPT_AlarmDetailsPopUp : System.Web.UI.Page
{
    /// <summary>
    /// Cell positions used by the row handlers. The two 3s refer to different grids: the alarm grid
    /// for battery and the calibration grid for status.
    /// </summary>
    private const int BATTERY_Index = 7;
    private const int ALARM_BATTERY_Index = 3;
    private const int CALIBRATION_STATUS_Index = 3;
    private const int CALIBRATION_OFFSET_Index = 0;

    WPT_BusinessLayer objBusinessLayer = new WPT_BusinessLayer();
    DBComponents objDBComponents = new DBComponents();

    protected void Page_Load(object sender, EventArgs e)
    {

        // Parse throws if NodeID is missing or not numeric; the label shows it as four hex digits,
        // so 300 becomes "012C".
        int intNodeID = Int32.Parse(Request.QueryString["NodeID"].ToString());
        lblNodeID.Text = String.Format("{0:X4}", intNodeID);
        // Default to Farenheit temeprature (Value "1"). 
        // If the user has selected centrigrade,the value of the temeprature should be converted
        int intTemperatureUnit=1;
        // Only the exact string "0" selects centigrade; any other value keeps Fahrenheit, and a
        // missing session entry throws here.
        if (Session["TempUnitF"].ToString() == "0")
            intTemperatureUnit = 0;
        
        // The DataSet must hold at least four tables: 0 set points, 1 node details, 2 alarms and 3
        // calibration, as bound below.
        DataSet dsNodeAlarmDetail = objDBComponents.GetNodeAlarmDetails(intNodeID,
                                                                        intTemperatureUnit);
        
       if (dsNodeAlarmDetail.Tables[2].Rows.Count > 0)
        {
            gvAlarmDetails.DataSource = dsNodeAlarmDetail.Tables[2];
            gvAlarmDetails.DataBind();
        }
        else
            lblNoAlarm.Visible=true;
        
        if (dsNodeAlarmDetail.Tables[0].Rows.Count > 0)
        {
            gvSetPointDetails.DataSource = dsNodeAlarmDetail.Tables[0];
            gvSetPointDetails.DataBind();
        }
        else
            lblNoSetPoint.Visible=true;

        if (dsNodeAlarmDetail.Tables[3].Rows.Count > 0)
        {
            gvCalibrationDetails.DataSource = dsNodeAlarmDetail.Tables[3];
            gvCalibrationDetails.DataBind();

        }
        else
            lblNoCalibration.Visible=true;
        
        if (dsNodeAlarmDetail.Tables[1].Rows.Count > 0)
        {
            gvNodeDetails.DataSource = dsNodeAlarmDetail.Tables[1];
            gvNodeDetails.DataBind();
        }
        else
            lblNoNodeDetails.Visible=true;
    }

    /// <summary>
    /// The widths apply to every row type, header included, because they are set before the
    /// data-row check.
    /// </summary>
    protected void gvNodeDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridViewRow gridviewRowItem = e.Row;

        //set the width for the certain columns:
        if (gridviewRowItem.Cells.Count > 2)
            gridviewRowItem.Cells[2].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 3)
            gridviewRowItem.Cells[3].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 4)
            gridviewRowItem.Cells[4].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 5)
            gridviewRowItem.Cells[5].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 6)
            gridviewRowItem.Cells[6].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 7)
            gridviewRowItem.Cells[7].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 8)
            gridviewRowItem.Cells[8].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 9)
            gridviewRowItem.Cells[9].Width = Unit.Pixel(50);
        if (gridviewRowItem.Cells.Count > 10)
            gridviewRowItem.Cells[10].Width = Unit.Pixel(50);

        // replace RSSI with scaled values
        if (gridviewRowItem.RowType == DataControlRowType.DataRow)
        {
           
            // RSSI is a space-separated list; each entry is scaled and rejoined with a trailing
            // space, so "a b" becomes "scaled(a) scaled(b) ".
            string rssi = DataBinder.Eval(gridviewRowItem.DataItem, "RSSI").ToString().Trim();
            String[] pathRssiList = rssi.Split(' ');
            System.Text.StringBuilder rssiBuilder = new System.Text.StringBuilder();
            // Splitting an empty string yields one empty entry, so a blank RSSI leaves cell 12
            // empty rather than scaling "".
            if (pathRssiList.Length == 1 && pathRssiList[0] == "")
                gridviewRowItem.Cells[12].Text = "";
            else
            {
                for(int i = 0; i < pathRssiList.Length; i++)
                {
                    rssiBuilder.Append(objBusinessLayer.getScaledRSSI(pathRssiList[i]) + " ");
                }
                gridviewRowItem.Cells[12].Text = rssiBuilder.ToString();
            }

         // The battery cell's bound text is passed through GetBatteryString and replaced with the
         // result.
         gridviewRowItem.Cells[BATTERY_Index].Text = objBusinessLayer.GetBatteryString(gridviewRowItem.Cells[BATTERY_Index].Text);
        }
    }

    protected void gvAlarmDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
       GridViewRow gridviewRowItem = e.Row;

       // Only alarm rows whose first cell contains "Battery" are touched, and only when the value
       // has a percent sign; "85%" is reduced to "85" before GetBatteryString.
       if (gridviewRowItem.RowType == DataControlRowType.DataRow && gridviewRowItem.Cells[0].Text.Contains("Battery"))
       {
           if ( gridviewRowItem.Cells[ALARM_BATTERY_Index].Text.Contains("%"))
           gridviewRowItem.Cells[ALARM_BATTERY_Index].Text = objBusinessLayer.GetBatteryString(gridviewRowItem.Cells[ALARM_BATTERY_Index].Text.Replace('%',' ').Trim());
       }
    }

    /// <summary>
    /// The widths of 80, 80 and 150 pixels apply to header and data rows alike.
    /// </summary>
    protected void gvCalibrationDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridViewRow gridviewRowItem = e.Row;

        //set the width for the certain columns:
        if (gridviewRowItem.Cells.Count > 0)
            gridviewRowItem.Cells[0].Width = Unit.Pixel(80);
        if (gridviewRowItem.Cells.Count > 1)
            gridviewRowItem.Cells[1].Width = Unit.Pixel(80);
        if (gridviewRowItem.Cells.Count > 2)
            gridviewRowItem.Cells[2].Width = Unit.Pixel(150);

        // The offset must parse as a double in the current culture ("2.345" shows as "2.3"), and
        // the status must parse as an int before it is decoded with the session unit; otherwise
        // binding throws.
        if (gridviewRowItem.RowType == DataControlRowType.DataRow)
        {
            //round the calibration offset to one decimal
            gridviewRowItem.Cells[CALIBRATION_OFFSET_Index].Text = String.Format("{0:F1}", double.Parse(gridviewRowItem.Cells[CALIBRATION_OFFSET_Index].Text));
        
            //decode the calibration status
            gridviewRowItem.Cells[CALIBRATION_STATUS_Index].Text = objBusinessLayer.GetCalibrationStatusString(Session["TempUnitF"].ToString(),
                                                                                                             int.Parse(gridviewRowItem.Cells[CALIBRATION_STATUS_Index].Text));
        }
    }
}

/*
 * Lets a user enter a comma-separated list of hexadecimal node IDs and a date/time range, then
 * plots each node's readings as line series on a chart or downloads them as tab-separated text. On
 * every request, Page_Load runs InitializeControlSettings to style the chart and set axis ranges
 * from the session temperature unit and the entered dates, empties the series, and calls
 * AddChartData. AddChartData runs one query for all nodes and filters the rows per node. For each
 * series it wants, it passes the node's rows to GetData, which also narrows the shared x-axis
 * range, and binds the result to a new series. btnExport_Click runs the same query and hands the
 * raw table to ExportData. Session["TempUnitF"] must be set: "0" selects Celsius, and a missing
 * entry makes ToString throw.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using Syncfusion.Windows.Forms.Chart;
using System.Drawing.Drawing2D;
using ChartImportData;

public class WPT_Graph : System.Web.UI.UserControl
{
    protected WPT_DisplayMessage objWPT_DisplayMessage;
    protected Label Label1;
    protected DropDownList ddlNodeGroup;
    protected ImageButton imgbtnSelect;
    protected TextBox txtNodeIDs;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender6;
    protected Label Label3;
    protected TextBox txtStartDate;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
    protected DropDownList StartTime_DropDownList;
    protected Label Label4;
    protected TextBox txtEndDate;
    protected DropDownList EndTime_DropDownList;
    protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
    protected CheckBox Tooltip_CheckBox;
    protected Button ResetZoom_Button;
    protected Button btnViewChart;
    protected Button Export_Button;
    protected ImageButton btnFromDate;
    protected ImageButton btnEndDate;
    protected CheckBox Pressure_CheckBox;
    protected CheckBox Setpoint_CheckBox;
    protected CheckBox CoolAbove_CheckBox;
    protected CheckBox HeatBelow_CheckBox;
    protected SqlDataSource SqlDataSource1;
    protected Syncfusion.Web.UI.WebControls.Chart.ChartWebControl ChartWebControl1;
    
    /// <summary>
    /// Written by GetData after each series it builds, so that later series in the same request can
    /// widen the x-range from them.
    /// </summary>
    DateTime startDt_G=DateTime.Now;
    DateTime endDt_G=DateTime.MinValue;

    /// <summary>
    /// Page_Load runs before postback click handlers, and the field is re-initialised to true with
    /// each new control instance, so Page_Load rebuilds the chart on every request. Handlers that
    /// set it change only code that runs later in the same request.
    /// </summary>
    bool UpdateGraph = true;
    int MAX_DATA_COMPRESSION_POINTS = 3000;
    /// <summary>
    /// A secondary vertical axis for pressure. InitializeControlSettings configures it and adds it
    /// to the chart area, and AddChartData attaches pressure series to it.
    /// </summary>
    ChartAxis axis_Pressure = new ChartAxis();

    /// <summary>
    /// Typed views of the request's profile and application objects; each cast throws if the
    /// runtime object is of another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }


    /// <summary>
    /// Empties the chart's series collection. Page_Load calls it before rebuilding, and Page_UnLoad
    /// calls it after the chart has rendered.
    /// </summary>
    private void ClearAllGraph()
    {
        int index = 0;
        for (index = 0; index <= ChartWebControl1.Series.Count - 1; index++)
        {
            ChartWebControl1.Series.RemoveAt(0);
        }
        // Clear removes anything the index loop above did not.
        ChartWebControl1.Series.Clear();
    }

    #region New Graph Functions
    /// <summary>
    /// Runs on every request: it sets defaults on the first load only, then restyles the chart,
    /// clears it and rebuilds the series from the current field values.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The default range starts one day back; the date part is the first space-separated
            // token of the current culture's date-time string.
            txtStartDate.Text = DateTime.Now.AddDays(-1).ToString().Split(' ')[0];
            txtEndDate.Text = DateTime.Now.ToString().Split(' ')[0];
            // The third space-separated token of the current time string is used as the AM/PM
            // designator for the drop-down item text.
            StartTime_DropDownList.Text = DateTime.Now.Hour.ToString() + ":00 " + (DateTime.Now.ToString().Split(' ')[2]);
            EndTime_DropDownList.Text = DateTime.Now.Hour.ToString() + ":00 " + (DateTime.Now.ToString().Split(' ')[2]);

            if (DateTime.Now.Hour == 12)
            {
                StartTime_DropDownList.SelectedValue = DateTime.Now.Hour.ToString()+":00 "+DateTime.Now.ToString().Split(' ')[2];
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11).ToString() + ":00 " + (DateTime.Now.ToString().Split(' ')[2]);
            }
            else if (DateTime.Now.Hour > 12)
            {
                StartTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 12).ToString() + ":00 " + (DateTime.Now.ToString().Split(' ')[2]);
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 11).ToString() + ":00 " + (DateTime.Now.ToString().Split(' ')[2]);
                
                // At hour 23 the end is an hour past midnight, so "12:00" is paired with "AM"
                // rather than the current "PM".
                if(DateTime.Now.Hour==23)
                {
                    if (DateTime.Now.ToString().Split(' ')[2] == "PM")
                        EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour -11).ToString()+ ":00 " + "AM";
                }
            }
            else if (DateTime.Now.Hour < 12)
            {
                StartTime_DropDownList.SelectedValue = (DateTime.Now.Hour - 12).ToString() + ":00 " + (DateTime.Now.ToString().Split(' ')[2]);
                EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour + 1).ToString() + ":00 " + (DateTime.Now.ToString().Split(' ')[2]);
                
                // At hour 11 the end crosses noon, so the designator switches from "AM" to "PM",
                // giving "12:00 PM".
                if(DateTime.Now.Hour==11)
                {
                    if (DateTime.Now.ToString().Split(' ')[2] == "AM")
                        EndTime_DropDownList.SelectedValue = (DateTime.Now.Hour +1).ToString() + ":00 " + "PM";
                }
            }

           // Both output settings are applied only on the first load and are not reapplied on
           // postbacks.
           this.ChartWebControl1.AutoTempFileCleanUp = true;
            this.ChartWebControl1.OutputFormat = Syncfusion.Web.UI.ImageProviderOutputFormat.Jpeg;
        }

         // Styling must come before AddChartData, because GetData overwrites the x-axis range set
         // here with one taken from the data.
         InitializeControlSettings();
        ClearAllGraph();
      if (UpdateGraph)
      {
          AddChartData();
      }
      UpdateGraph = false;
       
       // With no series the legend is hidden and its text blanked.
       if (ChartWebControl1.Series.Count == 0)
       {
           ChartWebControl1.Legend.Text = "";
            ChartWebControl1.Legend.Visible = false;
       }
    }

    /// <summary>
    /// Runs after the page has rendered, so clearing the start date and series here does not affect
    /// the output already sent.
    /// </summary>
    protected void Page_UnLoad(object sender, EventArgs e)
    {
        txtStartDate.Text = "";
        ClearAllGraph();
    }
    
    /// <summary>
    /// Asks for a rebuild and runs the input checks, which show any error message for the entered
    /// values.
    /// </summary>
    protected void btnViewChart_Click(object sender, EventArgs e)
    {
       
        UpdateGraph = true;
        validateData();
      

    }

    /// <summary>
    /// Returns false, with a message, for an empty node list or an end before the start, and
    /// returns false without a message when either date field is empty. If a date text does not
    /// parse, TryParse leaves that value at DateTime.MinValue, so an unparsable end date is treated
    /// as earlier than any start.
    /// </summary>
    bool validateData()
    {
        if(txtNodeIDs.Text=="")
        {
            objWPT_DisplayMessage.Message = "Node list field is empty.";
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
            return false;
        }
        else
        {
            objWPT_DisplayMessage.Message = "";
            objWPT_DisplayMessage.Visible = false;

            DateTime ss;
            if (txtStartDate.Text != "")
            {
                DateTime.TryParse(txtStartDate.Text + " " + StartTime_DropDownList.Text, out ss);
            }
            else
            {
                return false;
            }

            DateTime ee;
            if (txtEndDate.Text != "")
            {
                DateTime.TryParse(txtEndDate.Text + " " + EndTime_DropDownList.Text, out ee);
            }
            else
            {
                return false;
            }

            // Compare returns a positive value when the start is later than the end; equal start
            // and end pass.
            if (DateTime.Compare(ss, ee) > 0)
            {
                objWPT_DisplayMessage.Message = "End date is before the Start date.";
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
                return false;
            }
            else
            {
                objWPT_DisplayMessage.Message = "";
                objWPT_DisplayMessage.Visible = false;
                return true;
            }
        }


        
    }

    /// <summary>
    /// Applies chart styling and axis settings. It runs on every request before any series is
    /// added.
    /// </summary>
    private void InitializeControlSettings()
    {

        // A custom palette of 23 colors; series take their colors from it in order.
        ChartWebControl1.CustomPalette = new Color[] { Color.SandyBrown,  Color.Red, Color.BlueViolet, Color.Green, Color.LightPink, 
                                                   Color.MediumBlue, Color.Black, Color.Brown, Color.BurlyWood, Color.CadetBlue, 
                                                   Color.Chocolate, Color.Coral, Color.MediumOrchid, Color.Crimson, Color.LightSlateGray, 
                                                   Color.MediumOrchid, Color.PeachPuff, Color.LimeGreen, Color.Moccasin, Color.Orange, Color.Chartreuse,
                                                   Color.YellowGreen, Color.Turquoise };
        ChartWebControl1.Palette = Syncfusion.Windows.Forms.Chart.ChartColorPalette.Custom;
        ChartWebControl1.BackInterior = new Syncfusion.Drawing.BrushInfo(
          Syncfusion.Drawing.GradientStyle.Vertical, Color.White, Color.White);
        ChartWebControl1.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(
          Syncfusion.Drawing.GradientStyle.Vertical, Color.Transparent, Color.Transparent);
        ChartWebControl1.ChartInterior = new Syncfusion.Drawing.BrushInfo(
          Syncfusion.Drawing.GradientStyle.Vertical, Color.White, Color.White);
        ChartWebControl1.PrimaryXAxis.GridLineType.ForeColor = System.Drawing.Color.FromArgb(172, 187, 153);
        ChartWebControl1.PrimaryYAxis.GridLineType.ForeColor = System.Drawing.Color.FromArgb(172, 187, 153);
        ChartWebControl1.PrimaryXAxis.GridLineType.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        ChartWebControl1.PrimaryYAxis.GridLineType.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        ChartWebControl1.PrimaryXAxis.LineType.ForeColor = System.Drawing.Color.FromArgb(111, 121, 99);
        ChartWebControl1.PrimaryYAxis.LineType.ForeColor = System.Drawing.Color.FromArgb(111, 121, 99);
        ChartWebControl1.PrimaryXAxis.TickColor = Color.Transparent;
        ChartWebControl1.PrimaryYAxis.TickColor = Color.Transparent;
        ChartWebControl1.PrimaryXAxis.HidePartialLabels = true;

        ChartWebControl1.Legend.Visible = true;


        ChartWebControl1.Legend.RepresentationType = ChartLegendRepresentationType.SeriesGroup;
        ChartWebControl1.Legend.ShowSymbol = true;
        ChartWebControl1.Text = "WPT Temperature,Pressure Graph";

        // The y-axis range is fixed rather than scaled to the data: 5–35 in steps of 5 for
        // Celsius, and 45–95 in steps of 5 otherwise. Values outside that band fall outside the
        // visible range.
        if (Session["TempUnitF"].ToString() == "0")
        {
            ChartWebControl1.PrimaryYAxis.Title = "Temperature (°C)";
            ChartWebControl1.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;
            ChartWebControl1.PrimaryYAxis.Range = new MinMaxInfo(5, 35, 5);
        }
        else
        {
            ChartWebControl1.PrimaryYAxis.Title = "Temperature (°F)";
            ChartWebControl1.PrimaryYAxis.RangeType = ChartAxisRangeType.Set;
            ChartWebControl1.PrimaryYAxis.Range = new MinMaxInfo(45, 95, 5);
        }

        ChartWebControl1.PrimaryXAxis.Title = "Timestamp";
        ChartWebControl1.SmoothingMode = SmoothingMode.AntiAlias;
        ChartWebControl1.PrimaryXAxis.TickColor = Color.OrangeRed;
        ChartWebControl1.PrimaryXAxis.TickSize = new Size(3, 5);
        ChartWebControl1.PrimaryXAxis.SmallTickSize = new Size(2, 2);
        ChartWebControl1.PrimaryXAxis.ValueType = ChartValueType.DateTime;
        ChartWebControl1.PrimaryXAxis.LabelRotate = true;
        ChartWebControl1.PrimaryXAxis.LabelRotateAngle = 270;
        ChartWebControl1.PrimaryXAxis.LabelAlignment = StringAlignment.Near;
        ChartWebControl1.PrimaryXAxis.LabelIntersectAction = ChartLabelIntersectAction.None;
        ChartWebControl1.PrimaryXAxis.Font = new Font("Arial", (float)9.0, FontStyle.Bold);


        // An unparsable field leaves DateTime.MinValue here, because TryParse's result is not
        // checked.
        DateTime startDate;
        DateTime.TryParse(txtStartDate.Text + " " + StartTime_DropDownList.Text, out startDate);
        DateTime endDate;
        DateTime.TryParse(txtEndDate.Text + " " + EndTime_DropDownList.Text, out endDate);

        
        double dateMin = startDate.AddSeconds(0).ToOADate();
        double dateMax = endDate.AddSeconds(0).ToOADate();
        // The x-axis is in OLE Automation date units (days), cut into 15 intervals; a 24-hour
        // range gives steps of 1/15 day, or 96 minutes.
        double dateInterval = (dateMax - dateMin) / 15;
        ChartWebControl1.PrimaryXAxis.Range = new MinMaxInfo(dateMin, dateMax, dateInterval);


        // Region calculation and tooltips are switched together by the same checkbox.
        if (Tooltip_CheckBox.Checked)
        {
            ChartWebControl1.CalcRegions = true;
            ChartWebControl1.ShowToolTips = true; 
        }
        else
        {
            ChartWebControl1.CalcRegions = false;
            ChartWebControl1.ShowToolTips = false;
        }


        // Pressure has a fixed 0–30 PSI scale with steps of 5, drawn on the opposite side without
        // its own grid lines.
        axis_Pressure.Title = "Pressure(PSI)";
        axis_Pressure.RangeType = ChartAxisRangeType.Set;
        axis_Pressure.Range = new MinMaxInfo(0, 30, 5);
        axis_Pressure.OpposedPosition = true;
        ChartWebControl1.ChartArea.Axes.Add(axis_Pressure);
        axis_Pressure.Orientation = ChartOrientation.Vertical;
        axis_Pressure.DrawGrid=false;

    }

    /// <summary>
    /// Builds the chart series from the entered node list and dates. For each distinct, nonzero
    /// node it plots zone temperature plus whichever of setpoint, cool-above, heat-below and
    /// pressure apply to the node type and are checked. Returns quietly, with no series, if the
    /// node list or a date field is empty.
    /// </summary>
    protected void AddChartData()
    {

        try
        {
            int nodeID = 0;
            string[] splitNodes = new string[]{""};

            if (txtNodeIDs.Text != "")
            {
                splitNodes = txtNodeIDs.Text.Split(new char[] { ',' });
                objWPT_DisplayMessage.Message = "";
                objWPT_DisplayMessage.Visible = false;
            }
            else
            {
                return;
            }

            DateTime startDate;
            if (txtStartDate.Text != "")
            {
                DateTime.TryParse(txtStartDate.Text + " " + StartTime_DropDownList.Text, out startDate);
            }
            else
            {
                return;
            }

            DateTime endDate;
            if (txtEndDate.Text != "")
            {
                DateTime.TryParse(txtEndDate.Text + " " + EndTime_DropDownList.Text, out endDate);
            }
            else
            {
                return;
            }

            // The unit flag passed to the query: 0 for Celsius, 1 for anything else.
            int TempFlag = 1;
            if (Session["TempUnitF"].ToString() == "0")
            {
                TempFlag = 0;
            }

            // Converts each hexadecimal entry to decimal for the query, e.g. "1A, 2B" becomes
            // "26,43". A non-hex entry throws FormatException, which the catch below absorbs.
            StringBuilder NodeIdString = new StringBuilder();
            for (int i = 0; i < splitNodes.Count(); i++)
            {
                if (i != 0)
                {
                    NodeIdString.Append(",");
                    NodeIdString.Append(Convert.ToInt32(splitNodes[i].Trim(), 16).ToString());
                }
                else
                {
                    NodeIdString.Append(Convert.ToInt32(splitNodes[i].Trim(), 16).ToString());
                }
            }
            // A single query returns rows for all listed nodes; each node's rows are picked out
            // later by filtering on OrginatorID.
            DBComponents dbObj = new DBComponents();
            DataTable AllData = dbObj.GetDataForGraph(NodeIdString.ToString(), startDate, endDate, TempFlag);

            // The number of series kinds, indexed by YScaleType, that the loop below tries for
            // each node: 3 for one node and 5 for several. A single P3T node is raised to 5
            // further down.
            int ColspCount = 3;

            if (splitNodes.Count() == 1)
            {
                ColspCount = 3;
            }
            else if(splitNodes.Count()>1)
            {
                ColspCount = 5;
            }


            // Every exit after this point, including the early return for node 0 and the catch,
            // calls EndUpdate to close this batch.
            ChartWebControl1.Series.BeginUpdate();
            ChartWebControl1.Series.Clear();

            for (int j = 0; j < splitNodes.Count(); j++)
            {
                // Blank entries, such as the one produced by a trailing comma, are skipped.
                if (splitNodes[j].Trim() != "")
                {
                    nodeID = Convert.ToInt32(splitNodes[j].Trim(), 16);

                    bool exists = false;
                    // Duplicates are found by comparing the untrimmed text with earlier entries,
                    // so "1A" and " 1A" count as different nodes.
                    for (int k = 0; k < j; k++)
                    {
                        if (splitNodes[j] == splitNodes[k])
                        {
                            exists = true; break;
                        }
                    }
                    if (!exists)
                    {


                        bool _IsP3T = false;

                        // A node ID of 0 stops the whole build, and nodes after it are not
                        // plotted; e.g. "1A,0,2B" plots only 1A.
                        if (nodeID == 0)
                        {
                            ChartWebControl1.Series.EndUpdate();
                            return;
                        }

                        if (splitNodes.Count() >= 1)
                        {

                            // DefaultView is shared with the filter applied further down, so each
                            // filter replaces the previous one.
                            DataView dv = AllData.DefaultView;
                            dv.RowFilter = string.Format("OrginatorID={0}", nodeID);
                            DataTable dataTable = dv.ToTable();
                            int _spt = 0;
                            int _cat = 0;
                            // Non-null values in columns 7 and 8 (cool-above and heat-below) on
                            // the node's first row mark it as a P3T node. A node with no rows in
                            // the period is not P3T, and its series below are skipped as empty.
                            if (dataTable.Rows.Count > 0 && dataTable.Rows[0].ItemArray[7] != DBNull.Value && dataTable.Rows[0].ItemArray[8] != DBNull.Value)
                            {
                                // The parsed cool-above and heat-below values are not used in the
                                // rest of this method.
                                int.TryParse(dataTable.Rows[0].ItemArray[7].ToString(), out _spt);
                                int.TryParse(dataTable.Rows[0].ItemArray[8].ToString(), out _cat);
                                _IsP3T = true;

                                if (splitNodes.Count() == 1)
                                {
                                    ColspCount = 5;
                                }
                            }
                        }
                        else
                        {
                            ColspCount = 1;
                        }

                        // YScaleType selects the series kind: 0 zone temperature, 1 setpoint, 2
                        // cool-above, 3 heat-below, 4 pressure. A P3T node skips 1 and draws 0, 2,
                        // 3 and 4. Any other node jumps from 2 to 4, so it draws 0, 1 and 4, and
                        // with ColspCount 3 the loop still reaches pressure before it ends.
                        for (int YScaleType = 0; YScaleType < ColspCount; YScaleType++)
                        {

                            if (_IsP3T && YScaleType == 1)
                            {
                                continue;
                            }
                            if (!_IsP3T && YScaleType == 2)
                            {

                                YScaleType = 4;
                            }


                            // Each optional kind is drawn only if its checkbox is checked; zone
                            // temperature has no checkbox and is always tried.
                            if (YScaleType == 1 && Setpoint_CheckBox.Checked == false)
                            {
                                continue;
                            }
                            if (YScaleType == 2 && CoolAbove_CheckBox.Checked == false)
                            {
                                continue;
                            }
                            if (YScaleType == 3 && HeatBelow_CheckBox.Checked == false)
                            {
                                continue;
                            }
                            if (YScaleType == 4 && Pressure_CheckBox.Checked == false)
                            {
                                continue;
                            }

                            // The series name is the node text as typed plus a suffix, e.g.
                            // "1A_ZoneTemp"; it is also the text the tooltips show.
                            string SCAText = "";
                            if (YScaleType == 0)
                            {
                                SCAText = splitNodes[j] + "_ZoneTemp";
                            }
                            else if (YScaleType == 1)
                            {
                                SCAText = splitNodes[j] + "_SetpointTemp";
                            }
                            else if (YScaleType == 2)
                            {
                                SCAText = splitNodes[j] + "_CoolAboveTemp";
                            }
                            else if (YScaleType == 3)
                            {
                                SCAText = splitNodes[j] + "_HeatBelowTemp";
                            } else if(YScaleType == 4)
                            {
                                SCAText = splitNodes[j] + "_Pressure";
                            }

                            DataView dvM = AllData.DefaultView;
                            dvM.RowFilter = string.Format("OrginatorID={0}", nodeID);
                            DataTable dataTableM = dvM.ToTable();
                            // GetData also moves the x-axis range to cover this table's
                            // timestamps.
                            DataTable datatable = GetData(nodeID, startDate, endDate, YScaleType, dvM.ToTable());

                            // A node with no readings in the period gets no series of any kind.
                            if (datatable.Rows.Count == 0)
                            {
                                continue;
                            }

                            ChartSeries series1 = new ChartSeries(SCAText, ChartSeriesType.Line);
                            if (ChartWebControl1.Series.Contains(series1))
                            {
                                continue;
                            }
                            ChartOversizedDataBindModel standardBinder = null;

                            // The value column named for each binder must exist in the table
                            // GetData returns; the x column is always CreatedTime.
                            if (YScaleType == 0)
                            {
                                standardBinder = new ChartOversizedDataBindModel(ChartWebControl1, datatable, "CreatedTime", "AmbientTemp");
                            }
                            else if (YScaleType == 1)
                            {
                                standardBinder = new ChartOversizedDataBindModel(ChartWebControl1, datatable, "CreatedTime", "SetTemp");
                            }
                            else if (YScaleType == 2)
                            {
                                standardBinder = new ChartOversizedDataBindModel(ChartWebControl1, datatable, "CreatedTime", "CoolAbove");
                            }
                            else if (YScaleType == 3)
                            {
                                standardBinder = new ChartOversizedDataBindModel(ChartWebControl1, datatable, "CreatedTime", "HeatBelow");
                            }
                            else if (YScaleType == 4)
                            {
                                standardBinder = new ChartOversizedDataBindModel(ChartWebControl1, datatable, "CreatedTime", "Pressure");
                                series1.YAxis=axis_Pressure;
                            }
                            InitChartBasedOnModel(standardBinder);
                            series1.SeriesModel = standardBinder as IChartSeriesModel;



                            ChartWebControl1.Series.Add(series1);
                            // The axis-label handler is subscribed again for each series added, so
                            // it ends up attached once per series.
                            series1.PrepareStyle += new ChartPrepareStyleInfoHandler(series_PrepareStyle);
                            ChartWebControl1.ChartFormatAxisLabel += new ChartFormatAxisLabelEventHandler(ChartWebControl1_ChartFormatAxisLabel);


                            // Small circular markers drawn in the series' own color, with no value
                            // text.
                            series1.Style.Symbol.Size = new Size(3, 3);
                            series1.Style.Symbol.Shape = ChartSymbolShape.Circle;
                            series1.Style.Symbol.ResetColor();
                            series1.Style.Symbol.Color = series1.BackColor;
                            series1.Style.DisplayText = false;
                            series1.Style.Symbol.Border.Color = series1.BackColor;



                            if (Tooltip_CheckBox.Checked)
                            {
                                series1.PointsToolTipFormat = "{1}{2}";
                            }

                        }
                    }
                }
            }
            ChartWebControl1.Series.EndUpdate();
        }
        catch (Exception eg)
        {
            string msg = eg.Message;
            ChartWebControl1.Series.EndUpdate();
        }
    }

    private int ContainsSeries(string SeriesName)
    {
        int index = 0;
        for (index = 0; index <= ChartWebControl1.Series.Count - 1; index++)
        {
        } 

        return -1;
    }

    /// <summary>
    /// Formats horizontal-axis labels as timestamps. If the truncated axis value is below the point
    /// count of the first series, it is treated as a point index and that point's X time is shown.
    /// Otherwise the value is read as an OLE Automation date; e.g. 12.7 with 100 points shows point
    /// 12's time.
    /// </summary>
    void ChartWebControl1_ChartFormatAxisLabel(object sender, ChartFormatAxisLabelEventArgs e)
    {
        if (e.AxisOrientation == ChartOrientation.Horizontal)
        {
            // Series[0] exists here because the handler is subscribed only after a series has been
            // added.
            ChartOversizedDataBindModel model = ChartWebControl1.Series[0].SeriesModel as ChartOversizedDataBindModel;
            if (model == null) return;
            DateTime val = DateTime.FromOADate(e.Value);
            int Xval = (int)e.Value;
            if (Xval < model.Count)
            {
                DateTime x = (DateTime)model.GetXData((int)e.Value);
                e.Label = this.GetFormattedLabelText(x);
            }
            else
            {
                e.Label = this.GetFormattedLabelText(val);
            }
            e.Handled = true;
        }
    }

    /// <summary>
    /// Every timestamp shown in axis labels and tooltips passes through here, using the current
    /// culture's default date-time format.
    /// </summary>
    string GetFormattedLabelText(DateTime dtX)
    {
        return dtX.ToString();
    }

    void InitChartBasedOnModel(ChartOversizedDataBindModel model)
    {
    }

    /// <summary>
    /// Builds each point's tooltip from the series name, the point's timestamp and its first Y
    /// value to one decimal place, e.g. 21.46 shows as "21.5". It resets the series' tooltip format
    /// to "{2}" each time it runs.
    /// </summary>
    void series_PrepareStyle(object sender, ChartPrepareStyleInfoEventArgs args)
    {
        ChartSeries series = sender as ChartSeries;
        series.PointsToolTipFormat = "{2}";
        // The cast assumes every series using this handler has an oversized data-bind model, as
        // AddChartData sets before subscribing.
        ChartOversizedDataBindModel dataModel = (ChartOversizedDataBindModel)series.SeriesModel;
        if (args != null)
        {
            DateTime dt = (DateTime)dataModel.GetXData(args.Index);
            double[] xy = dataModel.GetY(args.Index);
            double value = xy[0];
            args.Style.ToolTip = series.Text + "<br/> Timestamp= " + GetFormattedLabelText(dt) + "; <br/> Data= " + value.ToString("F01");
        }
        args.Handled = true;
    }

    /// <summary>
    /// Returns the rows to plot for one node and series kind, and narrows the x-axis range to the
    /// timestamps in those rows. The result must keep the timestamp in column 3, which the range
    /// code reads.
    /// </summary>
    private DataTable GetData(int NodeID,DateTime dtStart,DateTime dtEnd,int YScaleType,DataTable table)
    {
        DataTable dt = new DataTable();
        try
        {
            // A two-column table: CreatedTime plus one value column named after the series kind.
            DataColumn dc1 = new DataColumn("CreatedTime", Type.GetType("System.DateTime"));
            dt.Columns.Add(dc1);

            if (YScaleType == 0)
            {
                dt.Columns.Add(new DataColumn("AmbientTemp"));
            }
            else if (YScaleType == 1)
            {
                dt.Columns.Add(new DataColumn("SetTemp"));
            }
            else if (YScaleType == 2)
            {
                dt.Columns.Add(new DataColumn("CoolAbove"));
            }
            else if (YScaleType == 3)
            {
                dt.Columns.Add(new DataColumn("HeatBelow"));
            }
            else if (YScaleType == 4)
            {
                dt.Columns.Add(new DataColumn("Pressure"));
            }

            // Count is a row count and cannot be negative, so the table passed in is what gets
            // returned and plotted.
            int Count = table.Rows.Count;
            DateTime dt1 = new DateTime();
            double val = 0;
            int DeadBand = 40;

            Dictionary<DateTime, double> CompressedData = new Dictionary<DateTime, double>();

            if (Count == -1)
            {

                        CompressedData.Clear();
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            val = 0;
                            // In the incoming rows, column 3 holds the timestamp. The value column
                            // depends on the kind: 1 zone, 2 setpoint, 7 cool-above, 8 heat-below,
                            // 4 pressure.
                            DateTime.TryParse(table.Rows[i].ItemArray[3].ToString(), out dt1);
                            if (YScaleType == 0)
                            {
                                double.TryParse(table.Rows[i].ItemArray[1].ToString(), out val);
                            }
                            else if (YScaleType == 1)
                            {
                                double.TryParse(table.Rows[i].ItemArray[2].ToString(), out val);
                            }
                            else if (YScaleType == 2)
                            {
                                double.TryParse(table.Rows[i].ItemArray[7].ToString(), out val);
                            }
                            else if (YScaleType == 3)
                            {
                                double.TryParse(table.Rows[i].ItemArray[8].ToString(), out val);
                            }
                            else if (YScaleType == 4)
                            {
                                double.TryParse(table.Rows[i].ItemArray[4].ToString(), out val);
                            }
                              
                            // Rows with a repeated timestamp keep only the first value.
                            if (!CompressedData.ContainsKey(dt1))
                                CompressedData.Add(dt1, val);
                        }
             if (Session["TempUnitF"].ToString() == "0")
                {
                    DeadBand = 9;
                }
                else
                {
                    DeadBand = 9;
                }
            CompressedData = GetCompressedData(CompressedData, DeadBand);

            foreach (KeyValuePair<DateTime, double> entry in CompressedData)
            {
                dt1 = entry.Key;
                val = entry.Value;
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = dt1;
                    dr[1] = val;
                    dt.Rows.Add(dr);
                }
            }
            int aa = CompressedData.Count;
            }
            else
            {
                // The filtered rows are passed through unchanged, with every column of the query.
                dt = table;
            }

              if (dt.Rows.Count > 0)
            {

                DateTime dts, dte;
                // The first and last rows are taken as the range ends, so the rows must arrive in
                // time order.
                DateTime.TryParse(dt.Rows[0].ItemArray[3].ToString(), out dts);
                DateTime.TryParse(dt.Rows[dt.Rows.Count-1].ItemArray[3].ToString(), out dte);

                // With more than one node, the range is compared against the span stored by the
                // previous call, so that series plotted one after another share an axis. On each
                // request the start field begins at DateTime.Now and the end field at DateTime.MinValue.
                if (txtNodeIDs.Text.Split(new char[] { ',' }).Count() > 1)
                {
                    if (startDt_G < dts)
                        dts = startDt_G;

                    if (endDt_G > dte)
                        dte = endDt_G;
                }
               


                // The range is set from the data rather than from the entered dates; e.g. readings
                // spanning 30 hours give labels 2 hours apart (30/15).
                double dateMin = dts.AddSeconds(0).ToOADate();
                double dateMax = dte.AddSeconds(0).ToOADate();
                double dateInterval = (dateMax - dateMin) / 15;

                ChartWebControl1.PrimaryXAxis.RangeType = ChartAxisRangeType.Set;
                ChartWebControl1.PrimaryXAxis.Range = new MinMaxInfo(dateMin, dateMax, dateInterval);

                // Stored so that the next series built in this request can be compared against
                // this span.
                startDt_G = dts;
                endDt_G = dte;
            }
            return dt;
        }
        catch (Exception ms)
        {
            return dt;
        }
    }
  

    /// <summary>
    /// Thins a time series by dropping readings that repeat an already kept value while changes
    /// stay small. YScale sets the step unit CompressionX. Each reading is rated against the last
    /// kept value, and a value not yet kept is always kept. How long a run of small changes may be
    /// skipped depends on how many points the input has.
    /// </summary>
    public Dictionary<DateTime, double> GetCompressedData(Dictionary<DateTime, double> NodeData, int YScale)
    {
        Dictionary<DateTime, double> RetvalCompress = new Dictionary<DateTime, double>();
        List<DateTime> TimeInstances = new List<DateTime>();
        List<double> TempInstances = new List<double>();

        int DictionaryCount = 0;
        DateTime TempTime = new DateTime();
        double TempValue = 0;
        StringBuilder pattern = new StringBuilder();

        int currentOffset = 0;
        double CompressionX;
        try
        {
            // Step unit by scale: up to 9 gives 0.25, up to 50 gives 0.5, up to 99 gives 1, up to
            // 999 gives 3, and above that 4.
            if (YScale <= 9)
            { CompressionX = 0.25; }
            else if (YScale <= 50)
            { CompressionX = 0.5; }
            else if (YScale <= 99)
            { CompressionX = 1; }
            else if (YScale <= 999)
            { CompressionX = 3; }
            else
            { CompressionX = 4; }

            foreach (KeyValuePair<DateTime, double> NodeDataPair in NodeData)
            {
                TempTime = NodeDataPair.Key;
                TempValue = NodeDataPair.Value;

                // Rates the change from the last kept value in step units: under 1 appends "A",
                // under 2 "B", under 3 "C", under 4 "D", and over 4 clears the run. A change of
                // exactly 4 steps does nothing.
                if (DictionaryCount > 0)
                {
                    if (Math.Abs(TempValue - TempInstances[DictionaryCount - 1]) < 1 * CompressionX)
                    {
                        pattern.Append("A");
                    }
                    else if (Math.Abs(TempValue - TempInstances[DictionaryCount - 1]) < 2 * CompressionX)
                    {
                        pattern.Append("B");
                    }
                    else if (Math.Abs(TempValue - TempInstances[DictionaryCount - 1]) < 3 * CompressionX)
                    {
                        pattern.Append("C");
                    }
                    else if (Math.Abs(TempValue - TempInstances[DictionaryCount - 1]) < 4 * CompressionX)
                    {
                        pattern.Append("D");
                    }
                    if (Math.Abs(TempValue - TempInstances[DictionaryCount - 1]) > 4 * CompressionX)
                    {
                        pattern.Length = 0;
                    }
                }

                // A value equal to none of the kept values is always kept and starts a new run.
                if (!TempInstances.Contains(TempValue))
                {
                    TimeInstances.Add(TempTime);
                    TempInstances.Add(TempValue);
                    pattern.Length = 0;
                }
                else
                {
                    // Repeats among the last three input readings have their run cleared, so they
                    // are kept, which keeps the end of the series.
                    if (Math.Abs(NodeData.Count - currentOffset) < 3)
                    {
                        pattern.Length = 0;
                    }

                    // Larger inputs tolerate longer runs before a repeat is kept: from 120000
                    // points, runs under 120 letters are skipped, down to runs under 4 for inputs
                    // below 3000. Middle tiers also refuse to skip once a "C" or "D" appears.
                    if (NodeData.Count >= 120000)
                    {
                        if (pattern.Length < 120 & (pattern.ToString().Contains("A") | pattern.ToString().Contains("B") | pattern.ToString().Contains("C") | pattern.ToString().Contains("D")))
                        {
                            currentOffset++;
                            continue;
                        }
                        else
                        {
                            TimeInstances.Add(TempTime);
                            TempInstances.Add(TempValue);
                            pattern.Length = 0;
                        }

                    }
                    else if (NodeData.Count >= 60000)
                    {
                        if (pattern.Length < 90 & (pattern.ToString().Contains("A") | pattern.ToString().Contains("B") | pattern.ToString().Contains("C") | pattern.ToString().Contains("D")))
                        {
                            currentOffset++;
                            continue;
                        }
                        else
                        {
                            TimeInstances.Add(TempTime);
                            TempInstances.Add(TempValue);
                            pattern.Length = 0;
                        }
                    }
                    else if (NodeData.Count >= 30000)
                    {
                        if (pattern.Length < 60 & (!pattern.ToString().Contains("D")) & (pattern.ToString().Contains("A") | pattern.ToString().Contains("B") | pattern.ToString().Contains("C")))
                        {
                            currentOffset++;
                            continue;
                        }
                        else
                        {
                            TimeInstances.Add(TempTime);
                            TempInstances.Add(TempValue);
                            pattern.Length = 0;
                        }
                    }
                    else if (NodeData.Count >= 15000)
                    {
                        if (pattern.Length < 30 & (!pattern.ToString().Contains("C")) & (!pattern.ToString().Contains("D")) & (pattern.ToString().Contains("A") | pattern.ToString().Contains("B")))
                        {
                            currentOffset++;
                            continue;
                        }
                        else
                        {
                            TimeInstances.Add(TempTime);
                            TempInstances.Add(TempValue);
                            pattern.Length = 0;
                        }
                    }
                    else if (NodeData.Count >= 7000)
                    {
                        if (pattern.Length < 20 & (!pattern.ToString().Contains("C")) & (!pattern.ToString().Contains("D")) & (pattern.ToString().Contains("A") | pattern.ToString().Contains("B")))
                        {
                            currentOffset++;
                            continue;
                        }
                        else
                        {
                            TimeInstances.Add(TempTime);
                            TempInstances.Add(TempValue);
                            pattern.Length = 0;
                        }
                    }
                    else if (NodeData.Count >= 3000)
                    {
                        if (pattern.Length < 8 & (!pattern.ToString().Contains("C")) & (!pattern.ToString().Contains("D")) & (pattern.ToString().Contains("A") | pattern.ToString().Contains("B")))
                        {
                            currentOffset++;
                            continue;
                        }
                        else
                        {
                            TimeInstances.Add(TempTime);
                            TempInstances.Add(TempValue);
                            pattern.Length = 0;
                        }
                    }
                    else
                    {
                        // With scale 9 (step 0.25) and five equal readings, the first is new and
                        // kept. The next three build runs "A", "AA" and "AAA" and are skipped, and
                        // the fifth makes "AAAA", which is kept and resets the run.
                        if (pattern.Length < 4 & (pattern.ToString().Contains("A") | pattern.ToString().Contains("B")))
                        {
                            currentOffset++;
                            continue;
                        }
                        else
                        {
                            TimeInstances.Add(TempTime);
                            TempInstances.Add(TempValue);
                            pattern.Length = 0;
                        }
                    }

                }
                // Incremented only for kept readings, so DictionaryCount - 1 always indexes the
                // last kept value.
                DictionaryCount++;
                currentOffset++;
            }

            DictionaryCount = 0;
            // Kept times are unique input keys, so adding them to the result cannot collide.
            for (; DictionaryCount <= TempInstances.Count - 1; DictionaryCount++)
            {
                RetvalCompress.Add(TimeInstances[DictionaryCount], TempInstances[DictionaryCount]);
            }


        }
        catch (Exception ms)
        {
        }
        return RetvalCompress;
    }
    #endregion

   

    
    void model_DilutionFactorChanged(object sender, EventArgs e)
    {
       
    }

    
  /// <summary>
  /// Appends the selected group's text to the node list without rebuilding the chart; the "0" value
  /// means no group is selected.
  /// </summary>
  protected void imgbtnSelect_Click(object sender, ImageClickEventArgs e)
    {
        UpdateGraph = false;
        string NodeList = "";
        if (ddlNodeGroup.SelectedValue != "0")
        {
            NodeList = txtNodeIDs.Text;
            // A group whose text already stands in the list as whole entries is not appended.
            if (("," + txtNodeIDs.Text + ",").Contains("," + ddlNodeGroup.SelectedItem.Text + ","))
            {
                return;
            }
            if (txtNodeIDs.Text == "")
            {
                // An empty list becomes just the group's text, with no leading comma.
                NodeList = ddlNodeGroup.SelectedItem.Text;
            }
            else
            {
                NodeList = NodeList + "," + ddlNodeGroup.SelectedItem.Text;
            }

            txtNodeIDs.Text = NodeList;
        }

    }
    /// <summary>
    /// Returns all axes to no zoom and rebuilds the series with the current inputs.
    /// </summary>
    protected void ResetZoom_Button_Click(object sender, EventArgs e)
    {
        UpdateGraph = true;
        ChartWebControl1.ZoomOutIncrement = 1d;
        ChartWebControl1.PrimaryXAxis.ZoomFactor = 1d;
        ChartWebControl1.PrimaryYAxis.ZoomFactor = 1d;
        AddChartData();
    }

    protected void ChartWebControl1_ChartRegionClick(object sender, Syncfusion.Web.UI.WebControls.Chart.ChartWebRegionMouseArgs e)
    {
       
    }
    protected void ChartWebControl1_RefreshCallback(object sender, Syncfusion.Web.UI.WebControls.Shared.CallbackEventArgs e)
    {
       
    }
    protected void ChartWebControl1_DrillUpDownClick(object sender, Syncfusion.Web.UI.WebControls.Chart.DrillUpDownEventArg e)
    {
        
    }


    /// <summary>
    /// Runs the same query as the chart for the entered nodes and range, and streams the raw,
    /// unthinned rows to the browser. Empty inputs return without output. A failure, such as a
    /// non-hex ID, leaves the page as it was, with the message hidden.
    /// </summary>
    protected void btnExport_Click(object sender, System.EventArgs e)
    {
        try
        {
            string[] splitNodes = new string[] { "" };

            if (txtNodeIDs.Text != "")
            {
                splitNodes = txtNodeIDs.Text.Split(new char[] { ',' });
                objWPT_DisplayMessage.Message = "";
                objWPT_DisplayMessage.Visible = false;
            }
            else
            {
                return;
            }

            DateTime startDate;
            if (txtStartDate.Text != "")
            {
                DateTime.TryParse(txtStartDate.Text + " " + StartTime_DropDownList.Text, out startDate);
            }
            else
            {
                return;
            }

            DateTime endDate;
            if (txtEndDate.Text != "")
            {
                DateTime.TryParse(txtEndDate.Text + " " + EndTime_DropDownList.Text, out endDate);
            }
            else
            {
                return;
            }
            int TempFlag = 1;
            if (Session["TempUnitF"].ToString() == "0")
            {
                TempFlag = 0;
            }

            StringBuilder NodeIdString = new StringBuilder();
            for (int i = 0; i < splitNodes.Count(); i++)
            {
                if (i != 0)
                {
                    NodeIdString.Append(",");
                    NodeIdString.Append(Convert.ToInt32(splitNodes[i].Trim(), 16).ToString());
                }
                else
                {
                    NodeIdString.Append(Convert.ToInt32(splitNodes[i].Trim(), 16).ToString());
                }
            }
            DBComponents dbObj = new DBComponents();
            DataTable dt = dbObj.GetDataForGraph(NodeIdString.ToString(), startDate, endDate, TempFlag);

            ExportData(dt);
        }
        catch (Exception ge)
        {


            objWPT_DisplayMessage.Message = "";
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = false;
        }


    }

    /// <summary>
    /// Writes the table as tab-separated text: a header row, then one line per row, each value
    /// followed by a tab. The response is served as a text/csv download named with an .xls
    /// extension. Clear discards buffered page output, and End stops the page, so only this text is
    /// sent.
    /// </summary>
    private void ExportData(DataTable dt)
    {
        System.Web.HttpContext HttpCon = System.Web.HttpContext.Current;
        HttpCon.Response.Clear();
        // The table must contain both removed columns and a NodeID column; NodeID is moved to the
        // front.
        dt.Columns.Remove("DeadBandSpan");
        dt.Columns.Remove("OrginatorId");
        dt.Columns["NodeID"].SetOrdinal(0);

        int coloumnCount = dt.Columns.Count;
        for (int f = 0; f <= coloumnCount - 1; f++)
        {
            // Temperature headers get "(C)" or "(F)" from the session unit flag; other columns,
            // and any other flag value, keep their captions as they are.
            if (Session["TempUnitF"].ToString() == "0")
            {
                if (dt.Columns[f].Caption.ToString() == "AmbientTemp")
                {
                    HttpCon.Response.Write("Ambient Temp(C)" + ((char)(9)).ToString());
                }
                else if (dt.Columns[f].Caption.ToString() == "SetTemp")
                {
                    HttpCon.Response.Write("Set Temp(C)" + ((char)(9)).ToString());
                }
                else if (dt.Columns[f].Caption.ToString() == "CoolAbove")
                {
                    HttpCon.Response.Write("Cool Above(C)" + ((char)(9)).ToString());
                }
                else if (dt.Columns[f].Caption.ToString() == "HeatBelow")
                {
                    HttpCon.Response.Write("Heat Below(C)" + ((char)(9)).ToString());
                }
                else
                {
                    HttpCon.Response.Write(dt.Columns[f].Caption.ToString() + ((char)(9)).ToString());
                }
            }
            else if (Session["TempUnitF"].ToString() == "1")
            {
                if (dt.Columns[f].Caption.ToString() == "AmbientTemp")
                {
                    HttpCon.Response.Write("Ambient Temp(F)" + ((char)(9)).ToString());
                }
                else if (dt.Columns[f].Caption.ToString() == "SetTemp")
                {
                    HttpCon.Response.Write("Set Temp(F)" + ((char)(9)).ToString());
                }
                else if (dt.Columns[f].Caption.ToString() == "CoolAbove")
                {
                    HttpCon.Response.Write("Cool Above(F)" + ((char)(9)).ToString());

                }
                else if (dt.Columns[f].Caption.ToString() == "HeatBelow")
                {
                    HttpCon.Response.Write("Heat Below(F)" + ((char)(9)).ToString());

                }
                else
                {
                    HttpCon.Response.Write(dt.Columns[f].Caption.ToString() + ((char)(9)).ToString());
                }
            }
            else
            {
                HttpCon.Response.Write(dt.Columns[f].Caption.ToString() + ((char)(9)).ToString());
            }

        }
        HttpCon.Response.Write(Environment.NewLine);
        foreach (DataRow row in dt.Rows)
        {
            for (int j = 0; j <= coloumnCount - 1; j++)
            {
                // Any "&nbsp;" text is removed from cell values before writing.
                HttpCon.Response.Write(row[j].ToString().Replace("&nbsp;", string.Empty) + ((char)(9)).ToString());
            }
            HttpCon.Response.Write(Environment.NewLine);
        }
        HttpCon.Response.ContentType = "text/csv";
        HttpCon.Response.AppendHeader("Content-Disposition", "attachment; filename=WPT_Trend_Data.xls");
        HttpCon.Response.End();
    }

    /// <summary>
    /// Does the same merge as imgbtnSelect_Click when the group selection changes, and also hides
    /// any earlier message.
    /// </summary>
    protected void ddlNodeGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
        string NodeList = "";
        objWPT_DisplayMessage.Visible = false;
        if (ddlNodeGroup.SelectedValue != "0")
        {
            NodeList = txtNodeIDs.Text;
            // Wrapping both sides in commas matches whole entries only; with "1A,2B", selecting
            // "2B" leaves the list unchanged, while "2" gives "1A,2B,2".
            if (("," + txtNodeIDs.Text + ",").Contains("," + ddlNodeGroup.SelectedItem.Text + ","))
            {
                return;
            }
            if (txtNodeIDs.Text == "")
            {
                NodeList = ddlNodeGroup.SelectedItem.Text;
            }
            else
            {
                NodeList = NodeList + "," + ddlNodeGroup.SelectedItem.Text;
            }

            txtNodeIDs.Text = NodeList;
        }

    }
}

/*
 * A user control that shows a temperature calibration status grid for one node or a node group and
 * lets the user calibrate or clear each node's temperature offset. btnGoClick loads the status
 * rows, caches them in Session["CalibrationStatusTable"] and binds the grid. The Calibrate, Clear,
 * Sort and PreRender code all read that cached table. Calibrate works out a new offset per node
 * from its history with CalculateCalibrationOffSet, sends offset commands through
 * BCDCommandBuilder, saves status rows and writes the results back into the cached table. Five
 * setup values move between the setup dialog and storage as one comma-separated string. Each
 * request gets a new control instance, so the two state fields start from their initial values
 * unless a click handler sets them before PreRender reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Commands_AutoCalibration : System.Web.UI.UserControl , IGoEvent
{
    private DBComponents objDBComponent = new DBComponents();
    /// <summary>
    /// Holds the five setup values in the order populateSetup reads and btnSave_Click writes them:
    /// control pressure, pressure tolerance, stability block in hours, temperature tolerance in
    /// Fahrenheit units, and period. btnRestore_Click brings these back into the setup controls.
    /// </summary>
    private const string DEFAULT_VALUES_STRING = "8.0,0.5,1,1.0,30";
    private WPT_BusinessLayer objBusinessLayer = new WPT_BusinessLayer();
    /// <summary>
    /// Starts equal to PRESSURE_ERROR and acts as a "not set" marker. Only btnCalibrate_Click
    /// replaces it, after validation, so PreRender shows this value only on the postback where
    /// Calibrate ran.
    /// </summary>
    private double currentControlPressure = -10000;
    private const double CALIBRATION_OFFSET_LIMIT = 3.0;
    private const int CALOFFSET_INDEX = 1;
    private const int STATUS_INDEX = 4;
    //For representing the result status of pressure Command.
    private const double PRESSURE_ERROR = -10000;
   
    /// <summary>
    /// Records which setup button caused the postback. populateSetup uses it to choose between
    /// stored values (INIT, CANCEL), the built-in defaults (RESTORE) and leaving the controls as
    /// typed (SAVE).
    /// </summary>
    private enum SetupCommand
    {
        CANCEL = 1,
        RESTORE,
        SAVE,
        INIT
    };
    /// <summary>
    /// INIT on every new request, because the field is set again each time the control is created.
    /// </summary>
    private SetupCommand currentSetupCommand = SetupCommand.INIT;

    /// <summary>
    /// Runs after the click handlers, so it sees the currentSetupCommand and currentControlPressure
    /// values they set. It attaches a confirm prompt to Calibrate and Clear when a node already has
    /// a pending back-channel command, then refills the setup controls.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        CommandSettings1.removeTableStyle();
        if (!CommandSettings1.NodeGroupFlag)
        {
            int selectedNodeID = CommandSettings1.NodeID;            
            // A NodeID of 0 means no node is selected, and the button attributes are left
            // unchanged.
            if (selectedNodeID != 0)
            {
                WPT_Common commonClient = new WPT_Common();
                int bcdCommandID = commonClient.IsBCDExist(selectedNodeID);
                if (bcdCommandID != 0)
                {
                    // Returning the result of confirm makes the browser cancel the postback when
                    // the user declines.
                    btnCalibrate.Attributes.Add("onclick", "javascript:return confirm('" + commonClient.BCDAlertMessage(selectedNodeID, bcdCommandID, commonClient.constintCmdTempOffset) + "')");
                    btnClear.Attributes.Add("onclick", "javascript:return confirm('" + commonClient.BCDAlertMessage(selectedNodeID, bcdCommandID, commonClient.constintCmdTempOffset) + "')");
                }
                else
                {
                    // Clear removes every attribute on the button, not only onclick, so a prompt
                    // left from an earlier request is dropped.
                    btnCalibrate.Attributes.Clear();
                    btnClear.Attributes.Clear();
                }
            }
        }
        else
        {
            // Group mode has no single node to check, so it scans the rows cached by btnGoClick.
            // If Go has not run yet, nothing is changed.
            DataTable dataTable = Session["CalibrationStatusTable"] as DataTable;
            if (dataTable != null)
            {
                bool isDeadband = false;
                WPT_Common commonClient = new WPT_Common();
                // The first non-deadband node with a pending command sets the prompt; until one is
                // found, each non-deadband row clears any prompt left from an earlier request.
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // bool.Parse accepts only "True" or "False" text (in any case), so a null or
                    // empty cell throws here.
                    isDeadband = bool.Parse(dataTable.Rows[i]["IsDeadband"].ToString());

                    if (!isDeadband)
                    {
                        int nodeIntID = int.Parse(dataTable.Rows[i]["NodeIntID"].ToString());
                        int bcdCommandID = commonClient.IsBCDExist(nodeIntID);
                        if (bcdCommandID != 0)
                        {
                            btnCalibrate.Attributes.Add("onclick", "javascript:return confirm('" + commonClient.BCDAlertMessage(nodeIntID, bcdCommandID, commonClient.constintCmdTempOffset) + "')");
                            btnClear.Attributes.Add("onclick", "javascript:return confirm('" + commonClient.BCDAlertMessage(nodeIntID, bcdCommandID, commonClient.constintCmdTempOffset) + "')");
                            break;
                        }
                        else
                        {
                            btnCalibrate.Attributes.Clear();
                            btnClear.Attributes.Clear();
                        }
                    }
                }
            }
        }
        // Only security level "9" gets the setup button. A missing session entry throws a
        // NullReferenceException here.
        if (Session["SecurityLevel"].ToString() != "9")
        {
            btnSetup.Visible = false;
        }
        // Must run on every request, because the temperature tolerance list is rebuilt in Celsius
        // mode and a CANCEL or INIT request has to reload the stored values.
        populateSetup();

        float result;
        // Fills the zone pressure box only when the setup pressure parses. The value entered on
        // this Calibrate postback wins, for example 6 is shown as "6.0". Otherwise the setup
        // default is copied in.
        if (this.tbSetupControlPressure.Text != "" && float.TryParse(this.tbSetupControlPressure.Text, out result))
        {
            if (this.currentControlPressure != PRESSURE_ERROR)
            {
                this.tbControlPressure.Text = string.Format("{0:F1}", this.currentControlPressure);
            }
            else
            {
                this.tbControlPressure.Text = this.tbSetupControlPressure.Text;
            }
        }
    }

   
    #region Page event handler and overrides
    protected void Page_Load(object sender, EventArgs e)
    {
     
    }
   #endregion

    //This method is stipulated in the IGoEvent interface and it will be called by the Page_SelectIndex event handler
    //in the Commands_CommandSettings.cs. It is the event handler for the "Go Button" click
    public void btnGoClick()
    {
        // Guards against a null component before the database calls. The same pattern is repeated
        // in each method that uses objDBComponent.
        if (objDBComponent == null)
        {
            objDBComponent = new DBComponents();
        }
        try
        {
            
                // NodeGroupFlag decides whether the ID passed on is a node ID or a group ID. Only
                // the single-node path checks for an ID of 0.
                if (!CommandSettings1.NodeGroupFlag)
                {
                    if (CommandSettings1.NodeID == 0)
                    {
                        objWPT_DisplayMessage.Message = "Invalid NodeID";
                        objWPT_DisplayMessage.DisplayError();
                        objWPT_DisplayMessage.Visible = true;                       
                        return;
                    }
                    populateGridView(CommandSettings1.NodeID, false);
                }
                else
                {
                    populateGridView(CommandSettings1.NodeGroupID, true);
                }
                // The grid and button panels are shown only after the status rows loaded without
                // an exception.
                panelButton.Visible = true;
                panelTable.Visible = true;
                objWPT_DisplayMessage.Visible = false;
       }  
        catch(Exception ex)
        {
            //for rev1.5 release, the system will display customized error message when internal exception happens
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                // The exception text is added directly after the fixed text, with no separator.
                objWPT_DisplayMessage.Message = "Failed to get Auto-Calibration Info..System Error." + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to get Auto-Calibration Info.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;        
        }
    }

    //Calculate Calibration Off Set Using the Valid Status from the Calibration Data.
    private WPT_BusinessLayer.CalibrationStatus CalculateCalibrationOffSet(int nodeID, out double calibrationOffset)
    {
        // Splits the node's history rows into windows and averages the steady ones. The first row
        // of a window sets the reference time and ambient temperature. A later row whose ambient
        // temperature drifts more than the temperature tolerance, or whose pressure is further
        // from the control pressure than the pressure tolerance, discards the window, and that row
        // is dropped as well. When a kept row is more than the stability block in hours past the
        // window start, the window average is stored. The result is the mean of all stored
        // averages.
        calibrationOffset = 0;
        WPT_BusinessLayer.CalibrationStatus resultStatus = WPT_BusinessLayer.CalibrationStatus.UNKNOWN;
        if (objDBComponent == null)
        {
            objDBComponent = new DBComponents();
        }
        DataTable calibrationDT = new DataTable();
        // The selected period is passed to the query as an integer, and only the first table of
        // the result is used. A period value that is not an integer throws.
        calibrationDT = objDBComponent.GetNodeCalibrationData(nodeID, int.Parse(this.ddlPeriod.SelectedValue.ToString())).Tables[0];

        double ambientTemp, setTemp, calOffset, pressure;
        double refAmbientTemp = 0;
        DateTime currentTime = DateTime.Now;
        bool enterFlag = true;
        // Reads the zone pressure box, which btnCalibrate_Click has already checked is numeric and
        // in the range 0 to 20.
        double refPressure = double.Parse(this.tbControlPressure.Text); ;
        double tolerancePressure = double.Parse(this.ddlPressureTolerance.SelectedValue.ToString()); ;
        double toleranceTemp = double.Parse(this.ddlTempTolerance.SelectedValue.ToString()); ;
        
        //If the temperature unit is C, multiply by 1.8
        if (Session["TempUnitF"].ToString() == "0")
        {
            // Turns a Celsius tolerance into Fahrenheit degrees and rounds it, because the history
            // temperatures are compared in Fahrenheit. For example "0.6" gives 1.08, which rounds
            // to 1, and "1.1" gives 1.98, which rounds to 2.
            toleranceTemp = Math.Round(double.Parse(this.ddlTempTolerance.SelectedValue.ToString()) * 1.8);
        }
        double stabiltyBlock = double.Parse(this.ddlStabilityBlock.SelectedValue.ToString());

        List<double> calOffsetValueList = new List<double>();
        List<double> avgCalculationOffsetList = new List<double>();
        DateTime createDateTime;
        TimeSpan hourRange;
        for (int i = 0; i < calibrationDT.Rows.Count; i++)
        {
            ambientTemp = double.Parse(calibrationDT.Rows[i]["AmbientTemp"].ToString());
            setTemp = double.Parse(calibrationDT.Rows[i]["SetTemp"].ToString());
            calOffset = double.Parse(calibrationDT.Rows[i]["CalOffset"].ToString());
            pressure = double.Parse(calibrationDT.Rows[i]["Pressure"].ToString());
            createDateTime = DateTime.Parse(calibrationDT.Rows[i]["CreatedTime"].ToString());
            // The pressure check is not applied to the first row of a window, so that row is
            // always accepted.
            if (enterFlag)
            {
                currentTime = createDateTime;
                refAmbientTemp = ambientTemp;
                // Each sample is setTemp - ambientTemp + calOffset. For example, set 72, ambient
                // 70 and offset 0 gives 2.
                calOffsetValueList.Add(setTemp - ambientTemp + calOffset);
                enterFlag = false;
            }
            else
            {
                // Measured from the first row of the current window, so it only reaches the
                // stability block when the rows arrive in ascending time order.
                hourRange = createDateTime.Subtract(currentTime);
                if ((Math.Abs(ambientTemp - refAmbientTemp) > toleranceTemp)||Math.Abs(pressure-refPressure)>tolerancePressure)
                {
                    enterFlag = true;
                    calOffsetValueList.Clear();
                }
                else
                {
                    calOffsetValueList.Add(setTemp - ambientTemp + calOffset);
                    // Worked example with stability block 1 and control pressure 8.0: samples 2 at
                    // 0 h, 1.5 at 0.5 h and 3 at 1.5 h all stay in tolerance. At 1.5 h the span is
                    // over 1, so (2+1.5+3)/3 ≈ 2.17 is stored and a new window starts.
                    if (hourRange.TotalHours > stabiltyBlock)
                    {
                        avgCalculationOffsetList.Add(calOffsetValueList.Average());
                        enterFlag = true;
                        calOffsetValueList.Clear();
                    }
                }
            }
        }
        // Rows left in an unfinished window at the end do not count. With no completed window the
        // offset is 0 and the status is NO_CALOFFSET.
        if (avgCalculationOffsetList.Count > 0)
        {
            calibrationOffset = avgCalculationOffsetList.Average();
            resultStatus = WPT_BusinessLayer.CalibrationStatus.GOOD;
        }
        else
        {
            calibrationOffset = 0;
            resultStatus = WPT_BusinessLayer.CalibrationStatus.NO_CALOFFSET;
        }

        //Check if the calibrationOffset is over the limit of +/-3
        if (Math.Abs(calibrationOffset) > CALIBRATION_OFFSET_LIMIT)
        {
            calibrationOffset = 0;
            resultStatus = WPT_BusinessLayer.CalibrationStatus.OVER_THREE;
        }
        return resultStatus;
    }

    //After calculating the status and calibration Offset for each node, send command to the node and save it in the calibration table.
    //if failed when sending command, return false.
    private bool SendAndSaveCalibrationCommand(int nodeID, double calOffset, double controlPressure, DateTime date, WPT_BusinessLayer.CalibrationStatus statusID, int FWVersion)
    {
        //Only send command when the status is GOOD or CAL_CLEARED.
        if (statusID == WPT_BusinessLayer.CalibrationStatus.GOOD || statusID == WPT_BusinessLayer.CalibrationStatus.CAL_CLEARED)
        {
            // A command is sent only for GOOD and CAL_CLEARED, and the method returns false before
            // saving if the send fails. Other statuses are saved without a command. The saved
            // offset is always the rounded calOffset, even when firmware below 37 was sent 0.
            WPT_BackChannelDataComponent.BCDCommandBuilder commandBuilder = new WPT_BackChannelDataComponent.BCDCommandBuilder();
            // Math.Round uses round-half-to-even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            int calibrationOffsetTemp = (int)Math.Round(calOffset);
            if (FWVersion < 37)
            {
                calibrationOffsetTemp = 0;
            }
            if (!commandBuilder.ChangeOffsetTemp(nodeID, 0, calibrationOffsetTemp))
            {
                return false;
            }
        }
        if (objDBComponent == null)
        {
            objDBComponent = new DBComponents();
        }

        objDBComponent.SaveCalibrationStatusData(nodeID, (int)Math.Round(calOffset),controlPressure,date,(short)statusID);
        
        return true;
    }

    /// <summary>
    /// Checks the zone pressure, then goes through each non-deadband cached row: it recomputes the
    /// offset, decides the new status, sends a command only when a GOOD status is new, saves
    /// changed statuses and updates the cached row. The grid is rebound only if every send
    /// succeeded.
    /// </summary>
    protected void btnCalibrate_Click(object sender, EventArgs e)
    {
        bool sentSuccessful = true;
        string result = "";
        if (objWPT_DisplayMessage.Visible)
        {
            objWPT_DisplayMessage.Visible = false;
        }
       
        try
        {
            DataTable dataTable = Session["CalibrationStatusTable"] as DataTable;
            if (dataTable != null)
            {
                bool isDeadband = false;
                int nodeIntID = 0;
                double calculatedCalOffset = 0.0;
                double calOffset = 0.0;
                double calculatedCalOffsetMR20 = 0.0;
                WPT_BusinessLayer.CalibrationStatus resultStatus;
                WPT_BusinessLayer.CalibrationStatus status = WPT_BusinessLayer.CalibrationStatus.UNKNOWN;
                int FWVersion = 0;
                if (tbControlPressure.Text == "")
                {
                    objWPT_DisplayMessage.Message = "Zone Control Pressure cannot be empty. Please enter a value.";
                    objWPT_DisplayMessage.DisplayError();
                    objWPT_DisplayMessage.Visible = true;
                    return;
                }
                double inputPressure;
                if (!double.TryParse(tbControlPressure.Text, out inputPressure))
                {
                    objWPT_DisplayMessage.Message = "Zone Control Pressure should be numeric.";
                    objWPT_DisplayMessage.DisplayError();
                    objWPT_DisplayMessage.Visible = true;
                    return;
                }
                // The same 0 to 20 range that btnSave_Click applies to the setup pressure.
                if (inputPressure < 0 || inputPressure > 20)
                {
                    objWPT_DisplayMessage.Message = "Zone Control Pressure should be in the range of (0-20).";
                    objWPT_DisplayMessage.DisplayError();
                    objWPT_DisplayMessage.Visible = true;
                    return;
                }
                // Kept so that PreRender, which runs later in this request, shows the entered
                // pressure instead of the setup default.
                currentControlPressure = inputPressure;
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    isDeadband = bool.Parse(dataTable.Rows[i]["IsDeadband"].ToString());
                    
                    if (!isDeadband)
                    {
                        // Despite its name, this holds the offset already stored in the cached
                        // row, rounded, and the new result is in calOffset.
                        calculatedCalOffset = Math.Round(double.Parse(dataTable.Rows[i]["CalOffset"].ToString()));
                        status = (WPT_BusinessLayer.CalibrationStatus)(int.Parse(dataTable.Rows[i]["Status"].ToString()));
                        FWVersion = int.Parse(dataTable.Rows[i]["FWVersion"].ToString());
                        nodeIntID = int.Parse(dataTable.Rows[i]["NodeIntID"].ToString());

                        DateTime currentDate = System.DateTime.Now;

                        resultStatus = CalculateCalibrationOffSet(int.Parse(dataTable.Rows[i]["NodeIntID"].ToString()), out calculatedCalOffsetMR20);
                        calOffset = Math.Round(calculatedCalOffsetMR20);
                        // A node in NONE status whose new offset equals its stored one is left
                        // alone, with no command and no save.
                        if (calculatedCalOffset == calOffset && status == WPT_BusinessLayer.CalibrationStatus.NONE)
                        {
                            resultStatus = WPT_BusinessLayer.CalibrationStatus.NOT_YET;
                        }
                        //If the offset value is 0, then status will be overwritten by NOT_YET and no writing to DB and no change in status string
                        if (calOffset == 0)
                        {
                            resultStatus = WPT_BusinessLayer.CalibrationStatus.NOT_YET;
                        }
                        //Only send command when the calibration status is changed.
                        if (status != resultStatus && resultStatus != WPT_BusinessLayer.CalibrationStatus.NOT_YET)
                        {
                            if (resultStatus == WPT_BusinessLayer.CalibrationStatus.GOOD)
                            {
                                WPT_BackChannelDataComponent.BCDCommandBuilder commandBuilder = new WPT_BackChannelDataComponent.BCDCommandBuilder();
                                int calibrationOffsetTemp = (int)calOffset;
                                if (FWVersion < 37)
                                {
                                    // Firmware below 37 is sent the negated stored offset instead
                                    // of the new one. For example a stored 2 gives -2.
                                    calibrationOffsetTemp = (-1) * (int)calculatedCalOffset;
                                }
                                if (!commandBuilder.ChangeOffsetTemp(nodeIntID, 0, calibrationOffsetTemp))
                                {
                                    sentSuccessful = false;
                                }
                            }
                        }
                        // sentSuccessful is never set back to true. After one failed send, later
                        // rows still go through the send step, but none of them is saved or
                        // written back to the cached table.
                        if (!sentSuccessful)
                        {
                            result = "Command sending.";
                        }
                        else
                        {
                            //Status is different            
                            if ((status != resultStatus) && (resultStatus != WPT_BusinessLayer.CalibrationStatus.NOT_YET))
                            {
                                if (objDBComponent == null)
                                {
                                    objDBComponent = new DBComponents();
                                }
                                objDBComponent.SaveCalibrationStatusData(nodeIntID, (int)calOffset,double.Parse(tbControlPressure.Text), currentDate , (short)resultStatus);
                            }
                            
                            // Offsets are kept in Fahrenheit units. In Celsius mode they are shown
                            // divided by 1.8, so 2 shows as "1.1". In Fahrenheit mode the integer
                            // is formatted, so 2 shows as "2.0".
                            if (Session["TempUnitF"].ToString() == "0")
                            {
                                dataTable.Rows[i]["CalOffsetStr"] = string.Format("{0:F1}", calOffset / 1.8);
                            }
                            else
                            {
                                dataTable.Rows[i]["CalOffsetStr"] = string.Format("{0:F1}", (int)calOffset);
                            }
                            dataTable.Rows[i]["ControlPressure"] = this.tbControlPressure.Text;
                            dataTable.Rows[i]["Date"] = currentDate.ToString();
                            // Stored as the enum's integer. gvCalibrationStatus_RowDataBound turns
                            // cell 4 back into status text when the grid is bound.
                            dataTable.Rows[i]["Status"] = (int)resultStatus;
                        }
                    }
                }
            }
            // The cached table was changed in place, so rebinding it shows the new offsets,
            // pressure, date and status.
            if (sentSuccessful && result == "")
            {
                gvCalibrationStatus.DataSource = dataTable;
                gvCalibrationStatus.DataBind();                               
                objWPT_DisplayMessage.Visible = false;
            }
            if (result != "" || !sentSuccessful)
            {
                // With a failed send this reads "Failed: Command sending."
                objWPT_DisplayMessage.Message = "Failed: " + result;
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (Exception ex)
        {
            //for rev1.5 release, the system will display customized error message when internal exception happens
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Update.System Error." + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Update.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;       
        }
    }

    /// <summary>
    /// Sends a clearing offset to each non-deadband node and records CAL_CLEARED. Firmware 37 and
    /// above is sent 0. Older firmware is sent the negated rounded stored offset, and rows where
    /// that is 0 are skipped. A pressure that does not parse is saved as 0, and the cached row
    /// shows "--" as its pressure.
    /// </summary>
    protected void btnClear_Click(object sender, EventArgs e)
    {
        
        bool sentSuccessful = true;
        string result = "";
        if (objWPT_DisplayMessage.Visible)
        {
            objWPT_DisplayMessage.Visible = false;
        }
       
        try
        {
            DataTable dataTable = Session["CalibrationStatusTable"] as DataTable;
            if (dataTable != null)
            {
                bool isDeadband = false;
                int nodeIntID = 0;
                double calOffset = 0.0;
                double calculatedCalOffset = 0.0;
                WPT_BusinessLayer.CalibrationStatus status;
                int FWVersion = 0;
                double controlPressure;
                if (!double.TryParse(tbControlPressure.Text, out controlPressure))
                {
                    controlPressure = 0;
                }
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    isDeadband = bool.Parse(dataTable.Rows[i]["IsDeadband"].ToString());

                    if (!isDeadband)
                    {
                        calOffset = double.Parse(dataTable.Rows[i]["CalOffset"].ToString());
                        FWVersion = int.Parse(dataTable.Rows[i]["FWVersion"].ToString());
                        nodeIntID = int.Parse(dataTable.Rows[i]["NodeIntID"].ToString());
                        DateTime currentDate = System.DateTime.Now;
                        status = WPT_BusinessLayer.CalibrationStatus.CAL_CLEARED;
                        if (FWVersion >= 37)
                        {
                            calculatedCalOffset = 0;
                        }
                        else
                        {
                            // For example a stored 2.4 gives Math.Round(-2.4) = -2, which is sent.
                            // A stored 0.3 rounds to 0 and the row is skipped, with no command,
                            // save or row update.
                            calculatedCalOffset = Math.Round((-1)*calOffset);
                            if (calculatedCalOffset == 0)
                            {
                                continue;
                            }
                        }
                        //Check if the calibrationOffset is over the limit of +/-3
                        if (Math.Abs(calculatedCalOffset) > CALIBRATION_OFFSET_LIMIT)
                        {
                            calculatedCalOffset = 0;
                            status = WPT_BusinessLayer.CalibrationStatus.OVER_THREE;
                        }
                        //Only send command when the calibration is cleared.
                        if (status ==  WPT_BusinessLayer.CalibrationStatus.CAL_CLEARED)
                        {
                            WPT_BackChannelDataComponent.BCDCommandBuilder commandBuilder = new WPT_BackChannelDataComponent.BCDCommandBuilder();
                            int calibrationOffsetTemp = (int)calculatedCalOffset;
                            if (!commandBuilder.ChangeOffsetTemp(nodeIntID, 0, calibrationOffsetTemp))
                            {
                                sentSuccessful = false;
                            }
                        }
                        // As in btnCalibrate_Click, one failed send stops the saves and row
                        // updates for every later row.
                        if (!sentSuccessful)
                        {
                            result = "Command sending.";
                        }
                        else
                        {
                            if (objDBComponent == null)
                            {
                                objDBComponent = new DBComponents();
                            }
                            // Unlike Calibrate, every row that was not skipped is saved, whether
                            // or not its status changed.
                            objDBComponent.SaveCalibrationStatusData(nodeIntID, (int)calculatedCalOffset, controlPressure, currentDate, (short)status);
                            
                            if (Session["TempUnitF"].ToString() == "0")
                            {
                                dataTable.Rows[i]["CalOffsetStr"] = string.Format("{0:F1}", calculatedCalOffset / 1.8);
                            }
                            else
                            {
                                dataTable.Rows[i]["CalOffsetStr"] = string.Format("{0:F1}", (int)calculatedCalOffset);
                            }
                            dataTable.Rows[i]["ControlPressure"] = "--";
                            dataTable.Rows[i]["Date"] = currentDate.ToString();
                            dataTable.Rows[i]["Status"] = (int)status;
                        }
                    }
                }
            }
            if (sentSuccessful && result == "")
            {
                gvCalibrationStatus.DataSource = dataTable;
                gvCalibrationStatus.DataBind();
                
                objWPT_DisplayMessage.Visible = false;
            }
            if (result != "" || !sentSuccessful)
            {
                objWPT_DisplayMessage.Message = "Failed: " + result;
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }

        }
        catch (Exception ex)
        {
            //for rev1.5 release, the system will display customized error message when internal exception happens
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Update.System Error." + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Update.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }

    /// <summary>
    /// RESTORE matches neither the INIT/CANCEL branch nor the SAVE branch in populateSetup. So
    /// during PreRender the controls are filled from DEFAULT_VALUES_STRING, without saving, and the
    /// dialog is shown again.
    /// </summary>
    protected void btnRestore_Click(object sender, EventArgs e)
    {
        currentSetupCommand = SetupCommand.RESTORE;  
        this.ModalSetup.Show();
    }
    /// <summary>
    /// Setting SAVE makes populateSetup return early, so the values the user typed stay in the
    /// controls on this postback. The setup dialog is shown again only on the error paths.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        currentSetupCommand = SetupCommand.SAVE;             
        if (objDBComponent == null)
        {
            objDBComponent = new DBComponents();
        }

        if (this.WPT_DisplayMessageSetup.Visible)
        {
            this.WPT_DisplayMessageSetup.Visible = false;
        }
        string parameterString = string.Empty;
        if (tbSetupControlPressure.Text == "")
        {
            this.WPT_DisplayMessageSetup.Message = "Control Pressure cannot be empty. Please enter a value.";
            WPT_DisplayMessageSetup.DisplayError();
            this.WPT_DisplayMessageSetup.Visible = true;
            this.ModalSetup.Show();
            return;
        }
        // The pressure is stored exactly as typed, not formatted, and populateSetup formats it to
        // one decimal when it reads it back.
        parameterString = tbSetupControlPressure.Text;       
        double inputPressure;
        if (!double.TryParse(parameterString, out inputPressure))
        {
            this.WPT_DisplayMessageSetup.Message = "Control Pressure should be numeric.";
            WPT_DisplayMessageSetup.DisplayError();
            this.WPT_DisplayMessageSetup.Visible = true;
            this.ModalSetup.Show();
            return;
        }
        if (inputPressure < 0 || inputPressure > 20)
        {
            this.WPT_DisplayMessageSetup.Message = "Control Pressure should be in the range of (0-20).";
            WPT_DisplayMessageSetup.DisplayError();
            this.WPT_DisplayMessageSetup.Visible = true;
            this.ModalSetup.Show();
            return;
        }
        parameterString = parameterString + "," + ddlPressureTolerance.SelectedValue.ToString();
        parameterString = parameterString + "," + ddlStabilityBlock.SelectedValue.ToString();
        if (Session["TempUnitF"].ToString() == "0")
        {
            // Celsius tolerances are stored in Fahrenheit units and rounded. For example "1.1" is
            // stored as "2.0", and populateSetup shows 2/1.8 again as "1.1". The full string looks
            // like DEFAULT_VALUES_STRING, for example "8.0,0.5,1,1.0,30".
            parameterString = parameterString + "," + string.Format("{0:F1}", Math.Round(double.Parse(ddlTempTolerance.SelectedValue.ToString()) * 1.8));
        }
        else
        {
            parameterString = parameterString + "," + ddlTempTolerance.SelectedValue.ToString();
        }
        parameterString = parameterString + "," + ddlPeriod.SelectedValue.ToString();
        if (!objDBComponent.SaveCalibrationSetupValues(parameterString))
        {
            WPT_DisplayMessageSetup.Message = "Saving setup parameters failed! Please try it again";
            WPT_DisplayMessageSetup.DisplayError();
            this.WPT_DisplayMessageSetup.Visible = true;
            this.ModalSetup.Show();
            return;
        }
        
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // CANCEL makes populateSetup reload the stored values, which replaces any edits still in
        // the dialog controls.
        currentSetupCommand = SetupCommand.CANCEL;        
    }

    /// <summary>
    /// Fills the five setup controls from a comma-separated string that has at least five values.
    /// With fewer, indexing past the array throws. A value not found in a list falls back to a
    /// fixed index, which assumes the lists hold enough items.
    /// </summary>
    private void populateSetup()
    {
        if (objDBComponent == null)
        {
            objDBComponent = new DBComponents();
        }
        string defaultParameterString = DEFAULT_VALUES_STRING;
        string [] parameterArray = defaultParameterString.Split(char.Parse(","));
        if (currentSetupCommand == SetupCommand.INIT ||currentSetupCommand == SetupCommand.CANCEL)
        {
            // The stored string is fetched only for INIT and CANCEL, and DEFAULT_VALUES_STRING is
            // passed in the call.
            string retrievedParameterString = objDBComponent.GetCalibrationSetupValues(DEFAULT_VALUES_STRING);
            parameterArray = retrievedParameterString.Split(char.Parse(","));            
        }
        else if (currentSetupCommand == SetupCommand.SAVE)
        {
           return;
        }

        if (this.WPT_DisplayMessageSetup.Visible)
        {
            this.WPT_DisplayMessageSetup.Visible = false;
        }

        // double.Parse throws if the stored pressure is not numeric.
        tbSetupControlPressure.Text = string.Format("{0:F1}", double.Parse(parameterArray[0].Trim()));

        ddlPressureTolerance.ClearSelection();
        if (ddlPressureTolerance.Items.FindByValue(parameterArray[1].Trim()) != null)
        {
            ddlPressureTolerance.Items.FindByValue(parameterArray[1].Trim()).Selected = true;
        }
        else
        {
            // Pressure tolerance falls back to its second item, while the other lists fall back to
            // their first.
            ddlPressureTolerance.SelectedIndex = 1;
        }

        ddlStabilityBlock.ClearSelection();
        if (ddlStabilityBlock.Items.FindByValue(parameterArray[2].Trim()) != null)
        {
            ddlStabilityBlock.Items.FindByValue(parameterArray[2].Trim()).Selected = true;
        }
        else
        {
            ddlStabilityBlock.SelectedIndex = 0;
        }
        ddlTempTolerance.ClearSelection();
        if (Session["TempUnitF"].ToString() == "0")
        {
            this.lblTempTolerance.Text = "Temperature Tolerance (°C)";
            // In Celsius mode the list is rebuilt with "0.6" (1/1.8) and "1.1" (2/1.8), and the
            // stored Fahrenheit value is converted the same way to match. For example 1.0 gives
            // "0.6". Fahrenheit mode keeps the existing items.
            ddlTempTolerance.Items.Clear();
            ddlTempTolerance.Items.Add(string.Format("{0:F1}", 1.0 / 1.8));
            ddlTempTolerance.Items.Add(string.Format("{0:F1}", 2.0 / 1.8));

            if (ddlTempTolerance.Items.FindByValue(string.Format("{0:F1}", double.Parse(parameterArray[3].Trim()) / 1.8)) != null)
            {
                ddlTempTolerance.Items.FindByValue(string.Format("{0:F1}", double.Parse(parameterArray[3].Trim()) / 1.8)).Selected = true;
            }
            else
            {
                ddlTempTolerance.SelectedIndex = 0;
            }
        }
        else
        {
            if (ddlTempTolerance.Items.FindByValue(parameterArray[3].Trim()) != null)
            {
                ddlTempTolerance.Items.FindByValue(parameterArray[3].Trim()).Selected = true;
            }
            else
            {
                ddlTempTolerance.SelectedIndex = 0;
            }
        }

        ddlPeriod.ClearSelection();
        if (ddlPeriod.Items.FindByValue(parameterArray[4].Trim()) != null)
        {
            ddlPeriod.Items.FindByValue(parameterArray[4].Trim()).Selected = true;
        }
        else
        {
            ddlPeriod.SelectedIndex = 0;
        }
    }
    /// <summary>
    /// The cached table is the only copy that Calibrate, Clear, Sort and PreRender read, so a new
    /// Go replaces the rows they work on. The temperature unit is passed so the query can format
    /// the rows for it.
    /// </summary>
    private void populateGridView(int nodeOrGroupID, bool isGroup)
    {
        if (objDBComponent == null)
        {
            objDBComponent = new DBComponents();
        }
        DataTable calibrationDataTble = new DataTable();
        calibrationDataTble = objDBComponent.GetCalibrationStatusData(Session["TempUnitF"].ToString(), nodeOrGroupID, isGroup).Tables[0];
        Session["CalibrationStatusTable"] = calibrationDataTble;
        gvCalibrationStatus.DataSource = calibrationDataTble;
        gvCalibrationStatus.DataBind();        
    }   
  
    /// <summary>
    /// Sets widths on the first five cells that exist, renames the offset header in Celsius mode
    /// and turns the integer status in cell 4 into text. Cell 4 must hold an integer in each data
    /// row, or int.Parse throws.
    /// </summary>
    protected void gvCalibrationStatus_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        GridViewRow row = e.Row;
        //Set width
        if (row.Cells.Count > 0)
        {
            row.Cells[0].Width = 50;
        }
        if (row.Cells.Count > 1)
        {
            row.Cells[1].Width = 50;
        }
        if (row.Cells.Count > 2)
        {
            row.Cells[2].Width = 100;
        }
        if (row.Cells.Count > 3)
        {
            row.Cells[3].Width = 130;
        }
        if (row.Cells.Count > 4)
        {
            row.Cells[4].Width = 400;
        }        
        if (Session["TempUnitF"].ToString() == "0")//C
        {
            if (row.RowType == DataControlRowType.Header)
            {
                row.Cells[1].Text = "Calibration Offset (°C)";
            }
        }

        if (row.RowType == DataControlRowType.DataRow)
        {
            row.Cells[4].Text = objBusinessLayer.GetCalibrationStatusString(Session["TempUnitF"].ToString(), int.Parse(row.Cells[4].Text));
        }
    }
    /// <summary>
    /// Sets the sort on the cached table's DefaultView, which a DataTable data source binds
    /// through. Because the cached table itself keeps this sort, later rebinds from Calibrate or
    /// Clear stay sorted.
    /// </summary>
    protected void gvCalibrationStatus_Sorting(object sender, GridViewSortEventArgs e)
    {
        DataTable dataTable = Session["CalibrationStatusTable"] as DataTable;

        if (dataTable != null)
        {
            dataTable.DefaultView.Sort = e.SortExpression + " " + GetSortDirection(e.SortExpression);
            gvCalibrationStatus.DataSource = Session["CalibrationStatusTable"];
            gvCalibrationStatus.DataBind();
        }
    }
    /// <summary>
    /// Toggles the direction only when the same column is clicked again. For example, "Status" then
    /// "Status" then "Status" gives ASC, DESC, ASC, and switching to another column starts again at
    /// ASC.
    /// </summary>
    private string GetSortDirection(string column)
    {
        // By default, set the sort direction to ascending.
        string sortDirection = "ASC";

        // Retrieve the last column that was sorted.
        string sortExpression = ViewState["SortExpression"] as string;

        if (sortExpression != null)
        {
            // Check if the same column is being sorted.
            // Otherwise, the default value can be returned.
            if (sortExpression == column)
            {
                string lastDirection = ViewState["SortDirection"] as string;
                if ((lastDirection != null) && (lastDirection == "ASC"))
                {
                    sortDirection = "DESC";
                }
            }
        }

        // Save new values in ViewState.
        ViewState["SortDirection"] = sortDirection;
        // Both values are kept in ViewState, so the toggle continues across postbacks of this
        // control.
        ViewState["SortExpression"] = column;
        return sortDirection;
    }   
}

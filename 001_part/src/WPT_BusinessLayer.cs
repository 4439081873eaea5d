using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Web;
using WPT_BackChannelDataComponent;

/// <summary>
/// Summary description for WPT_BusinessLayer
/// </summary>
public class WPT_BusinessLayer
{
    /// <summary>
    /// Calibration status of a node, as stored in WPT_NodeCalibrationStatus.Status
    /// </summary>
    public enum CalibrationStatus
    {
        UNKNOWN = 0,
        GOOD = 1,
        NO_CALOFFSET = 2,
        OVER_THREE = 3,
        CAL_CLEARED = 4,
        NONE = 5,
        NOT_YET = 6
    }

    private DBComponents objDBComponents = new DBComponents();
    private string strErrorMessage = "";
    private bool blnDeltaSetpointFlag = false;

    public WPT_BusinessLayer()
    {
    }

    public string ErrorMessage
    {
        get { return strErrorMessage; }
    }

    /// <summary>
    /// Set when the setpoint given to ValidateSetTemp and UpdateSetPoint is a change (°F) to the current setpoint
    /// </summary>
    public bool DeltaSetpointFlag
    {
        get { return blnDeltaSetpointFlag; }
        set { blnDeltaSetpointFlag = value; }
    }

    #region Display formatting

    /// <summary>
    /// To turn a raw RSSI reading (dBm, -100 weakest to -40 strongest) into a 0-100% signal strength
    /// </summary>
    public string getScaledRSSI(string strRSSI)
    {
        int rssi;
        if (!int.TryParse(strRSSI, out rssi))
            return strRSSI;
        int scaled = (rssi + 100) * 100 / 60;
        return Math.Max(0, Math.Min(100, scaled)).ToString() + "%";
    }

    /// <summary>
    /// To turn a raw battery reading (percent of charge) into its display text
    /// </summary>
    public string GetBatteryString(string strBattery)
    {
        int battery;
        if (!int.TryParse(strBattery, out battery))
            return strBattery == "&nbsp;" ? "" : strBattery;
        return battery.ToString() + "%";
    }

    /// <summary>
    /// To get the display text of a calibration status
    /// </summary>
    public string GetCalibrationStatusString(string tempUnitF, int status)
    {
        switch ((CalibrationStatus)status)
        {
            case CalibrationStatus.GOOD:
                return "Calibrated";
            case CalibrationStatus.NO_CALOFFSET:
                return "No offset needed";
            case CalibrationStatus.OVER_THREE:
                return tempUnitF == "0" ? "Offset over 1.7°C, not sent" : "Offset over 3°F, not sent";
            case CalibrationStatus.CAL_CLEARED:
                return "Calibration cleared";
            case CalibrationStatus.NONE:
                return "Not calibrated";
            case CalibrationStatus.NOT_YET:
                return "Not enough data yet";
            default:
                return "Unknown";
        }
    }

    #endregion

    #region Setpoint

    private static bool IsCelsius
    {
        get { return HttpContext.Current.Session["TempUnitF"].ToString() == "0"; }
    }

    /// <summary>
    /// A temperature in °F in the unit the user shows (°C when TempUnitF is "0")
    /// </summary>
    public static int ToDisplay(int fahrenheit)
    {
        return IsCelsius ? (int)Math.Round((fahrenheit - 32) / 1.8) : fahrenheit;
    }

    /// <summary>
    /// A temperature in the unit the user shows, in °F
    /// </summary>
    public static int ToFahrenheit(int display)
    {
        return IsCelsius ? (int)Math.Round(display * 1.8) + 32 : display;
    }

    private static string Unit
    {
        get { return IsCelsius ? "°C" : "°F"; }
    }

    /// <summary>
    /// To get the node type (1 = DB) of a node, or the group type (1 = DB, 2 = HYBRID) of a node group; 0 = WPT
    /// </summary>
    public int GetNodeORNodeGroupType(int nodeID, int nodeGroupID)
    {
        if (nodeGroupID >= 0)
        {
            string groupType = objDBComponents.GetNodeGroupType(nodeGroupID);
            return groupType == "DB" ? 1 : (groupType == "Hybrid" ? 2 : 0);
        }
        foreach (DataRow dr in objDBComponents.GetNodeGroupDetails().Tables[0].Rows)
        {
            if (int.Parse(dr["NodeID"].ToString()) == nodeID)
                return dr["IsDeadband"].ToString() == "True" ? 1 : 0;
        }
        return 0;
    }

    /// <summary>
    /// To get the latest setpoint, zone temperature and deadband span (°F) of a node; "N/A" when it has not reported
    /// </summary>
    public void GetNodeCurrentTemp(int nodeID, string strUnit, ref string setPointTemp, ref string zoneTemp, ref string zoneSensorTemp)
    {
        DataTable dt = objDBComponents.GetNodeCurrentTemp(nodeID);
        if (dt.Rows.Count == 0 || dt.Rows[0]["SetTemp"] == DBNull.Value || dt.Rows[0]["AmbientTemp"] == DBNull.Value)
        {
            setPointTemp = "N/A";
            zoneTemp = "N/A";
            zoneSensorTemp = "N/A";
            return;
        }
        setPointTemp = ((int)Math.Round(Convert.ToDecimal(dt.Rows[0]["SetTemp"]))).ToString();
        zoneTemp = Convert.ToDecimal(dt.Rows[0]["AmbientTemp"]).ToString("0.0", CultureInfo.InvariantCulture);
        zoneSensorTemp = dt.Rows[0]["DeadbandSpan"] == DBNull.Value ? "" : Convert.ToDecimal(dt.Rows[0]["DeadbandSpan"]).ToString("0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// To get the fixed setpoint range (°F) of the network
    /// </summary>
    private void GetFixLimits(out int min, out int max)
    {
        DataTable dt = objDBComponents.GetNetworkSettings();
        min = int.Parse(dt.Rows[0]["SetPointMinVal"].ToString());
        max = int.Parse(dt.Rows[0]["SetPointMaxVal"].ToString());
    }

    /// <summary>
    /// To validate a setpoint (or a change of setpoint), in display units, against the fixed limits of the network
    /// </summary>
    public bool ValidateWPTToFixLimits(string strSetpoint, ref string strMessage, bool isDelta)
    {
        int min, max, setpoint;
        GetFixLimits(out min, out max);
        if (!int.TryParse(strSetpoint, out setpoint))
        {
            strMessage = "Setpoint should be a number.";
            return false;
        }
        if (isDelta)
        {
            int range = IsCelsius ? (int)Math.Round((max - min) / 1.8) : max - min;
            if (Math.Abs(setpoint) > range)
            {
                strMessage = String.Format("The change should be between -{0}{1} and {0}{1}.", range, Unit);
                return false;
            }
            return true;
        }
        if (setpoint < ToDisplay(min) || setpoint > ToDisplay(max))
        {
            strMessage = String.Format("Setpoint should be between {0}{2} and {1}{2}.", ToDisplay(min), ToDisplay(max), Unit);
            return false;
        }
        return true;
    }

    /// <summary>
    /// To get the setpoint limits (°F) of a node, or the narrowest limits of the members of a node group
    /// </summary>
    private void GetSetpointLimits(int nodeID, int nodeGroupID, out int low, out int high)
    {
        low = int.Parse(ConfigurationManager.AppSettings["SetpointLowerLimit"]);
        high = int.Parse(ConfigurationManager.AppSettings["SetpointUpperLimit"]);
        DataTable dt = nodeGroupID > 0 ? objDBComponents.GetNodeGroupSetpointLimit(nodeGroupID) : objDBComponents.GetNodeSetpointLimit(nodeID);
        int rowLow = int.MinValue, rowHigh = int.MaxValue;
        foreach (DataRow dr in dt.Rows)
        {
            if (dr["SetPointLowLimit"] != DBNull.Value)
                rowLow = Math.Max(rowLow, Convert.ToInt32(dr["SetPointLowLimit"]));
            if (dr["SetPointHighLimit"] != DBNull.Value)
                rowHigh = Math.Min(rowHigh, Convert.ToInt32(dr["SetPointHighLimit"]));
        }
        if (rowLow != int.MinValue)
            low = rowLow;
        if (rowHigh != int.MaxValue)
            high = rowHigh;
    }

    /// <summary>
    /// To validate a new setpoint (display units) of a node or node group against its setpoint limits
    /// </summary>
    public bool ValidateSetTemp(string strSetpoint, int nodeOrGroupID, string groupType, string strCurrentSetpoint, ref string strMessage)
    {
        bool isGroup = groupType == "GROUP";
        int low, high;
        GetSetpointLimits(isGroup ? 0 : nodeOrGroupID, isGroup ? nodeOrGroupID : 0, out low, out high);
        int value = int.Parse(strSetpoint);
        int setpointF;
        if (blnDeltaSetpointFlag)
        {
            int current;
            if (isGroup || !int.TryParse(strCurrentSetpoint, out current))
                return true;
            setpointF = current + (IsCelsius ? (int)Math.Round(value * 1.8) : value);
        }
        else
        {
            setpointF = ToFahrenheit(value);
        }
        if (setpointF < low || setpointF > high)
        {
            strMessage = String.Format("The setpoint {0}{3} is outside the setpoint limits ({1}{3} - {2}{3}). Do you want to continue?",
                                       ToDisplay(setpointF), ToDisplay(low), ToDisplay(high), Unit);
            return false;
        }
        return true;
    }

    /// <summary>
    /// To validate Heat Below and Cool Above (display units) against the fixed limits of the network
    /// </summary>
    public bool ValidateDBToFixLimits(int heatBelow, int coolAbove, ref string strMessage)
    {
        int min, max;
        GetFixLimits(out min, out max);
        if (heatBelow < ToDisplay(min) || coolAbove > ToDisplay(max))
        {
            strMessage = String.Format("Heat Below and Cool Above should be between {0}{2} and {1}{2}.", ToDisplay(min), ToDisplay(max), Unit);
            return false;
        }
        if (heatBelow >= coolAbove)
        {
            strMessage = "Cool Above should be higher than Heat Below.";
            return false;
        }
        return true;
    }

    /// <summary>
    /// To validate Cool Above and Heat Below (display units) against the setpoint limits of a node group
    /// </summary>
    public bool ValidateDBSetPointLimits(int nodeGroupID, int coolAbove, int heatBelow, ref string strMessage)
    {
        int low, high;
        GetSetpointLimits(0, nodeGroupID, out low, out high);
        if (heatBelow < ToDisplay(low) || coolAbove > ToDisplay(high))
        {
            strMessage = String.Format("Heat Below and Cool Above should be within the setpoint limits ({0}{2} - {1}{2}).", ToDisplay(low), ToDisplay(high), Unit);
            return false;
        }
        return true;
    }

    /// <summary>
    /// To validate a deadband (display units) of a node group or node against its setpoint limits. When it is outside,
    /// heatBelowSuggested and coolAboveSuggested get the same deadband moved within the limits.
    /// </summary>
    public bool ValidateDBSetpointToLimits(int nodeGroupID, int nodeID, int heatBelow, int coolAbove, ref int heatBelowSuggested, ref int coolAboveSuggested, ref string strMessage)
    {
        int low, high;
        GetSetpointLimits(nodeID, nodeGroupID > 0 ? nodeGroupID : 0, out low, out high);
        low = ToDisplay(low);
        high = ToDisplay(high);
        if (heatBelow >= low && coolAbove <= high)
            return true;
        int span = coolAbove - heatBelow;
        heatBelowSuggested = heatBelow < low ? low : high - span;
        coolAboveSuggested = heatBelowSuggested + span;
        strMessage = String.Format("Heat Below {0}{4} and Cool Above {1}{4} are outside the setpoint limits ({2}{4} - {3}{4}). Do you want to continue?",
                                   heatBelow, coolAbove, low, high, Unit);
        return false;
    }

    /// <summary>
    /// To get the nodes (comma separated) that have not yet reported back to the hub, so cannot take a setpoint
    /// </summary>
    public bool IsSetpointAllowed(int nodeID, int nodeGroupID, ref string strNodeList)
    {
        string strMessage;
        bool allowed = objDBComponents.IsSetpointAllowed(nodeID, nodeGroupID, out strMessage);
        strNodeList = strMessage;
        return allowed;
    }

    /// <summary>
    /// To queue the setpoint command (°F; a change of the current setpoint when DeltaSetpointFlag is set) for a node,
    /// with the deadband span (0 for a WPT node)
    /// </summary>
    public bool UpdateSetPoint(int nodeID, string groupType, string strSetPoint, string strUserID, int span)
    {
        int setpoint = int.Parse(strSetPoint);
        if (blnDeltaSetpointFlag)
        {
            string current = "", zone = "", zoneSensor = "";
            GetNodeCurrentTemp(nodeID, "", ref current, ref zone, ref zoneSensor);
            if (current == "N/A")
            {
                strErrorMessage = "The node has not yet reported its setpoint.";
                return false;
            }
            setpoint += int.Parse(current);
        }
        BCDCommandBuilder objBCDCommandBuilder = new BCDCommandBuilder();
        objBCDCommandBuilder.Param1 = setpoint;
        objBCDCommandBuilder.Param2 = span;
        bool result = objBCDCommandBuilder.SendBCDCommand(nodeID, 0, new WPT_Common().constintCmdSetPoint);
        strErrorMessage = objBCDCommandBuilder.ErrorMessage;
        return result;
    }

    #endregion

    #region Setup

    /// <summary>
    /// To get the hub (network) ID, as hex text, and its location
    /// </summary>
    public void GetHubData(ref string strHubID, ref string strLocation)
    {
        DataTable dt = objDBComponents.GetHubData();
        if (dt.Rows.Count > 0)
        {
            strHubID = String.Format("{0:X}", Convert.ToInt32(dt.Rows[0]["ID"]));
            strLocation = dt.Rows[0]["Location"].ToString();
        }
    }

    /// <summary>
    /// To set the hub (network) ID, given as hex text, and its location
    /// </summary>
    public bool AddHub(string strHubID, string strLocation)
    {
        return objDBComponents.AddHub(short.Parse(strHubID, NumberStyles.HexNumber), strLocation);
    }

    public int GetMaxRepeaterID(string strRepeaterType)
    {
        return objDBComponents.GetMaxID(DBComponents.constRepeater, strRepeaterType);
    }

    /// <summary>
    /// To add a repeater (ID in decimal), or update the location of an existing one
    /// </summary>
    public bool AddRepeater(string strRepeaterType, string strRepeaterID, string strNetworkID, string strLocation, bool isUpdate)
    {
        if (!isUpdate && objDBComponents.IsRepeaterIDExist(int.Parse(strRepeaterID)))
        {
            strErrorMessage = "Repeater ID already exists.";
            return false;
        }
        return objDBComponents.AddRepeater(short.Parse(strRepeaterType), int.Parse(strRepeaterID), short.Parse(strNetworkID), strLocation, out strErrorMessage);
    }

    public int GetMaxNodeID()
    {
        return objDBComponents.GetMaxID(DBComponents.constNode);
    }

    /// <summary>
    /// To add a node, or update an existing one
    /// </summary>
    public bool AddNode(int nodeID, int networkID, string strNodeName, string strLocation, bool isUpdate, string strBacnetID, string strOffset, string strUserID, int isDeadband)
    {
        if (objDBComponents.IsBACnetIDExist(nodeID, strBacnetID))
        {
            strErrorMessage = "BACnet ID already exists.";
            return false;
        }
        if (isUpdate)
        {
            strErrorMessage = "";
            return objDBComponents.UpdateNode(nodeID, networkID, strNodeName, strLocation, strBacnetID, int.Parse(strOffset), strUserID, isDeadband);
        }
        if (objDBComponents.IsNodeIDExist(nodeID))
        {
            strErrorMessage = "Node ID already exists.";
            return false;
        }
        return objDBComponents.AddNode(nodeID, networkID, strNodeName, strLocation, strBacnetID, int.Parse(strOffset), strUserID, out strErrorMessage, isDeadband);
    }

    public int GetMaxNodeGroupID()
    {
        return objDBComponents.GetMaxID(0);
    }

    /// <summary>
    /// To add or update a node group with its members (comma separated node IDs)
    /// </summary>
    public bool AddNodeGroup(string strNodeGroupID, string strNodeGroupName, string strRemarks, string strNodeList)
    {
        return objDBComponents.AddNodeGroup(int.Parse(strNodeGroupID), strNodeGroupName, strRemarks, strNodeList, out strErrorMessage);
    }

    public bool UpdateOccState(int nodeID, int occState)
    {
        return new DBComponent().UpdateOccState(nodeID, occState);
    }

    #endregion
}

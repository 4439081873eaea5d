/*
 * Helpers shared by the Web Forms pages: they show search-tree controls, convert hex text to
 * decimal, and register JavaScript alert and confirm boxes with escaped text. They also switch
 * input controls on or off across a page, ask the back-channel components about pending commands
 * for a node, build alert text from configuration, and start a Windows service. Set Enabled before
 * calling DisablePageControls, because that walk applies the stored flag. The alert and confirm
 * helpers use the same startup-script key "Message", so one page request shows only one of them.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using System.Text;
using WPT_BackChannelDataComponent;
using System.ServiceProcess;

public class WPT_Common
{
    /// <summary>
    /// Flag that DisablePageControls writes to every matched control. It defaults to false, so the
    /// walk disables controls unless Enabled was set to true.
    /// </summary>
    private bool blnEnabled;

    public readonly string conststrNotApplicable = "Not Applicable";

    /// <summary>
    /// Command codes passed to IsBCDExist and BCDAlertMessage. getCommandName switches on the same
    /// numeric values.
    /// </summary>
    public readonly int constintCmdSetPoint= 1;
    public readonly int constintCmdKeyLock = 8;
    public readonly int constintCmdSetpointLimit = 9;
    public readonly int constintCmdTempOffset = 10;
    public readonly int constintCmdZoneTempOffset = 12;
    public readonly int constintCmdEnableToD = 14;
    public readonly int constintCmdWeekdayToD = 15;
    public readonly int constintCmdWeekendToD = 16;

    public WPT_Common()
    {
    }


    // Make treeview controls from Searchpage visible
    public void makeTreeViewVisible(System.Web.UI.Page page)
    {
        // FindControl looks only in the page's own naming container. Any control it doesn't find
        // comes back null and is skipped below.
        TreeView tvTreeview = (TreeView)page.FindControl("TreeView1");
        System.Web.UI.WebControls.Label lblGroupStructure = (System.Web.UI.WebControls.Label)page.FindControl("lblGroupStructure");
        System.Web.UI.WebControls.Panel panelTreeview = (System.Web.UI.WebControls.Panel)page.FindControl("panelTreeview");

        if (tvTreeview != null)
        {
            tvTreeview.Visible = true;
        }
        if(lblGroupStructure != null)
        {
            lblGroupStructure.Visible = true;
        }
        if(panelTreeview != null)
        {
            panelTreeview.Visible = true;
        }

    }
    /// <summary>
    /// Reads the text as unsigned hex and returns it in decimal. For example, "1A" returns "26" and
    /// "FFFFFFFF" returns "-1", because the value wraps into a signed int. Text that isn't valid
    /// hex, or that overflows 32 bits, leaves intValue at 0 and returns "0". Blank text returns an
    /// empty string, and null throws at Trim.
    /// </summary>
    public string ParseHextoString(string strValue)
    {
        if (strValue.Trim() == "")
            return "";

        int intValue = 0;
        int.TryParse(strValue, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out intValue);

        return intValue.ToString();
    }

    private static string EncodeJsString(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;

        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '\'': sb.Append("\\'"); break;
                case '"': sb.Append("\\\""); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                        sb.AppendFormat(CultureInfo.InvariantCulture, "\\u{0:x4}", (int)c);
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    public void DisplayMessageBox(System.Web.UI.Page objPage, string strMessage)
    {
        // The text is escaped before it goes between the single quotes of alert().
        strMessage = string.Format("<script>alert('{0}');</script>", EncodeJsString(strMessage));
        if(!objPage.IsStartupScriptRegistered("Message"))
        {
            objPage.RegisterStartupScript("Message", strMessage);
        }
    }


    public void DisplayMessageBox1(System.Web.UI.Page objPage, string strMessage)
    {
        strMessage = string.Format("<script>alert('{0}');</script>", EncodeJsString(strMessage));
        objPage.RegisterStartupScript("Message", strMessage);
    }



    public bool Enabled
    {
        get { return blnEnabled; }
        set { blnEnabled = value; }

    }

    /// <summary>
    /// Starts from the page's top-level controls. The overload below recurses into every nested
    /// container.
    /// </summary>
    public void DisablePageControls(Page curPage)
    {
        foreach (Control ctl in curPage.Controls)
            DisablePageControls(ctl);
    }

    public void DisablePageControls(Control myControl)
    {

        foreach (Control ctl in myControl.Controls)
        {
            // Matches the exact runtime type name, so subclasses are not matched. For example,
            // RadioButton derives from CheckBox but keeps its state.
            switch (ctl.GetType().ToString())
            {
                case "System.Web.UI.WebControls.TextBox":
                    // The search box, the Refresh button and the search image button are skipped
                    // so searching and refreshing still work.
                    if (((TextBox)ctl).ID != "txtSearch")
                        ((TextBox)ctl).Enabled = blnEnabled;
                    break;
                case "System.Web.UI.WebControls.Button":
                    if (((Button)ctl).Text != "Refresh")
                        ((Button)ctl).Enabled = blnEnabled;
                    break;
                case "System.Web.UI.WebControls.ImageButton":
                    if (((ImageButton)ctl).ID != "imgbtnSearch")
                        ((ImageButton)ctl).Enabled = blnEnabled;
                    break;
                case "System.Web.UI.WebControls.DropDownList":
                    ((DropDownList)ctl).Enabled = blnEnabled;
                    break;
                case "System.Web.UI.WebControls.CheckBox":
                    ((CheckBox)ctl).Enabled = blnEnabled;
                    break;
 
            }
            // Recurses into child controls so inputs inside panels, grids and other containers are
            // reached.
            if (ctl.HasControls())
                DisablePageControls(ctl);

        }
    }


    public int IsBCDExist(int nodeID)
    {
        BCDCommandBuilder   BCDCommand= new BCDCommandBuilder();

        return BCDCommand.IsBCDExist(nodeID);
    }



    public int IsBCDExist(int nodeID, int Command)
    {
        DBComponents objDBComponents = new DBComponents();
        return objDBComponents.checkBCDExistOrNot( nodeID,  Command);
    }



    public string BCDAlertMessage1
    {
        // If the key is missing from appSettings, the ToString call throws.
        get { return ConfigurationManager.AppSettings["BCDAlertMessage"].ToString(); }
    }

    public string BCDAlertMessage(int nodeID, int cmdFrom, int cmdTo)
    {
        string Msg = ConfigurationManager.AppSettings["BCDAlertMessage"].ToString();

        string cmdFromName = "", cmdToName = "";

        cmdFromName = getCommandName(cmdFrom);
        cmdToName = getCommandName(cmdTo);

        // The configured text uses {0} for the source command name, {1} for the target command
        // name and {2} for the node ID as four uppercase hex digits. For example, node 300 gives
        // "012C".
        Msg = string.Format(Msg, cmdFromName, cmdToName, nodeID.ToString("X4"));
               
        
        return Msg;
    }

    /// <summary>
    /// Maps the command codes to display names. Codes with no case return an empty string.
    /// </summary>
    private string getCommandName(int command)
    {
        string cmdName = "";

        switch (command)
        {
            case 1:
               cmdName = "Setpoint Change"; 
                break;
            case 8:
                cmdName = "Keypad Lock/UnLock";
                break;
            case 9:
                cmdName = "Setpoint Limit Change";
                break;
            case 10:
                cmdName = "Auto Calibration";
                break;
            case 12:
                cmdName = "Temperature Offset";
                break;
            case 14:
                cmdName = "ToD Enable";
                break;
            case 15:
                cmdName = "Weekday ToD";
                break;
            case 16:
                cmdName = "Weekend ToD";
                break;
        }

        return cmdName;
    }

    public void DisplayConfirmMessageBox(System.Web.UI.Page objPage, string strMessage, string strConfirmButtonID)
    {
        // If the user confirms, the script clicks the element with this client ID, which fires its
        // postback. The ID must match the ID rendered in the browser.
        strMessage = string.Concat("<script>if (confirm('"
                                  ,EncodeJsString(strMessage)
                                  ,"')){ document.getElementById('"
                                  , EncodeJsString(strConfirmButtonID) 
                                  , "').click();};</script>");
        if (!objPage.IsStartupScriptRegistered("Message"))
        {
            objPage.RegisterStartupScript("Message", strMessage);
        }
    }


    public void StartService(string serviceName, int timeourMilliseconds )
    {
        try
        {
            ServiceController service = new ServiceController(serviceName);
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeourMilliseconds);

            // Only a stopped service is started. A service in any other state is left alone.
            if (service.Status == ServiceControllerStatus.Stopped)
            {
                service.Start();
                // If the service is not running before the timeout, WaitForStatus throws. The
                // catch below swallows that along with any other failure, such as an unknown
                // service name, so the caller gets no result either way.
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
        }
        catch (Exception)
        {
        }
    }

}

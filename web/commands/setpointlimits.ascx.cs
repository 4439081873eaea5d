/*
 * Shows and sends setpoint limits for the node or group picked in CommandSettings1, whose Go
 * button calls btnGoClick. Go reads the stored limits, shows them converted by ToDisplay and opens
 * the edit panel. Send validates the typed limits, converts them with ToFahrenheit and queues the
 * command through BCDCommandBuilder. Before each render, a single node for which IsBCDExist
 * reports a command gets a confirmation prompt on Send.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using WPT_BackChannelDataComponent;

/// <summary>
/// Setpoint limits of a node or node group: Go shows the current low and high limits, Send queues the
/// setpoint limit command with the new ones (°F).
/// </summary>
public partial class Commands_SetpointLimits : System.Web.UI.UserControl, IGoEvent
{
    protected Commands_CommandSettings CommandSettings1;
    protected Panel panelLimits;
    protected Label lblLowLimit;
    protected Label lblHighLimit;
    protected TextBox txtLowLimit;
    protected TextBox txtHighLimit;
    protected Button btnSend;
    protected WPT_DisplayMessage objWPT_DisplayMessage;

    private WPT_Common objCommon = new WPT_Common();

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Attributes are kept in view state, so clearing them first drops a prompt added for an
        // earlier node or group.
        btnSend.Attributes.Clear();
        // Groups are never checked. Any nonzero result adds the confirm, and the prompt text is
        // built from that result.
        int BCDExist = CommandSettings1.NodeGroupFlag ? 0 : objCommon.IsBCDExist(CommandSettings1.NodeID);
        if (BCDExist != 0)
        {
            btnSend.Attributes.Add("onclick", "javascript:return confirm('" + objCommon.BCDAlertMessage(CommandSettings1.NodeID, BCDExist, objCommon.constintCmdSetpointLimit) + "')");
        }
    }

    public void btnGoClick()
    {
        DBComponents objDBComponents = new DBComponents();
        DataTable dtLimits = CommandSettings1.NodeGroupFlag
            ? objDBComponents.GetNodeGroupSetpointLimit(CommandSettings1.NodeGroupID)
            : objDBComponents.GetNodeSetpointLimit(CommandSettings1.NodeID);

        // A group shows the narrowest limits of its members.
        string strLow = "N/A", strHigh = "N/A";
        // MinValue and MaxValue mark a side that no row supplied, which then shows as N/A. For
        // example, lows 60 and 62 with highs 80 and 78 show 62 and 78, and DBNull cells are
        // skipped.
        int low = int.MinValue, high = int.MaxValue;
        foreach (DataRow dr in dtLimits.Rows)
        {
            if (dr["SetPointLowLimit"] != DBNull.Value)
                low = Math.Max(low, Convert.ToInt32(dr["SetPointLowLimit"]));
            if (dr["SetPointHighLimit"] != DBNull.Value)
                high = Math.Min(high, Convert.ToInt32(dr["SetPointHighLimit"]));
        }
        if (low != int.MinValue)
            strLow = WPT_BusinessLayer.ToDisplay(low).ToString();
        if (high != int.MaxValue)
            strHigh = WPT_BusinessLayer.ToDisplay(high).ToString();

        lblLowLimit.Text = strLow;
        lblHighLimit.Text = strHigh;
        txtLowLimit.Text = "";
        txtHighLimit.Text = "";
        panelLimits.Visible = true;
        objWPT_DisplayMessage.Visible = false;
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        int low, high;
        // Both fields must parse as integers with low strictly below high, so 65 and 65 is
        // rejected.
        if (!int.TryParse(txtLowLimit.Text, out low) || !int.TryParse(txtHighLimit.Text, out high) || low >= high)
        {
            objWPT_DisplayMessage.Message = "Failed to send.Enter a low limit below the high limit.";
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
            return;
        }

        BCDCommandBuilder objBCDCommandBuilder = new BCDCommandBuilder();
        objBCDCommandBuilder.Param1 = WPT_BusinessLayer.ToFahrenheit(low);
        objBCDCommandBuilder.Param2 = WPT_BusinessLayer.ToFahrenheit(high);
        // Node 0 with the group ID addresses the whole group. For a single node the group ID is
        // still passed alongside it.
        int nodeID = CommandSettings1.NodeGroupFlag ? 0 : CommandSettings1.NodeID;
        if (objBCDCommandBuilder.SendBCDCommand(nodeID, CommandSettings1.NodeGroupID, objCommon.constintCmdSetpointLimit))
        {
            objWPT_DisplayMessage.Message = "Successfully Sent.";
            objWPT_DisplayMessage.DisplayMessageBox();
            objWPT_DisplayMessage.Visible = false;
        }
        else
        {
            objWPT_DisplayMessage.Message = "Failed to send." + objBCDCommandBuilder.ErrorMessage;
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
}

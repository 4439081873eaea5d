/*
 * A user control that shows and changes the keypad lock of either one node or a node group, the
 * mode being picked by CommandSettings1.NodeGroupFlag. btnGoClick loads the view: for a node it
 * checks that the node has reported a current temperature, then reads KeypadLocked from the
 * command status table to set the label and the text of a single toggle button; for a group it
 * shows both buttons and a warning note. btnLock_Click and btnUnLock_Click send the command
 * through BCDCommandBuilder.ChangeKeypadLock, passing the node ID or the group ID and 0 for the
 * other. Page_PreRender runs after the click handlers in the page lifecycle and sets the final
 * button visibility and text. It also attaches a browser confirm prompt when IsBCDExist returns
 * nonzero. Any exception is caught and shown in objWPT_DisplayMessage, with its text only when the
 * session flag ExceptionDisplayFlag is "1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using WPT_BackChannelDataComponent;

/// <summary>
/// btnGoClick is the only public method; the other methods are page and button events.
/// </summary>
public class Commands_KeypadLock : System.Web.UI.UserControl, IGoEvent
{
    /// <summary>
    /// Supplies NodeGroupFlag, NodeID and NodeGroupID, which every method reads to choose between
    /// node and group mode.
    /// </summary>
    protected Commands_CommandSettings CommandSettings1;
    protected Label Label1;
    /// <summary>
    /// Shows "Locked" or "Unlocked" for a node, or "N/A" for a group.
    /// </summary>
    protected Label lblKeypadLocked;
    /// <summary>
    /// In node mode a toggle whose text, "Lock" or "Unlock", decides which command is sent; in
    /// group mode its text is reset to "Lock" on each render.
    /// </summary>
    protected Button btnLock;
    protected Button btnUnLock;
    protected Panel panelCmdLock;
    /// <summary>
    /// Shared message area; each path sets Message, then calls DisplayError or DisplayMessageBox
    /// and sets Visible.
    /// </summary>
    protected WPT_DisplayMessage objWPT_DisplayMessage;

    #region readonly properties
    /// <summary>
    /// The cast throws InvalidCastException if the context profile is not a DefaultProfile.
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
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // In group mode the label and button text set by the handlers are overwritten here on
        // every render, so a group never shows a lock state.
        if (!CommandSettings1.NodeGroupFlag)
        {
                btnUnLock.Visible = false;
        }
        else
        {
                btnUnLock.Visible = true;
                btnLock.Text = "Lock";
                lblKeypadLocked.Text = "N/A";
        }
        if (!CommandSettings1.NodeGroupFlag)
        {
            
            int int_NodeID = CommandSettings1.NodeID;
            WPT_Common objWpt_Common = new WPT_Common();
            // A nonzero result makes both buttons ask for confirmation, and the same alert text is
            // built for each; returning false from confirm stops the button's postback when the
            // user declines.
            int BCDExist = objWpt_Common.IsBCDExist(int_NodeID);
            if (BCDExist != 0)
            {
                btnLock.Attributes.Add("onclick", "javascript:return confirm('" + objWpt_Common.BCDAlertMessage(int_NodeID, BCDExist, objWpt_Common.constintCmdKeyLock) + "')");
                btnUnLock.Attributes.Add("onclick", "javascript:return confirm('" + objWpt_Common.BCDAlertMessage(int_NodeID , BCDExist, objWpt_Common.constintCmdKeyLock) + "')");
            }
            else
            {
                // Clearing removes a prompt attached at an earlier render, so a node with nothing
                // pending posts back without asking.
                btnLock.Attributes.Clear();
                btnUnLock.Attributes.Clear();
            }
            // In node mode a message left from an earlier request is cleared before render; one
            // that this request's handlers set (Message is not kept between requests) is shown.
            // Pending-command warnings appear only through the confirm prompt.
            if (objWPT_DisplayMessage.Message == "")
            {
                objWPT_DisplayMessage.Visible = false;
            }
        }
        else
        {
            btnLock.Attributes.Clear();
            btnUnLock.Attributes.Clear();
        }
    }

    public void btnGoClick()
    {
        int SelectedNodeID = 0;
        SelectedNodeID = CommandSettings1.NodeID;
        
        try
        {
            DBComponents objDBComponents = new DBComponents();
            DataTable dt_CommandStatus=new DataTable();
            if (!CommandSettings1.NodeGroupFlag)
            {
                DataTable dtCurTmp = new DataTable();
                dtCurTmp = objDBComponents.GetNodeCurrentTemp(SelectedNodeID);
                // No temperature rows means the node has never reported, so the panel is hidden
                // and the method returns before the command status is read.
                if (dtCurTmp.Rows.Count == 0)
                {
                    panelCmdLock.Visible = false;
                    objWPT_DisplayMessage.Message = "This node has not yet communicated to the Green Box Controller.  Please establish communication prior to configuring this node.";
                    objWPT_DisplayMessage.DisplayError();
                    objWPT_DisplayMessage.Visible = true;
                    return;
                }
                dt_CommandStatus = objDBComponents.GetNodeCommandStatus(SelectedNodeID);
                // These defaults stand when the status table has no rows or KeypadLocked holds
                // anything other than 1, 0, true or false.
                lblKeypadLocked.Text = "Unlocked";
                btnLock.Text = "Lock";
                btnUnLock.Visible = false;
                if (dt_CommandStatus.Rows.Count > 0)
                {
                    // The non-short-circuit | evaluates both sides; a DBNull value gives "" from
                    // ToString, so it matches neither branch. For example, "True" is lowered to
                    // "true" and shows Locked with an Unlock button.
                    if ((!dt_CommandStatus.Rows[0].IsNull("KeypadLocked") && dt_CommandStatus.Rows[0]["KeypadLocked"].ToString() == "1") | (dt_CommandStatus.Rows[0]["KeypadLocked"].ToString().ToLower() == "true"))
                    {
                        lblKeypadLocked.Text = "Locked";
                        btnLock.Text = "Unlock";
                    }
                    else if ((!dt_CommandStatus.Rows[0].IsNull("KeypadLocked") && dt_CommandStatus.Rows[0]["KeypadLocked"].ToString() == "0") | (dt_CommandStatus.Rows[0]["KeypadLocked"].ToString().ToLower() == "false"))
                    {
                        lblKeypadLocked.Text = "Unlocked";
                        btnLock.Text = "Lock";
                    }
                }
                // With NodeID 0 the panel keeps whatever visibility it already had.
                if (SelectedNodeID != 0)
                {
                    panelCmdLock.Visible = true;
                }
               
            }
            else
            {
                lblKeypadLocked.Text = "N/A";
                btnLock.Text = "Lock";
                btnUnLock.Visible = true;
                panelCmdLock.Visible = true;
                DataTable dtCurTmpforGroup = new DataTable();
                // The group check works like the node check above, using the group's temperature
                // rows.
                dtCurTmpforGroup = objDBComponents.GetNodegroupCurrentTemp(CommandSettings1.NodeGroupID);
                if (dtCurTmpforGroup.Rows.Count == 0)
                {
                    panelCmdLock.Visible = false;
                    objWPT_DisplayMessage.Message = "Nodes in this group have not yet communicated to the Green Box Controller.  Please establish communication prior to configuring this node group.";
                    objWPT_DisplayMessage.DisplayError();
                    objWPT_DisplayMessage.Visible = true;
                    return;
                }
                // This note is shown each time a group loads successfully, not only when there is
                // a failure.
                objWPT_DisplayMessage.Message = "Note: Issuing a group command may overwrite any recent command not yet received by group members.";
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (Exception SysEx)
        {
            // The exception text is appended only when the session flag is the string "1"; any
            // other value shows the short message.
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to get Command Info." + "System Error." + SysEx.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to get Command Info.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
    protected void btnLock_Click(object sender, EventArgs e)
    {
        Boolean BCDUpdationStatus = false;
        String strErrorMessage = "";
        try
        {
            BCDCommandBuilder objBCDCommandBuilder = new BCDCommandBuilder();
            bool LockFlag=false;
            // In node mode the button text is the only record of the state shown at the last
            // render. "Lock" means the node was shown unlocked, so a lock is sent. The text is
            // flipped at once so the button shows the opposite action after the postback, and
            // flipped back below when the send fails.
            if (btnLock.Text == "Lock")
            {
                LockFlag = true;
                btnLock.Text = "Unlock";
            }
            else
            {
                LockFlag = false;
                btnLock.Text = "Lock";
            }
            // With NodeID 0 in node mode nothing is sent, so BCDUpdationStatus stays false, the
            // button text is restored below and "Invalid NodeID" is shown.
            if ((!CommandSettings1.NodeGroupFlag) && (CommandSettings1.NodeID == 0))
            {
                strErrorMessage = "Invalid NodeID";
            }
            else if (!CommandSettings1.NodeGroupFlag)
            {
                // Example: text "Lock" gives LockFlag true, so ChangeKeypadLock(nodeId, 0, true)
                // is called. In group mode PreRender always resets the text to "Lock", so this
                // button always sends a lock for a group.
                BCDUpdationStatus = objBCDCommandBuilder.ChangeKeypadLock(CommandSettings1.NodeID,0,LockFlag);
            }
            else
            {
                BCDUpdationStatus = objBCDCommandBuilder.ChangeKeypadLock(0, CommandSettings1.NodeGroupID,LockFlag);
            }
            // A send that did not succeed leaves the button as it was.
            if (!BCDUpdationStatus)
                btnLock.Text = LockFlag ? "Lock" : "Unlock";
            // On success the message goes through DisplayMessageBox while the control itself is
            // hidden, unlike the error path, which shows it.
            if(BCDUpdationStatus && strErrorMessage == "")
            {
                objWPT_DisplayMessage.Message = "Successfully Updated.";
                objWPT_DisplayMessage.DisplayMessageBox();
                objWPT_DisplayMessage.Visible = false;
            }
            if (strErrorMessage != "")
            {
                objWPT_DisplayMessage.Message = strErrorMessage;
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (Exception SysEx)
        {
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Lock." + "System Error." + SysEx.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Lock.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }

    }
    /// <summary>
    /// Always sends LockFlag false, an unlock; PreRender renders this button only in group mode.
    /// </summary>
    protected void btnUnLock_Click(object sender, EventArgs e)
    {
        Boolean BCDUpdationStatus = false;
        String strErrorMessage = "";
        try
        {
            BCDCommandBuilder objBCDCommandBuilder = new BCDCommandBuilder();
            bool LockFlag = false;
            if ((!CommandSettings1.NodeGroupFlag) && (CommandSettings1.NodeID == 0))
            {
                strErrorMessage = "Invalid NodeID";
            }
            else if (!CommandSettings1.NodeGroupFlag)
            {
                BCDUpdationStatus = objBCDCommandBuilder.ChangeKeypadLock(CommandSettings1.NodeID,0,LockFlag);
            }
            else
            {
                // The group ID is passed with node ID 0, the same way as in btnLock_Click.
                BCDUpdationStatus = objBCDCommandBuilder.ChangeKeypadLock(0, CommandSettings1.NodeGroupID, LockFlag);
            }
            if (BCDUpdationStatus && strErrorMessage == "")
            {
                objWPT_DisplayMessage.Message = "Successfully Updated.";
                objWPT_DisplayMessage.DisplayMessageBox();
                objWPT_DisplayMessage.Visible = false;
            }
            if (strErrorMessage != "")
            {
                objWPT_DisplayMessage.Message = strErrorMessage;
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (Exception SysEx)
        {
            // These failure texts are the same as in btnLock_Click, so an unlock failure is also
            // reported as "Failed to Lock."
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Lock." + "System Error." + SysEx.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Lock.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
}

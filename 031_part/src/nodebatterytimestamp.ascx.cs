/*
 * A user control that reads a date from a text box and sends its month and two-digit year as a
 * command to a node or node group through BCDCommandBuilder. The send button calls
 * sendBatteryTimeStamp. It gathers validation problems into one error string, and checks the year
 * against a configured window around the current year. It then reads the target node and group
 * from CommandSettings1 and sends only when no error was recorded. Success or failure is reported
 * through objWPT_DisplayMessage, and PreRender hides the settings control's go button.
 */
using System;

using System.Web;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Web.Profile;

using System.Configuration;

using WPT_BackChannelDataComponent;



public class Commands_NodeBatteryArchiveDatabase : System.Web.UI.UserControl

{

    #region Controls

    protected Commands_CommandSettings CommandSettings1;

    protected Label Label4;

    protected TextBox txtInstallDate;

    protected ImageButton btnInstallDate;

    protected AjaxControlToolkit.CalendarExtender CalendarExtender2;

    protected Panel panelCmdLock;

    protected Button btnSend;

    protected WPT_DisplayMessage objWPT_DisplayMessage;

    protected SqlDataSource nodeDS;

    protected ScriptManager ScriptManager1;

    #endregion



    #region Properties

    protected new DefaultProfile Profile

    {

        get { return (DefaultProfile)this.Context.Profile; }

    }



    protected new ASP.global_asax ApplicationInstance

    {

        get { return (ASP.global_asax)this.Context.ApplicationInstance; }

    }

    #endregion



    #region Event Handler



    protected void btnSend_Click(object sender, EventArgs e)

    {

        sendBatteryTimeStamp();

    }



    #endregion #HANDLERS



    #region Private Methods



    private void sendBatteryTimeStamp()

    {

        try

        {

            // A missing or non-numeric BatteryTimestampLimit setting throws here and is reported
            // by the catch block as a system error.
            int iBatteryTimeStampLimit = int.Parse(ConfigurationManager.AppSettings["BatteryTimestampLimit"].ToString());

            int iTimestampMonth = 1;

            // These defaults are never sent: a failed date parse sets strError, which blocks the
            // send.
            int iTimestampYear = 2009;

            int iNodeID = 0;

            int iNodeGroupID = 0;

            int iCurrentYear = DateTime.Now.Year;

            string strError = "";

            DateTime TimestampDate = new DateTime();

            DateTime CurrentDate = DateTime.Now;

            if (!DateTime.TryParse(txtInstallDate.Text, out TimestampDate))

            {

                strError = "Invalid Date.";

            }

            else

            {

                iTimestampYear = TimestampDate.Year;

                iTimestampMonth = TimestampDate.Month;

            }

            // Both bounds are inclusive; with a limit of 5 and current year Y, years Y-5 through
            // Y+5 pass, and the check is skipped when the date already failed to parse.
            if (strError == "" && (iTimestampYear < (iCurrentYear - iBatteryTimeStampLimit) || iTimestampYear > (iCurrentYear + iBatteryTimeStampLimit)))

            {

                strError = string.Format("Year should be (+ or -) {0} of current year.", iBatteryTimeStampLimit);

            }

            iNodeID = this.CommandSettings1.NodeID;

            iNodeGroupID = this.CommandSettings1.NodeGroupID;

            // This assignment replaces any date error already recorded, so only the node error is
            // shown.
            if ((this.CommandSettings1.NodeGroupFlag == false) && (iNodeID == 0))

                strError = "Invalid Node.";

            // For a group send the node ID is zeroed and only the group ID identifies the target.
            if (this.CommandSettings1.NodeGroupFlag == true)

                iNodeID = 0;



            BCDCommandBuilder objBCDCommandBuilder = new BCDCommandBuilder();

            if (strError == "")

            {

                // The decimal month digits are read as hex, so month 12 becomes 0x12 (18) and the
                // value's hex digits spell the month.
                objBCDCommandBuilder.Param1 = short.Parse(iTimestampMonth.ToString(), System.Globalization.NumberStyles.HexNumber);

                // Keeps the last two digits of a four-digit year, so 2009 gives "09", which parses
                // to 9.
                objBCDCommandBuilder.Param2 = short.Parse(iTimestampYear.ToString().Substring(2, 2));



                // On false, the builder's ErrorMessage becomes the error shown below.
                if (objBCDCommandBuilder.SendBCDCommand(iNodeID, iNodeGroupID, 11))

                {

                    this.objWPT_DisplayMessage.Message = "Successfully Sent.";

                    this.objWPT_DisplayMessage.DisplayMessageBox();

                    this.objWPT_DisplayMessage.Visible = false;

                }

                else

                {

                    strError = objBCDCommandBuilder.ErrorMessage;

                }

            }

            if (strError != "")

            {

                // The prefix and the error are joined with no separator.
                this.objWPT_DisplayMessage.Message = "Failed to send." + strError;

                this.objWPT_DisplayMessage.DisplayError();

                this.objWPT_DisplayMessage.Visible = true;

            }

        }

        catch (Exception ex)

        {

            // Only when this session flag is "1" is the exception text shown to the user.
            if (Session["ExceptionDisplayFlag"].ToString() == "1")

            {

                this.objWPT_DisplayMessage.Message = "Failed to send." + "System Error." + ex.Message;

            }

            else

            {

                this.objWPT_DisplayMessage.Message = "Failed to send." + "System Error.";

            }

            this.objWPT_DisplayMessage.DisplayError();

            this.objWPT_DisplayMessage.Visible = true;

        }

    }



    #endregion #PRIVATEMETHODS



    protected void Page_PreRender(object sender, EventArgs e)

    {

        // Runs on every render, so the settings control's go button is never shown and sending
        // goes only through btnSend.
        CommandSettings1.goButtonVisible = false;

    }

}

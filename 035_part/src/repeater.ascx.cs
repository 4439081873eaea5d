/*
 * A user control for adding, editing and deleting repeater records listed in the gvRepeater grid.
 * On first load, or whenever the ID box is empty, PreRender fills that box with a suggested
 * two-digit hex ID built from the business layer's maximum. btnAdd_Click parses the hex text,
 * checks it against configured bounds and the rule that the last hex digit is not 0 or F, then
 * calls AddRepeater as an add or an update depending on the button caption. Selecting a grid row
 * switches the form into update mode with a read-only ID; a successful save or Cancel switches it
 * back. Deleting goes through the row command and needs security level "9" on both the client and
 * the server side.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;

public partial class Configuration_Node : System.Web.UI.UserControl
{
    /// <summary>
    /// Business layer instance used by both GetMaxRepeaterID and btnAdd_Click.
    /// </summary>
    WPT_BusinessLayer objBusinessLayer = new WPT_BusinessLayer();

    protected void Page_PreRender(object sender, EventArgs e)
    {

        //
        // Get the repeater id to display the default value
        //
        if (IsPostBack == false || txtRepeaterID.Text == "")
        {
            GetMaxRepeaterID();
        }

    }

    /// <summary>
    /// Maps type code "0" to "RBAT" and "1" to "RWAL"; any other value, null included, yields an
    /// empty string.
    /// </summary>
    protected string getRepeaterType(string strRType)
    {
        string strReturn = "";
        if (strRType == "0")
        {
            strReturn = "RBAT";
        }
        else if (strRType == "1")
        {
            strReturn = "RWAL";
        }
        return strReturn;
    }

    void GetMaxRepeaterID()
    {
        //
        // Initialize to 11 for battery node
        //
        string sMaxr = "11";

        System.Int32 sMax;

        sMax = objBusinessLayer.GetMaxRepeaterID("1");

        // A result of exactly 1 is replaced by the configured PoweredRepeaterStartID, shown as two
        // hex digits.
        if (sMax == 1)
        {
            sMaxr = string.Format("{0:X2}", int.Parse(ConfigurationManager.AppSettings["PoweredRepeaterStartID"].ToString()));
        }
        else if (sMax > 174)
        {
            // Anything above 174 is capped at 174, which formats as "AE", the upper bound named in
            // btnAdd_Click's error text.
            sMaxr = string.Format("{0:X2}", int.Parse("174"));
        }
        else
        {
            // Example: 32 formats as "20", which ends in 0, so 33 gives "21".
            sMaxr = string.Format("{0:X2}", sMax).ToUpper();
            if (sMaxr.Substring((sMaxr.Length - 1), 1) == "0")
            {
                sMaxr = string.Format("{0:X2}", (sMax + 1));
            }
            // Example: 47 formats as "2F", so it skips to 49, "31"; this check never fires after
            // the 0 branch, since sMax+1 then ends in 1.
            if (sMaxr.Substring((sMaxr.Length - 1), 1) == "F")
            {
                sMaxr = string.Format("{0:X2}", (sMax + 2));
            }
        }

        txtRepeaterID.Text = sMaxr;
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        string strRepeaterID = "";
        int iRepeaterID = 0;
        bool bDone = false;
        string strError = "";
        int sStart = int.Parse(ConfigurationManager.AppSettings["PoweredRepeaterStartID"].ToString());
        int sBatteryStart = int.Parse(ConfigurationManager.AppSettings["BatteryPoweredStartID"].ToString());
        int sEndID = int.Parse(ConfigurationManager.AppSettings["BatteryPoweredEndID"].ToString());

        bool bUpdate = false;

        try
        {
            // TryParse guards the two parses below, so they only run on text already known to be
            // valid hex.
            if (txtRepeaterID.Text.Trim() != "" && Int32.TryParse(txtRepeaterID.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out iRepeaterID) == true)
            {
                // The ID is stored as a decimal string, e.g. "1A" becomes "26".
                strRepeaterID = string.Format("{0:d}", int.Parse(txtRepeaterID.Text.Trim(), NumberStyles.AllowHexSpecifier));
                iRepeaterID = int.Parse(txtRepeaterID.Text.Trim(), NumberStyles.HexNumber);

                //
                // validate the repeater ID
                //
                if ((iRepeaterID < sBatteryStart - 2) && (iRepeaterID >= sStart))
                {
                    // Accepted range is sStart up to sBatteryStart minus 3, inclusive.
                    bDone = true;
                }
                else
                {
                    strError = "Wall Powered Repeater ID Should be Between 11 to AE";
                }

                // This check runs after the range check and overrides its outcome and message when
                // the last digit is 0 or F.
                if (!repeaterIDCheck(txtRepeaterID.Text.Trim()))
                {
                    strError = "Repeater ID should not end with 0 or F";
                    bDone = false;
                }
            }
            else
            {
                strError = "Invalid Repeater ID.";
            }

            if (bDone == true && strError == "")
            {

                // The caption is the only signal that a grid row was selected for editing.
                if (this.btnAdd.Text == "Update")
                {
                    bUpdate = true;
                }

                bDone = objBusinessLayer.AddRepeater("1", strRepeaterID, "1", txtLocation.Text, bUpdate);
                if (bDone == true)
                {
                    //
                    // Bind the data grid with latest values
                    //
                    gvRepeater.DataBind();

                    objWPT_DisplayMessage.Message = "Successfully Updated.";
                    objWPT_DisplayMessage.DisplayMessageBox();
                    objWPT_DisplayMessage.Visible = false;

                    if (this.btnAdd.Text == "Update")
                    {
                        this.btnAdd.Text = "Add";
                    }

                    // Return to add mode and propose a fresh ID for the next entry.
                    txtRepeaterID.ReadOnly = false;
                    txtRepeaterID.Text = "";
                    txtLocation.Text = "";
                    GetMaxRepeaterID();
                }
                else
                {
                    strError = objBusinessLayer.ErrorMessage;
                }
            }


            // Also reached when AddRepeater fails with an empty ErrorMessage, since bDone is then
            // false.
            if ((strError != "") || !bDone)
            {
                objWPT_DisplayMessage.Message = "Failed to Add/Update." + strError;
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (Exception ex1)
        {
            // The session flag decides whether the exception text is shown to the user.
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Update.System Error." + ex1.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Update.System Error.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
    /// <summary>
    /// To check the repeater id is valid or not
    /// </summary>
    /// <param name="repeaterID"></param>
    /// <returns></returns>
    private bool repeaterIDCheck(string repeaterID)
    {
        // Only IDs longer than one character are checked, so a lone "0" or "F" passes; the F test
        // ignores case.
        if ((repeaterID.Length > 1) && (repeaterID.Substring(repeaterID.Length - 1, 1) == "0" || repeaterID.Substring(repeaterID.Length - 1, 1).ToUpper() == "F"))
            return false;

        return true;
    }

    protected void gvRepeater_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView gr = (GridView)sender;
        GridViewRow r = gr.SelectedRow;
        int iCellcount = gr.SelectedRow.Cells.Count;
        string iRepeaterType = gr.SelectedRow.Cells[2].Text;
        string iRepeaterTypeDesc = gr.DataKeys[r.RowIndex]["RepeaterType"].ToString();
        // The location is taken from the last cell of the selected row.
        string iLocation = gr.SelectedRow.Cells[(iCellcount - 1)].Text;

        Label lblRepeaterID = (Label)gr.SelectedRow.FindControl("lblRepeaterID");
        if (lblRepeaterID != null)
        {
            // If the row has no lblRepeaterID label, the text box keeps its previous value.
            txtRepeaterID.Text = lblRepeaterID.Text;
        }

        // GridView renders an empty cell as "&nbsp;", so map it back to an empty location.
        if (iLocation == "&nbsp;") iLocation = "";

        this.txtLocation.Text = iLocation;
        this.btnAdd.Text = "Update";
        // Locking the ID means an update can only change the location of the selected repeater.
        this.txtRepeaterID.ReadOnly = true;
        this.objWPT_DisplayMessage.Visible = false;
    }

    protected void gvRepeater_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        string st = "";

        if ((e.Row.RowType == DataControlRowType.DataRow))
        {
            // Formats the ID as two hex digits for the prompt, e.g. 26 shows as "1A".
            st = String.Format("{0:X2}", DataBinder.Eval(e.Row.DataItem, "RepeaterID"));
            ImageButton lb1 = (ImageButton)e.Row.FindControl("btnDelete");
            // The click handler returns the confirm result, so choosing Cancel stops the postback.
            lb1.Attributes.Add("onclick", "javascript:return " + "confirm('This will delete the repeater " + st + ". Are you sure you want to delete this record? ')");

            // Hiding the button is only cosmetic; the row command checks the level again.
            if (Session["SecurityLevel"].ToString() != "9")
            {
                lb1.Visible = false;
            }
        }
    }
    protected void gvRepeater_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int sporid = 0;

        try
        {
            DBComponents dbc1 = new DBComponents();

            if (e.CommandName == "DeleteRepeater")
            {
                // A CommandArgument that does not parse as an integer leaves the grid unchanged.
                if ((Session["SecurityLevel"].ToString() == "9") && int.TryParse(e.CommandArgument.ToString(), out sporid))
                {
                    if (dbc1.DeleteRepeater(sporid) == true)
                    {
                        //
                        // Rebind the data grid
                        //
                        gvRepeater.DataBind();
                    }
                }
            }
            // The message panel is hidden even when DeleteRepeater returns false.
            this.objWPT_DisplayMessage.Visible = false;
        }
        catch (Exception ex1)
        {
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to delete.System Error." + ex1.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to delete.System Error.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // After the text is cleared, Page_PreRender sees the empty box and suggests a new ID.
        this.txtRepeaterID.ReadOnly = false;
        this.txtRepeaterID.Text = "";
        this.txtLocation.Text = "";
        this.btnAdd.Text = "Add";
        this.objWPT_DisplayMessage.Visible = false;
    }
}

/*
 * Adds, updates and deletes repeater node records listed in a grid. On first load, and after a
 * successful save or a cancel, GetNextNodeID fills the form with a suggested hex ID and its
 * decimal form. Selecting a grid row copies its cells into the form, sets the button text to
 * "Update" and locks the ID box. btnAdd_Click then reads that text to pick between its two AddNode
 * calls. The grid's delete command runs only when the session security level is "9", and errors go
 * to a shared message control.
 */
using System;
using System.Configuration;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;

public partial class Configuration_Repeater : System.Web.UI.UserControl
{
    private WPT_BusinessLayer objBusinessLayer = new WPT_BusinessLayer();
    private DBComponents objDBComponents = new DBComponents();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The ID is suggested on first load; after that, the form keeps what the user typed.
        if (!Page.IsPostBack)
        {
            GetNextNodeID();
        }

    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        int iSuccess = 1;
        int iRepeaterID = 0;
        Boolean blIsAdded = false;
        string strErrorMsg = "";
        // Both limits are read as decimal integers; an ID is accepted when it is at least
        // NodeStartID and below NodeEndID.
        int iStartNodeID = int.Parse(ConfigurationManager.AppSettings["NodeStartID"].ToString());
        int iEndNodeID = int.Parse(ConfigurationManager.AppSettings["NodeEndID"].ToString());
        int iUnitF = 0;
        try
        {
            // The HexNumber style takes bare hex digits, so "01A3" parses to 419; a "0x" prefix
            // fails and gives the "Invalid Node ID/Name." message.
            if (txtNodeID.Text.Trim() != "" && txtNodeName.Text.Trim() != "" && int.TryParse(txtNodeID.Text, System.Globalization.NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out iRepeaterID))
            {
                iRepeaterID = int.Parse(txtNodeID.Text, System.Globalization.NumberStyles.HexNumber);
                if (iRepeaterID < iEndNodeID & iRepeaterID >= iStartNodeID)
                {
                    // This tests the last typed character, not the value, so "0110" is refused
                    // even when it is inside the range.
                    if (txtNodeID.Text.Substring(txtNodeID.Text.Length - 1, 1) != "0")
                    {
                        // The button text is the form's mode. Row selection sets it to "Update",
                        // and success or cancel sets it back to "Add". Any other text leaves
                        // blIsAdded false, and the message ends with no error detail.
                        if (btnAdd.Text == "Add")
                        {
                            // The two AddNode calls differ only in the fifth argument: false here
                            // and true for Update.
                            if (objBusinessLayer.AddNode(iRepeaterID, iSuccess, txtNodeName.Text, txtLocation.Text, false, txtBacnetID.Text, "0", Session["UserID"].ToString(), iUnitF))
                            {
                                blIsAdded = true;
                            }
                            else
                            {
                                strErrorMsg = objBusinessLayer.ErrorMessage;
                            }
                        }
                        else if (btnAdd.Text == "Update")
                        {
                            blIsAdded = objBusinessLayer.AddNode(iRepeaterID, iSuccess, txtNodeName.Text, txtLocation.Text, true, txtBacnetID.Text, "0", Session["UserID"].ToString(), iUnitF);
                            if (!blIsAdded)
                                strErrorMsg = objBusinessLayer.ErrorMessage;
                        }
                    }
                    else
                    {
                        strErrorMsg = "Node ID should not end with 0";
                    }
                }
                else
                {
                    strErrorMsg = "Node ID Should be Between 0101 to FFFE";
                }
            }
            else
            {
                strErrorMsg = "Invalid Node ID/Name.";
            }

            // On success the form goes back to Add mode with an editable ID. The grid is rebound
            // so the change shows, and a fresh ID is suggested, which also clears name and
            // location.
            if (blIsAdded)
            {
                objWPT_DisplayMessage.Message = "Successfully Updated.";
                objWPT_DisplayMessage.DisplayMessageBox();
                objWPT_DisplayMessage.Visible = false;
                btnAdd.Text = "Add";
                gvNodes.DataBind();
                txtNodeID.ReadOnly = false;
                GetNextNodeID();
            }
            else
            {
                // The error text is joined with no separator, for example "Failed to Update.Node
                // ID should not end with 0".
                objWPT_DisplayMessage.Message = "Failed to Update." + strErrorMsg;
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (Exception ex)
        {
            // Exception details are shown to the user only when this session flag is "1".
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Update." + "System Error." + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Update." + "System Error.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
    /// <summary>
    /// Fills the form with a suggested ID as four uppercase hex digits, skipping an ID whose last
    /// digit is 0 by adding one: 0x0110 gives "0110", which becomes "0111" with BACnet ID 273.
    /// </summary>
    private void GetNextNodeID()
    {
        int iNextNodeAddress = objBusinessLayer.GetMaxNodeID();
        txtLocation.Text = "";
        txtNodeName.Text = "";
        string strNextNodeid;
        // A maximum of 1 is handled as the case with no usable previous ID, so the configured
        // start ID is used. If NodeStartID is 256, it formats as "0100" and is bumped to "0101"
        // and 257. X4 sets a minimum width, so values above 0xFFFF give more than four digits.
        if (iNextNodeAddress == 1)
        {
            iNextNodeAddress = int.Parse(ConfigurationManager.AppSettings["NodeStartID"].ToString());
            strNextNodeid = string.Format("{0:X4}", iNextNodeAddress);
            if (strNextNodeid.Substring(strNextNodeid.Length - 1, 1) == "0")
            {
                strNextNodeid = string.Format("{0:X4}", ++iNextNodeAddress);
            }
            txtNodeID.Text = strNextNodeid;
        }
        else
        {
            strNextNodeid = string.Format("{0:X4}", iNextNodeAddress);
            if (strNextNodeid.Substring(strNextNodeid.Length - 1, 1) == "0")
            {
                strNextNodeid = string.Format("{0:X4}", ++iNextNodeAddress);
            }
            txtNodeID.Text = strNextNodeid;
        }
        // This holds the decimal form of the suggested ID, after any skip.
        txtBacnetID.Text = iNextNodeAddress.ToString();
    }

    protected void gvNodes_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string strNodeID = "";
        if (Session["TempUnitF"].ToString() == "0")
        {
            GridViewRow row = e.Row;
            DataControlRowType rowtype = row.RowType;
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The stored decimal NodeID is shown in the confirm text in the same four-digit hex
            // form used by the form.
            strNodeID = string.Format("{0:X4}", DataBinder.Eval(e.Row.DataItem, "NodeID"));

            ImageButton btnDelete = (ImageButton)e.Row.FindControl("btnDelete");
            // If the user cancels the browser confirm, it returns false and no delete postback is
            // sent.
            btnDelete.Attributes.Add("onclick", "javascript:return " + "confirm('This will delete the entire data associated to Node " + strNodeID + ". Are you sure you want to delete this record? ')");
            // Hiding the button only affects the page; gvNodes_RowCommand checks the security
            // level again before deleting.
            if (Session["SecurityLevel"].ToString() != "9")
            {
                btnDelete.Visible = false;
            }
        }

    }
    /// <summary>
    /// Deletion goes through DBComponents, not the business layer. The grid is rebound only when
    /// DeleteNode returns true; a false result shows no message.
    /// </summary>
    protected void gvNodes_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int iNodeID = 0;
        try
        {
            if (e.CommandName == "DeleteNode" && Session["SecurityLevel"].ToString() == "9")
            {
                // CommandArgument is parsed as a decimal integer, not as hex like the form's ID
                // box.
                if (int.TryParse(e.CommandArgument.ToString(), out iNodeID) && objDBComponents.DeleteNode(iNodeID))
                {
                    gvNodes.DataBind();
                }
            }
        }
        catch (Exception ex)
        {
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to delete." + "System Error." + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to delete." + "System Error.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;

        }
    }
    protected void gvNodes_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView grid = (GridView)sender;
        int RowCount = grid.SelectedRow.Cells.Count;
        // These cell indexes depend on the grid's column order; moving a column changes which
        // values fill the form.
        string strRepeaterID = grid.SelectedRow.Cells[1].Text;
        string strNodeName = grid.SelectedRow.Cells[4].Text;
        string strLocation = grid.SelectedRow.Cells[5].Text;
        string strBacnetID = grid.SelectedRow.Cells[6].Text;
        // If the row has no lblNodeID label, txtNodeID keeps its previous text.
        Label lblReaptID = (Label)grid.SelectedRow.FindControl("lblNodeID");
        if (lblReaptID != null)
        {
            txtNodeID.Text = lblReaptID.Text;
        }
        txtNodeName.Text = strNodeName;
        // GridView renders empty cells as "&nbsp;", which would otherwise be copied into the text
        // box.
        if (strLocation == "&nbsp;")
        {
            strLocation = "";
        }
        if (strBacnetID == "&nbsp;")
        {
            strBacnetID = "";
        }
        txtLocation.Text = strLocation;
        txtBacnetID.Text = strBacnetID;

        btnAdd.Text = "Update";
        // The ID is locked in Update mode, so the update is sent for the record that was selected.
        txtNodeID.ReadOnly = true;
        objWPT_DisplayMessage.Visible = false;
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // GetNextNodeID already clears name and location; the next two lines clear them again.
        GetNextNodeID();
        txtNodeName.Text = "";
        txtLocation.Text = "";
        btnAdd.Text = "Add";
        txtNodeID.ReadOnly = false;
    }
    protected void gvNodes_RowCreated(object sender, GridViewRowEventArgs e)
    {

    }
}

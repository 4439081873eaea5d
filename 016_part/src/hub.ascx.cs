using System;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Hub : System.Web.UI.UserControl
{
	protected Label Label1;
	protected Label lblHubId;
	protected TextBox txtHubID;
	protected Label Label2;
	protected TextBox txtLocation;
	protected Button btnAdd;
	protected WPT_DisplayMessage objWPT_DisplayMessage;
	/// <summary>
	/// One business-layer instance serves both the first-load read in Page_Load and the save in
	/// btnAdd_Click.
	/// </summary>
	WPT_BusinessLayer objBusinessLayer = new WPT_BusinessLayer();
    protected void Page_Load(object sender, EventArgs e)
	{
		string strHubId;
		string strHubLocation;
		strHubId = "";
		strHubLocation = "";
		// The stored hub values fill the text boxes only on the first request, so the user's edits
		// are still there when btnAdd_Click reads them on postback.
		if (!IsPostBack)
		{
			objBusinessLayer.GetHubData(ref strHubId, ref strHubLocation);
			txtHubID.Text = strHubId;
			txtLocation.Text = strHubLocation;
        }
		// The confirm prompt is attached on every request; if the user cancels, the script returns
		// false, the postback does not happen and btnAdd_Click never runs.
		btnAdd.Attributes.Add("onclick", "javascript:return confirm('This will change the entire data associated to the current network ID. Are you sure you want to change the network ID? ')");
	}
	
	protected void btnAdd_Click(object sender, EventArgs e)
	{
		
		int intHubId;
		string strErrorMessage;
		bool iRetVal;
		intHubId = 0;
		strErrorMessage = "";
		iRetVal = false;
		try
		{ 
			if (txtHubID.Text != "") 
			{
                // The ID is read as hexadecimal, so "A" gives 10 and "F" gives 15, while "10"
                // gives 16 and is rejected by the range check below.
                if (int.TryParse(txtHubID.Text, System.Globalization.NumberStyles.HexNumber,
                System.Globalization.NumberFormatInfo.CurrentInfo, out intHubId))
                {
                    intHubId = int.Parse(txtHubID.Text, System.Globalization.NumberStyles.HexNumber);
                    // Only a value from 1 to 15 (hex 1 to F) passes, so "0" fails here.
                    if ((intHubId <= 15) && (intHubId > 0))
                    {
                        // The typed text is saved as entered, not the parsed number, so "0A" is
                        // stored as "0A".
                        if (objBusinessLayer.AddHub(txtHubID.Text, txtLocation.Text))
                        {
                            iRetVal = true;
                        }
                    }
                    else
                        strErrorMessage = "Invalid Network ID. Hub/Network ID should be between 1 to F";
                }
                else
                    strErrorMessage = "Invalid Network ID. Hub/Network ID should be between 1 to F";

            }
            else
                strErrorMessage = "Invalid Network ID. Hub/Network ID should be between 1 to F";

			
			// Failure is shown either for a validation message or when AddHub returns false with
			// no message.
			if (strErrorMessage != "" | iRetVal==false)
			{
				objWPT_DisplayMessage.Message="Failed to Update." + strErrorMessage;
				objWPT_DisplayMessage.DisplayError();
				objWPT_DisplayMessage.Visible=true;
            }
			if (iRetVal)
			{
				objWPT_DisplayMessage.Message="Successfully Updated.";
				objWPT_DisplayMessage.DisplayMessageBox();
				objWPT_DisplayMessage.Visible=false;
            }

		}
		catch (Exception ex)
		{
            // The exception text is added to the message only when this session flag is "1".
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Update.System Error." + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Update.System Error.";
            }
            objWPT_DisplayMessage.DisplayError();
			objWPT_DisplayMessage.Visible=true;
        }
    }
    protected void dgHubDetails_SelectedIndexChanged(Object sender, EventArgs e)
    {
        GridView dgGrid = (GridView)sender;
                string strHubId=dgGrid.SelectedRow.Cells[1].Text; ;
                string strLocation=dgGrid.SelectedRow.Cells[2].Text;
                Label lblNetworkID;
                // The network ID comes from a label inside the selected row; if the row has no
                // such label, the hub ID box keeps its value while the location is still replaced.
                lblNetworkID = (Label)dgGrid.SelectedRow.FindControl("lblNetworkID");
                if (lblNetworkID!=null)
                {
                    txtHubID.Text = lblNetworkID.Text;
                }
                txtLocation.Text = strLocation;
    }
}

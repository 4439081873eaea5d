/*
 * Shows and saves network-wide alarm settings: before each render the first row from GetNwSettings
 * fills the battery limit list and four temperature boxes, and the update button parses those
 * boxes back and passes them to UpdateNwSettings. Temperatures are stored in Fahrenheit. When
 * Session["TempUnitF"] is "0", both paths convert to and from Celsius, treating setpoints as
 * absolute temperatures and ambient limits as temperature differences. PreRender runs after the
 * click handler in the page lifecycle, so the boxes are refilled from the database after every
 * save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SetUpTab_NetworkSettings : System.Web.UI.UserControl
{
    /// <summary>
    /// Both handlers use this one instance, created with each control instance.
    /// </summary>
    DBComponents objDBComponents = new DBComponents();

    protected void Page_PreRender(object sender, EventArgs e)
    {
        DataSet objDSNwSettings = null;

        objDSNwSettings = objDBComponents.GetNwSettings();

        // With no stored row the boxes keep whatever they held, but the Celsius labels and
        // validator ranges below are still applied.
        if (objDSNwSettings.Tables[0].Rows.Count > 0)
        {
            DataRow objRowValues = objDSNwSettings.Tables[0].Rows[0];

            ddlBatteryLimit.SelectedValue = objRowValues["BatteryAlarmLimit"].ToString();
            txtSetTempMaxVal.Text = objRowValues["SetPointMaxVal"].ToString();
            txtSetTempMinVal.Text = objRowValues["SetPointMinVal"].ToString();
            txtTempHighLimit.Text = objRowValues["AmbHighLimit"].ToString();
            txtTempLowLimit.Text = objRowValues["AmbLowLimit"].ToString();

            // Setpoints convert with (F - 32) / 1.8, so 77 gives 25. Ambient limits are offsets,
            // so they are only divided by 1.8: 4 gives 2.22, rounded to 2. Int32.Parse throws if a
            // stored value is not a whole number.
            if (Session["TempUnitF"].ToString() == "0")
            {
                txtSetTempMaxVal.Text = (Math.Round((((Int32.Parse(objRowValues["SetPointMaxVal"].ToString()) - 32)) / 1.8))).ToString();
                txtSetTempMinVal.Text = (Math.Round((((Int32.Parse(objRowValues["SetPointMinVal"].ToString()) - 32)) / 1.8))).ToString();
                txtTempHighLimit.Text = (Math.Round((Int32.Parse(objRowValues["AmbHighLimit"].ToString()) / 1.8))).ToString();
                txtTempLowLimit.Text = (Math.Round((Int32.Parse(objRowValues["AmbLowLimit"].ToString()) / 1.8))).ToString();
            }
        }

        // This runs even when no row was loaded, so the validator bounds always match the Celsius
        // units shown in the labels.
        if (Session["TempUnitF"].ToString() == "0")
        {
            Label1.Text = "Min.Value(°C)";
            Label2.Text = "Max.Value(°C)";

            RangeValidator1.MaximumValue = "29";
            RangeValidator1.MinimumValue = "13";
            RangeValidator1.ErrorMessage = "Valid Setpoint should be between 13°C and 29°C";

            RangeValidator6.MaximumValue = "29";
            RangeValidator6.MinimumValue = "13";
            RangeValidator6.ErrorMessage = "Valid Setpoint should be between 13°C and 29°C";

            Label6.Text = "HighLimit(°C):";
            Label5.Text = "LowLimit(°C):";

            RangeValidator3.MaximumValue = "5";
            RangeValidator3.MinimumValue = "1";
            RangeValidator3.ErrorMessage = "Valid Setpoint should be between 1°C and 5°C";

            RangeValidator4.MaximumValue = "5";
            RangeValidator4.MinimumValue = "1";
            RangeValidator4.ErrorMessage = "Valid Setpoint should be between 1°C and 5°C";
        }
    }

    protected void btnUpdate_Click(object sender, EventArgs e)
    {

        try
        {
            Int32 iSetTempMin = 55;
            Int32 iSetTempMax = 85;
            Int32 iAmbTempMax = 2;
            Int32 iAmbTempMin = 2;
            Int32 iBatteryLimit = 75;
            String strCheck = "";

            // If either ambient box is empty, both are reset to "0" and the handler returns
            // without saving or showing any message.
            if (txtTempHighLimit.Text == "" || txtTempLowLimit.Text == "")
            {
                txtTempHighLimit.Text = "0";
                txtTempLowLimit.Text = "0";
                return;
            }

            // The high-limit text is read into iAmbTempMin and the low-limit text into
            // iAmbTempMax. UpdateNwSettings below receives iAmbTempMax before iAmbTempMin.
            Int32.TryParse(txtTempHighLimit.Text, out iAmbTempMin);
            Int32.TryParse(txtTempLowLimit.Text, out iAmbTempMax);
            Int32.TryParse(txtSetTempMaxVal.Text, out iSetTempMax);
            Int32.TryParse(txtSetTempMinVal.Text, out iSetTempMin);

            // Celsius setpoints convert back with C * 1.8 + 32, so 25 gives 77. Ambient offsets
            // convert with C * 1.8, so 2 gives 3.6, rounded to 4. Int32.Parse throws on
            // non-numeric text, which goes to the catch block below.
            if (Session["TempUnitF"].ToString() == "0")
            {
                iSetTempMax = Convert.ToInt32((Math.Round(((Int32.Parse(txtSetTempMaxVal.Text) * 1.8) + 32))));
                iSetTempMin = Convert.ToInt32((Math.Round(((Int32.Parse(txtSetTempMinVal.Text) * 1.8) + 32))));

                iAmbTempMin = Convert.ToInt32((Math.Round((iAmbTempMin * 1.8))));
                iAmbTempMax = Convert.ToInt32((Math.Round((iAmbTempMax * 1.8))));
            }

            Int32.TryParse(ddlBatteryLimit.SelectedValue, out iBatteryLimit);

            if (strCheck == "")
            {
                objDBComponents.UpdateNwSettings(iSetTempMin, iSetTempMax, 2, 2, iAmbTempMax, iAmbTempMin, 0, 30, iBatteryLimit);
            }

            if (strCheck == "")
            {
                objWPT_DisplayMessage.Message = "Successfully Updated.";    
                objWPT_DisplayMessage.DisplayMessageBox(); 
                objWPT_DisplayMessage.Visible = false;
            }

            if (strCheck != "")
            {
                objWPT_DisplayMessage.Message = strCheck;

                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (Exception err)
        {
            // The exception text is appended only when Session["ExceptionDisplayFlag"] is "1".
            // Otherwise only the generic failure text is shown.
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to Update." + "System Error." + err.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Update.";
            }

            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
}

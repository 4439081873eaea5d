using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using System.Web.Configuration;
using System.Configuration;



public partial class Commands_IxteDorSettings : System.Web.UI.UserControl
{
    private bool isRadioBtnChange = false;
    private bool isFromSaveButtonEvent = false;

    #region Page Events
    protected void Page_PreRender(object sender, EventArgs e)
    {
        // PreRender reloads from the database only when neither the radio handlers nor the save
        // handler ran in this request. Reloading then would overwrite the user's unsaved option
        // choice or the values just submitted.
        if (!isRadioBtnChange && !isFromSaveButtonEvent)
        {
            getPGESettings();//Get Settings from DB
            //change labels if option in F
            if (Session["TempUnitF"].ToString() == "0")
            {
                Label10.Text = "(°C)";
                Label12.Text = "(°C)";
                Label14.Text = "(°C)";
                Label15.Text = "(°C)";
            }
        }
    }
    #endregion

    #region User Events
    /// <summary>
    /// When Delta option active Set variables to True.
    /// Used by aspx page in RadioButton CheckedChanged event
    /// </summary>
    /// <returns></returns>
    protected void rbtnDeltaOption_CheckedChanged(object sender, EventArgs e)
    {
        changeVisibility(true);
    }

    /// <summary>
    /// When Fixed option active Set variables to True.
    /// Used by aspx page in RadioButton CheckedChanged event
    /// </summary>
    /// <returns></returns>
    protected void rbtnFixedOption_CheckedChanged(object sender, EventArgs e)
    {
        changeVisibility(false);
    }

    /// <summary>
    /// When Fixed option active Set variables to True.
    /// Used by aspx page in RadioButton CheckedChanged event
    /// </summary>
    /// <returns></returns>
    protected void rbtn_CheckedChanged(object sender, EventArgs e)
    {
        changeVisibility(false);
        // The label swap and text conversion run on each database reload. That reload happens on
        // every plain postback, so values are converted from the stored Fahrenheit each time and
        // are never converted twice.
        if (sender.ToString() == "panelDelta")
        {
            changeVisibility(true);
        }
    }
    
    /// <summary>
    /// Change Visibility of items based on selected option param
    /// </summary>
    /// <param name="isVisible"></param>
    private void changeVisibility(bool isVisible)
    {
        panelDelta.Visible = isVisible;
        panelFixed.Visible = !isVisible;
        rbtnDeltaOption.Checked = isVisible;
        rbtnFixedOption.Checked = !isVisible;
        // This tells Page_PreRender to skip the reload from the database so the toggled panel
        // stays visible.
        isRadioBtnChange = true;
        // A message left from an earlier save is hidden once the user switches option.
        if (objWPT_DisplayMessage.Visible)
        {
            objWPT_DisplayMessage.Visible = false;
        }
    }

    /// <summary>
    /// Save Values and notify user of the check.
    /// Used by aspx page as save button click event
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        DBComponents objDB = new DBComponents();
        int selectedOption;
        int deltaValue1 = 0;
        int deltaValue2 = 0;
        // Stored in Fahrenheit whatever unit the user picked, and sent on every save; the form has
        // no field for it.
        int priceTrigger05 = 0x47;//71 In F.If user selects C in messages show value in C
        int priceSetTemp3 = 0;
        int priceSetTemp5 = 0;
        int participationFlag = 0;
        string errorMessage = "";
        //Validate required fields

        if (txtDRASHost.Text.Trim() == "")
        {
            errorMessage = "DRAP Host should not be blank.";
        }
        if (txtUsername.Text.Trim() == "")
        {
            errorMessage += " Username should not be blank.";
        }
        string password = txtPassword.Text;
        if (password.Trim() == "")
        {
            // An empty password box keeps the stored one. A password field is not refilled on
            // postback, so without this fallback a save would always need the password typed
            // again.
            password = getStoredPassword();
        }
        if (password.Trim() == "")
        {
            errorMessage += " Password should not be blank.";
        }

        // The configured limit is in Fahrenheit, since both deltas are compared after conversion.
        // A missing or non-numeric setting parses to 0, and then any nonzero delta fails the
        // check.
        int blockLimit = tryParse(ConfigurationSettings.AppSettings["DRDeltaSetpointLimit"].ToString());

            if (rbtnDeltaOption.Checked)
            {
                selectedOption = 1;
                if (!isNumeric(txtModDeltaValue.Text) || !isNumeric(txtHighDeltaValue.Text))
                {
                    errorMessage += " Delta Setpoint value should be numeric";
                }
                else
                {
                    deltaValue1 = tryParse(txtModDeltaValue.Text);
                    deltaValue2 = tryParse(txtHighDeltaValue.Text);
                    //Change value sent in C to be equal in F.
                    if (Session["TempUnitF"].ToString() == "0")
                    {
                        // A delta is a temperature difference, so Celsius converts by the factor
                        // 1.8 with no 32 offset. Example: a delta of 3 °C becomes round(5.4) = 5
                        // °F.
                        deltaValue1 = (int)(System.Math.Round((int.Parse(txtModDeltaValue.Text) * 1.8)));
                        deltaValue2 = (int)(System.Math.Round((int.Parse(txtHighDeltaValue.Text) * 1.8)));
                    }
                    short item1, item2;
                    if (deltaValue1 > blockLimit || deltaValue1 < (blockLimit * -1))
                    {
                        //for C change values to be displayed acordingly
                        if (Session["TempUnitF"].ToString() == "0")
                        {
                            // The limit is shown to a Celsius user by reversing the conversion.
                            // Example: a limit of 10 °F shows as round(5.56) = 6, which is not
                            // exact.
                            double item = (System.Math.Round(((double)blockLimit / 1.8)));
                            item1 = short.Parse(item.ToString());
                            errorMessage += " Moderate value should be between + or - " + item1.ToString();
                        }
                        else
                        {
                            errorMessage += " Moderate value should be between + or - " + blockLimit;
                        }
                    }
                    if (deltaValue2 > blockLimit || deltaValue2 < (blockLimit * -1))
                    {
                        //for C change values to be displayed acordingly
                        if (Session["TempUnitF"].ToString() == "0")
                        {
                            item2 = short.Parse(System.Math.Round(((double)blockLimit / 1.8)).ToString());
                            errorMessage += " High value should be between + or - " + item2.ToString();
                        }
                        else
                        {
                            errorMessage += " High value should be between + or - " + blockLimit;
                        }
                    }
                }
            }
            else
            {
                selectedOption = 2;
                if (!isNumeric(txtPrice3.Text) || !isNumeric(txtPrice5.Text))
                {
                    errorMessage += " Specific Setpoint value should be numeric";
                }
                else
                {
                    priceSetTemp3 = tryParse(txtPrice3.Text);
                    priceSetTemp5 = tryParse(txtPrice5.Text);
                    //Change value sent in C to be equal in F.
                    if (Session["TempUnitF"].ToString() == "0")
                    {
                        // A fixed setpoint is an absolute temperature, so this conversion includes
                        // the 32 offset. Example: 20 °C becomes round(36 + 32) = 68 °F.
                        priceSetTemp3 = (int)(System.Math.Round((int.Parse(txtPrice3.Text) * 1.8) + 32));
                        priceSetTemp5 = (int)(System.Math.Round((int.Parse(txtPrice5.Text) * 1.8) + 32));
                    }
                    //Hold setpoint should be in range of 55 to 85.
                    if (priceSetTemp3 < 55 || priceSetTemp5 < 55)
                    {
                        if (Session["TempUnitF"].ToString() == "0")
                        {
                            errorMessage += " Invalid Setpoint value. Fixed Setpoint value should be between 13 and 29";
                        }
                        else
                        {
                            errorMessage += " Invalid Setpoint value. Fixed Setpoint value should be between 55 and 85";
                        }                        
                    }
                    if (priceSetTemp3 > 85 || priceSetTemp5 > 85)
                    {
                        if (Session["TempUnitF"].ToString() == "0")
                        {
                            errorMessage += " Invalid Setpoint value. Fixed Setpoint value should be between 13 and 29";
                        }
                        else
                        {
                            errorMessage += " Invalid Setpoint value. Fixed Setpoint value should be between 55 and 85";
                        }
                    }
                }
            }
        
        //Participation Flag
        if (rbtnYes.Checked)
        {
            participationFlag = 1;
        }
        else if (rbtnNo.Checked)
        {
            participationFlag = 0;
        }

        //Reset string if there is no error. Otherwise, add error message to final message.
        if (errorMessage == "" && objDB.AddIxteDorSettings(selectedOption, deltaValue1,
            deltaValue2, priceTrigger05,
            priceSetTemp3,
            priceSetTemp5, txtUsername.Text,
            password,txtDRASHost.Text,
            participationFlag, ref errorMessage))
        {
            errorMessage = "";                        
        }

        //Success Message
        if (errorMessage == "")
        {
            objWPT_DisplayMessage.Message = "Successfully Updated.";
            objWPT_DisplayMessage.DisplayMessageBox();
            // On success the message box is shown once and then hidden, so it does not stay on
            // screen after later postbacks.
            objWPT_DisplayMessage.Visible = false;
        }
        //Error Message
        else
        {
            objWPT_DisplayMessage.Message = "Failed to Update." + errorMessage;
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }

        // This keeps Page_PreRender from reloading stored values, so the submitted text and the
        // result message stay on screen.
        isFromSaveButtonEvent = true;
    }

    /// <summary>
    /// Is the input value a number
    /// </summary>
    /// <returns></returns>
    private bool isNumeric(string inValue)
    {
        int number = 0;
        if (Int32.TryParse(inValue, out number))
        {
            return true;
        }
        return false;
    }
    #endregion


    #region Misc Functions

    /// <summary>
    /// Get Data from the DB and Set Form Fields
    /// </summary>
    /// <returns></returns>
    private void getPGESettings()
    {
        // These defaults apply only when the table has no row, and in that case none of them is
        // written to the form.
        int selectedOption = 1;
        int deltaValue1 = 2;
        int deltaValue2 = 2;

        int priceSetTemp3;
        int priceSetTemp5;
        int isDREventPending = 0;

        DBComponents objDB = new DBComponents();
        DataTable temperatureSettings = objDB.GetIxteDorSettings();
        if (temperatureSettings.Rows.Count > 0)
        {
            DataRow row = temperatureSettings.Rows[0];
            selectedOption = nullCheck(row, "SetTempOption");
            //Toggle Items
            if (selectedOption == 2)
            {
                rbtnFixedOption.Checked = true;
                rbtnDeltaOption.Checked = false;
                panelFixed.Visible = true;
                panelDelta.Visible = false;
            }
            else
            {
                rbtnDeltaOption.Checked = true;
                rbtnFixedOption.Checked = false;
                panelDelta.Visible = true;
                panelFixed.Visible = false;
            }
            //Temperature
            deltaValue1 = nullCheck(row, "Delta1");
            deltaValue2 = nullCheck(row, "Delta2");
            // The value is read and discarded. Like every column read through nullCheck, a
            // non-integer value throws here.
            nullCheck(row, "Price1SetTemp");
            priceSetTemp3 = nullCheck(row, "Price3SetTemp");
            priceSetTemp5 = nullCheck(row, "Price5SetTemp");

            // If DR Event is Pending, panel to Update User 
            if (!row.IsNull("IsAPEEventPending") && bool.Parse(row["IsAPEEventPending"].ToString()) == true)
            {
                isDREventPending= 1;
            }
            // If DR Event is Pending, panel to Update User  
            if (!row.IsNull("APEEventPendingTime") && isDREventPending == 1)
            {                
                // Both pending texts come from hidden fields in the markup, and the pending time
                // is appended after the prefix.
                lblIsDREventPending.Text = hdnPendingEvent.Value.ToString()+ row["APEEventPendingTime"].ToString();
                lblIsDREventPending.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                lblIsDREventPending.Text = hdnNoPendingEvent.Value.ToString();
                lblIsDREventPending.ForeColor = System.Drawing.Color.Black;
            }

            // If UserParticipationFlag column value is set
            if (!row.IsNull("UserParticipationFlag") && bool.Parse(row["UserParticipationFlag"].ToString()) == true)
            {
                rbtnYes.Checked = true;
            }
            else
            {
                rbtnNo.Checked = true;
            }

            //Update Interface         
            txtModDeltaValue.Text = deltaValue1.ToString();
            txtHighDeltaValue.Text = deltaValue2.ToString();
            txtPrice3.Text = priceSetTemp3.ToString();
            txtPrice5.Text = priceSetTemp5.ToString();

            //Change the temperature to C if UI in C.Show temperature in valuse should be displayed in C.
            if (Session["TempUnitF"].ToString() == "0")
            {
                
                // This reverses the conversion used when saving: (F - 32) / 1.8 for setpoints and
                // F / 1.8 for deltas. Round-trips can drift by a degree. Example: 68 °F shows as
                // 20 °C.
                txtPrice3.Text = ((int)(Math.Round(((double)priceSetTemp3 - 32) / 1.8))).ToString();
                txtPrice5.Text = ((int)(Math.Round(((double)priceSetTemp5 - 32) / 1.8))).ToString();
                txtModDeltaValue.Text = ((int)(Math.Round((double)deltaValue1 / 1.8))).ToString();                
                txtHighDeltaValue.Text = ((int)(Math.Round((double)deltaValue2/1.8))).ToString();
            }

            // If DRAP UserID is present
            if (!row.IsNull("DRAPWSUsername"))
            {
                txtUsername.Text = row["DRAPWSUsername"].ToString();
            }
            // If DRAPHost is present
            if (!row.IsNull("DRAPHost"))
            {
                txtDRASHost.Text = row["DRAPHost"].ToString();
            }
        }
    }

    /// <summary>
    /// Return the DRAP password currently stored, or an empty string if none is set.
    /// </summary>
    /// <returns></returns>
    private string getStoredPassword()
    {
        DataTable settings = new DBComponents().GetIxteDorSettings();
        // The settings are fetched again here, separately from the fetch in getPGESettings,
        // because the password is never put into the form.
        if (settings.Rows.Count > 0 && !settings.Rows[0].IsNull("DRAPWSPassword"))
        {
            return settings.Rows[0]["DRAPWSPassword"].ToString();
        }
        return "";
    }

    /// <summary>
    /// return the correct value for item
    /// </summary>
    /// <returns></returns>
    private int nullCheck(DataRow dr, string columnName)
    {
        // Null becomes 0 rather than an error, so a missing setpoint reads as 0 °F, which shows as
        // -18 °C.
        if (dr.IsNull(columnName))
        {
            return 0;
        }
        else
        {
            return int.Parse(dr[columnName].ToString());
        }
    }

    /// <summary>
    /// return the correct int value if the value is not set.
    /// </summary>
    /// <returns></returns>
    private int tryParse(string inValue)
    {
        int number = 0;
        // A failed parse leaves the value at 0, so any input that cannot be parsed is treated as
        // zero.
        Int32.TryParse(inValue, out number);
        return number;
    }

    #endregion
}

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// User control for editing a schedule of two or four setpoints, each with a time and a setpoint value.
/// </summary>
public class NodeMonitorTab_SetPointSettings : System.Web.UI.UserControl
{

    #region Custom Members Variables and Properties

    protected RadioButton rbTwoSetPoint;
    protected RadioButton rdFourSetPoint;
    protected Panel Panel1;
    protected DropDownList ddlSetPoint1;
    protected NodeMonitorTab_TimePicker TimePicker1;
    protected NodeMonitorTab_TimePicker TimePicker5;
    protected DropDownList ddlSetPoint2;
    protected NodeMonitorTab_TimePicker TimePicker2;
    protected NodeMonitorTab_TimePicker TimePicker6;
    protected DropDownList ddlSetPoint3;
    protected NodeMonitorTab_TimePicker TimePicker3;
    protected NodeMonitorTab_TimePicker TimePicker7;
    protected DropDownList ddlSetPoint4;
    protected NodeMonitorTab_TimePicker TimePicker4;
    protected NodeMonitorTab_TimePicker TimePicker8;
    protected Panel panel4SetPoint;
    protected NodeMonitorTab_TimePicker objTimePicker;

    /// <summary>
    /// Wrapper for strongly typed access to Properties.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    /// <summary>
    /// Wrapper for strongly typed access to Application.
    /// </summary>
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

        // In four-point mode each later set-point starts when the previous one ends: 2 takes 5, 3
        // takes 6, 4 takes 7, and 8 wraps to 1, so only 1, 5, 6 and 7 stay editable. Copying here,
        // after all postback handlers, makes the rendered values agree whatever the user changed.
        if (this.rdFourSetPoint.Checked)
        {
            /* If user wants 4 setpoints then before rendering the dependent setpoint times are copied and 
             * * * the visibility for all the necessary controls is set*/
            this.TimePicker2.Time = this.TimePicker5.Time;
            this.TimePicker3.Time = this.TimePicker6.Time;
            this.TimePicker4.Time = this.TimePicker7.Time;
            this.TimePicker8.Time = this.TimePicker1.Time;
            this.ddlSetPoint2.Enabled = false;
            this.ddlSetPoint3.Enabled = false;
            this.ddlSetPoint4.Enabled = false;
            this.TimePicker2.Enabled = false;
            this.TimePicker3.Enabled = false;
            this.TimePicker4.Enabled = false;
            this.TimePicker8.Enabled = false;
            this.TimePicker6.Enabled = true;
            this.panel4SetPoint.Visible = true;
            this.rbTwoSetPoint.Checked = false;



        }
        else
        {
            /* Otherwise, if the user wants two setpoint then again set the visibility for required controls */
            this.TimePicker2.Time = this.TimePicker5.Time;
            // In two-point mode the second point starts at 5 and runs until 1, so 6 mirrors 1 and
            // is locked.
            this.TimePicker6.Time = this.TimePicker1.Time;
            this.ddlSetPoint2.Enabled = false;
            this.TimePicker2.Enabled = false;
            this.TimePicker6.Enabled = false;
            this.panel4SetPoint.Visible = false;
            this.rdFourSetPoint.Checked = false;


        }
    }

    /// <summary>
    /// Gets or sets Setpoint time
    /// </summary>
    public DateTime[] SetPointTime
    {
        get
        {
            // Array length follows the selected mode, 4 or 2, so callers can tell the mode from
            // the length alone.
            if (this.rdFourSetPoint.Checked)
            {
                /* If user wants 4 setpoints then the setpoint time is an array of size 4. Otherwise the 
		 * * * * setpoint array will be of size 2*/
                DateTime[] setPoint = new DateTime[4];
                setPoint[0] = this.TimePicker1.Time;
                setPoint[1] = this.TimePicker5.Time;
                setPoint[2] = this.TimePicker6.Time;
                setPoint[3] = this.TimePicker7.Time;
                return setPoint;
            }


            DateTime[] set_Point = new DateTime[2];
            set_Point[0] = this.TimePicker1.Time;
            set_Point[1] = this.TimePicker5.Time;
            return set_Point;

        }
        set
        {
            DateTime[] setPoint = (DateTime[])value;

            // The array length picks the mode, which is why the radio buttons are set here as
            // well. A null value throws on the length check.
            switch (setPoint.Length)
            {
                /* Inorder to be compatible with the database, the array needs to be set with
		 * * * * two setpoint or otherwise four setpoint. Depending on array length the switch
		 * * * * sets the coresponding parameters for timepickers; any other length falls back
		 * * * * to default times */

                case 2:
                    this.TimePicker1.Time = setPoint[0];
                    this.TimePicker2.Time = setPoint[1];
                    // Copying back into 5 and 6 keeps the pickers that PreRender reads in step;
                    // without this, PreRender would overwrite 2 with the stale value in 5.
                    this.TimePicker5.Time = this.TimePicker2.Time;
                    this.TimePicker6.Time = this.TimePicker1.Time;
                    this.rdFourSetPoint.Checked = false;
                    this.rbTwoSetPoint.Checked = true;
                    break;
                case 4:
                    this.TimePicker1.Time = setPoint[0];
                    this.TimePicker2.Time = setPoint[1];
                    this.TimePicker3.Time = setPoint[2];
                    this.TimePicker4.Time = setPoint[3];
                    // Each dependent picker gets its neighbour's start: 5, 6 and 7 hold points 2,
                    // 3 and 4, and 8 wraps to point 1.
                    this.TimePicker5.Time = setPoint[1];
                    this.TimePicker6.Time = setPoint[2];
                    this.TimePicker7.Time = setPoint[3];
                    this.TimePicker8.Time = setPoint[0];
                    this.rdFourSetPoint.Checked = true;
                    this.rbTwoSetPoint.Checked = false;
                    break;
                default:
                    // Both points fall back to the same time, so the fallback schedule has two
                    // points with one start time.
                    this.TimePicker1.Time = DateTime.Parse("1/1/09 01:00:00AM");
                    this.TimePicker2.Time = DateTime.Parse("1/1/09 01:00:00AM");
                    this.TimePicker5.Time = this.TimePicker2.Time;
                    this.TimePicker6.Time = this.TimePicker1.Time;
                    this.rdFourSetPoint.Checked = false;
                    this.rbTwoSetPoint.Checked = true;

                    break;

            }
        }
    }

    /// <summary>
    /// Gets or sets setpoint absolute temeperature reference
    /// </summary>
    public string[] SetPointTemperature
    {
        get
        {
            if (this.rdFourSetPoint.Checked)
            {
                /* If user wants 4 setpoints then the setpoint temperatures is an array of size 4. 
		 * * * * Otherwise the setpoint temperature array will be of size 2 */

                string[] setPoint = new string[4];
                setPoint[0] = this.ddlSetPoint1.SelectedValue;
                setPoint[1] = this.ddlSetPoint2.SelectedValue;
                setPoint[2] = this.ddlSetPoint3.SelectedValue;
                setPoint[3] = this.ddlSetPoint4.SelectedValue;
                return setPoint;
            }

            string[] set_Point = new string[2];
            set_Point[0] = this.ddlSetPoint1.SelectedValue;
            set_Point[1] = this.ddlSetPoint2.SelectedValue;
            return set_Point;

        }
        set
        {
            string[] setPoint = (string[])value;
            // Unlike the time setter, this does not change the mode, so call it after SetPointTime
            // if the mode must match. Setting SelectedValue to a value missing from the list
            // throws.
            switch (setPoint.Length)
            {
                /* Inorder to be compatible with the database, the array needs to be set with
		 * * * * two setpoint or otherwise four setpoint. Depending on array length the switch
		 * * * * sets the coresponding parameters for ddlSetPoint; any other length falls back
		 * * * * to default values */
                case 2:
                    this.ddlSetPoint1.SelectedValue = setPoint[0];
                    this.ddlSetPoint2.SelectedValue = setPoint[1];
                    break;
                case 4:
                    this.ddlSetPoint1.SelectedValue = setPoint[0];
                    this.ddlSetPoint2.SelectedValue = setPoint[1];
                    this.ddlSetPoint3.SelectedValue = setPoint[2];
                    this.ddlSetPoint4.SelectedValue = setPoint[3];
                    break;
                default:
                    // The fallback keeps the two levels opposite, "1" then "0", as
                    // ddlSetPoint1_SelectedIndexChanged would.
                    this.ddlSetPoint1.SelectedValue = "1";
                    this.ddlSetPoint2.SelectedValue = "0";
                    break;

            }


        }
    }

    /// <summary>
    /// Event handler for rbTwoSetPoint checkedchange. The event handler sets the properties when
    /// two setpoints is chosen
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void rbTwoSetPoint_CheckedChanged(object sender, EventArgs e)
    {
        // returnval stays 0 unless point 1 is 0, so point 2 always takes the level opposite point
        // 1: 0 gives 1, and anything else gives 0.
        int setpoint_num = 0;
        int returnval = 0;
        /* If user choses two setpoint set the properties and visibility of necessary items */
        if (this.rbTwoSetPoint.Checked)
        {
            this.rdFourSetPoint.Checked = false;
            this.panel4SetPoint.Visible = false;
            this.ddlSetPoint2.Enabled = false;
            // Parse throws if ddlSetPoint1 has no numeric value selected.
            setpoint_num = Int32.Parse(this.ddlSetPoint1.SelectedValue);
            if (setpoint_num == 0)
                returnval = 1;

            this.ddlSetPoint2.SelectedValue = returnval.ToString();
            this.TimePicker2.Enabled = false;
            this.TimePicker6.Enabled = false;
            this.TimePicker2.Time = this.TimePicker5.Time;
            this.TimePicker6.Time = this.TimePicker1.Time;
        }

    }

    /// <summary>
    /// Event handler for rdFourSetPoint checkedchange. The event handler sets the properties when
    /// four setpoints are chosen
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void rdFourSetPoint_CheckedChanged(object sender, EventArgs e)
    {
        // Point 2 again follows from 5 and 1, and levels 2 to 4 alternate from level 1. The locks
        // on 3, 4 and 8 are applied by PreRender, not here.
        if (this.rdFourSetPoint.Checked)
        {
            this.rbTwoSetPoint.Checked = false;
            this.ddlSetPoint1_SelectedIndexChanged(sender, e);
            this.panel4SetPoint.Visible = true;
            this.ddlSetPoint4.Enabled = false;
            this.TimePicker2.Enabled = false;
            this.TimePicker6.Enabled = false;
            this.TimePicker2.Time = this.TimePicker5.Time;
            this.TimePicker6.Time = this.TimePicker1.Time;
        }
    }

    /// <summary>
    /// Event handler for ddlSetPoint1 selectedchange. The event handler alternates the values
    /// of the remaining setpoints based on the first setpoint
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlSetPoint1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string firstSetPoint = "0";
        string otherSetPoint = "0";
        /* For the same setpoint object if the value chosed in setpoint1 is 0 then the next
	 * * * setpoint must be one, and otherwise zero */
        firstSetPoint = this.ddlSetPoint1.SelectedValue;
        // Levels alternate on, off, on, off: point 1 = "1" gives 2 = "0", 3 = "1", 4 = "0". Any
        // value other than "0" counts as on.
        if (firstSetPoint == "0")
            otherSetPoint = "1";

        // Points 3 and 4 are filled only in four-point mode; switching to it fills them from here.
        // Otherwise they keep their old values, and panel4SetPoint is hidden.
        if (this.rdFourSetPoint.Checked)
        {
            this.ddlSetPoint2.SelectedValue = otherSetPoint;
            this.ddlSetPoint3.SelectedValue = firstSetPoint;
            this.ddlSetPoint4.SelectedValue = otherSetPoint;

        }
        else
        {
            this.ddlSetPoint2.SelectedValue = otherSetPoint;

        }

    }

}

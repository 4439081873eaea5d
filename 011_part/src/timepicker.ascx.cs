/*
 * A user control with three drop-down lists for hour, minute and AM/PM that converts between that
 * 12-hour choice and a DateTime on today's date. Reading Time parses the lists into the private
 * fields and builds a 24-hour DateTime, while writing Time splits a DateTime back into 12-hour
 * form and selects the matching list items. Hour, Minute and AMPM only expose those fields, so
 * they reflect the lists only after Time has been read or written. Enabled switches all three
 * lists together.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class NodeMonitorTab_TimePicker : System.Web.UI.UserControl
{
    protected DropDownList ddlHour;
    protected DropDownList ddlMinute;
    protected DropDownList ddlAMPM;

    #region "Properties"
        /// <summary>
        /// Backing fields shared by the simple properties and Time; both the getter and the setter
        /// of Time overwrite them.
        /// </summary>
        private int intHour;
        private int intMinute;
        private string strAMPM;
        private bool blnEnabled;

        #region "Defaults"
            #region "Profile"
                /// <summary>
                /// Define the default Profile object as a strongly typed property
                /// </summary>
                protected System.Web.Profile.DefaultProfile Profile
                {
                    get { return ((System.Web.Profile.DefaultProfile)this.Context.Profile); }
                }
            #endregion
        #endregion

        #region "Properties"
            #region "Cultural"
        /// <summary>
        /// The cast throws InvalidCastException if the running application instance is not of the
        /// compiled global_asax type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)this.Context.ApplicationInstance); }
        }
            #endregion
        #endregion

        /// <summary>
        /// Property Hour:
        /// Set & Get Hour
        /// </summary>
        public int Hour
        {
            get { return (intHour); }
            set { intHour = value; }
        }

        /// <summary>
        /// Property Minute:
        /// Set & Get Minute
        /// </summary>
        public int Minute
        {
            get { return (intMinute); }
            set { intMinute = value; }
        }

        /// <summary>
        /// Property AMPM:
        /// Set & Get AMPM
        /// </summary>
        public string AMPM
        {
            get { return (strAMPM); }
            set { strAMPM = value; }
        }

        /// <summary>
        /// Property Enabled:
        /// Set & Get Enabled value
        /// </summary>
        public bool Enabled
        {
            get { return (blnEnabled); }
            set
            {
                // The flag is stored and also pushed to all three lists, so the lists must already
                // exist when this is set.
                blnEnabled = value;
                if (blnEnabled == true)
                {
                    this.ddlHour.Enabled      = true;
                    this.ddlMinute.Enabled    = true;
                    this.ddlAMPM.Enabled      = true;
                }
                else
                {
                    this.ddlHour.Enabled      = false;
                    this.ddlMinute.Enabled    = false;
                    this.ddlAMPM.Enabled      = false;
                }
            }
        }

        /// <summary>
        /// Property Time: 
        /// Set & Get value of DateTime by Hour, Minutes & AMPM
        /// </summary>
        public DateTime Time
        {
            get
            {
                // int.Parse throws FormatException if the selected value is not an integer, and
                // reading Time changes the stored fields.
                this.intHour        = int.Parse(this.ddlHour.SelectedValue.ToString());
                this.intMinute      = int.Parse(this.ddlMinute.SelectedValue);
                this.strAMPM        = this.ddlAMPM.SelectedValue;
                DateTime getTime    = System.DateTime.Now;

                // Converts 12-hour to 24-hour time, for example 3 PM gives 15, 12 PM stays 12 and
                // 12 AM gives 0.
                if (strAMPM == "PM" && intHour != 12)
                {
                    this.intHour += 12;
                }
                else if (strAMPM == "AM" && intHour == 12)
                {
                    this.intHour = 0;
                }

                // The date part comes from the clock when this is read, and seconds are always
                // zero.
                DateTime dtTime = new  DateTime(getTime.Year, getTime.Month, getTime.Day, intHour, intMinute, 0);
                return dtTime;
            }
            set
            {
                DateTime sTime          = value;
                this.intHour            = sTime.Hour;
                this.intMinute          = sTime.Minute;
                string strMinute        = this.intMinute.ToString();

                // Only zero is padded, so 0 selects "00" while 30 selects "30".
                if (this.intMinute == 0)    strMinute = "00";

                this.strAMPM = "AM";
                // For example, 15 becomes 3 PM, 12 stays 12 PM, and 0 stays 0 until the check
                // below turns it into 12 AM.
                if (intHour >= 12)
                {
                    if(intHour > 12)
                        this.intHour -= 12;
                    this.strAMPM = "PM";
                }

                if (this.intHour == 0)
                {
                    this.intHour    = 12;
                    this.strAMPM    = "AM";
                }

                // DropDownList throws ArgumentOutOfRangeException if no item has a matching value.
                this.ddlHour.SelectedValue      = this.intHour.ToString();
                this.ddlMinute.SelectedValue    = strMinute;
                this.ddlAMPM.SelectedValue      = this.strAMPM;
            }
        }
    #endregion

}

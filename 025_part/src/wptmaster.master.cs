/*
 * Master page that gates the site on a license check and a logged-in session. On a session's first
 * page load it checks the license once, stores "Validated" or "Failed" in session state, and
 * starts or stops the named Windows service to match. Later initial loads reuse the stored result,
 * and the license button reruns the check. Before rendering, it sends users without a UserID to
 * default.aspx and shows their name. It then hands the page to a shared helper that may disable
 * controls for any security level other than 9.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using CY_LicensingComponent;
using System.Drawing;

using System.ServiceProcess;

public class WPTMaster : System.Web.UI.MasterPage
{
    protected ContentPlaceHolder head;
    protected Label Label_License;
    protected Button Button_License;
    protected Panel Panel_License;
    protected System.Web.UI.WebControls.Image Image1;
    protected Label lblUserName;
    protected LinkButton lnkLogout;
    protected Menu Menu1;
    protected ContentPlaceHolder ContentPlaceHolder1;
    protected HtmlForm form1;

    /// <summary>
    /// Created lazily by CheckLicense and reused while this master instance lives.
    /// </summary>
    private License m_License = null;

    protected void Page_Load(object sender, EventArgs e)
    {

        // Only initial GETs run this logic; postbacks keep the panel visibility restored from view
        // state.
        if (!this.Page.IsPostBack)
        {
            // The session value caches the outcome, so the license component is asked once per
            // session unless the button forces a recheck.
            if (this.Session["License"] == null)
            {
                if (CheckLicense() == false)
                {
                    if (Panel_License.Visible == false)
                        Panel_License.Visible = true;

                       
                    Label_License.ForeColor = Color.FromArgb(255, 0, 0);
                    this.Session["License"] = "Failed";

                    // The wait is bounded to 2000 ms, and any failure is swallowed inside
                    // StopService.
                    StopService("WPT_USBDCService", 2000);
                }
                else
                {
                    Panel_License.Visible = false;
                    this.Session["License"] = "Validated";
                    StartService("WPT_USBDCService", 2000);
                }
            }
            else
            {
                // Any stored value other than "Validated", including "Failed", shows the panel and
                // stops the service.
                if (this.Session["License"].ToString() != "Validated")
                {
                    if (Panel_License.Visible == false)
                        Panel_License.Visible = true;

                    Label_License.ForeColor = Color.FromArgb(255, 0, 0);
                    StopService("WPT_USBDCService", 2000);
                }
                else
                {
                    Panel_License.Visible = false;

                    StartService("WPT_USBDCService", 2000);
                }
            }
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        
        // Response.Redirect with one argument ends the response, so the code below runs only when
        // UserID is present.
        if (this.Session.Contents["UserID"] == null)
        {
           
            this.Session.Clear();
            this.Response.Redirect("default.aspx");
        }

        if (this.Session.Contents["UserID"].ToString() == "")
        {
            this.Response.Redirect("default.aspx");
        }

        // Renders as the name followed by the ID in parentheses, e.g. "Ann(17)".
        lblUserName.Text = this.Session["UserName"].ToString() + "(" + this.Session.Contents["UserID"].ToString() + ")";

        WPT_Common common= new WPT_Common();
        MultiView mvw =  (MultiView)this.ContentPlaceHolder1.FindControl("MultiView1");

        if (mvw != null)
        {
            string strViewID = mvw.Views[mvw.ActiveViewIndex].ID;

            // Example: index 2 with view "Reports" sets Enabled, and index 3 accepts either ID
            // named here.
            if ((mvw.ActiveViewIndex == 2 || mvw.ActiveViewIndex == 3) && (strViewID == "Reports" || strViewID == "RepeaterHealth"))
            {
                common.Enabled = true;
            }

            // These views set Enabled only when SecurityLevel is "2"; index 1 with "Dashboard" and
            // level "2" matches.
            if ((mvw.ActiveViewIndex == 1 || mvw.ActiveViewIndex == 0 || mvw.ActiveViewIndex == 3) && (strViewID == "ChangeSetpoint" || strViewID == "Dashboard") && this.Session["SecurityLevel"].ToString() == "2")
            {
                common.Enabled = true;
            }
        }

        // Level "9" skips DisablePageControls entirely; every other level passes the master to the
        // helper, along with the Enabled flag set above.
        if (this.Session["SecurityLevel"].ToString() != "9")
        {
            common.DisablePageControls(this);
        }
    }

    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {
        // Each menu item's Value must be its own numeric index in Items, and a non-numeric value
        // makes int.Parse throw.
        Menu1.Items[int.Parse(e.Item.Value)].Selected = true;
    }

    protected void lnkLogout_Click(object sender, EventArgs e)
    {
        //clear session and post back to login page

        this.Session.Clear();
        this.Response.Redirect("default.aspx");
    }

    /// <summary>
    /// Returns true only for "Not Required" or "Yes key". Other responses set the label's tooltip,
    /// mapping two known codes to readable text and passing the rest through unchanged. Any
    /// exception leaves the result false and the tooltip untouched.
    /// </summary>
    protected bool CheckLicense()
    {
        bool ret = false;

        try
        {
            if (m_License == null)
            {
                m_License = new License();
            }

            String msg = m_License.CheckLicense("WPT_PRODUCT_LINE");
            if (msg == "Not Required" || msg == "Yes key") //Not required or have license
            {
                ret = true;
            }
            else
            {
                if (msg == "Not Match")
                {
                    msg = "The key does not match. Please use the original dongle key.";
                }
                else if (msg == "No key")
                {
                    msg = "The key USB drive or SD card is not found.";
                }
                Label_License.ToolTip = msg;
                ret = false;
            }
        }
        catch (Exception)
        {
        }
        return ret;
    }

    /// <summary>
    /// Reruns the check regardless of the cached session value and overwrites it, so the outcome
    /// can change within a session.
    /// </summary>
    protected void Button_License_Click(object sender, EventArgs e)
    {
        if (CheckLicense() == false)
        {
            if (Panel_License.Visible == false)
                Panel_License.Visible = true;

            Label_License.ForeColor = Color.FromArgb(255, 0, 0);
            this.Session["License"] = "Failed";

            StopService("WPT_USBDCService", 2000);
        }
        else
        {
            Panel_License.Visible = false;
            this.Session["License"] = "Validated";
            StartService("WPT_USBDCService", 2000);
        }
    }

    /// <summary>
    /// Acts only on a Stopped service and waits up to the timeout for Running. A timeout or missing
    /// service throws, and the exception is swallowed, so callers get no result.
    /// </summary>
    private void StartService(string serviceName, int timeourMilliseconds)
    {
        try
        {
            ServiceController service = new ServiceController(serviceName);
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeourMilliseconds);

            if (service.Status == ServiceControllerStatus.Stopped)
            {
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Only a Running service is stopped, with the same bounded wait and swallowed errors; other
    /// states, such as Paused, are left alone.
    /// </summary>
    private void StopService(string serviceName, int timeourMilliseconds)
    {
        try
        {
            ServiceController service = new ServiceController(serviceName);
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeourMilliseconds);

            if (service.Status == ServiceControllerStatus.Running)
            {
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
        }
        catch (Exception)
        {
        }
    }
}

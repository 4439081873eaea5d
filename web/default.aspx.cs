/*
 * Checks the typed user id and password with VerifyLoginData, stores the user's details in session
 * state, reads or initializes the temperature unit setting in the registry, and redirects to
 * TreeViewPage.aspx.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// The login page: checks the user id and password, then opens the dashboard.
/// </summary>
public partial class _Default : System.Web.UI.Page
{
    protected TextBox txtUserID;
    protected TextBox txtPassword;
    protected Button btnLogin;
    protected Label lblMessage;

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        // The user id is trimmed, but the password is checked exactly as typed.
        if (txtUserID.Text.Trim() == "" || txtPassword.Text == "")
        {
            lblMessage.Text = "Please enter the User ID and the Password.";
            return;
        }

        DataTable dtUser = new DBComponents().VerifyLoginData(txtUserID.Text.Trim(), txtPassword.Text);
        // Exactly one row counts as a match, so zero rows and several rows are both rejected.
        if (dtUser.Rows.Count != 1)
        {
            lblMessage.Text = "Invalid User ID or Password.";
            return;
        }

        Session["UserID"] = dtUser.Rows[0]["UserID"].ToString();
        Session["UserName"] = dtUser.Rows[0]["UserName"].ToString();
        Session["SecurityLevel"] = dtUser.Rows[0]["UserType"].ToString();
        Session["ExceptionDisplayFlag"] = ConfigurationManager.AppSettings["ExceptionDisplayFlag"];

        // The temperature unit is kept where the dashboard reads it; a new install shows °F.
        using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\BelmeTec"))
        {
            if (key.GetValue("TemperatureUnit_F") == null)
                key.SetValue("TemperatureUnit_F", "1");
            // CreateSubKey opens the key or creates it. Any stored value other than "1" gives "0".
            Session["TempUnitF"] = key.GetValue("TemperatureUnit_F").ToString() == "1" ? "1" : "0";
        }

        Response.Redirect("TreeViewPage.aspx");
    }
}

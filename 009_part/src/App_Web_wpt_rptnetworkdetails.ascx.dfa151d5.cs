/// <summary>
/// An ASP.NET user control that shows and edits two settings: the temperature display unit and a
/// virtual network ID from 1 to 255. On every request, Page_PreRender sets the unit drop-down from
/// Session["TempUnitF"] and refills the ID text box from the system config. Because PreRender runs
/// after the button click handlers, it shows any value a handler has just saved. Each update
/// handler stores its value and then restarts BACnet through the shared objDBComponent.
/// </summary>
public class WPT_RptNetworkDetails : System.Web.UI.UserControl {

    protected System.Web.UI.WebControls.Button btnViewChart;

    protected System.Web.UI.ScriptManager ScriptManager1;

    protected System.Web.UI.WebControls.Label Label1;

    protected System.Web.UI.WebControls.DropDownList TempDisplay_DropDownList;

    protected System.Web.UI.WebControls.Button Button1;

    protected System.Web.UI.WebControls.Label Label2;

    protected System.Web.UI.WebControls.TextBox tbVID;

    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderVID;

    protected System.Web.UI.WebControls.Button BACnet_Update_Button;

    protected System.Web.UI.WebControls.RangeValidator RangeValidatorVID;

    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorVID;

    protected System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

    protected System.Web.UI.WebControls.GridView GridView1;

    protected System.Web.UI.WebControls.SqlDataSource SqlDataSource2;

    protected System.Web.UI.WebControls.GridView GridView2;

    protected System.Web.UI.WebControls.SqlDataSource SqlDataSource3;

    protected System.Web.UI.WebControls.GridView GridView3;

    protected CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;

    protected CrystalDecisions.Web.CrystalReportSource CrystalReportSource1;

    private DBComponents objDBComponent = new DBComponents();

    private string tempVirtualID = string.Empty;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_PreRender(object sender, System.EventArgs e) {
            // The session must already hold TempUnitF. "1" selects °F, and any other value selects
            // °C.
            if ((Session["TempUnitF"].ToString() == "1")) {
                this.TempDisplay_DropDownList.SelectedValue = "°F";
            }
            else {
                this.TempDisplay_DropDownList.SelectedValue = "°C";
            }
            // This overwrites whatever the user typed in tbVID with the stored value. After a
            // successful save it shows the new ID.
            this.InitializeBACnetNetworkID();
        }

    protected void Page_UnLoad(object sender, System.EventArgs e) {
        }

    protected void btnViewChart_Click(object sender, System.EventArgs e) {
        }

    protected void Update_Button_Click(object sender, System.EventArgs e) {
            Microsoft.Win32.RegistryKey myKey;
            string temp = "1";
            // The key is opened writable because the unit is written to it as the string "1" (°F)
            // or "0" (°C).
            myKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\BelmeTec", true);
            if ((this.TempDisplay_DropDownList.SelectedValue == "°C")) {
                temp = "0";
            }
            myKey.SetValue("TemperatureUnit_F", temp);
            myKey.Close();
            // Updating the session here lets this request's PreRender select the unit that was
            // just chosen.
            Session["TempUnitF"] = temp;
            if ((this.objDBComponent == null)) {
                this.objDBComponent = new DBComponents();
            }
            // BACnet is restarted after the new unit is written to the registry.
            this.objDBComponent.RestartBACnet();
        }

    /// <summary>
    /// The three grids are bound in turn. Each grid is pointed at its data source by ID before
    /// DataBind, so the grid pulls that source's rows.
    /// </summary>
    private void populateGridView() {
            this.SqlDataSource1.DataBind();
            this.GridView1.DataSourceID = this.SqlDataSource1.ID;
            this.GridView1.DataBind();
            this.SqlDataSource2.DataBind();
            this.GridView2.DataSourceID = this.SqlDataSource2.ID;
            this.GridView2.DataBind();
            this.SqlDataSource3.DataBind();
            this.GridView3.DataSourceID = this.SqlDataSource3.ID;
            this.GridView3.DataBind();
        }

    private void InitializeBACnetNetworkID() {
            if ((this.objDBComponent == null)) {
                this.objDBComponent = new DBComponents();
            }
            // A null or empty value means no ID has been stored yet.
            string tempBACnetVirtualNID = this.objDBComponent.GetSysConfigValue("BACnetVirtualNID");
            if (((tempBACnetVirtualNID == null) 
                        || ((tempBACnetVirtualNID == string.Empty) 
                        || (tempBACnetVirtualNID == "")))) {
                tempBACnetVirtualNID = this.GetLocalIPAddress();
                this.objDBComponent.SaveSysConfigValue("BACnetVirtualNID", tempBACnetVirtualNID.Trim());
            }
            this.tbVID.Text = tempBACnetVirtualNID;
            // This records the ID now shown in the text box.
            this.tempVirtualID = this.tbVID.Text.ToString();
        }

    /// <summary>
    /// Returns the last segment of the local IPv4 address of this computer
    /// </summary>
    /// <returns>Last segment of the local IP address</returns>
    private string GetLocalIPAddress() {
            // "10" is returned when no adapter qualifies or the lookup throws.
            string localIP = "10";
            string[] ipSegments = null;
            try {
                bool done = false;
                System.Net.NetworkInformation.NetworkInterface[] interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                System.Net.NetworkInformation.IPInterfaceProperties properties;
                foreach (System.Net.NetworkInformation.NetworkInterface adapter in interfaces) {
                    // The done flag stops the outer loop once an address has been taken from an
                    // adapter.
                    if (done) {
                        break;
                    }
                    // Look for operational interfaces whose name doesn't contain 'VMware'
                    if (((adapter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up) 
                                && (!adapter.Name.Contains("VMware")))) {
                        properties = adapter.GetIPProperties();
                        foreach (System.Net.NetworkInformation.IPAddressInformation ip in properties.UnicastAddresses) {
                            // The first non-loopback, non-IPv6 address on the first adapter that
                            // is Up and whose name lacks "VMware" is used.
                            if (((!(System.Net.IPAddress.IsLoopback(ip.Address)) 
                                        && (ip.Address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)))) {
                                ipSegments = ip.Address.ToString().Split(".".ToCharArray());
                                localIP = ipSegments[(ipSegments.Length - 1)];
                                done = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch {
                // Any failure while enumerating interfaces falls back to the same default.
                localIP = "10";
            }
            return localIP;
        }

    protected void BACnet_Update_Button_Click(object sender, System.EventArgs e) {
            // The checks short-circuit: the validators and the empty check run before int.Parse,
            // so only numbers from 1 to 255 are parsed and saved.
            if ((this.Page.IsValid && ((this.tbVID.Text.ToString() != "") 
                        && ((this.objDBComponent.GetSysConfigValue("BACnetVirtualNID") != this.tbVID.Text.ToString()) 
                        && ((int.Parse(this.tbVID.Text.ToString()) > 0) 
                        && (int.Parse(this.tbVID.Text.ToString()) < 256)))))) {
                if ((this.objDBComponent == null)) {
                    this.objDBComponent = new DBComponents();
                }
                // The config is saved before the restart so that BACnet starts with the new ID.
                this.objDBComponent.SaveSysConfigValue("BACnetVirtualNID", this.tbVID.Text.ToString().Trim());
                this.objDBComponent.RestartBACnet();
                // tempVirtualID is updated after a successful save. PreRender then reloads the
                // text box from the config.
                this.tempVirtualID = this.tbVID.Text.ToString();
            }
        }
}

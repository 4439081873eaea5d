/// <summary>
/// Manages alarm-group records, each pairing a node group, an alarm type and a user group, shown in
/// gvAlarmDetails. The hidden field hdnAlarmID holds the ID of the record being edited, and
/// btnAdd's text is "Update" while a row is loaded and "Add" otherwise. Selecting a row copies its
/// data keys into the node-group picker, both drop-downs and the hidden field. btnAdd sends the
/// current values to DBComponents.UpdateAlarmGroup. Cancel, a successful save and a successful
/// delete all set the ID back to "0" and the button back to "Add". Deleting is shown and carried
/// out only when Session["SecurityLevel"] is "9".
/// </summary>
public class GroupInfo_Alarms : System.Web.UI.UserControl {
    protected System.Web.UI.WebControls.Label lblGroupName;
    protected Common_WPT_NodeGroupList WPT_NodeGroupList1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList ddlAlarmType;
    protected System.Web.UI.WebControls.Label Label11;
    protected System.Web.UI.WebControls.DropDownList ddlUserGroup;
    protected System.Web.UI.WebControls.Button btnAdd;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected WPT_DisplayMessage objWPT_DisplayMessage;
    protected System.Web.UI.WebControls.GridView gvAlarmDetails;
    protected System.Web.UI.WebControls.SqlDataSource sqldsAlarmType;
    protected System.Web.UI.WebControls.SqlDataSource sqldsUserGroup;
    protected System.Web.UI.WebControls.SqlDataSource sqldsAlarmDetails;
    protected System.Web.UI.WebControls.HiddenField hdnAlarmID;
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
        if ((IsPostBack == true)) {
            return;
        }
    }
    protected void btnAdd_Click(object sender, System.EventArgs e) {
        try {
            string strErrMsg = "";
            // int.Parse throws on a blank or non-numeric hidden value, and the catch below turns
            // that into a system-error message.
            int intAlarmID = int.Parse(this.hdnAlarmID.Value);
            int intNodeGroupID = 0;
            DBComponents objDBComponents = new DBComponents();
            intNodeGroupID = WPT_NodeGroupList1.NodeGroupID;
            bool blnReturn = false;
            // An empty list or blank selection skips the database call, so blnReturn stays false
            // and the user sees "Failed to Add/Update.Invalid User group.". ddlAlarmType gets no
            // such check: a blank value makes int.Parse throw, and that is handled by the catch.
            if (((ddlUserGroup.Items.Count > 0) 
                        && (ddlUserGroup.SelectedValue != ""))) {
                blnReturn = objDBComponents.UpdateAlarmGroup(intAlarmID, intNodeGroupID, int.Parse(ddlAlarmType.SelectedValue), int.Parse(ddlUserGroup.SelectedValue), ref strErrMsg);
            }
            else {
                strErrMsg = "Invalid User group.";
            }
            // After a successful save the form goes back to add mode, so the next click does not
            // reuse the saved record's ID.
            if ((blnReturn == true)) {
                hdnAlarmID.Value = "0";
                btnAdd.Text = "Add";
                this.objWPT_DisplayMessage.Message = "Successfully Added/Updated.";
                this.objWPT_DisplayMessage.DisplayMessageBox();
                this.objWPT_DisplayMessage.Visible = false;
            }
            else {
                this.objWPT_DisplayMessage.Message = ("Failed to Add/Update." 
                            + strErrMsg);
                this.objWPT_DisplayMessage.DisplayError();
                this.objWPT_DisplayMessage.Visible = true;
            }
            // The grid is rebound after both success and failure so it shows the current stored
            // rows.
            gvAlarmDetails.DataBind();
            base.ClearChildViewState();
        }
        catch (System.Exception ex) {
            // When the session flag is "1", the exception text is appended to the message; any
            // other value shows only the generic text.
            if ((Session["ExceptionDisplayFlag"].ToString() == "1")) {
                this.objWPT_DisplayMessage.Message = ("Failed to Add/Update.System Error." 
                            + ex.Message);
            }
            else {
                this.objWPT_DisplayMessage.Message = "Failed to Add/Update.System Error.";
            }
            this.objWPT_DisplayMessage.DisplayError();
            this.objWPT_DisplayMessage.Visible = true;
        }
    }
    protected void gvAlarmDetails_SelectedIndexChanged(object sender, System.EventArgs e) {
        System.Web.UI.WebControls.GridViewRow row = gvAlarmDetails.SelectedRow;
        // The grid's DataKeyNames must include ID, NodeGroupID, AlarmTypeID and UserGroupID, or
        // these lookups fail.
        this.hdnAlarmID.Value = gvAlarmDetails.DataKeys[row.RowIndex].Values["ID"].ToString();
        WPT_NodeGroupList1.NodeGroupID = int.Parse(gvAlarmDetails.DataKeys[row.RowIndex].Values["NodeGroupID"].ToString());
        ddlAlarmType.SelectedValue = gvAlarmDetails.DataKeys[row.RowIndex].Values["AlarmTypeID"].ToString();
        ddlUserGroup.SelectedValue = gvAlarmDetails.DataKeys[row.RowIndex].Values["UserGroupID"].ToString();
        btnAdd.Text = "Update";
    }
    protected void gvAlarmDetails_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
        string strGroupName = "";
        if ((e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)) {
            // The confirmation names the row by its ID value. For example, ID 12 gives "This will
            // delete the alarm group 12. Are you sure…". Cancelling the browser dialog returns
            // false, which stops the postback.
            strGroupName = System.Web.UI.DataBinder.Eval(e.Row.DataItem, "ID").ToString();
            System.Web.UI.WebControls.ImageButton btnDelete = ((System.Web.UI.WebControls.ImageButton)(e.Row.FindControl("btnDelete")));
            btnDelete.Attributes.Add("onclick", ("javascript:return confirm(\'This will delete the alarm group " 
                            + (strGroupName + ". Are you sure you want to delete this record? \')")));
            // The delete button is hidden for every security level except "9".
            if ((Session["SecurityLevel"].ToString() != "9")) {
                btnDelete.Visible = false;
            }
        }
    }
    protected void gvAlarmDetails_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e) {
        int intAlarmID = 0;
        try {
            DBComponents objDBComponents = new DBComponents();
            // The security level is checked again here, so a posted delete command from any other
            // level does nothing.
            if (((e.CommandName == "DeleteAlarmGroup") 
                        && (Session["SecurityLevel"].ToString() == "9"))) {
                // A CommandArgument that is not an integer leaves intAlarmID at 0 and skips the
                // delete.
                bool blnConConversion = int.TryParse(e.CommandArgument.ToString(), out intAlarmID);
                if (blnConConversion && objDBComponents.DeleteAlarmGroup(intAlarmID)) {
                    if ((btnAdd.Text == "Update")) {
                        btnAdd.Text = "Add";
                    }
                    hdnAlarmID.Value = "0";
                    WPT_NodeGroupList1.DataBind();
                    ddlAlarmType.DataBind();
                    ddlUserGroup.DataBind();
                    gvAlarmDetails.DataBind();
                }
            }
            // The message control is hidden whether or not a delete happened.
            this.objWPT_DisplayMessage.Visible = false;
        }
        catch (System.Exception ex) {
            if ((Session["ExceptionDisplayFlag"].ToString() == "1")) {
                this.objWPT_DisplayMessage.Message = ("Failed to delete.System Error." 
                            + ex.Message);
            }
            else {
                this.objWPT_DisplayMessage.Message = "Failed to delete.System Error.";
            }
            this.objWPT_DisplayMessage.DisplayError();
            this.objWPT_DisplayMessage.Visible = true;
        }
    }
    protected void btnCancel_Click(object sender, System.EventArgs e) {
        // Rebinding the picker and drop-downs reloads them from their data sources. Setting
        // SelectedIndex to -1 removes the grid's row highlight, which fully leaves edit mode.
        if ((btnAdd.Text == "Update")) {
            btnAdd.Text = "Add";
        }
        hdnAlarmID.Value = "0";
        WPT_NodeGroupList1.DataBind();
        ddlAlarmType.DataBind();
        ddlUserGroup.DataBind();
        gvAlarmDetails.DataBind();
        gvAlarmDetails.SelectedIndex = -1;
    }
    private WPT_Common objCommon = new WPT_Common();
    private DBComponents objDBComponents = new DBComponents();
}

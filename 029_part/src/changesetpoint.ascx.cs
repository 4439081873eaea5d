/*
 * Shows and changes the temperature setpoint, or the cool-above and heat-below band, of the node
 * or node group picked in the parent page. On postbacks Page_PreRender reads the parent's hidden
 * fields, resolves the node type through WPT_BusinessLayer, stores it in hdnNodeDetail, shows one
 * panel via UpdateUI and fills current values, in Celsius when Session TempUnitF is "0". The
 * update handlers validate entries, then call UpdateChangeSetPoint, report an error or open a
 * confirmation box. UpdateChangeSetPoint converts entries to Fahrenheit and sends UpdateSetPoint
 * per node, skipping ids IsSetpointAllowed lists.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;

using WPT_BackChannelDataComponent;

/// <summary>
/// Holds three editing panels, WPT_ONLY_Panel, DB_ONLY_Panel and DB_WPT_Group_Panel; for each type
/// UpdateUI knows, it leaves exactly one of them visible. All selection state comes from hidden
/// fields on the parent control (hdnGroupType, hdnGroupValue, hdnNodeDetail, hdnGroupName,
/// hdnTreeViewChange), so the control only works inside a parent that provides them.
/// </summary>
public class GroupInfo_ChangeSetPoint : System.Web.UI.UserControl
{
    /// <summary>
    /// Single-setpoint form: lblSetPoint and lblZoneTemp show current values in the session's unit,
    /// txtSetPointTemp takes the new entry, and rbtnFixedOption or rbtnDeltaOption decides whether
    /// that entry is a target value or an offset, which changes how it is converted to Fahrenheit.
    /// </summary>
    protected Label lblGroupName;
    protected Label lblGroupValue;
    protected Label lblSetPointTemp0;
    protected Label lblSetPoint;
    protected Label lblSetPointTemp1;
    protected Label lblZoneTemp;
    protected RadioButton rbtnFixedOption;
    protected RadioButton rbtnDeltaOption;
    protected Panel panelNode0;
    protected Label lblSetPointTemp;
    protected TextBox txtSetPointTemp;
    protected RequiredFieldValidator RequiredFieldValidator6;
    protected FilteredTextBoxExtender FilteredTextBoxExtender6;
    protected Button btnUpdate;
    protected Button btnCancel;
    protected Panel WPT_ONLY_Panel;
    /// <summary>
    /// Deadband form: CurrentCoolAbove_Label and CurrentHeatBelow_Label show the band derived in
    /// Page_PreRender, and DB_ONLY_COOL_ABOVE_TextBox and DB_ONLY_HEAT_BELOW_TextBox take the new
    /// band that btnUpdate_DB_ONLY_Click validates and UpdateChangeSetPoint averages into a
    /// setpoint.
    /// </summary>
    protected Label DB_ONLY_Name_Label;
    protected Label DB_Group_Value_Label;
    protected Label DB_ONLY_CurrentCoolAbove0_Label;
    protected Label CurrentCoolAbove_Label;
    protected Label DB_ONLY_CurrentHeatBelow0_Label;
    protected Label CurrentHeatBelow_Label;
    protected Label DB_ONLY_CurrentZoneTemp0_Label;
    protected Label CurrentZone_Label;
    protected RadioButton RadioButton1;
    protected Panel panel3;
    protected Label DB_ONLY_CoolAbove_Label;
    protected TextBox DB_ONLY_COOL_ABOVE_TextBox;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected FilteredTextBoxExtender FilteredTextBoxExtender1;
    /// <summary>
    /// Spinner buttons for the NumericUpDownExtenders; UpdateUI shows or hides them and, for a
    /// single DB node, points DB_ONLY_UPDN2 at the first or second pair depending on the session
    /// security level.
    /// </summary>
    protected Image imgUp1_Image;
    protected Image imgDn1_Image;
    protected NumericUpDownExtender DB_ONLY_UPDN1_NumericUpDownExtender;
    protected Label DB_ONLY_HeatBelow_Label;
    protected TextBox DB_ONLY_HEAT_BELOW_TextBox;
    protected RequiredFieldValidator RequiredFieldValidator5;
    protected FilteredTextBoxExtender FilteredTextBoxExtender4;
    protected Image imgUp2_Image;
    protected Image imgDn2_Image;
    protected NumericUpDownExtender DB_ONLY_UPDN2_NumericUpDownExtender;
    protected Button Button1;
    protected HiddenField hdnFld1;
    protected HiddenField SpanViolation_hdnFld;
    protected Button Button2;
    protected Panel DB_ONLY_Panel;
    /// <summary>
    /// Form for HYBRID groups: WPT_DB_GROUP_SetPointTemp_TextBox is applied to members without a
    /// deadband, and the cool-above and heat-below boxes to members with one;
    /// rbtnSpecificOption_DB_WPT and rbtnDeltaOption_DB_WPT pick value or offset for the setpoint
    /// box.
    /// </summary>
    protected Label Label12;
    protected Label DB_WPT_Name1_Label;
    protected Label DB_WPT_Group1_Value_Label;
    protected RadioButton rbtnSpecificOption_DB_WPT;
    protected RadioButton rbtnDeltaOption_DB_WPT;
    protected Panel panel2;
    protected Label WPT_DB_SetPointTemp_Label;
    protected TextBox WPT_DB_GROUP_SetPointTemp_TextBox;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected FilteredTextBoxExtender FilteredTextBoxExtender5;
    protected Panel WPT_DB_Group_Panel1;
    protected Label Label2;
    protected Label DB_WPT_Name2_Label;
    protected Label DB_WPT_Group2_Value_Label;
    protected RadioButton RadioButton2;
    protected Panel panel7;
    protected Label WPT_DB_GROUP_CoolAbove_Label;
    protected TextBox WPT_DB_GROUP_Cool_Above_TextBox;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected FilteredTextBoxExtender FilteredTextBoxExtender2;
    protected Label WPT_DB_GROUP_HeatBelow_Label;
    protected TextBox WPT_DB_GROUP_Heat_Below_TextBox;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected FilteredTextBoxExtender FilteredTextBoxExtender3;
    protected Panel WPT_DB_Group_Panel2;
    protected Button Button7;
    protected Button Button8;
    protected Panel DB_WPT_Group_Panel;
    /// <summary>
    /// Every message, error and confirmation box goes through this control; its ConfirmButtonID
    /// also acts as a flag, because Page_PreRender clears the entry fields only while it is an
    /// empty string.
    /// </summary>
    protected WPT_DisplayMessage objWPT_DisplayMessage;
    protected Label Setpoint_span;
    protected Panel Panel5;
    protected Button Confirm_Button;

    /// <summary>
    /// A new instance exists for each request, so DeltaSetpointFlag set on it only lasts for the
    /// current postback; btnConfirm_Click sets it again for that reason.
    /// </summary>
    private WPT_BusinessLayer objBusinessLayer = new WPT_BusinessLayer();
    private WPT_Common objCommon = new WPT_Common();
    protected void Page_Load(object sender, EventArgs e)
    {
    }

   /// <summary>
   /// Typed access to the request's profile; the cast throws InvalidCastException if the profile is
   /// not a DefaultProfile.
   /// </summary>
   protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

    /// <summary>
    /// Typed access to the running application object; the cast throws InvalidCastException if it
    /// is not the site's global_asax class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /*This function is used to assign initial values to text boxes based on selected node*/
    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Any failure below, such as a parent hidden field that FindControl cannot find, an empty
        // id passed to int.Parse or a missing Session key, ends in the catch, which shows a
        // generic error.
        try
        {
            // The first request renders the markup defaults; all loading happens on postbacks,
            // which the parent's tree selection produces.
            if (IsPostBack)
            {
                // nodeId stays 0 unless the single-node branch runs with an empty ConfirmButtonID;
                // its value is what IsBCDExist checks at the end.
                int nodeId = 0;

                /*Get the selected node id*/
                HiddenField hdnSelectedGroupValue;
                string groupType;

                // Only requests that carry form data refresh the displayed node; the
                // button-attribute step after this block still runs either way.
                if (Request.Form.Count > 0)
                {
                    hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnGroupName");
                    lblGroupValue.Text = hdnSelectedGroupValue.Value;

                    hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnGroupType");
                    groupType = hdnSelectedGroupValue.Value;

                    // The literal "GROUP" in hdnGroupType selects the node-group path; every other
                    // value is handled as a single node whose id is in hdnGroupValue.
                    if (groupType == "GROUP")
                    {
                        HiddenField hdnNodeDetails;
                        string nodeDetail;
                        int groupId;

                        hdnNodeDetails = (HiddenField)Parent.FindControl("hdnNodeDetail");
                        nodeDetail = hdnNodeDetails.Value;

                        hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnGroupValue");
                        groupId = int.Parse(hdnSelectedGroupValue.Value);
                        int groupType1 = 0;
                        // Passing 0 as the first argument and the group id as the second asks for
                        // the group's type; the result 1 maps to "DB", 2 to "HYBRID" and anything
                        // else to "WPT". Writing the result back into hdnNodeDetail lets the
                        // update handlers and UpdateChangeSetPoint read the resolved type instead
                        // of the value the page first held.
                        groupType1 = objBusinessLayer.GetNodeORNodeGroupType(0, groupId);

                        if (groupType1 == 1)
                        {
                            nodeDetail = "DB";
                            hdnNodeDetails.Value = "DB";
                        }

                        else if (groupType1 == 2)
                        {
                            nodeDetail = "HYBRID";
                            hdnNodeDetails.Value = "HYBRID";
                        }

                        else
                        {
                            nodeDetail = "WPT";
                            hdnNodeDetails.Value = "WPT";

                        }
                        // UpdateUI gets an empty node type here, so its group branch picks the
                        // panel: DB_GROUP, WPT_DB_GROUP or WPT_GROUP.
                        if (nodeDetail == "DB")
                        {
                            UpdateUI("", "DB_GROUP");
                        }

                        else if (nodeDetail == "HYBRID")
                        {
                            UpdateUI("", "WPT_DB_GROUP");
                        }
                        else
                        {
                            UpdateUI("", "WPT_GROUP");

                        }
                        // The clearing block that follows runs only while ConfirmButtonID is
                        // empty, so values entered before a confirmation box stay in place for the
                        // confirmed update.
                        lblGroupName.Text = "Group Name";

                        /*Clear the control if not postback from confirmation box*/
                        if (objWPT_DisplayMessage.ConfirmButtonID == "")
                        {
                            /*Clear Temperatures*/
                            lblSetPoint.Text = "";
                            lblZoneTemp.Text = "";
                            txtSetPointTemp.Text = "";

                            /*Clear the Current deadband information*/
                            CurrentCoolAbove_Label.Text = "";
                            CurrentHeatBelow_Label.Text = "";
                            CurrentZone_Label.Text = "";
                            DB_ONLY_COOL_ABOVE_TextBox.Text = "";
                            DB_ONLY_HEAT_BELOW_TextBox.Text = "";
                        }

                        // Group edits do not use the spinners; the single-node branch switches
                        // them back on.
                        DB_ONLY_UPDN1_NumericUpDownExtender.Enabled = false;
                        DB_ONLY_UPDN2_NumericUpDownExtender.Enabled = false;
                        DB_ONLY_Name_Label.Text = "Group Name";
                     
                        // An empty result means no member of the group has reported a temperature
                        // yet; all three panels are hidden and the method returns at once, which
                        // also skips the message clearing, the unit relabelling and the
                        // confirm-prompt setup below.
                        DBComponents DBObj = new DBComponents();
                        System.Data.DataTable dt = new DataTable();
                        dt = DBObj.GetNodegroupCurrentTemp(groupId);

                        if (dt.Rows.Count == 0)
                        {
                            WPT_ONLY_Panel.Visible = false;
                            DB_ONLY_Panel.Visible = false;
                            DB_WPT_Group_Panel.Visible = false;

                            objWPT_DisplayMessage.Message = "Nodes in this group have not yet communicated to the Green Box Controller.  Please establish communication prior to configuring this node group.";
                            objWPT_DisplayMessage.DisplayError();
                            objWPT_DisplayMessage.Visible = true;
                            return;
                        }



                    }


                    else
                    {
                        // Single-node path: the spinners are enabled and the node's type is
                        // resolved in the same way as for groups.
                        DB_ONLY_Name_Label.Text = "Node Name";
                        DB_ONLY_UPDN1_NumericUpDownExtender.Enabled = true;
                        DB_ONLY_UPDN2_NumericUpDownExtender.Enabled = true;

                        /*Get the selected Setpoint */
                        hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnNodeDetail");
                        string nodeDetail = hdnSelectedGroupValue.Value;


                        hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnGroupValue");
                        int groupType1 = 0;
                        // For a single node the id is the first argument and -1 the second; only a
                        // result of 1 gives "DB", any other result gives "WPT", so a single node
                        // is never treated as HYBRID.
                        groupType1 = objBusinessLayer.GetNodeORNodeGroupType(int.Parse(hdnSelectedGroupValue.Value), -1);

                        if (groupType1 == 1)
                        {
                            nodeDetail = "DB";
                        }

                        else
                        {
                            nodeDetail = "WPT";
                        }
                        ((HiddenField)Parent.FindControl("hdnNodeDetail")).Value = nodeDetail;

                        if (nodeDetail == "DB")
                        {
                            // UpdateUI gets an empty group type here, so its node branch picks the
                            // panel.
                            UpdateUI("DB", "");
                        }
                        else
                        {
                            UpdateUI("WPT", "");

                        }

                        /*Clear the control if not postback from confirmation box*/
                        if (objWPT_DisplayMessage.ConfirmButtonID == "")
                        {
                            // Reading the values again here, rather than reusing the id parsed
                            // above, keeps nodeId set only on this path.
                            lblGroupName.Text = "Node Name";


                            hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnGroupValue");
                            int nodegroupIdFrmTree = 0;

                            nodegroupIdFrmTree = int.Parse(hdnSelectedGroupValue.Value);
                            nodeId = nodegroupIdFrmTree;

                            string setPointTemp = "", zoneTemp = "", zoneSensorTemp = "";

                            // GetNodeCurrentTemp fills setPointTemp, zoneTemp and zoneSensorTemp
                            // through ref; "N/A" in any of the three is treated as a node that has
                            // not reported yet.
                            this.objBusinessLayer.GetNodeCurrentTemp(nodegroupIdFrmTree, "", ref setPointTemp, ref zoneTemp, ref zoneSensorTemp);

                            if (setPointTemp == "N/A" || zoneTemp == "N/A" || zoneSensorTemp == "N/A")
                            {
                                // All panels are hidden and every displayed value cleared so
                                // nothing from a previously selected node is left on screen.
                                WPT_ONLY_Panel.Visible = false;
                                DB_ONLY_Panel.Visible = false;
                                DB_WPT_Group_Panel.Visible = false;

                                objWPT_DisplayMessage.Message = "This node has not yet communicated to the Green Box Controller.  Please establish communication prior to configuring this node.";
                                objWPT_DisplayMessage.DisplayError();
                                objWPT_DisplayMessage.Visible = true;

                                /*Clear Temperatures*/
                                lblSetPoint.Text = "";
                                lblZoneTemp.Text = "";
                                txtSetPointTemp.Text = "";


                                /*Clear the Current deadband information*/
                                CurrentCoolAbove_Label.Text = "";
                                CurrentHeatBelow_Label.Text = "";
                                CurrentZone_Label.Text = "";
                                DB_ONLY_COOL_ABOVE_TextBox.Text = "";
                                DB_ONLY_HEAT_BELOW_TextBox.Text = "";
                                // The Celsius captions are set here as well because the return
                                // below skips the shared relabelling block further down.
                                if (Session["TempUnitF"].ToString() == "0")
                                {
                                    lblSetPointTemp0.Text = "Current Setpoint (°C)";
                                    lblSetPointTemp1.Text = "Current Zone Temp. (°C)";
                                    lblSetPointTemp.Text = "Setpoint Temperature (°C)";

                                    DB_ONLY_CurrentCoolAbove0_Label.Text = "Current Cool Above (°C)";
                                    DB_ONLY_CurrentHeatBelow0_Label.Text = "Current Heat Below (°C)";
                                    DB_ONLY_CurrentZoneTemp0_Label.Text = "Current Zone Temp. (°C)";
                                    DB_ONLY_CoolAbove_Label.Text = "Cool Above (°C)";
                                    DB_ONLY_HeatBelow_Label.Text = "Heat Below(°C)";
                                    WPT_DB_SetPointTemp_Label.Text = "Setpoint Temperature (°C)";
                                    WPT_DB_GROUP_CoolAbove_Label.Text = "Cool Above (°C)";
                                    WPT_DB_GROUP_HeatBelow_Label.Text = "Heat Below (°C)";
                                }

                                return;

                            }

                            // Session TempUnitF "0" means the page shows Celsius; stored values
                            // are Fahrenheit and are converted with (F - 32) / 1.8.
                            if (Session["TempUnitF"].ToString() == "0")
                            {

                                float zonetemp;
                                zonetemp = float.Parse(zoneTemp);

                                // setPointTemp must be an integer string or int.Parse throws.
                                // Example: "72" gives 72 - 32 = 40, 40 / 1.8 = 22.22, rounded to
                                // 22.
                                lblSetPoint.Text = Math.Round(((int.Parse(setPointTemp) - 32) / 1.8)).ToString();
                                // The zone temperature keeps two decimals: 73.5 gives 41.5 / 1.8 =
                                // 23.0555, shown as 23.06.
                                lblZoneTemp.Text = Math.Round((((double)zonetemp - 32) / 1.8), 2).ToString();
                                // The entry box starts at the current setpoint in the display
                                // unit, so an unchanged submit resends the same value.
                                txtSetPointTemp.Text = lblSetPoint.Text;



                                // zoneSensorTemp is used as the band width; an empty string skips
                                // the band display and leaves the deadband fields as cleared or
                                // posted.
                                if (zoneSensorTemp != "")
                                {
                                    float currentZoneSensorTemp;
                                    float currentSetPointTemp;
                                    string z1, z2;
                                    currentZoneSensorTemp = float.Parse(zoneSensorTemp);
                                    currentSetPointTemp = float.Parse(setPointTemp);
                                    // Cool-above is Truncate((2 * setpoint + width + 1) / 2) and
                                    // heat-below is cool-above minus width. Example: setpoint 72
                                    // and width 4 give (144 + 4 + 1) / 2 = 74.5, so 74 and 70;
                                    // width 3 gives 74 and 71.
                                    z1 = Math.Truncate(((2 * (double)currentSetPointTemp + (double)currentZoneSensorTemp + 1) / 2)).ToString();
                                    z2 = (Math.Truncate(((2 * (double)currentSetPointTemp + (double)currentZoneSensorTemp + 1) / 2)) - (double)currentZoneSensorTemp).ToString();

                                    CurrentZone_Label.Text = Math.Round((((double)zonetemp - 32) / 1.8), 2).ToString();
                                    // Both band edges are converted to whole degrees Celsius: 74
                                    // gives 42 / 1.8 = 23.33, shown as 23, and 70 gives 21.11,
                                    // shown as 21.
                                    CurrentCoolAbove_Label.Text = Math.Round(((int.Parse(z1) - 32) / 1.8)).ToString();
                                    CurrentHeatBelow_Label.Text = Math.Round(((int.Parse(z2) - 32) / 1.8)).ToString();
                                    // The editable boxes start at the current band so that only
                                    // the edge the user changes differs from the current state.
                                    DB_ONLY_COOL_ABOVE_TextBox.Text = CurrentCoolAbove_Label.Text;
                                    DB_ONLY_HEAT_BELOW_TextBox.Text = CurrentHeatBelow_Label.Text;

                                }

                            }
                            else
                            {

                                // In Fahrenheit the stored strings are shown unchanged.
                                lblSetPoint.Text = setPointTemp;
                                lblZoneTemp.Text = zoneTemp;

                                /* Book 34518 says default to fixed set point option */
                                if (rbtnDeltaOption.Checked == false)
                                {
                                    // With the offset option the entry starts at "0", meaning no
                                    // change; otherwise it starts at the current setpoint.
                                    txtSetPointTemp.Text = setPointTemp;
                                }

                                else
                                {
                                    txtSetPointTemp.Text = "0";
                                }

                                if (zoneSensorTemp != "" && zoneSensorTemp != "N/A")
                                {

                                    float currentZoneSensorTemp;
                                    float currentSetPointTemp;
                                    currentZoneSensorTemp = float.Parse(zoneSensorTemp);
                                    currentSetPointTemp = float.Parse(setPointTemp);
                                    // Same band formula as the Celsius branch without conversion:
                                    // setpoint 72 and width 4 give cool-above 74 and heat-below
                                    // 70.
                                    CurrentCoolAbove_Label.Text = Math.Truncate((2 * (double)currentSetPointTemp + (double)currentZoneSensorTemp + 1) / 2).ToString();
                                    CurrentHeatBelow_Label.Text = (Math.Truncate((2 * (double)currentSetPointTemp + (double)currentZoneSensorTemp + 1) / 2 - (double)currentZoneSensorTemp)).ToString();
                                    CurrentZone_Label.Text = (zoneTemp);
                                    DB_ONLY_COOL_ABOVE_TextBox.Text = CurrentCoolAbove_Label.Text;
                                    DB_ONLY_HEAT_BELOW_TextBox.Text = CurrentHeatBelow_Label.Text;

                                }



                            }
                        }
                    }



                    /*Clear Messages if new node has been selected*/
                    hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnTreeViewChange");
                    // "YES" marks a postback caused by picking another tree node; old messages are
                    // hidden so they do not appear to belong to the new selection.
                    if (hdnSelectedGroupValue.Value == "YES")
                    {
                        objWPT_DisplayMessage.Message = "";
                        objWPT_DisplayMessage.Visible = false;
                    }

                    // The flag is reset so that later postbacks for the same node keep their
                    // messages.
                    hdnSelectedGroupValue.Value = "";

                    /*Update the labeles as per unit selection*/
                    if (Session["TempUnitF"].ToString() == "0")
                    {
                        // Relabels every temperature caption to Celsius for both the group and
                        // node paths; with Fahrenheit the markup captions stay.
                        lblSetPointTemp0.Text = "Current Setpoint (°C)";
                        lblSetPointTemp1.Text = "Current Zone Temp. (°C)";
                        lblSetPointTemp.Text = "Setpoint Temperature (°C)";

                        DB_ONLY_CurrentCoolAbove0_Label.Text = "Current Cool Above (°C)";
                        DB_ONLY_CurrentHeatBelow0_Label.Text = "Current Heat Below (°C)";
                        DB_ONLY_CurrentZoneTemp0_Label.Text = "Current Zone Temp. (°C)";
                        DB_ONLY_CoolAbove_Label.Text = "Cool Above (°C)";
                        DB_ONLY_HeatBelow_Label.Text = "Heat Below(°C)";
                        WPT_DB_SetPointTemp_Label.Text = "Setpoint Temperature (°C)";
                        WPT_DB_GROUP_CoolAbove_Label.Text = "Cool Above (°C)";
                        WPT_DB_GROUP_HeatBelow_Label.Text = "Heat Below (°C)";

                    }
                }


                // A non-zero result from IsBCDExist for nodeId makes the two update buttons ask
                // for browser confirmation before posting; since nodeId is 0 on group postbacks,
                // the check then uses 0.
                WPT_Common objwptComm = new WPT_Common();
                int retBCDType = objwptComm.IsBCDExist(nodeId);

                if (retBCDType != 0)
                {
                    // The message text is placed inside a single-quoted JavaScript string; confirm
                    // returns false on Cancel, and returning false from onclick stops the
                    // postback.
                    btnUpdate.Attributes.Add("onclick", "javascript:return confirm('" + objwptComm.BCDAlertMessage(nodeId, retBCDType, objwptComm.constintCmdSetPoint) + "')");
                    Button1.Attributes.Add("onclick", "javascript:return confirm('" + objwptComm.BCDAlertMessage(nodeId, retBCDType, objwptComm.constintCmdSetPoint) + "')");
                }
                else
                {
                    // Attributes.Clear removes every attribute on the two buttons, which drops a
                    // confirm prompt left from an earlier selection.
                    btnUpdate.Attributes.Clear();
                    Button1.Attributes.Clear();
                }
            }

        }

        catch (Exception ex)
        {
            // Session ExceptionDisplayFlag "1" appends the exception text to the message; any
            // other value shows only the generic text.
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to get node information." + "System Error. " + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to get node information." + "System Error. ";

            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;

        }
    }

    /*This method makes the selected node highlighted in green, visisble in the tree*/
    public void makeTreeViewVisible()
    {
        // Each control is looked up by id on the parent, and each step is skipped when that lookup
        // returns null.
        TreeView TreeView1 = ((TreeView)Parent.FindControl("TreeView1"));
        Label lblGroupStructure = ((Label)Parent.FindControl("lblGroupStructure"));
        Panel panelTreeview = ((Panel)Parent.FindControl("panelTreeview"));
        if (TreeView1 != null)
        {
            TreeView1.Visible = true;
            // Selects the first root node, so the tree must contain at least one node when this
            // runs.
            TreeView1.Nodes[0].Select();
            TreeView1.NodeStyle.Font.Name = "Verdana";
            TreeView1.NodeStyle.Font.Size = FontUnit.Point(8);
            TreeView1.NodeStyle.ForeColor = System.Drawing.Color.Black;
            TreeView1.NodeStyle.Font.Underline = false;
        }

        if (lblGroupStructure != null)
        {
            lblGroupStructure.Visible = true;

        }
        if (panelTreeview != null)
        {
            panelTreeview.Visible = true;
        }

    }

    /*Updates the selected node's setpoint*/
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Shared by the single-setpoint form for WPT nodes and WPT groups: converts and validates
        // the entry, then either updates straight away or, for security level "9", offers a
        // confirmation box.
        try
        {
            HiddenField hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnGroupType");
            string groupType = hdnSelectedGroupType.Value;

            /*Get the selected node id*/
            string groupId = "";
            hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnGroupValue");
            int GroupIdTemp;
            GroupIdTemp = int.Parse(hdnSelectedGroupType.Value);
            string dbResult = "";
            bool result = false;
            int validSetpoint;

            // An empty entry, or a node whose current setpoint label is empty, makes the click do
            // nothing and show no message; groups skip the current-setpoint test because their
            // label is cleared on purpose.
            if (txtSetPointTemp.Text != "" && (lblSetPoint.Text != "" || groupType == "GROUP"))
            {
                validSetpoint = (int.Parse(txtSetPointTemp.Text));

                validSetpoint = (int.Parse(txtSetPointTemp.Text));//Removed if FARENHIET


                /*Convert values in case of celius units*/
                if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption.Checked == false)//180513
                {
                    // Fixed option in Celsius: 22 becomes Round(39.6) = 40 + 32 = 72 Fahrenheit.
                    validSetpoint = (int)(Math.Round(int.Parse(txtSetPointTemp.Text) * 1.8)) + 32;//change to F
                    if (groupType != "GROUP")
                    {

                        // The current setpoint label is turned back into Fahrenheit before
                        // ValidateSetTemp compares against it: 22 becomes 72. Groups skip this
                        // because their label is empty and int.Parse would throw.
                        lblSetPoint.Text = ((int)(Math.Round(int.Parse(lblSetPoint.Text) * 1.8)) + 32).ToString();//Added to conver the current setpoint to farenheit
                    }
                }

                else if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption.Checked == true)
                {

                    // An offset has no zero shift, so only the 1.8 scale applies: an offset of 2
                    // becomes Round(3.6) = 4.
                    validSetpoint = (int)(Math.Round(int.Parse(txtSetPointTemp.Text) * 1.8));// Do not add in case of delta option

                    if (groupType != "GROUP")
                    {

                        // The current setpoint is an absolute value even when the entry is an
                        // offset, so it still gets the + 32.
                        lblSetPoint.Text = ((int)(Math.Round(int.Parse(lblSetPoint.Text) * 1.8)) + 32).ToString();//Added to conver the current setpoint to farenheit
                    }
                }

                /*Validate the setpoint to display or units */

                bool isDeltaSelected = rbtnDeltaOption.Checked;

                // The fixed-limit check receives the raw entry in the session's unit together with
                // the offset choice; on failure dbResult carries the message that is shown.
                if (!objBusinessLayer.ValidateWPTToFixLimits(txtSetPointTemp.Text.ToString(), ref dbResult, isDeltaSelected))
                {
                    objWPT_DisplayMessage.Message = "Failed to update. " + (dbResult);//Book 63454 added returned message
                    objWPT_DisplayMessage.DisplayError();

                    objWPT_DisplayMessage.Visible = true;
                    return;
                }

                // The flag is only ever set to true here; it stays false otherwise because the
                // business layer object is new for each request.
                if (rbtnDeltaOption.Checked)
                {
                    objBusinessLayer.DeltaSetpointFlag = true;
                }
                //Validate for group setpoing and update groups is if setpoint validation is successful else return before updatechangesetpoint is called
                if (objBusinessLayer.ValidateSetTemp(txtSetPointTemp.Text.ToString(), GroupIdTemp, groupType, lblSetPoint.Text, ref dbResult))
                {

                    // UpdateChangeSetPoint rereads the hidden fields and the text boxes itself
                    // rather than using the values converted here.
                    UpdateChangeSetPoint();
                }
                else
                {

                    // Security level "9" gets the validation message as a confirmation box instead
                    // of a hard error, so that level can go ahead with a value that failed
                    // ValidateSetTemp.
                    if (Session["SecurityLevel"].ToString() == "9") //Book 34481
                    {

                        objWPT_DisplayMessage.Message = dbResult;
                        // Setting ConfirmButtonID also keeps Page_PreRender from clearing the
                        // entered values on the postback that follows.
                        objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                        objWPT_DisplayMessage.DisplayConfirmMessageBox();
                        objWPT_DisplayMessage.Visible = false;
                        return;
                    }
                    else if (result == true & dbResult == "")
                    {
                        objWPT_DisplayMessage.Message = "Update Queued.";
                        objWPT_DisplayMessage.DisplayMessageBox();
                        objWPT_DisplayMessage.Visible = false;
                        objWPT_DisplayMessage.ConfirmButtonID = "OK";
                    }

                    else
                    {

                        // Every other security level stops here with the message ValidateSetTemp
                        // returned in dbResult.
                        objWPT_DisplayMessage.Message = "Failed to update." + (dbResult);
                        objWPT_DisplayMessage.DisplayError();
                        objWPT_DisplayMessage.Visible = true;
                    }

                }
            }

        }
        catch (Exception ex)
        {
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error. " + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error.";

            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }

    }

    /*Updates the selected node's setpoint*/
    protected void btnUpdate_DB_ONLY_Click(object sender, EventArgs e)
    {
        // Handles the deadband form for DB groups and single DB nodes: checks the cool-above and
        // heat-below entries against fixed and per-node limits, and then updates, offers a
        // confirmation or copies suggested limits into the boxes.
        try
        {
            /*Get the selected node id*/
            HiddenField hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnGroupType");
            string groupType = hdnSelectedGroupType.Value;
            /*Get the selected node id*/

            string groupId = "";
            hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnGroupValue");
            int GroupIdTemp;
            GroupIdTemp = int.Parse(hdnSelectedGroupType.Value);
            string dbResult = "";
            bool result = false;

            string coolTemp = DB_ONLY_COOL_ABOVE_TextBox.Text;

            string heatTemp = DB_ONLY_HEAT_BELOW_TextBox.Text;
            // updateSetpoint starts as the displayed current setpoint and is replaced by the
            // midpoint of the new band in each path below.
            string updateSetpoint = lblSetPoint.Text;
            string highTemp = "", lowTemp = ""; int hb = 0, cah = 0, cbl = 0;





            // For groups, hdnNodeDetail holds the type Page_PreRender resolved; only "DB" is
            // handled, and other types fall through to the failure message at the end.
            if (groupType == "GROUP")
            {
                hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnNodeDetail");
                String groupNodeType = hdnSelectedGroupType.Value;

                if (groupNodeType == "DB")
                {

                    highTemp = DB_ONLY_COOL_ABOVE_TextBox.Text;

                    // ValidateDBToFixLimits takes heat-below first and cool-above second, both as
                    // whole numbers in the session's unit; non-numeric entries throw and end in
                    // the catch.
                    lowTemp = DB_ONLY_HEAT_BELOW_TextBox.Text;


                    /*Validate High Low Temperatures with Fixed Limits coming from settings table*/
                    if (!objBusinessLayer.ValidateDBToFixLimits(int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), ref dbResult)) // Book 62463 
                    {


                        objWPT_DisplayMessage.Message = "Failed to update. " + (dbResult);
                        objWPT_DisplayMessage.DisplayError();
                        objWPT_DisplayMessage.Visible = true;
                        return;
                    }


                    // The band width is cool-above minus heat-below: 74 and 70 give 4.
                    decimal diffResult = ((decimal.Parse(highTemp) - decimal.Parse(lowTemp)));

                    cah = (int)Math.Truncate(diffResult);


                    if (Session["TempUnitF"].ToString() == "0")
                    {

                        // A Celsius width is scaled without the + 32 because it is a difference: 2
                        // becomes Round(3.6) = 4.
                        cah = (int)Math.Round(cah * 1.8);


                        // Security level "9" skips the per-node limit check; every other level
                        // fails here when ValidateDBSetPointLimits rejects the pair. That method
                        // takes cool-above before heat-below, the reverse of
                        // ValidateDBToFixLimits.
                        if (Session["SecurityLevel"].ToString() != "9" && objBusinessLayer.ValidateDBSetPointLimits(GroupIdTemp, int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), ref dbResult) == false)   // Book 62463   Book 34481
                        {
                             objWPT_DisplayMessage.Message = "Failed to update. " + (dbResult);
                            objWPT_DisplayMessage.DisplayError();
                            objWPT_DisplayMessage.Visible = true;
                            return;

                        }
                        // The midpoint uses integer division: 23 and 21 give 44 / 2 = 22, then 22
                        // * 1.8 = 39.6, rounded to 40, + 32 = 72 Fahrenheit.
                        updateSetpoint = (((int)Math.Truncate(decimal.Parse(highTemp) + decimal.Parse(lowTemp)) / 2)).ToString();

                        updateSetpoint = ((int)(Math.Round(int.Parse(updateSetpoint.ToString()) * 1.8)) + 32).ToString();
                        // For groups the id goes first and 0 second; single nodes use -1 first and
                        // the id second. cbl and cah come back by ref and, when the check fails,
                        // hold the values copied into the boxes for level "2".
                        if (objBusinessLayer.ValidateDBSetpointToLimits(GroupIdTemp, 0, int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), ref cbl, ref cah, ref dbResult))
                        {
                            UpdateChangeSetPoint();
                            return;
                        }

                        else if (Session["SecurityLevel"].ToString() == "2")
                        {
                            // Level "2" gets the suggested band copied in only when one of the
                            // values is non-zero; no message is set here, so the request falls
                            // through to the failure message at the end of the method.
                            if (cah != 0 || cbl != 0)
                            {
                                DB_ONLY_HEAT_BELOW_TextBox.Text = cbl.ToString();
                                DB_ONLY_COOL_ABOVE_TextBox.Text = cah.ToString();
                            }


                        }

                        else if (Session["SecurityLevel"].ToString() == "9")
                        {

                            // The confirmation box carries the limit message and the setpoint
                            // entry is cleared; level "9" and every other level take the same path
                            // here.
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            txtSetPointTemp.Text = "";
                            return;
                        }
                        else
                        {
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            txtSetPointTemp.Text = "";
                            return;
                        }



                    }

                    else
                    {
                        /*Validate High Low Temperatures with DB Limits coming from TCU*/
                        if (Session["SecurityLevel"].ToString() != "9")
                        {
                            // cah still holds the cool-above minus heat-below width and cbl is
                            // still 0, so this check runs whenever the two entries differ;
                            // security level "9" skips it.
                            if (cbl != 0 || cah != 0)
                            {
                                if (objBusinessLayer.ValidateDBSetPointLimits(GroupIdTemp, int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), ref dbResult) == false)
                                {
                                    objWPT_DisplayMessage.Message = "Failed to update. " + (dbResult);
                                    objWPT_DisplayMessage.DisplayError();
                                    objWPT_DisplayMessage.Visible = true;
                                    return;
                                }
                            }
                        }
                        // Fahrenheit midpoint with integer division: 74 and 70 give 72, and 75 and
                        // 70 give 145 / 2 = 72.
                        updateSetpoint = (((int)Math.Truncate(decimal.Parse(highTemp) + decimal.Parse(lowTemp)) / 2)).ToString();



                        if (objBusinessLayer.ValidateDBSetpointToLimits(GroupIdTemp, 0, int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), ref cbl, ref cah, ref dbResult))
                        {
                            UpdateChangeSetPoint();
                            return;
                        }
                        else if (Session["SecurityLevel"].ToString() == "2")
                        {
                            if (cah != 0 || cbl != 0)
                            {
                                DB_ONLY_HEAT_BELOW_TextBox.Text = cbl.ToString();
                                DB_ONLY_COOL_ABOVE_TextBox.Text = cah.ToString();
                            }


                        }
                        else if (Session["SecurityLevel"].ToString() == "9")
                        {
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            txtSetPointTemp.Text = "";
                            return;
                        }
                        else
                        {
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            txtSetPointTemp.Text = "";
                            return;
                        }
                    }

                }


            }

            else
            {

                hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnNodeDetail");
                String NodeType = hdnSelectedGroupType.Value;

                // Single nodes are only handled when hdnNodeDetail is "DB"; any other value
                // reaches the failure message at the end of the method.
                if (NodeType == "DB")
                {





                    highTemp = DB_ONLY_COOL_ABOVE_TextBox.Text;

                    lowTemp = DB_ONLY_HEAT_BELOW_TextBox.Text;


                    /*Validate High Low Temperatures with Fixed Limits coming from settings table*/
                    if (!objBusinessLayer.ValidateDBToFixLimits(int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), ref dbResult)) //Book 62463 
                    {


                        objWPT_DisplayMessage.Message = "Failed to update. " + (dbResult);
                        objWPT_DisplayMessage.DisplayError();
                        objWPT_DisplayMessage.Visible = true;
                        return;
                    }

                    // The current band labels must hold whole numbers; when they are empty,
                    // int.Parse throws and the request ends in the catch.
                    int osah = int.Parse(CurrentCoolAbove_Label.Text);
                    int osbl = int.Parse(CurrentHeatBelow_Label.Text);

                    double diffResult = 0;


                    // short.Parse throws OverflowException for entries outside the Int16 range,
                    // which ends in the catch.
                    diffResult = (short.Parse(highTemp) - short.Parse(lowTemp));

                    cah = (int)Math.Truncate(diffResult);

                    if (Session["TempUnitF"].ToString() == "0")
                    {
                        cah = (int)Math.Round(cah * 1.8);

                        updateSetpoint = (((int)Math.Truncate(decimal.Parse(highTemp) + decimal.Parse(lowTemp)) / 2)).ToString();
                        // lblSetPoint is rewritten in Fahrenheit here, for example 22 becomes 72,
                        // so the label shows Fahrenheit until Page_PreRender fills it again.
                        this.lblSetPoint.Text = (((int)Math.Round(int.Parse(lblSetPoint.Text.ToString()) * 1.8)) + 32).ToString(); ;

                        updateSetpoint = ((int)(Math.Round(int.Parse(updateSetpoint.ToString()) * 1.8)) + 32).ToString();
                        string newSetPoint = hdnFld1.Value;

                        // The single-node form of the limit check: -1 first and the node id
                        // second.
                        if (objBusinessLayer.ValidateDBSetpointToLimits(-1, GroupIdTemp, int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), ref cbl, ref cah, ref dbResult))
                        {
                            UpdateChangeSetPoint();
                            return;
                        }
                        else if (Session["SecurityLevel"].ToString() == "2")
                        {
                            // As for groups, level "2" receives the suggested band only when one
                            // of the values is non-zero and then falls through to the failure
                            // message at the end.
                            if (cah != 0 || cbl != 0)
                            {
                                DB_ONLY_HEAT_BELOW_TextBox.Text = cbl.ToString();
                                DB_ONLY_COOL_ABOVE_TextBox.Text = cah.ToString();
                            }

                            
                        }
                        else if (Session["SecurityLevel"].ToString() == "9")
                        {

                            // Unlike the group path, the setpoint entry is not cleared before the
                            // confirmation box opens.
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            return;
                        }                        
                        else
                        {
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            return;
                        }

                    }
                    else
                    {
                        /*Validate High Low Temperatures with DB Limits coming from TCU*/

                        updateSetpoint = (((int)Math.Truncate(decimal.Parse(highTemp) + decimal.Parse(lowTemp)) / 2)).ToString();

                        double temp;
                        // lblSetPoint must hold a number here; an empty label makes double.Parse
                        // throw, which ends in the catch.
                        temp = double.Parse(lblSetPoint.Text);

                        // Fahrenheit node entries go to the limit check as typed, without
                        // conversion.
                        if (objBusinessLayer.ValidateDBSetpointToLimits(-1, GroupIdTemp, int.Parse(DB_ONLY_HEAT_BELOW_TextBox.Text), int.Parse(DB_ONLY_COOL_ABOVE_TextBox.Text), ref cbl, ref cah, ref dbResult))
                        {
                            UpdateChangeSetPoint();
                            return;
                        }
                        else if (Session["SecurityLevel"].ToString() == "2")
                        {
                            if (cah != 0 || cbl != 0)
                            {
                                DB_ONLY_HEAT_BELOW_TextBox.Text = cbl.ToString();
                                DB_ONLY_COOL_ABOVE_TextBox.Text = cah.ToString();
                            }

                            
                        }
                        else if (Session["SecurityLevel"].ToString() == "9")
                        {
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            return;
                        }
                        else
                        {
                            objWPT_DisplayMessage.Message = dbResult;
                            objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                            objWPT_DisplayMessage.DisplayConfirmMessageBox();
                            objWPT_DisplayMessage.Visible = false;
                            return;
                        }



                    }

                }

            }

            // Reached only when no branch above returned, that is the level "2" suggestion paths
            // or a type other than "DB"; the message then carries whatever dbResult holds, which
            // can be empty.
            if (result == true & dbResult == "")
            {
                objWPT_DisplayMessage.Message = "Update Queued.";
                objWPT_DisplayMessage.DisplayMessageBox();
                objWPT_DisplayMessage.Visible = false;
                txtSetPointTemp.Text = "";
            }

            else
            {
                objWPT_DisplayMessage.Message = "Failed to update." + (dbResult);
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }

        }
        catch (Exception ex)
        {
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error. " + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error.";

            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }

    /*Updates the selected node's setpoint*/
    protected void btnUpdate_DB_WPT_Click(object sender, EventArgs e)
    {
        // Handles the HYBRID group form, where one request carries both a band for deadband
        // members and a setpoint for the other members; any group type other than "HYBRID", and
        // any single node, leaves the click without effect.
        try
        {
            /*Get the selected node id*/
            HiddenField hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnGroupType");
            string groupType = hdnSelectedGroupType.Value;
            /*Get the selected node id*/

            string groupId = "";
            hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnGroupValue");
            int GroupIdTemp;
            GroupIdTemp = int.Parse(hdnSelectedGroupType.Value);
            string dbResult = "";
            bool result = false;

            string coolTemp = WPT_DB_GROUP_Cool_Above_TextBox.Text;

            string heatTemp = WPT_DB_GROUP_Heat_Below_TextBox.Text;
            string updateSetpoint = lblSetPoint.Text;
            string highTemp = "", lowTemp = ""; int hb = 0, cah = 0, cbl = 0;





            if (groupType == "GROUP")
            {
                hdnSelectedGroupType = (HiddenField)Parent.FindControl("hdnNodeDetail");
                String groupNodeType = hdnSelectedGroupType.Value;

                /*check the group type is HYBRID*/
                if (groupNodeType == "HYBRID")
                {
                    WPT_BackChannelDataComponent.DBComponent DBObj = new WPT_BackChannelDataComponent.DBComponent();
                    DBObj.GetNodeGroupDetails(GroupIdTemp);


                    highTemp = WPT_DB_GROUP_Cool_Above_TextBox.Text;

                    // The band is checked with ValidateDBSetPointLimits, which takes cool-above
                    // before heat-below, and a failure stops the update before the setpoint entry
                    // is looked at.
                    lowTemp = WPT_DB_GROUP_Heat_Below_TextBox.Text;


                    /*Validate High Low Temperatures with Fixed Limits coming from settings table*/
                    if (!objBusinessLayer.ValidateDBSetPointLimits(GroupIdTemp, int.Parse(WPT_DB_GROUP_Cool_Above_TextBox.Text), int.Parse(WPT_DB_GROUP_Heat_Below_TextBox.Text), ref dbResult)) // Book 62463 
                    {


                        objWPT_DisplayMessage.Message = "Failed to update. " + (dbResult);
                        objWPT_DisplayMessage.DisplayError();
                        objWPT_DisplayMessage.Visible = true;
                        return;
                    }

                    double diffResult = (short.Parse(highTemp) - short.Parse(lowTemp));

                    // cah starts as the band width and may be replaced by the suggestion the limit
                    // check below returns by ref.
                    cah = (int)Math.Truncate(diffResult);
                    /* wpt code*/

                    if (rbtnDeltaOption_DB_WPT.Checked)
                    {
                        // The offset flag has to be set before the setpoint validation and the
                        // update that follow in this request.
                        objBusinessLayer.DeltaSetpointFlag = true;
                    }
                    // The setpoint entry is checked in the session's unit together with the offset
                    // choice; a failure stops the update even though the band passed.
                    if (!objBusinessLayer.ValidateWPTToFixLimits(WPT_DB_GROUP_SetPointTemp_TextBox.Text, ref dbResult, rbtnDeltaOption_DB_WPT.Checked))
                    {


                        objWPT_DisplayMessage.Message = "Failed to update. " + (dbResult);
                        objWPT_DisplayMessage.DisplayError();
                        objWPT_DisplayMessage.Visible = true;
                        return;
                    }


                    /* wpt code ends*/
                    /*Validate High Low Temperatures with Fixed Limits coming from settings table*/

                    if (objBusinessLayer.ValidateDBSetpointToLimits(GroupIdTemp, 0, int.Parse(WPT_DB_GROUP_Heat_Below_TextBox.Text), int.Parse(WPT_DB_GROUP_Cool_Above_TextBox.Text), ref cbl, ref cah, ref dbResult)
                        && objBusinessLayer.ValidateSetTemp(WPT_DB_GROUP_SetPointTemp_TextBox.Text, GroupIdTemp, groupType, lblSetPoint.Text, ref dbResult))
                    {
                        // Both checks must pass; && means ValidateSetTemp runs only after the band
                        // check passes, so dbResult holds the message of whichever check failed.
                        UpdateChangeSetPoint();
                        return;
                    }
                    /*Book#59945 #2 Window*/
                    else if (Session["SecurityLevel"].ToString() == "2")
                    {
                        // Unlike the DB form, level "2" gets cbl and cah copied in even when both
                        // are 0, and then falls through to the failure message below.
                        WPT_DB_GROUP_Heat_Below_TextBox.Text = cbl.ToString();
                        WPT_DB_GROUP_Cool_Above_TextBox.Text = cah.ToString();

                    }
                    /*End Biook#59945 #2*/
                    else if (Session["SecurityLevel"].ToString() == "9")
                    {

                        // Level "9" may override through the confirmation box, whatever check
                        // failed.
                        objWPT_DisplayMessage.Message = dbResult;
                        objWPT_DisplayMessage.ConfirmButtonID = "ctl00_ContentPlaceHolder1_ChangeSetPoint1_Confirm_Button";
                        objWPT_DisplayMessage.DisplayConfirmMessageBox();
                        objWPT_DisplayMessage.Visible = false;
                        return;
                    }
                    // Every level except "9" ends here after a failed check, with dbResult as the
                    // reason.
                    if (result == true)
                    {
                        objWPT_DisplayMessage.Message = "Update Queued.";
                        objWPT_DisplayMessage.DisplayMessageBox();
                        objWPT_DisplayMessage.Visible = false;
                        txtSetPointTemp.Text = "";
                    }

                    else
                    {
                        objWPT_DisplayMessage.Message = "Failed to update." + (dbResult);
                        objWPT_DisplayMessage.DisplayError();
                        objWPT_DisplayMessage.Visible = true;
                    }



                }

            }


        }
        catch (Exception ex)
        {
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error. " + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error.";

            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }
    /*Cancels the operation*/
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        /*Clear all fields and error messages*/
        txtSetPointTemp.Text = "";
        // Only the single-setpoint entry and the message are reset; the deadband and HYBRID boxes
        // keep their values.
        objWPT_DisplayMessage.Visible = false;
    }

    /*This function updates the IU as per the selected node. Accordingly it will display DB or WPT specific panels*/
    private void UpdateUI(string NodeType, string GroupType)
    {
        // A non-empty GroupType takes precedence and NodeType is ignored; with both empty, nothing
        // changes and the panels keep their previous visibility.
        HiddenField groupName = (HiddenField)Parent.FindControl("hdnGroupName");

        if (GroupType != "")
        {
            
            // Groups never get spinner buttons, whatever the security level.
            imgUp1_Image.Visible = false;  //book 52265

            imgDn1_Image.Visible = false;   //book 52265

            imgUp2_Image.Visible = false;   //book 52265

            imgDn2_Image.Visible = false;   //book 52265
            
            if (GroupType == "DB_GROUP")
            {

                DB_ONLY_Panel.Visible = true;
                WPT_ONLY_Panel.Visible = false;
                DB_WPT_Group_Panel.Visible = false;

                // DB groups reuse the DB panel, with its caption set to "Group Name" by
                // Page_PreRender.
                DB_Group_Value_Label.Text = groupName.Value;
            }

            else if (GroupType == "WPT_DB_GROUP")
            {

                DB_ONLY_Panel.Visible = false;
                WPT_ONLY_Panel.Visible = false;
                DB_WPT_Group_Panel.Visible = true;
                // The HYBRID panel has two name labels, one for each half of its form, and both
                // show the group name.
                DB_WPT_Group1_Value_Label.Text = groupName.Value;
                DB_WPT_Group2_Value_Label.Text = groupName.Value;
            }

            else if (GroupType == "WPT_GROUP")
            {

                DB_ONLY_Panel.Visible = false;
                WPT_ONLY_Panel.Visible = true;
                DB_WPT_Group_Panel.Visible = false;
                lblGroupValue.Text = groupName.Value;

                /*Clear Temperatures*/

                lblGroupName.Text = "Group Name";
                // Groups have no single current setpoint, so the labels are cleared;
                // btnUpdate_Click lets groups pass with an empty lblSetPoint for that reason.
                lblSetPoint.Text = "";
                lblZoneTemp.Text = "";

            }

            /*Disabled this functionality as per book 44233 on 16 july*/
            if (Session["SecurityLevel"].ToString() != "9")
            {
                // Every security level except "9" sees the three group update buttons disabled;
                // nothing in the node branch below sets Enabled back to true.
                btnUpdate.Enabled = false;
                Button1.Enabled = false;
                Button7.Enabled = false;
            }
            /*End Book 44233 */


        }

        else if (NodeType != "")
        {
               

            if (NodeType == "DB")
            {
               
                // A single DB node shows the first pair of spinner buttons; the second pair is
                // decided by the security level below.
                imgUp1_Image.Visible = true; //book 52265

                imgDn1_Image.Visible = true;  //book 52265

                imgUp2_Image.Visible = false;   //book 52265

                imgDn2_Image.Visible = false;   //book 52265

                DB_ONLY_Panel.Visible = true;
                WPT_ONLY_Panel.Visible = false;
                DB_WPT_Group_Panel.Visible = false;
                DB_Group_Value_Label.Text = groupName.Value;

                /*Display the settings label properly*/
                if (Session["TempUnitF"].ToString() == "0")
                {
                    // The spinners are limited to 0 through 29 in Celsius and 0 through 85 in
                    // Fahrenheit.
                    DB_ONLY_UPDN2_NumericUpDownExtender.Minimum = 0;

                    DB_ONLY_UPDN2_NumericUpDownExtender.Maximum = 29;

                    DB_ONLY_UPDN1_NumericUpDownExtender.Minimum = 0;

                    DB_ONLY_UPDN1_NumericUpDownExtender.Maximum = 29;
                }
                else
                {
                    DB_ONLY_UPDN2_NumericUpDownExtender.Minimum = 0;

                    DB_ONLY_UPDN2_NumericUpDownExtender.Maximum = 85;

                    DB_ONLY_UPDN1_NumericUpDownExtender.Minimum = 0;

                    DB_ONLY_UPDN1_NumericUpDownExtender.Maximum = 85;
                }
                if (Session["SecurityLevel"].ToString() == "2") //Book 51899 Added Security Level 2
                {
                    imgUp2_Image.Visible = false;   //book 52265
                    imgDn2_Image.Visible = false;    //book 52265
                    // At level "2" DB_ONLY_UPDN2 is pointed at the first pair of images while the
                    // second pair stays hidden.
                    DB_ONLY_UPDN2_NumericUpDownExtender.TargetButtonUpID = "imgUp1_Image";//book 39451 item 21
                    DB_ONLY_UPDN2_NumericUpDownExtender.TargetButtonDownID = "imgDn1_Image";// book 39451 item 21


                }
                else if (Session["SecurityLevel"].ToString() == "9")
                {
                    /*Book 38548 User Can update Cool Above Heat Below with Management Level User*/
                    imgUp2_Image.Visible = true; //book 52265
                    imgDn2_Image.Visible = true;  //book 52265
                    // At level "9" the second pair is shown and DB_ONLY_UPDN2 drives it, so each
                    // band edge has its own buttons.
                    DB_ONLY_UPDN2_NumericUpDownExtender.TargetButtonUpID = "imgUp2_Image";
                    DB_ONLY_UPDN2_NumericUpDownExtender.TargetButtonDownID = "imgDn2_Image";
                    /*End Book 38548*/
                }
            }

            else if (NodeType == "WPT")
            {
                // WPT nodes get only the single-setpoint panel, with no spinner changes.
                DB_ONLY_Panel.Visible = false;
                WPT_ONLY_Panel.Visible = true;
                DB_WPT_Group_Panel.Visible = false;
                lblGroupValue.Text = groupName.Value;


            }

        }





    }

    protected void rbtnDeltaOption_CheckedChanged(object sender, EventArgs e)
    {

        // The entry is reset to "0" whenever this event fires, so a switch to offset mode starts
        // from no change instead of from an absolute setpoint.
        txtSetPointTemp.Text = "0";
        if (rbtnDeltaOption.Checked)
        {
            FilteredTextBoxExtender6.FilterType = FilterTypes.Custom;
            // FilterType becomes Custom combined with Numbers, so digits and the ValidChars "-"
            // are accepted and negative offsets can be typed; rbtnFixedOption_CheckedChanged goes
            // back to digits only.
            FilteredTextBoxExtender6.FilterType = FilteredTextBoxExtender6.FilterType | FilterTypes.Numbers;
            FilteredTextBoxExtender6.ValidChars = "-";

        }

    }
    protected void btnConfirm_Click(object sender, EventArgs e)
    {
        // The business layer object from the earlier request is gone, so the offset flag is worked
        // out again: true only while the WPT panel is visible and the offset option is checked.
        // HYBRID groups set their flag per member inside UpdateChangeSetPoint.
        objBusinessLayer.DeltaSetpointFlag = WPT_ONLY_Panel.Visible && rbtnDeltaOption.Checked;
        UpdateChangeSetPoint();
    }

    /*This function is called when operation permitted i.e. either user is eligible for the operation or later on when confirmation box is used*/
    private void UpdateChangeSetPoint()
    {
        /*Get the selected node*/
        /*Get the selected node id*/
        HiddenField hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnGroupType");
        // Runs after validation passes or after the confirmation box is accepted, and reads every
        // input again from the hidden fields and text boxes, so the posted form must still hold
        // the values that were validated.
        string groupType = hdnSelectedGroupValue.Value;
        hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnGroupValue");
        int GroupIdTemp;
        GroupIdTemp = int.Parse(hdnSelectedGroupValue.Value);

        /*Update changed setpoint and clear the error panel*/
        string groupId = "";
        string dbResult = "";
        string nodeTemp = "";


        bool isSetPointUpdate = false;

        string setPointTemp = "";

        // cah is the band width and avgSetPoint the setpoint sent with it; both are in Fahrenheit
        // by the time they reach UpdateSetPoint.
        string highTemp = ""; string lowTemp = ""; decimal deltaTemp = 0.0m; int cah = 0; string avgSetPoint = "";
        string nodeType = "", msg = "";
        /*	60113 - Add logging of some output if selective group update is used */
        string notSetSetpointMsg = "The following WPTs will not receive the setpoint change command because they have not yet reported back to the HUB:";

        try
        {
            hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnNodeDetail");
            nodeType = hdnSelectedGroupValue.Value;
            // The DB band is worked out before the group or node branch, and both DB paths below
            // use it. Fahrenheit example: 74 and 70 give cah 4 and avgSetPoint 72.
            if (nodeType == "DB")
            {
                highTemp = DB_ONLY_COOL_ABOVE_TextBox.Text;
                lowTemp = DB_ONLY_HEAT_BELOW_TextBox.Text;
                deltaTemp = (decimal.Parse(highTemp) - decimal.Parse(lowTemp));
                cah = (int)Math.Truncate(deltaTemp);
                avgSetPoint = "";
                avgSetPoint = (((int)Math.Truncate(decimal.Parse(highTemp) + decimal.Parse(lowTemp)) / 2)).ToString();
                
               if (Session["TempUnitF"].ToString() == "0")
                {
                    // Celsius edges are converted one by one before subtracting, so rounding
                    // matches the stored values: 23 gives Round(41.4) + 32 = 73 and 21 gives
                    // Round(37.8) + 32 = 70, so cah is 3.
                    cah = (int)(Math.Round(int.Parse(highTemp.ToString()) * 1.8)) + 32 - ((int)(Math.Round(int.Parse(lowTemp.ToString()) * 1.8)) + 32);

                    // The average of the converted edges uses integer division: (73 + 70) / 2 =
                    // 71.
                    avgSetPoint = (((((int)(Math.Round(int.Parse(highTemp.ToString()) * 1.8)) + 32) + ((int)(Math.Round(int.Parse(lowTemp.ToString()) * 1.8)) + 32)) / 2)).ToString();
                }
            }

            if (groupType == "GROUP")
            {
                hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnNodeDetail");
                // The call that follows passes 0 and the group id and fills nodeTemp with
                // comma-separated ids of nodes that must not get the command; the loops and the
                // message code below depend on that format.
                nodeType = hdnSelectedGroupValue.Value;
                /*	60113 - Add logging of some output if selective group update is used */
                objBusinessLayer.IsSetpointAllowed(0, GroupIdTemp, ref nodeTemp);
                /*Handle Setpoint updation for node groups of DB type*/
                if (nodeType == "DB")
                {


                    {

                        WPT_BackChannelDataComponent.DBComponent DBObj = new WPT_BackChannelDataComponent.DBComponent();
                        // Members come from the first table's rows, each with a NodeID column;
                        // int.Parse throws on a missing or non-numeric id, which ends in the
                        // catch.
                        DataSet nodeGroupData = DBObj.GetNodeGroupDetails(GroupIdTemp);

                        foreach (System.Data.DataRow dr in nodeGroupData.Tables[0].Rows)
                        {
                            int nodeid = int.Parse(dr["NodeID"].ToString());

                            /*Add check if the selected node is WPT then the setpoint will be fixed  Jira 63032*/
                            groupType = "NODE";

                            // Wrapping both sides in commas matches whole ids only: with nodeTemp
                            // "12,345", node 34 becomes ",34,", which is not found in ",12,345,",
                            // so it is updated, while node 12 is skipped.
                            if (!("," + nodeTemp + ",").Contains("," + nodeid.ToString() + ","))
                            {
                                // Each member is sent as a single node with the same average and
                                // width; isSetPointUpdate keeps the result of the last call made,
                                // and a skipped node does not change it.
                                isSetPointUpdate = objBusinessLayer.UpdateSetPoint(nodeid, groupType, avgSetPoint, Session["UserID"].ToString(), cah);
                            }
                        }


                    }
                }

                /*Handle Setpoint updation for node groups of HYBRID type*/
                else if (nodeType == "HYBRID")/*modification for Jira 63237 if the node group type is  HYBRID*/
                {
                    WPT_BackChannelDataComponent.DBComponent DBObj = new WPT_BackChannelDataComponent.DBComponent();
                    DataSet nodeGroupData = DBObj.GetNodeGroupDetails(GroupIdTemp);

                    // HYBRID bands come from the HYBRID form's own boxes; the DB pre-calculation
                    // above ran only for type "DB".
                    highTemp = WPT_DB_GROUP_Cool_Above_TextBox.Text;

                    lowTemp = WPT_DB_GROUP_Heat_Below_TextBox.Text;
                    deltaTemp = (int)(short.Parse(highTemp) - short.Parse(lowTemp));
                    cah = (int)Math.Truncate(deltaTemp);
                    groupType = "NODE";

                    foreach (System.Data.DataRow dr in nodeGroupData.Tables[0].Rows)
                    {

                        int nodeId = int.Parse(dr["NodeID"].ToString());
                        int deadband = 0;

                        // A DBNull IsDeadband converts to an empty string and a false bit to
                        // "False"; both count as no deadband.
                        if (dr["IsDeadband"].ToString() == "" || dr["IsDeadband"].ToString() == "False")
                        {
                            deadband = 0;
                        }
                        else
                        {
                            deadband = 1;
                        }

                        if (deadband == 1)
                        {
                            // The flag is forced off for deadband members because an earlier
                            // non-deadband member in the same loop may have set it, so row order
                            // decides the flag at each call.
                            objBusinessLayer.DeltaSetpointFlag = false;
                            //To handle when the node type changed.
                            if (Session["TempUnitF"].ToString() == "0")
                            {
                                // Same per-edge Celsius conversion as the DB pre-calculation: 23
                                // and 21 give width 3 and average 71.
                                cah = (int)(Math.Round(int.Parse(highTemp.ToString()) * 1.8)) + 32 - ((int)(Math.Round(int.Parse(lowTemp.ToString()) * 1.8)) + 32);
                                avgSetPoint = (((((int)(Math.Round(int.Parse(highTemp.ToString()) * 1.8)) + 32) + ((int)(Math.Round(int.Parse(lowTemp.ToString()) * 1.8)) + 32)) / 2)).ToString();
                            }
                            else
                                avgSetPoint = (((int)Math.Truncate(decimal.Parse(highTemp) + decimal.Parse(lowTemp)) / 2)).ToString();

                            
                            if (!("," + nodeTemp + ",").Contains("," + nodeId.ToString() + ","))
                            {
                                isSetPointUpdate = objBusinessLayer.UpdateSetPoint(nodeId, groupType, avgSetPoint, Session["UserID"].ToString(), cah);
                            }
                        }
                        else
                        {
                            // The flag is only turned on here; it is turned off again by the next
                            // deadband member.
                            if (rbtnDeltaOption_DB_WPT.Checked)
                            {
                                objBusinessLayer.DeltaSetpointFlag = true;
                            }
                            avgSetPoint = WPT_DB_GROUP_SetPointTemp_TextBox.Text;
                            if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption_DB_WPT.Checked == false)
                            {
                                // A fixed Celsius setpoint gets scale and shift: 22 becomes 72.
                                avgSetPoint = ((int)(Math.Round(int.Parse(WPT_DB_GROUP_SetPointTemp_TextBox.Text) * 1.8)) + 32).ToString();
                            }

                            else if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption_DB_WPT.Checked == true)
                            {
                                // A Celsius offset gets only the scale: 2 becomes 4.
                                avgSetPoint = ((int)(Math.Round(int.Parse(WPT_DB_GROUP_SetPointTemp_TextBox.Text) * 1.8))).ToString();
                            }


                            
                            if (!("," + nodeTemp + ",").Contains("," + nodeId.ToString() + ","))
                            {
                                // Non-deadband members get a width of 0 with the setpoint or
                                // offset from the HYBRID form.
                                isSetPointUpdate = objBusinessLayer.UpdateSetPoint(nodeId, groupType, avgSetPoint, Session["UserID"].ToString(), 0);
                            }
                        }



                    }
                }






                else if (nodeType == "WPT")
                {

                    // WPT groups use the single-setpoint entry, converted once before the loop;
                    // the conversion is the same as in btnUpdate_Click, so 22 becomes 72 and an
                    // offset of 2 becomes 4.
                    setPointTemp = txtSetPointTemp.Text;

                    if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption.Checked == false)
                    {
                        setPointTemp = ((int)(Math.Round(int.Parse(txtSetPointTemp.Text) * 1.8)) + 32).ToString(); ;
                    }
                    else if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption.Checked == true)
                    {
                        setPointTemp = ((int)(Math.Round(int.Parse(txtSetPointTemp.Text) * 1.8))).ToString(); ;
                    }
                    /*Modification for Book 38083, Get the nodegroup information*/
                    WPT_BackChannelDataComponent.DBComponent DBObj = new WPT_BackChannelDataComponent.DBComponent();
                    DataSet nodeGroupData = DBObj.GetNodeGroupDetails(GroupIdTemp);

                    foreach (System.Data.DataRow dr in nodeGroupData.Tables[0].Rows)
                    {
                        int nodeId = int.Parse(dr["NodeID"].ToString());

                        /*Updated for Book 63533*/
                        groupType = "NODE";

                        if (!("," + nodeTemp + ",").Contains("," + nodeId.ToString() + ","))
                        {
                            // Each member gets the same value and a width of 0; only ids not
                            // listed in nodeTemp receive it.
                            isSetPointUpdate = objBusinessLayer.UpdateSetPoint(nodeId, groupType, setPointTemp, Session["UserID"].ToString(), 0);
                        }
                    }

                    if (isSetPointUpdate)
                    {
                        // A non-empty ConfirmButtonID keeps Page_PreRender from clearing the
                        // fields on the next postback.
                        objWPT_DisplayMessage.ConfirmButtonID = "OK";
                    }
                }
            }

            else
            {

                hdnSelectedGroupValue = (HiddenField)Parent.FindControl("hdnNodeDetail");
                // For a single node the call that follows passes the node id and -1, the reverse
                // of the group form.
                nodeType = hdnSelectedGroupValue.Value;
                /*	60113 - Add logging of some output if selective group update is used */
                objBusinessLayer.IsSetpointAllowed(GroupIdTemp, -1, ref nodeTemp);

                if (nodeType == "DB")
                {

                    /*Updated for Jira 64201 the groupType will be node type to update the setpoint for selected node*/
                    groupType = "NODE";

                    // The node is updated only when its id text is not found in nodeTemp; it uses
                    // the avgSetPoint and cah worked out at the top of the method.
                    if (!nodeTemp.Contains(GroupIdTemp.ToString()))
                    {
                        isSetPointUpdate = objBusinessLayer.UpdateSetPoint(GroupIdTemp, groupType, avgSetPoint, Session["UserID"].ToString(), cah);
                    }
                    if (isSetPointUpdate)
                    {
                        objWPT_DisplayMessage.ConfirmButtonID = "OK";
                    }

                }

                else if (nodeType == "WPT")
                {

                    setPointTemp = txtSetPointTemp.Text;


                    if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption.Checked == false)
                    {
                        // Same fixed and offset conversions as the group path, applied to the one
                        // node.
                        setPointTemp = ((int)(Math.Round(int.Parse(txtSetPointTemp.Text) * 1.8)) + 32).ToString(); ;
                    }
                    else if (Session["TempUnitF"].ToString() == "0" && rbtnDeltaOption.Checked == true)
                    {
                        setPointTemp = ((int)(Math.Round(int.Parse(txtSetPointTemp.Text) * 1.8))).ToString(); ;
                    }
                    if (!nodeTemp.Contains(GroupIdTemp.ToString()))
                    {
                        // Unlike the other update calls, the group type is passed here as read
                        // from hdnGroupType rather than as "NODE".
                        isSetPointUpdate = objBusinessLayer.UpdateSetPoint(GroupIdTemp, groupType, setPointTemp, Session["UserID"].ToString(), 0);
                    }

                    if (isSetPointUpdate)
                    {
                        objWPT_DisplayMessage.ConfirmButtonID = "OK";
                    }
                }
            }

        {

            /*Book 60113 modification for Jira*/
            string nodeTemp2 = "";
            string[] temp;
            int loop;

            // Skipped ids are listed in the message as four-digit uppercase hex: nodeTemp "12,300"
            // becomes ",000C,012C", and Substring(1) drops the leading comma to give "000C,012C".
            // Empty entries from doubled commas are skipped, but a non-numeric entry throws.
            if (nodeTemp != "")
            {
                temp = nodeTemp.Split(',');
                for (loop = 0; loop < temp.Length; loop++)
                {
                    if ((temp[loop] != ""))
                    {
                        nodeTemp2 = nodeTemp2 + "," + string.Format("{0:X4}", int.Parse(temp[loop]));
                    }
                }

                nodeTemp2 = nodeTemp2.Substring(1);
            }

            // Success depends only on isSetPointUpdate, so a group counts as queued when the last
            // update call made succeeded.
            if (isSetPointUpdate == true)
            {
                /*Book 60113 modification for WPT-180*/
                if (nodeTemp == "")
                {
                    objWPT_DisplayMessage.Message = "Update Queued.";
                }
                else
                {
                    objWPT_DisplayMessage.Message = "Update Queued." + notSetSetpointMsg + nodeTemp2;
                }
                objWPT_DisplayMessage.DisplayMessageBox();
                objWPT_DisplayMessage.Visible = false;
            }

            else
            {
                // dbResult is not filled anywhere else in this method, so a failed or skipped
                // update always shows this default reason.
                if (dbResult == "")
                {
                    dbResult = "Invalid Setpoint Value.";
                }
                /*Book 60113 modification for WPT-180*/
                if (nodeTemp == "")
                {
                    objWPT_DisplayMessage.Message = "Failed to Update." + (dbResult);
                }
                else
                {
                    objWPT_DisplayMessage.Message = "Failed to Update." + (dbResult) + notSetSetpointMsg + nodeTemp2;
                }
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
            }
        }

        catch (Exception ex)
        {
            // Same reporting as the other handlers: exception text only when ExceptionDisplayFlag
            // is "1".
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error. " + ex.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to update. " + "System error.";
            }
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;

        }
    }
    protected void rbtnSpecificOption_DB_WPT_CheckedChanged(object sender, EventArgs e)
    {
        // Switching to a specific value empties the entry and allows digits only, which removes
        // the "-" that offset mode allows.
        WPT_DB_GROUP_SetPointTemp_TextBox.Text = "";
        if (rbtnSpecificOption_DB_WPT.Checked)
        {
            FilteredTextBoxExtender5.FilterType = FilterTypes.Numbers;

        }

    }
    protected void rbtnFixedOption_CheckedChanged(object sender, EventArgs e)
    {
        if (rbtnFixedOption.Checked)
        {
            // The entry text is left as it was, so an offset such as "-2" typed earlier is kept
            // even though digits are now the only characters allowed.
            FilteredTextBoxExtender6.FilterType = FilterTypes.Numbers;

        }

    }



    protected void rbtnDeltaOption_DB_WPT_CheckedChanged(object sender, EventArgs e)
    {

        if (rbtnDeltaOption_DB_WPT.Checked)
        {
            FilteredTextBoxExtender5.FilterType = FilterTypes.Custom;
            // Same filter as the single-setpoint offset option: digits plus "-". Unlike that
            // handler, the HYBRID setpoint entry is not reset here.
            FilteredTextBoxExtender5.FilterType = FilteredTextBoxExtender5.FilterType | FilterTypes.Numbers;
            FilteredTextBoxExtender5.ValidChars = "-";
        }

    }
}

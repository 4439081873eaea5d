/*
 * Edits the setpoint schedule of one node group and profile type. On first load, and whenever
 * either drop-down changes, LoadProfile fills SetPointSettings1 with the stored times and
 * temperatures. Save writes the control's current values back through UpdateProfileData, and
 * Delete removes the profile. Both then reload, so the control shows what is stored. Group and
 * type IDs are parsed from the drop-down values each time, so both lists must hold numeric values.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web.UI.WebControls;

/// <summary>
/// The setpoint schedule of a node group: a weekday and a weekend profile of 2 or 4 setpoints.
/// </summary>
public partial class Schedule : System.Web.UI.Page
{
    protected DropDownList ddlNodeGroup;
    protected DropDownList ddlProfileType;
    protected NodeMonitorTab_SetPointSettings SetPointSettings1;
    protected Button btnSave;
    protected Button btnDelete;
    protected WPT_DisplayMessage objWPT_DisplayMessage;

    private DBComponents objDBComponents = new DBComponents();

    protected void Page_Load(object sender, EventArgs e)
    {
        Menu menu = (Menu)Master.FindControl("Menu1");
        if (menu != null)
        {
            // Marks the fifth item of the master page's menu as selected for this page.
            menu.Items[4].Selected = true;
        }
        if (!IsPostBack)
        {
            // The group list is bound only on first load, so postbacks keep the user's selection,
            // and LoadProfile needs a selected group to parse.
            ddlNodeGroup.DataBind();
            LoadProfile();
        }
    }

    protected void Selection_Changed(object sender, EventArgs e)
    {
        LoadProfile();
    }

    /// <summary>
    /// Shows the saved profile of the picked group and type, or the default schedule when none is saved
    /// </summary>
    private void LoadProfile()
    {
        int profileID = objDBComponents.GetProfileID(int.Parse(ddlNodeGroup.SelectedValue), int.Parse(ddlProfileType.SelectedValue));
        // A profile ID of 0 is taken as no saved profile and gives empty arrays. Otherwise the
        // rows are sorted by SetPointNo, so index i in both arrays is the same setpoint.
        DataRow[] setPoints = profileID == 0 ? new DataRow[0]
            : objDBComponents.GetProfileSetPointData(profileID).Tables[0].Select("", "SetPointNo");
        DateTime[] times = new DateTime[setPoints.Length];
        string[] temps = new string[setPoints.Length];
        for (int i = 0; i < setPoints.Length; i++)
        {
            // ParseExact throws FormatException unless the stored time is exactly HH:mm, such as
            // "07:30". The date part becomes today's and is dropped again on save.
            times[i] = DateTime.ParseExact(setPoints[i]["SetPointTime"].ToString(), "HH:mm", CultureInfo.InvariantCulture);
            temps[i] = setPoints[i]["SetPointTemp"].ToString();
        }
        SetPointSettings1.SetPointTime = times;
        SetPointSettings1.SetPointTemperature = temps;
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        string strErrorMessage;
        int nodeGroupID = int.Parse(ddlNodeGroup.SelectedValue);
        int profileTypeID = int.Parse(ddlProfileType.SelectedValue);
        DateTime[] setPointTimes = SetPointSettings1.SetPointTime;
        string[] timeTexts = new string[setPointTimes.Length];
        for (int i = 0; i < setPointTimes.Length; i++)
            timeTexts[i] = setPointTimes[i].ToString("HH:mm", CultureInfo.InvariantCulture);
        // Times and temperatures go out as comma-joined lists in setpoint order. For example,
        // 06:00 and 22:00 with 70 and 65 give "06:00,22:00" and "70,65".
        string times = string.Join(",", timeTexts);
        string temps = string.Join(",", SetPointSettings1.SetPointTemperature);
        // The profile name is the group text and the type text joined by a space. Saving needs a
        // logged-in session, since a missing UserID throws on ToString.
        if (objDBComponents.UpdateProfileData(objDBComponents.GetProfileID(nodeGroupID, profileTypeID), ddlNodeGroup.SelectedItem.Text + " " + ddlProfileType.SelectedItem.Text,
                                              profileTypeID, DateTime.Now, nodeGroupID, Session["UserID"].ToString(), times, temps, out strErrorMessage))
        {
            ShowMessage("Successfully Saved.", false);
            LoadProfile();
        }
        else
        {
            ShowMessage("Failed to Save." + strErrorMessage, true);
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string strErrorMessage;
        if (objDBComponents.DeleteProfile(int.Parse(ddlNodeGroup.SelectedValue), int.Parse(ddlProfileType.SelectedValue), Session["UserID"].ToString(), out strErrorMessage))
        {
            ShowMessage("Successfully Deleted.", false);
            LoadProfile();
        }
        else
        {
            ShowMessage("Failed to Delete." + strErrorMessage, true);
        }
    }

    private void ShowMessage(string strMessage, bool isError)
    {
        objWPT_DisplayMessage.Message = strMessage;
        if (isError)
            objWPT_DisplayMessage.DisplayError();
        else
            objWPT_DisplayMessage.DisplayMessageBox();
        // Only an error leaves the message control visible.
        objWPT_DisplayMessage.Visible = isError;
    }
}

/*
 * Code-behind for a user control that edits user groups: each group has a name and a member list,
 * built by moving users between an available list box and a selected list box, and existing groups
 * are shown in a grid. The hidden field hdnGroupID holds the group being edited, with 0 meaning a
 * new group. Picking a grid row loads that group into the form and sets the id, while saving,
 * deleting and cancelling set it back to 0. Saving sends the name and the selected user IDs as a
 * comma list to the data helper. Delete is offered and carried out only for session security level
 * "9", and failures are reported through the shared message control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.SqlClient;

public partial class UserInfo_UserGroup : System.Web.UI.UserControl
{
    /// <summary>
    /// Data-access helper behind the existence check, the save and the delete. A new one is created
    /// with each instance of the control.
    /// </summary>
    DBComponents objDBComponents = new DBComponents();

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Saves the form as a new group or as an update to the edited one, then resets the form. The
    /// Add/Update button text only reflects which case applies.
    /// </summary>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        StringBuilder sb = new StringBuilder();
        string strMsg = "";

        for (int i = 0; i < lstSelectedUsers.Items.Count; i++)
        {
            // Item values are user IDs. For selected values 3 and 7 the builder holds "3,7," and
            // the trim below gives "3,7". An empty list gives "".
            sb.Append(lstSelectedUsers.Items[i].Value + ",");
        }
        string userids = sb.ToString().TrimEnd(',');
        try
        {
            // A hidden value that is not a number throws here and is reported by the general catch
            // below.
            int groupid = int.Parse(hdnGroupID.Value.ToString());
            // Checks the trimmed name of a new group but saves the untrimmed text. An existing group
            // keeps its own name; the procedure refuses another group's name.
            if (groupid == 0 && objDBComponents.IsUserGroupExist(txtGroupName.Text.Trim()))
            {
                objWPT_DisplayMessage.Message = "User group already exist.";
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
                return;
            }
            else if (txtGroupName.Text.Trim() != "")
            {
                // The same call handles a new group (id 0) and an existing one, passing the
                // untrimmed name and the ID list.
                if (objDBComponents.UpdateUserGroup(groupid, txtGroupName.Text, userids) == true)
                {
                    objWPT_DisplayMessage.Message = "Successfully Updated.";
                    objWPT_DisplayMessage.DisplayMessageBox();
                    objWPT_DisplayMessage.Visible = false;
                }

                // Rebinds the lists after a save and clears the form for a new group.
                lstAvailableUsers.DataBind();
                gvUserGroup.DataBind();
                lstSelectedUsers.Items.Clear();
                txtGroupName.Text = "";
                hdnGroupID.Value = "0";
                btnAdd.Text = "Add";
                
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to Add/Update.Group Name is required.";
                objWPT_DisplayMessage.DisplayError();
                objWPT_DisplayMessage.Visible = true;
            }
        }
        catch (SqlException exc)
        {


            if (exc.Message.Contains("CUSTOM ERROR") == true)
            {
                // Drops the first 12 characters, which is the length of "CUSTOM ERROR". For
                // example, "CUSTOM ERRORName in use" becomes "Name in use".
                strMsg = exc.Message.Substring(12, (exc.Message.Length - 12));
            }

            if (strMsg == "")
            {
                objWPT_DisplayMessage.Message = "Failed to Update." + exc.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = strMsg;
            }

            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
        catch (Exception exc)
        {
            if (exc.Message.Contains("CUSTOM ERROR") == true)
            {
                strMsg = exc.Message.Substring(12, (exc.Message.Length - 12));
            }

            // With the session flag "1" the raw exception text is shown. Otherwise only a custom
            // text, if any, is appended.
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to add.System Error." + exc.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to add.System Error." + strMsg;
            }

            // A custom message, when present, replaces either of the texts set above.
            if (strMsg != "")
            {
                objWPT_DisplayMessage.Message = strMsg;
            }

            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }


    }
  
    /// <summary>
    /// Walks backwards so that removing item i does not shift items that have not been visited yet.
    /// The Contains check keeps a matching value and text from being listed twice in the available
    /// list.
    /// </summary>
    protected void imgbtnUnselect_Click(object sender, ImageClickEventArgs e)
    {
        for (int i = lstSelectedUsers.Items.Count - 1; i >= 0; i--)
        {
            if (lstSelectedUsers.Items[i].Selected == true)
            {
                ListItem itm = lstSelectedUsers.Items[i];
                if (!lstAvailableUsers.Items.Contains(itm))
                {
                    lstAvailableUsers.Items.Add(itm);
                }
                lstSelectedUsers.Items.Remove(lstSelectedUsers.Items[i]);
            }
        }
    }

    /// <summary>
    /// Also walks backwards for the same reason. Each selected item moves to the selected list and
    /// leaves the available list.
    /// </summary>
    protected void imgbtnSelect_Click(object sender, ImageClickEventArgs e)
    {
        for (int i = lstAvailableUsers.Items.Count - 1; i >= 0; i--)
        {
            if (lstAvailableUsers.Items[i].Selected == true)
            {
                lstSelectedUsers.Items.Add(lstAvailableUsers.Items[i]);
                lstAvailableUsers.Items.Remove(lstAvailableUsers.Items[i]);
            }
        }
    }
    protected void gvUserGroup_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        int ncell = gvUserGroup.SelectedRow.Cells.Count;

        // Needs "ID" among the grid's data key names, or this lookup fails.
        int nGroupID = int.Parse(gvUserGroup.SelectedDataKey["ID"].ToString());
        // Takes the group name from the last cell, so the name column must stay last in the grid.
        // Cell text is HTML-encoded, so it is decoded back to the stored name.
        string strGroupName = HttpUtility.HtmlDecode(gvUserGroup.SelectedRow.Cells[ncell - 1].Text);
        hdnGroupID.Value = nGroupID.ToString();
        txtGroupName.Text = strGroupName;
        // The member list is loaded by filtering users on the detail rows of this group. The list
        // must be rebound after the command changes to pick up the new query.
        sqldsSelectedUsers.SelectCommand = string.Format("SELECT UserID, UserName FROM WPT_Users WHERE (UserID IN (SELECT UserID FROM WPT_UserGroupDetails WHERE UserGroupID={0}))", nGroupID);
        lstSelectedUsers.DataBind();
        btnAdd.Text = "Update";
    }
    protected void gvUserGroup_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string strGroupName = "";
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            strGroupName = DataBinder.Eval(e.Row.DataItem, "GroupName").ToString();
            // Backslashes are escaped before quotes, so the backslashes added for quotes are not
            // doubled. For example, O'Neil becomes O\'Neil inside the single-quoted script string.
            string strScriptGroupName = strGroupName.Replace("\\", "\\\\").Replace("'", "\\'");
            var imgbtnDelete = (ImageButton)e.Row.FindControl("btnDelete");
            // If the confirm dialog returns false, the click's postback is cancelled.
            imgbtnDelete.Attributes.Add("onclick", "javascript:return confirm('This will delete the User group " + strScriptGroupName + ". Are you sure you want to delete this record? ')");
            // Only security level "9" sees the delete button. RowCommand checks the level again on
            // the server.
            if (Session["SecurityLevel"].ToString() != "9")
            {
                imgbtnDelete.Visible = false;
            }

        }
    }
    protected void gvUserGroup_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        int groupid = 0;
        try
        {
            if (e.CommandName == "DeleteUserGroup")
            {
                if (Session["SecurityLevel"].ToString() == "9")
                {
                    // A command argument that is not a number skips the delete without any
                    // message.
                    if (int.TryParse(e.CommandArgument.ToString(), out groupid))
                    {
                        if (objDBComponents.DeleteUserGroup(groupid) == true)
                        {
                            // After a delete the form and both lists are reset so they do not show
                            // the removed group.
                            GetNextUserGroupID();
                            btnAdd.Text = "Add";
                            gvUserGroup.DataBind();
                            lstAvailableUsers.DataBind();
                            hdnGroupID.Value = "0";
                        }
                    }

                }
            }
            // Hides any earlier message on every path that ends without an exception.
            objWPT_DisplayMessage.Visible = false;
        }


        catch (Exception exc)
        {

            if (Session["ExceptionDisplayFlag"].ToString() == "1")
            {
                objWPT_DisplayMessage.Message = "Failed to delete.System Error." + exc.Message;
            }
            else
            {
                objWPT_DisplayMessage.Message = "Failed to delete.System Error.";
            }

            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;

        }


    }
    /// <summary>
    /// Drops any edit in progress and rebinds the grid and the available list.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        GetNextUserGroupID();
        btnAdd.Text = "Add";
        gvUserGroup.DataBind();
        lstAvailableUsers.DataBind();
    }
    /// <summary>
    /// Does not fetch an ID. It only returns the form to its new-group state: id 0, a blank name
    /// and an empty member list.
    /// </summary>
    private void GetNextUserGroupID()
    {
        hdnGroupID.Value = "0";
        txtGroupName.Text = "";
        lstSelectedUsers.Items.Clear();
    }
}

/*
 * A user control for maintaining user records. A grid lists users, and selecting a row loads that
 * user's details into the form. Loading a user also switches the form into an "Update" mode, with
 * the user ID field locked. The add button sends the form fields to objDBComponents.AddUser in
 * both modes, and btnAdd.Text and txtUserID.ReadOnly carry the mode across postbacks. Saving and
 * the DeleteUser command run only when the session's SecurityLevel reads "9", and the grid is
 * rebound after changes so it shows current rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using System.Web.SessionState;

public partial class UserInfo_UserInfo : System.Web.UI.UserControl
{
    private DBComponents objDBComponents = new DBComponents();

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // PreRender runs after the click and row handlers, so the grid is hidden for every other
        // level even if a handler rebound it.
        if (Session["SecurityLevel"].ToString() != "9")
            GridView1.Visible = false;
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            // The mode resets to "Add" before saving, so the ID field becomes editable again
            // whether or not the save succeeds.
            if (btnAdd.Text == "Update")
            {
                btnAdd.Text = "Add";
                txtUserID.ReadOnly = false;
            }
            if (Session["SecurityLevel"].ToString() == "9" && AddUser())
            {
                objWPT_DisplayMessage.Message = "Successfully Updated.";
                objWPT_DisplayMessage.DisplayMessageBox();
                objWPT_DisplayMessage.Visible = false;
                clearDataFields();
            }
            // Rebinding runs even when the level check or AddUser fails, so the grid still
            // reflects the database.
            GridView1.DataBind();
        }
        catch (SqlException msq)
        {
            objWPT_DisplayMessage.Message = "Failed to Update." + msq.Message;
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
        catch (Exception ex)
        {
            // When ExceptionDisplayFlag is "1", the exception text is appended to the message;
            // otherwise only the generic text is shown.
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
                objWPT_DisplayMessage.Message = "Failed to add.System Error." + ex.Message;
            else
                objWPT_DisplayMessage.Message = "Failed to add.System Error.";
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }

    private void clearDataFields()
    {
        txtUserID.Text = "";
        txtUserName.Text = "";
        txtPwd.Text = "";
        txtPhone.Text = "";
        txtEmailID.Text = "";

        txtUserID.ReadOnly = false;
        btnAdd.Text = "Add";
        
        txtPhonePrefix.Text = "";
        txtLocation.Text = "";
    }

    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {        
        DataRow dr = null;

        // Cell index 2 is read as the user ID, so this depends on the grid's column order.
        txtUserID.Text = GridView1.SelectedRow.Cells[2].Text;

        DataSet objUserDetails = objDBComponents.GetUserDetails(txtUserID.Text);

        if (objUserDetails.Tables[0].Rows.Count > 0)
        {
            dr = objUserDetails.Tables[0].Rows[0];

            txtUserName.Text = dr["UserName"].ToString();
            txtPwd.Text = dr["Password"].ToString();
            txtLocation.Text = dr["Location"].ToString();
            txtEmailID.Text = dr["Email"].ToString();
            txtPhone.Text = dr["Phone"].ToString();
            txtPhonePrefix.Text = dr["PhonePrefix"].ToString();
            // SelectedValue must match an item in ddlUserType, or ASP.NET throws an
            // ArgumentOutOfRangeException.
            ddlUserType.SelectedValue = dr["UserType"].ToString();

            txtUserID.ReadOnly = true;
            btnAdd.Text = "Update";
        }
        else
        {
            lblErrorMessage.Text = "No User Information Found";
        }
    }

    protected void GridView1_RowDeleted(object sender, GridViewDeletedEventArgs e)
    {
        if (e.Exception != null)
        {
            lblErrorMessage.Visible = true;
            lblErrorMessage.Text = e.Exception.Message;
            // Marking the exception handled stops it from propagating, so the label shows the
            // error instead of an error page.
            e.ExceptionHandled = true;
        }
    }
    
    protected void SqlDataSource1_Deleted(object sender, SqlDataSourceStatusEventArgs e)
    {
        if (e.Exception != null)
        {
            lblErrorMessage.Visible = true;
            lblErrorMessage.Text = e.Exception.Message;
            e.ExceptionHandled = true;
        }
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string userName = "";
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            userName = DataBinder.Eval(e.Row.DataItem, "UserID").ToString();
            ImageButton deleteButton = (ImageButton)e.Row.FindControl("btnDelete");
            // JavaScriptStringEncode escapes quotes in the ID so the confirm text stays a valid
            // string; returning false from confirm cancels the postback.
            deleteButton.Attributes.Add("onclick", "javascript:return confirm('" + "This will delete the User " + HttpUtility.JavaScriptStringEncode(userName) + ". Are you sure you want to delete this record? " + "')");
            
            if (Session["SecurityLevel"].ToString() != "9")
                deleteButton.Visible = false;
        }
    }

    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            // The CommandArgument carries the user ID to delete; a blank or whitespace argument is
            // ignored.
            if (e.CommandName == "DeleteUser" && Session["SecurityLevel"].ToString() == "9" && e.CommandArgument.ToString().Trim() != "")
            {
                if (objDBComponents.DeleteUser(e.CommandArgument.ToString()))
                {
                    GridView1.DataBind();
                }
            }
        }
        
        catch (Exception ex)
        {
            if (Session["ExceptionDisplayFlag"].ToString() == "1")
                objWPT_DisplayMessage.Message = "Failed to delete.System Error." + ex.Message;
            else
                objWPT_DisplayMessage.Message = "Failed to delete.System Error.";
            objWPT_DisplayMessage.DisplayError();
            objWPT_DisplayMessage.Visible = true;
        }
    }

    private bool AddUser()
    {
        // Int32.Parse throws FormatException on a non-numeric user type, which the generic handler
        // in btnAdd_Click catches; the session's UserID is passed as the last argument.
        return objDBComponents.AddUser(txtUserID.Text, txtUserName.Text, txtPwd.Text, txtLocation.Text, txtEmailID.Text, txtPhone.Text, txtPhonePrefix.Text, Int32.Parse(ddlUserType.SelectedValue), Session["UserID"].ToString());
    }
    
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Cancel empties the form, restores add mode and refreshes the grid without saving
        // anything.
        clearDataFields();
        btnAdd.Text = "Add";
        GridView1.DataBind();
    }
}

/*
 * Checks user administration end to end. A user is added, logs in to see what its user type
 * allows, and is then selected, updated and deleted. User groups are added, extended, duplicated
 * and deleted, and Cancel must start a new group. The constructor empties both group tables first,
 * so the group grid starts from nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static WPT.Tests.Site;

namespace WPT.Tests
{
    public class UserAdminTests
    {
        public UserAdminTests()
        {
            Data.Reset();
            Site.Execute("DELETE FROM WPT_UserGroupDetails; DELETE FROM WPT_UserGroups;");
        }

        [Fact]
        public void UsersAreAddedUpdatedDeletedAndCanLogIn()
        {
            Site site = Site.LoggedIn().Get("WPTUserAdmin.aspx");
            site.Post("UserInfo1$btnAdd", Form("txtUserID", "jane", "txtUserName", "Jane", "txtPwd", "Secret1", "UserInfo1$txtLocation", "Plant",
                "txtEmailID", "jane@example.com", "txtPhonePrefix", "+1", "txtPhone", "5550100", "ddlUserType", "2"));
            Assert.Contains("alert('Successfully Updated.')", site.Html);
            // Each posted field lands in its own column, with user type 2 from the drop-down.
            Assert.Equal("Jane Secret1 Plant jane@example.com 5550100 +1 2",
                string.Join(" ", Site.Rows("SELECT UserName, Password, Location, Email, Phone, PhonePrefix, UserType FROM WPT_Users WHERE UserID = 'jane'").Single()));

            // A separate Site has its own cookie container, so this login leaves the administrator
            // session in site untouched.
            Site jane = Site.LoggedIn("jane", "Secret1");
            Assert.Equal(Site.Root + "TreeViewPage.aspx", jane.Url);
            Assert.Equal("Jane(jane)", jane.Text("lblUserName"));
            // User type 2 keeps the License button enabled on the dashboard but gets the hub Add
            // button disabled on setup.
            Assert.Null(jane.Attr("Button_License", "disabled"));
            jane.Get("wpt_setup.aspx");
            Assert.Equal("disabled", jane.Attr("Hub1_btnAdd", "disabled"));

            // Row 1 is the new user; row 0 holds another user already present.
            site.Post(null, eventTarget: site.Name("GridView1"), eventArgument: "Select$1");
            Assert.Equal("jane", site.Attr("txtUserID", "value"));
            Assert.Equal("Update", site.Attr("UserInfo1$btnAdd", "value"));
            // Selecting the user does not write the stored password into the page.
            Assert.DoesNotContain("Secret1", site.Html);
            site.Post("UserInfo1$btnAdd", Form("txtUserName", "Jane Doe", "ddlUserType", "9"));
            // The password field comes back blank and is posted blank, yet the stored password
            // stays while name and type change.
            Assert.Equal("Jane Doe 9 Secret1", string.Join(" ", Site.Rows("SELECT UserName, UserType, Password FROM WPT_Users WHERE UserID = 'jane'").Single()));

            // ctl03 names the row selected as Select$1.
            site.Post("GridView1$ctl03$btnDelete");
            Assert.Equal(0, Site.Int("SELECT COUNT(*) FROM WPT_Users WHERE UserID = 'jane'"));
        }

        [Fact]
        public void UserGroupsAreAddedUpdatedAndDeleted()
        {
            Site site = Site.LoggedIn().Get("WPTUserAdmin.aspx");
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$Menu3", eventArgument: "1");
            // The list shows the display name Viewer, while the value posted below is viewer.
            Assert.Contains("Viewer", site.Text("lstAvailableUsers"));
            site.Post("imgbtnSelect", Form("lstAvailableUsers", "viewer"));
            site.Post("UserGroup1$btnAdd", Form("txtGroupName", "Night shift"));
            Assert.Equal("Night shift viewer", string.Join(" ", Site.Rows("SELECT GroupName, UserID FROM WPT_UserGroups g JOIN WPT_UserGroupDetails d ON d.UserGroupID = g.ID").Single()));

            site.Post(null, eventTarget: site.Name("gvUserGroup"), eventArgument: "Select$0");
            Assert.Equal("Night shift", site.Attr("txtGroupName", "value"));
            site.Post("imgbtnSelect", Form("lstAvailableUsers", "operator"));
            // Saving under the same name updates the selected group, which now has two members.
            site.Post("UserGroup1$btnAdd", Form("txtGroupName", "Night shift"));
            Assert.Equal(2, Site.Int("SELECT COUNT(*) FROM WPT_UserGroupDetails"));
            // After the update the button is back to Add, so the next save creates a new group.
            Assert.Equal("Add", site.Attr("UserGroup1$btnAdd", "value"));

            site.Post("UserGroup1$btnAdd", Form("txtGroupName", "Day shift"));
            Assert.Equal("Day shift,Night shift", string.Join(",", Site.Rows("SELECT GroupName FROM WPT_UserGroups ORDER BY GroupName").Select(r => r[0])));

            site.Post("UserGroup1$btnAdd", Form("txtGroupName", "Day shift"));
            // Saving a second group under an existing name is refused with this message.
            Assert.Equal("User group already exist.", site.Text("UserGroup1_objWPT_DisplayMessage_lblMessage"));

            // ctl02 is row 0, which holds Night shift, since Day shift is what remains.
            site.Post("gvUserGroup$ctl02$btnDelete");
            Assert.Equal("Day shift", Site.Scalar("SELECT GroupName FROM WPT_UserGroups"));
        }

        [Fact]
        public void CancelStartsANewGroupInsteadOfOverwritingTheSelectedOne()
        {
            Site.Execute("INSERT INTO WPT_UserGroups (GroupName) VALUES ('First')");
            Site site = Site.LoggedIn().Get("WPTUserAdmin.aspx");
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$Menu3", eventArgument: "1");
            site.Post(null, eventTarget: site.Name("gvUserGroup"), eventArgument: "Select$0");
            // Cancel drops the selection, so the next Add inserts Second instead of renaming
            // First.
            site.Post("UserGroup1$btnCancel");
            site.Post("UserGroup1$btnAdd", Form("txtGroupName", "Second"));
            Assert.Equal("First,Second", string.Join(",", Site.Rows("SELECT GroupName FROM WPT_UserGroups ORDER BY ID").Select(r => r[0])));
        }
    }
}

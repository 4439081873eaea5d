/*
 * Checks the login page over HTTP: valid credentials redirect to the dashboard, while a password
 * in the wrong case or a blank one keeps the browser on the page and shows a message in the label.
 */
using System.Collections.Generic;
using Xunit;

namespace WPT.Tests
{
    public class LoginTests
    {
        [Fact]
        public void GoodLoginOpensTheDashboard()
        {
            Site site = new Site().Get("default.aspx");
            site.Post("btnLogin", new Dictionary<string, string> { { "txtUserID", "admin" }, { "txtPassword", "admin123" } });
            Assert.Equal(Site.Root + "TreeViewPage.aspx", site.RedirectedTo);
        }

        [Theory]
        [InlineData("admin", "ADMIN123", "Invalid User ID or Password.")]
        [InlineData("admin", "", "Please enter the User ID and the Password.")]
        public void BadLoginStaysOnTheLoginPage(string user, string password, string message)
        {
            Site site = new Site().Get("default.aspx");
            site.Post("btnLogin", new Dictionary<string, string> { { "txtUserID", user }, { "txtPassword", password } });
            // Null here means the post got a plain 200 reply with no redirect at all.
            Assert.Null(site.RedirectedTo);
            Assert.Equal(message, site.Text("lblMessage"));
        }
    }
}

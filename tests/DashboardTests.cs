/*
 * Checks the dashboard reached after login, from the node group tree and the node monitor grid to
 * search, acknowledgements, the alarm popup, the menu's extra tabs, logout and per-user
 * restrictions. Each test starts from Data.Reset, so group 1 holds Room A (257) and Room B (258)
 * and group Second holds Hall (300); ids render as four hex digits, e.g. 300 as 012C. Navigation
 * works by posting the tree and menu event targets, and Monitor reads the gvNodeMonitor text that
 * most assertions inspect.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace WPT.Tests
{
    public class DashboardTests
    {
        /// <summary>
        /// Tree arguments are 'sel|' plus a node path: '1' is the second group, '0_1' the second
        /// node of the first group.
        /// </summary>
        private const string Tree = "ctl00$ContentPlaceHolder1$TreeView1";
        private const string Menu = "ctl00$ContentPlaceHolder1$Menu3";

        public DashboardTests()
        {
            Data.Reset();
        }

        private static string Monitor(Site site)
        {
            return site.Text("gvNodeMonitor");
        }

        [Fact]
        public void DashboardListsTheGroupsAndTheFirstGroupsNodes()
        {
            Site site = Site.LoggedIn();
            Assert.Equal(Site.Root + "TreeViewPage.aspx", site.Url);
            Assert.Contains("Room A - (0101)", site.Html);
            Assert.Contains("Hall - (012C)", site.Html);
            string monitor = Monitor(site);
            // Room A's row shows SetTemp 70.0 then AmbientTemp 71.5 and 80% battery from its
            // seeded reading; Hall is absent because only the first group is listed.
            Assert.Matches("0101\\s+Room A\\s+70.0\\s+71.5", monitor);
            Assert.Contains("80%", monitor);
            Assert.DoesNotContain("Hall", monitor);
            Assert.Contains("redfollowup.gif", site.Html);
        }

        [Fact]
        public void SelectingAGroupOrANodeShowsThatSelection()
        {
            Site site = Site.LoggedIn();
            site.Post(null, eventTarget: Tree, eventArgument: "sel|1");
            Assert.Contains("Hall", Monitor(site));
            Assert.DoesNotContain("Room A", Monitor(site));

            site.Post(null, eventTarget: Tree, eventArgument: "sel|0_1");
            Assert.Contains("Room B", Monitor(site));
            Assert.DoesNotContain("Room A", Monitor(site));
        }

        [Fact]
        public void SearchSelectsTheMatchingNodeOrAlerts()
        {
            Site site = Site.LoggedIn();
            // Search matches either the hex id or, without regard to case, the node name.
            site.Post("imgbtnSearch", new Dictionary<string, string> { { "txtSearch", "0102" } });
            Assert.Contains("Room B", Monitor(site));
            Assert.DoesNotContain("Room A", Monitor(site));

            site.Post("imgbtnSearch", new Dictionary<string, string> { { "txtSearch", "room a" } });
            Assert.Contains("Room A", Monitor(site));
            Assert.DoesNotContain("Room B", Monitor(site));

            site.Post("imgbtnSearch", new Dictionary<string, string> { { "txtSearch", "nothing" } });
            Assert.Contains("alert('No matching Data Found')", site.Html);
            Assert.Contains("Hall", Monitor(site));
        }

        [Fact]
        public void AcknowledgementsAreSaved()
        {
            Site.Execute("INSERT INTO WPT_DefectiveNodes (NodeID, DefectiveNodeFlag, DefectiveNodeACKFlag) VALUES (258, 1, 0)");
            Site site = Site.LoggedIn();
            // Checkbox names are taken from the HTML because the grid generates them; the two
            // boxes match 257's diagnostic alarm and 258's defective-node row, and checking both
            // sets both acknowledgement flags.
            string[] boxes = Regex.Matches(site.Html, "name=\"([^\"]*chkACK)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(2, boxes.Length);
            site.Post("btnUpdate", new Dictionary<string, string> { { boxes[0], "on" }, { boxes[1], "on" } });
            Assert.Equal(1, Site.Int("SELECT AlarmAckFlag FROM WPT_DiagnosticData WHERE NodeID = 257"));
            Assert.Equal(1, Site.Int("SELECT DefectiveNodeACKFlag FROM WPT_DefectiveNodes WHERE NodeID = 258"));
        }

        [Fact]
        public void AlarmPopupShowsTheFourGridsOrTheirLabels()
        {
            Site.Execute("INSERT INTO WPT_NodeCalibrationStatus (NodeID, [Offset], ControlPressure, Date, Status) VALUES (257, 1.26, 10, NOW(), 1)");
            Site site = Site.LoggedIn().Get("WPT_AlarmDetailsPopUp.aspx?NodeID=257");
            Assert.Equal("0101", site.Text("lblNodeID"));
            Assert.Matches("0101\\s+Room A\\s+70.0\\s+71.5", site.Text("gvNodeDetails"));
            Assert.Contains("100% 50%", site.Text("gvNodeDetails"));
            Assert.Contains("Low Battery", site.Text("gvAlarmDetails"));
            // Offset 1.26 is shown rounded to one decimal, as 1.3.
            Assert.Contains("1.3", site.Text("gvCalibrationDetails"));
            Assert.Contains("Calibrated", site.Text("gvCalibrationDetails"));

            // A node id without data produces the empty-state labels instead of grids.
            site.Get("WPT_AlarmDetailsPopUp.aspx?NodeID=999");
            Assert.Contains("No active alarms.", site.Html);
            Assert.Contains("No node details.", site.Html);
        }

        [Fact]
        public void UnhandledErrorEndsOnTheSitesErrorPage()
        {
            // Application_Error redirects; customErrors would add aspxerrorpath to the address.
            Site site = Site.LoggedIn().Get("WPT_AlarmDetailsPopUp.aspx?NodeID=x");
            // The non-numeric NodeID makes the page throw, and the site's error handler redirects
            // to its own error page.
            Assert.Equal(Site.Root + "WPT_InternalError.aspx", site.RedirectedTo);
        }

        [Fact]
        public void RepeaterHealthTabShowsNodeStatusSortable()
        {
            // The latest reading's weakest hop is the second; Min and Avg Min are of each reading's weakest hop (-70, -90).
            Site.Execute(@"INSERT INTO WPT_FwdChannelData (OrginatorID, CreatedTime, SetTemp, AmbientTemp, Battery, HopCount, RoutingInfo, RSSI)
                VALUES (257, NOW() - INTERVAL 30 MINUTE, 70, 71.5, 80, 3, '01 02 03', '-50 -90 -70')");
            Site site = Site.LoggedIn();
            site.Post(null, eventTarget: Menu, eventArgument: "3");
            string grid = site.Text("gvNodeStatus");
            // The asterisk marks hop 02; by default Room A is listed before Room B.
            Assert.Matches("0101\\s+Room A.*01\\*02 03\\s+16%\\s+16%\\s+33%", grid);
            Assert.Matches("0102\\s+Room B", grid);
            Assert.True(grid.IndexOf("Room A") < grid.IndexOf("Room B"));

            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$NetworkMonitor1$gvNodeStatus", eventArgument: "Sort$NodeName");
            // Sorting by NodeName twice switches to descending order, which puts Room B first.
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$NetworkMonitor1$gvNodeStatus", eventArgument: "Sort$NodeName");
            grid = site.Text("gvNodeStatus");
            Assert.True(grid.IndexOf("Room B") < grid.IndexOf("Room A"));
        }

        [Fact]
        public void SearchTabListsMatchingNodes()
        {
            Site site = Site.LoggedIn();
            site.Post(null, eventTarget: Menu, eventArgument: "4");
            site.Post("btnSearchNode", new Dictionary<string, string> { { "txtSearchNode", "012C" } });
            Assert.Matches("012C\\s+Hall", site.Text("gvSearchResult"));
            site.Post("btnSearchNode", new Dictionary<string, string> { { "txtSearchNode", "room" } });
            // 'room' matches both Room nodes, listed in id order.
            Assert.Matches("0101\\s+Room A\\s+0102\\s+Room B", site.Text("gvSearchResult"));
        }

        [Fact]
        public void LogoutReturnsToLoginAndTheLicencePanelStays()
        {
            Site site = Site.LoggedIn();
            // With no key drive present, the label's tooltip carries that message, and pressing
            // the licence button still leaves the label rendered.
            Assert.Contains("The key USB drive or SD card is not found.", site.Attr("Label_License", "title"));
            site.Post("Button_License");
            Assert.NotNull(site.Text("Label_License"));

            site.Post(null, eventTarget: "ctl00$lnkLogout");
            // After logout, a protected page sends the browser back to the login page.
            Assert.Equal(Site.Root + "default.aspx", site.Url);
            site.Get("TreeViewPage.aspx");
            Assert.Equal(Site.Root + "default.aspx", site.Url);
        }

        [Fact]
        public void UsersBelowLevelNineSeeTheirInputsDisabled()
        {
            // viewer has UserType 1 from Data.Reset: the licence button is disabled, search and
            // refresh stay enabled, and the acknowledgement Update button is not rendered at all.
            Site site = Site.LoggedIn("viewer", "pw1");
            Assert.Contains("disabled", site.Attr("Button_License", "disabled"));
            Assert.Null(site.Attr("txtSearch", "disabled"));
            Assert.Null(site.Attr("btnRefresh", "disabled"));
            Assert.Null(site.Attr("btnUpdate", "value"));
        }
    }
}

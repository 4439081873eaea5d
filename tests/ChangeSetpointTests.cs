/*
 * Drives the setpoint-change tab of the site through posted form events and checks the setpoint
 * commands it queues in WPT_BackChannelData. Each test starts from data reset in the constructor,
 * logs in, picks a node or group in the tree and opens the tab through OpenTab, then posts the
 * panel's buttons with field values built by Form. Queued reads the commands back in insertion
 * order, so one string comparison covers the whole queue. Node IDs appear in page text in
 * hexadecimal, so node 257 shows as 0101, 258 as 0102 and 300 as 012C.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static WPT.Tests.Site;

namespace WPT.Tests
{
    public class ChangeSetpointTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the reset runs before every test and rows
        /// inserted by one test never reach another.
        /// </summary>
        public ChangeSetpointTests()
        {
            Data.Reset();
        }

        /// <summary>Picks a tree entry ("sel|0" the first group, "sel|0_1" its second node) and opens the tab.</summary>
        private static Site OpenTab(string treeArgument, string user = "admin", string password = "admin123")
        {
            // The user and password default to the admin account; the limits test passes the
            // operator account to get the other outcome.
            Site site = Site.LoggedIn(user, password);
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$TreeView1", eventArgument: treeArgument);
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$Menu3", eventArgument: "1");
            return site;
        }

        /// <summary>The queued setpoint commands as "node:setpoint:span".</summary>
        private static string Queued()
        {
            // Only Command 1 rows count, so the pending Command 8 row inserted by
            // PendingCommandBringsTheConfirmFirst is left out; an empty queue gives the empty
            // string.
            return string.Join(" ", Site.Rows("SELECT NodeID, Param1, Param2 FROM WPT_BackChannelData WHERE Command = 1 ORDER BY ID")
                .Select(r => r[0] + ":" + r[1] + ":" + r[2]));
        }

        [Fact]
        public void WptNodeTakesFixedAndDeltaSetpoints()
        {
            Site site = OpenTab("sel|0_0");
            Assert.Equal("70", site.Text("lblSetPoint"));
            Assert.Equal("71.5", site.Text("lblZoneTemp"));

            site.Post("btnUpdate", Form("txtSetPointTemp", "75"));
            Assert.Contains("alert('Update Queued.')", site.Html);
            site.Post(null, Form("SetpointOption", "rbtnDeltaOption"), "ctl00$ContentPlaceHolder1$ChangeSetPoint1$rbtnDeltaOption");
            site.Post("btnUpdate", Form("txtSetPointTemp", "-2"));
            // The fixed 75, then a delta of -2 on the reported setpoint 70, give the queued
            // setpoints 75 and 68, each with span 0.
            Assert.Equal("257:75:0 257:68:0", Queued());
        }

        [Fact]
        public void OutOfLimitsIsRefusedOrConfirmedByLevelNine()
        {
            Site.Execute("INSERT INTO WPT_NodeCommandStatus (NodeID, SetPointLowLimit, SetPointHighLimit) VALUES (257, 60, 80)");
            Site site = OpenTab("sel|0_0");
            // 90 lies outside 55–85, so it is refused and nothing is queued; 82 lies inside that
            // range but outside the node's 60–80 limits, so the page asks for confirmation and
            // queues only after Confirm_Button.
            site.Post("btnUpdate", Form("txtSetPointTemp", "90"));
            Assert.Contains("Failed to update. Setpoint should be between 55°F and 85°F.", site.Text("lblMessage"));

            site.Post("btnUpdate", Form("txtSetPointTemp", "82"));
            Assert.Contains("confirm('The setpoint 82°F is outside the setpoint limits (60°F - 80°F). Do you want to continue?')", site.Html);
            Assert.Equal("", Queued());
            site.Post("Confirm_Button");
            Assert.Equal("257:82:0", Queued());

            // The same 82 posted as operator is refused outright, and the queue still holds only
            // the admin's command.
            Site operatorSite = OpenTab("sel|0_0", "operator", "pw2");
            operatorSite.Post("btnUpdate", Form("txtSetPointTemp", "82"));
            Assert.Contains("Failed to update.The setpoint 82°F is outside", operatorSite.Text("lblMessage"));
            Assert.Equal("257:82:0", Queued());
        }

        [Fact]
        public void WptGroupQueuesEachMemberAndNamesThoseNotReported()
        {
            // 30 has reported and 300 has not: the id of the one is a substring of the other's.
            Site.Execute(@"INSERT INTO WPT_Nodes (ID, NodeName, NetworkID, IsDeadband) VALUES (30, 'Lobby', 1, 0);
                INSERT INTO WPT_NodeGroupDetails VALUES (2, 30);
                INSERT INTO WPT_FwdChannelData (OrginatorID, NetworkID, CreatedTime, SetTemp, AmbientTemp, ProcessStatusID) VALUES (30, 1, NOW(), 70, 70, 2410);");
            Site site = OpenTab("sel|1");
            site.Post("btnUpdate", Form("txtSetPointTemp", "74"));
            // 300 is 012C in hexadecimal; only node 30, which has a row in WPT_FwdChannelData, is
            // queued.
            Assert.Contains("Update Queued.The following WPTs will not receive the setpoint change command because they have not yet reported back to the HUB:012C", site.Html);
            Assert.Equal("30:74:0", Queued());
        }

        [Fact]
        public void DeadbandNodeAndGroupQueueMidpointAndSpan()
        {
            Site site = OpenTab("sel|0_1");
            Assert.Equal("74", site.Text("CurrentCoolAbove_Label"));
            Assert.Equal("70", site.Text("CurrentHeatBelow_Label"));
            // Cool above 78 and heat below 70 are queued as midpoint 74 with span 8, the first
            // entry of the queue checked below.
            site.Post("Button1", Form("DB_ONLY_COOL_ABOVE_TextBox", "78", "DB_ONLY_HEAT_BELOW_TextBox", "70"));
            Assert.Contains("alert('Update Queued.')", site.Html);
            Assert.DoesNotContain("Failed to update.", site.Html);

            Site.Execute("INSERT INTO WPT_NodeGroup VALUES (3, 'Deadband', ''); INSERT INTO WPT_NodeGroupDetails VALUES (3, 258);");
            site = OpenTab("sel|2");
            site.Post("Button1", Form("DB_ONLY_COOL_ABOVE_TextBox", "76", "DB_ONLY_HEAT_BELOW_TextBox", "72"));
            Assert.DoesNotContain("Failed to update.", site.Html);
            Assert.Equal("258:74:8 258:74:4", Queued());

            site.Post("Button1", Form("DB_ONLY_COOL_ABOVE_TextBox", "90", "DB_ONLY_HEAT_BELOW_TextBox", "72"));
            Assert.Contains("Failed to update. Heat Below and Cool Above should be between 55°F and 85°F.", site.Text("lblMessage"));
        }

        [Fact]
        public void HybridGroupSendsSetpointToWptAndBandToDeadbandMembers()
        {
            Site site = OpenTab("sel|0");
            site.Post("Button7", Form("WPT_DB_GROUP_SetPointTemp_TextBox", "73", "WPT_DB_GROUP_Cool_Above_TextBox", "76", "WPT_DB_GROUP_Heat_Below_TextBox", "72"));
            Assert.Contains("alert('Update Queued.')", site.Html);
            Assert.DoesNotContain("Failed to update.", site.Html);
            // The WPT member 257 takes the setpoint 73 with span 0, and the deadband member 258
            // takes 74, the midpoint of 76 and 72, with span 4.
            Assert.Equal("257:73:0 258:74:4", Queued());
        }

        [Fact]
        public void NodeThatNeverReportedShowsNoPanel()
        {
            Site site = OpenTab("sel|1_0");
            Assert.Contains("This node has not yet communicated", site.Text("lblMessage"));
            Assert.Null(site.Attr("btnUpdate", "value"));
        }

        [Fact]
        public void PendingCommandBringsTheConfirmFirst()
        {
            Site.Execute("INSERT INTO WPT_BackChannelData (NodeID, Command, StatusID, CreatedTime) VALUES (257, 8, 0, NOW())");
            Site site = OpenTab("sel|0_0");
            Assert.Contains("return confirm('A Keypad Lock/UnLock command is still pending for node 0101. Send the Setpoint Change command anyway?')",
                site.Attr("btnUpdate", "onclick"));
        }

        [Fact]
        public void AfterASearchADeadbandNodeTakesTheDeadbandBranch()
        {
            Site site = Site.LoggedIn();
            // The search for 0102 selects node 258 without the tree, and the deadband fields then
            // apply: 76 and 72 give midpoint 74 and span 4.
            site.Post("imgbtnSearch", Form("txtSearch", "0102"));
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$Menu3", eventArgument: "1");
            site.Post("Button1", Form("DB_ONLY_COOL_ABOVE_TextBox", "76", "DB_ONLY_HEAT_BELOW_TextBox", "72"));
            Assert.Equal("258:74:4", Queued());
        }

        [Fact]
        public void ConfirmedDeltaIsSentAsAChange()
        {
            // The high limit 71 sits just below 70 + 3, so the delta of 3 gives 73, which needs
            // confirmation and is then queued as the absolute 73.
            Site.Execute("INSERT INTO WPT_NodeCommandStatus (NodeID, SetPointLowLimit, SetPointHighLimit) VALUES (257, 60, 71)");
            Site site = OpenTab("sel|0_0");
            site.Post(null, Form("SetpointOption", "rbtnDeltaOption"), "ctl00$ContentPlaceHolder1$ChangeSetPoint1$rbtnDeltaOption");
            site.Post("btnUpdate", Form("txtSetPointTemp", "3"));
            Assert.Contains("The setpoint 73°F is outside", site.Html);
            site.Post("Confirm_Button");
            Assert.Equal("257:73:0", Queued());
        }
    }
}

/*
 * Walks the setup page's tabs for hub, repeaters, nodes, node groups and network details, posting
 * each form and checking the database rows it writes. Tabs past the first open through a postback
 * to the page's menu, and grid rows are picked with Select postbacks. Each edit is therefore a
 * chain of posts on one session, each built from the page the last one returned. IDs are typed and
 * shown as hexadecimal text but stored as numbers: node 0201 becomes row 513.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static WPT.Tests.Site;

namespace WPT.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// The setup page's outer menu; its postback argument is the tab index.
        /// </summary>
        private const string Menu = "ctl00$ContentPlaceHolder1$Menu3";

        public SetupTests()
        {
            Data.Reset();
        }

        private static Site OpenTab(int tab)
        {
            Site site = Site.LoggedIn().Get("wpt_setup.aspx");
            // Tab 0 is what the page shows on first load, so no menu postback is sent for it.
            if (tab > 0)
                site.Post(null, eventTarget: Menu, eventArgument: tab.ToString());
            return site;
        }

        /// <summary>The __doPostBack argument of a grid's row command or select link in the current page.</summary>
        private static void Select(Site site, string grid, int row)
        {
            // Site.Name finds the grid's full name from a name attribute or a __doPostBack call in
            // the page; the row index counts from 0.
            site.Post(null, eventTarget: site.Name(grid), eventArgument: "Select$" + row);
        }

        [Fact]
        public void HubIsShownAndUpdated()
        {
            Site site = OpenTab(0);
            Assert.Equal("1", site.Attr("txtHubID", "value"));
            Assert.Equal("Main", site.Attr("Hub1_txtLocation", "value"));
            // A is read as hexadecimal, so the hub is stored with ID 10.
            site.Post("btnAdd", Form("txtHubID", "A", "Hub1$txtLocation", "Plant"));
            Assert.Contains("alert('Successfully Updated.')", site.Html);
            // Single() also shows the hub row was replaced rather than joined by a second one.
            Assert.Equal("10 Plant", string.Join(" ", Site.Rows("SELECT ID, Location FROM WPT_Hub").Single()));

            site.Post("btnAdd", Form("txtHubID", "12", "Hub1$txtLocation", "Plant"));
            // 12 is refused with Invalid Network ID, unlike A.
            Assert.Contains("Invalid Network ID", site.Text("Hub1_objWPT_DisplayMessage_lblMessage"));
        }

        [Fact]
        public void RepeatersAreAddedUpdatedAndDeleted()
        {
            Site site = OpenTab(1);
            // The offered ID 11 is hexadecimal for 17, the ID the added repeater gets; afterwards
            // the field offers 12.
            Assert.Equal("11", site.Attr("txtRepeaterID", "value"));
            site.Post("Repeater1$btnAdd", Form("Repeater1$txtLocation", "Hall"));
            Assert.Equal("17 Hall", string.Join(" ", Site.Rows("SELECT ID, Location FROM WPT_Repeaters").Single()));
            Assert.Equal("12", site.Attr("txtRepeaterID", "value"));

            // Selecting row 0 loads the repeater into the form and turns Add into Update.
            Select(site, "gvRepeater", 0);
            Assert.Equal("Update", site.Attr("Repeater1$btnAdd", "value"));
            site.Post("Repeater1$btnAdd", Form("Repeater1$txtLocation", "Roof"));
            Assert.Equal("Roof", Site.Scalar("SELECT Location FROM WPT_Repeaters WHERE ID = 17"));
            Assert.Null(site.Attr("txtRepeaterID", "readonly"));

            // The first control whose name ends in btnDelete removes the only repeater, leaving
            // the table empty.
            site.Post("btnDelete");
            Assert.Equal(0, Site.Int("SELECT COUNT(*) FROM WPT_Repeaters"));
        }

        [Fact]
        public void NodesAreAddedUpdatedAndDeleted()
        {
            Site site = OpenTab(2);
            // 012D is the ID after 012C, the seeded node 300.
            Assert.Equal("012D", site.Attr("txtNodeID", "value"));
            site.Post("Node1$btnAdd", Form("txtNodeID", "0201", "txtNodeName", "Office", "Node1$txtLocation", "L3", "txtBacnetID", "513"));
            // Fields left out of the post keep their page values, giving network 1 and IsDeadband
            // False.
            Assert.Equal("Office L3 513 1 False", string.Join(" ", Site.Rows("SELECT NodeName, Location, BACnetObjectID, NetworkID, IsDeadband FROM WPT_Nodes WHERE ID = 513").Single()));

            // The new node is the fourth grid row, index 3.
            Select(site, "gvNodes", 3);
            Assert.Equal("0201", site.Attr("txtNodeID", "value"));
            site.Post("Node1$btnAdd", Form("txtNodeName", "Office 2"));
            Assert.Equal("Office 2", Site.Scalar("SELECT NodeName FROM WPT_Nodes WHERE ID = 513"));

            // ctl05 names the row selected as index 3, since row controls are numbered from ctl02.
            site.Post("gvNodes$ctl05$btnDelete");
            Assert.Equal(0, Site.Int("SELECT COUNT(*) FROM WPT_Nodes WHERE ID = 513"));
        }

        [Fact]
        public void NodeFormRefusesBadEntriesAndKeepsWhatWasTyped()
        {
            Site site = OpenTab(2);
            // 0050 is below 0101, the lowest accepted node ID.
            site.Post("Node1$btnAdd", Form("txtNodeID", "0050", "txtNodeName", "Low"));
            Assert.Equal("Failed to Update.Node ID Should be Between 0101 to FFFE", site.Text("Node1_objWPT_DisplayMessage_lblMessage"));
            // 0101 already exists, so the add is refused even with a new name.
            site.Post("Node1$btnAdd", Form("txtNodeID", "0101", "txtNodeName", "Again", "txtBacnetID", "1"));
            Assert.Equal("Failed to Update.Node ID already exists.", site.Text("Node1_objWPT_DisplayMessage_lblMessage"));
            site.Post("Node1$btnAdd", Form("txtNodeID", "", "txtNodeName", "Kept", "Node1$txtLocation", "There"));
            Assert.Equal("Failed to Update.Invalid Node ID/Name.", site.Text("Node1_objWPT_DisplayMessage_lblMessage"));
            // After a refusal, the typed name and location come back in the form rather than
            // cleared.
            Assert.Equal("Kept", site.Attr("txtNodeName", "value"));
            Assert.Equal("There", site.Attr("Node1_txtLocation", "value"));
        }

        [Fact]
        public void NodeGroupsAreAddedUpdatedAndDeleted()
        {
            // Node 400 starts with OccState 3, so the reset checked below shows up; node 401
            // starts with none.
            Site.Execute("INSERT INTO WPT_Nodes (ID, NodeName, NetworkID, IsDeadband, OccState) VALUES (400, 'Free', 1, 0, 3), (401, 'Spare', 1, 0, NULL)");
            Site site = OpenTab(3);
            // Image buttons are posted with .x and .y coordinates; the list value picks node 400.
            site.Post("imgbtnSelect", Form("lstAvailableNodes", "400"));
            site.Post("NodeGroup1$btnAdd", Form("txtGroupName", "Third", "txtDescription", "New"));
            Assert.Contains("alert('Successfully Updated.')", site.Html);
            // The new group is saved as ID 3 with node 400 as its only member.
            Assert.Equal("3 Third New 400", string.Join(" ", Site.Rows("SELECT g.ID, NodeGroupName, Remarks, NodeID FROM WPT_NodeGroup g JOIN WPT_NodeGroupDetails d ON d.NodeGroupID = g.ID WHERE g.ID = 3").Single()));

            // The update and the OccState check below run with the group's IsToDEnabled flag set.
            Site.Execute("UPDATE WPT_NodeGroupSetPoint SET IsToDEnabled = 1 WHERE NodeGroupID = 3");
            // Row index 2 is the group just added.
            Select(site, "gvNodeGroup", 2);
            Assert.Equal("Update", site.Attr("NodeGroup1$btnAdd", "value"));
            site.Post("imgbtnUnselect", Form("lstSelectedNodes", "400"));
            site.Post("imgbtnSelect", Form("lstAvailableNodes", "401"));
            site.Post("NodeGroup1$btnAdd", Form("txtGroupName", "Third floor"));
            Assert.Equal("Third floor 401", string.Join(" ", Site.Rows("SELECT NodeGroupName, NodeID FROM WPT_NodeGroup g JOIN WPT_NodeGroupDetails d ON d.NodeGroupID = g.ID WHERE g.ID = 3").Single()));
            // Node 400 left the group, and its OccState went from 3 to 0.
            Assert.Equal(0, Site.Int("SELECT OccState FROM WPT_Nodes WHERE ID = 400"));

            site.Post("NodeGroup1$btnAdd", Form("txtGroupName", "Default"));
            // Default is an existing group's name, so the update is refused.
            Assert.Contains("Group Name already exists.", site.Text("NodeGroup1_objWPT_DisplayMessage_lblMessage"));

            // ctl04 names the row selected as index 2.
            site.Post("gvNodeGroup$ctl04$btnDelete");
            Assert.Equal(0, Site.Int("SELECT COUNT(*) FROM WPT_NodeGroup WHERE ID = 3"));
        }

        [Fact]
        public void NetworkDetailsSaveTheUnitAndTheBacnetID()
        {
            Site site = OpenTab(4);
            // The saved unit carries over to the dashboard's setpoint heading.
            site.Post("Button1", Form("TempDisplay_DropDownList", "°C"));
            site.Get("TreeViewPage.aspx");
            Assert.Contains("Setpoint (°C)", site.Html);

            // The current page is the dashboard, so the setup page is loaded and tab 4 reopened
            // before its form can be posted.
            site.Get("wpt_setup.aspx").Post(null, eventTarget: Menu, eventArgument: "4");
            site.Post("Button1", Form("TempDisplay_DropDownList", "°F"));
            // Clearing the restart flag first shows that the update below sets it.
            Site.Execute("UPDATE WPT_SysConfig SET ConfigValue = '0' WHERE ConfigName = 'BACnetRestartFlag'");
            site.Post("BACnet_Update_Button", Form("tbVID", "42"));
            Assert.Equal("42", Site.Scalar("SELECT ConfigValue FROM WPT_SysConfig WHERE ConfigName = 'BACnetVirtualNID'"));
            Assert.Equal("1", Site.Scalar("SELECT ConfigValue FROM WPT_SysConfig WHERE ConfigName = 'BACnetRestartFlag'"));

            Site.Execute("UPDATE WPT_SysConfig SET ConfigValue = '0' WHERE ConfigName = 'BACnetRestartFlag'");
            site.Post("BACnet_Update_Button", Form("tbVID", "42"));
            // Posting the unchanged ID 42 leaves the flag at 0, so it is raised only when the
            // stored value changes.
            Assert.Equal("0", Site.Scalar("SELECT ConfigValue FROM WPT_SysConfig WHERE ConfigName = 'BACnetRestartFlag'"));
        }
    }
}

/*
 * Drives the command center page through HTTP posts and checks both the rendered HTML and the rows
 * the page writes to WPT_BackChannelData. Each test starts from Data.Reset plus two
 * WPT_NodeCommandStatus rows, opens a tab by posting the menu's event target, then uses Go to pick
 * a node or node group before pressing that tab's buttons. Queued renders the queue for one
 * command number as space-separated NodeID:Param1:Param2 strings, so assertions check ordering and
 * how rows accumulate across posts.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static WPT.Tests.Site;

namespace WPT.Tests
{
    public class CommandCenterTests
    {
        /// <summary>
        /// Postback event target of the tab menu; the event argument is the zero-based tab index,
        /// walked from 0 to 9 in EachMenuItemOpensItsOwnView.
        /// </summary>
        private const string Menu = "ctl00$ContentPlaceHolder1$menuCommand";

        public CommandCenterTests()
        {
            Data.Reset();
            // Node 257 starts with limits 60/80 and the keypad locked, 258 with 62/78 and
            // unlocked; the keypad and setpoint tests read these values back.
            Site.Execute("INSERT INTO WPT_NodeCommandStatus (NodeID, SetPointLowLimit, SetPointHighLimit, KeypadLocked) VALUES (257, 60, 80, 1), (258, 62, 78, 0)");
        }

        private static Site OpenTab(int tab)
        {
            Site site = Site.LoggedIn().Get("wpt_commands.aspx");
            // The tests treat tab 0 as the view shown on first load, so only the other tabs need
            // the menu postback.
            if (tab > 0)
                site.Post(null, eventTarget: Menu, eventArgument: tab.ToString());
            return site;
        }

        /// <summary>Picks a node, or with group set a node group, in a control's CommandSettings and clicks Go.</summary>
        private static void Go(Site site, string control, string node = null, string group = null)
        {
            // The radio value decides which dropdown the page reads: rbtnNode pairs with ddlNode,
            // rbtnNodeGroup with ddlNodeGroup.
            Dictionary<string, string> form = group == null
                ? Form("ctl00$ContentPlaceHolder1$" + control + "$CommandSettings1$CommandMode", "rbtnNode", control + "$CommandSettings1$ddlNode", node)
                : Form("ctl00$ContentPlaceHolder1$" + control + "$CommandSettings1$CommandMode", "rbtnNodeGroup", control + "$CommandSettings1$ddlNodeGroup", group);
            site.Post(control + "$CommandSettings1$btnGo", form);
        }

        private static string Queued(int command)
        {
            // Rows are ordered by ID, so the joined string follows queue order; with no rows the
            // result is an empty string.
            return string.Join(" ", Site.Rows("SELECT NodeID, Param1, Param2 FROM WPT_BackChannelData WHERE Command = @p0 ORDER BY ID", command)
                .Select(r => r[0] + ":" + r[1] + ":" + r[2]));
        }

        [Fact]
        public void EachMenuItemOpensItsOwnView()
        {
            Site site = OpenTab(0);
            string[] marks = { "KeypadLock1_CommandSettings1", "SetpointLimits1_CommandSettings1", "AutoCalibration1_CommandSettings1",
                "Archive_ArchiveDatabase1_WPT_Arch_Label", "ArchiveDaily1_txtStartDate", "NodeBatteryTimestamp1_txtInstallDate",
                "WPT_RptCmdDetails1_btnViewChart", "IxteDorSettings1_txtDRASHost", "RawDataQuery1_txtNodeIDs", "NodeStatus_gvNodeStatus" };
            // For each tab its own marker id must appear and all nine others must be absent, so a
            // tab replaces the previous view rather than adding to it.
            for (int tab = 0; tab < marks.Length; tab++)
            {
                site.Post(null, eventTarget: Menu, eventArgument: tab.ToString());
                Assert.Contains("id=\"ctl00_ContentPlaceHolder1_" + marks[tab], site.Html);
                for (int other = 0; other < marks.Length; other++)
                    if (other != tab)
                        Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolder1_" + marks[other], site.Html);
            }
        }

        [Fact]
        public void KeypadLockShowsTheStateAndQueuesTheToggle()
        {
            Site site = OpenTab(0);
            Go(site, "KeypadLock1", node: "257");
            // Node 257 was seeded with KeypadLocked 1, so the button offers the opposite action.
            Assert.Equal("Locked", site.Text("lblKeypadLocked"));
            Assert.Equal("Unlock", site.Attr("btnLock", "value"));
            site.Post("btnLock");
            Assert.Contains("alert('Successfully Updated.')", site.Html);
            // Pressing Unlock queues command 8 with Param1 0.
            Assert.Equal("257:0:0", Queued(8));
            // Once a command is queued, the button asks for confirmation; 0101 is node 257 written
            // as four hexadecimal digits.
            Assert.Contains("return confirm('A Keypad Lock/UnLock command is still pending for node 0101.", site.Attr("btnLock", "onclick"));

            // Group 1 holds nodes 257 and 258, so each group press queues one row per member:
            // Unlock adds 257:0:0 and 258:0:0, Lock adds both again with Param1 1.
            Go(site, "KeypadLock1", group: "1");
            site.Post("btnUnLock");
            Assert.Equal("257:0:0 257:0:0 258:0:0", Queued(8));
            site.Post("btnLock");
            Assert.Equal("257:0:0 257:0:0 258:0:0 257:1:0 258:1:0", Queued(8));

            // Node 300 has no seeded command status row.
            Go(site, "KeypadLock1", node: "300");
            Assert.Contains("This node has not yet communicated", site.Text("KeypadLock1_objWPT_DisplayMessage_lblMessage"));
        }

        [Fact]
        public void SetpointLimitsAreShownAndTheNewOnesQueued()
        {
            Site site = OpenTab(1);
            Go(site, "SetpointLimits1", node: "257");
            Assert.Equal("60", site.Text("lblLowLimit"));
            Assert.Equal("80", site.Text("lblHighLimit"));
            site.Post("SetpointLimits1$btnSend", Form("txtLowLimit", "62", "txtHighLimit", "78"));
            Assert.Contains("alert('Successfully Sent.')", site.Html);
            // Limits are queued as command 9 with the low limit in Param1 and the high limit in
            // Param2.
            Assert.Equal("257:62:78", Queued(9));

            Go(site, "SetpointLimits1", group: "1");
            Assert.Equal("62", site.Text("lblLowLimit"));
            Assert.Equal("78", site.Text("lblHighLimit"));
            site.Post("SetpointLimits1$btnSend", Form("txtLowLimit", "64", "txtHighLimit", "76"));
            Assert.Equal("257:62:78 257:64:76 258:64:76", Queued(9));

            // A low limit of 80 above a high limit of 70 is refused with the failure message.
            site.Post("SetpointLimits1$btnSend", Form("txtLowLimit", "80", "txtHighLimit", "70"));
            Assert.Contains("Failed to send.", site.Text("SetpointLimits1_objWPT_DisplayMessage_lblMessage"));
        }

        [Fact]
        public void BatteryTimestampIsQueuedOrRefused()
        {
            Site site = OpenTab(5);
            // The install date is 1 December of the current year; the format's only placeholder is
            // yyyy.
            site.Post("NodeBatteryTimestamp1$btnSend", Form("NodeBatteryTimestamp1$CommandSettings1$ddlNode", "258", "txtInstallDate", System.DateTime.Now.ToString("12/1/yyyy")));
            Assert.Contains("alert('Successfully Sent.')", site.Html);
            // Param2 is the last two digits of the install year.
            Assert.Equal("258:18:" + (System.DateTime.Now.Year % 100), Queued(11));

            // 1990 lies more than five years from the current year, so the send is refused.
            site.Post("NodeBatteryTimestamp1$btnSend", Form("txtInstallDate", "1/1/1990"));
            Assert.Equal("Failed to send.Year should be (+ or -) 5 of current year.", site.Text("NodeBatteryTimestamp1_objWPT_DisplayMessage_lblMessage"));
        }
    }
}

/*
 * Exercises the command center tabs for calibration, command details, demand response settings,
 * raw data and the archive, each test opening one tab by menu index and asserting on both page
 * output and database rows. The constructor resets shared data, empties the two archive tables and
 * fixes the demand response settings that the settings test later reads back. Results are read
 * either from rendered controls through Site or straight from tables, so most tests check what the
 * page shows and what it stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static WPT.Tests.Site;

namespace WPT.Tests
{
    /// <summary>The command center's calibration, command details, DR settings, raw data, node status and archive tabs.</summary>
    public class CommandTabsTests
    {
        private const string Menu = "ctl00$ContentPlaceHolder1$menuCommand";

        public CommandTabsTests()
        {
            Data.Reset();
            // Archive tables live in the WPT_Arch schema and Data.Reset leaves them alone, so they
            // are cleared here; the archive panel test expects them empty at the start.
            Site.Execute(@"DELETE FROM WPT_Arch.WPT_FwdChannelData; DELETE FROM WPT_Arch.WPT_FCDHistory;
                UPDATE WPT_IxteDorSettings SET SetTempOption = 1, Delta1 = 2, Delta2 = 4, DRAPWSUsername = 'wpt', DRAPWSPassword = 'wpt';");
        }

        private static Site OpenTab(int tab)
        {
            Site site = Site.LoggedIn().Get("wpt_commands.aspx");
            // Unlike the keypad suite's helper, this one posts the menu event for every index,
            // including 0.
            site.Post(null, eventTarget: Menu, eventArgument: tab.ToString());
            return site;
        }

        [Fact]
        public void CalibrationComputesTheOffsetQueuesItAndClears()
        {
            // Readings chosen so that one stable block closes after 1 hour: mean of SetTemp - AmbientTemp is 1.77, so 2.
            Site.Execute(@"INSERT INTO WPT_FwdChannelData (OrginatorID, CreatedTime, SetTemp, AmbientTemp, CalOffset, Pressure, FWVersion) VALUES
                (257, NOW() - INTERVAL 150 MINUTE, 72, 70, 0, 8.0, '40'), (257, NOW() - INTERVAL 120 MINUTE, 72, 70.5, 0, 8.2, '40'),
                (257, NOW() - INTERVAL 85 MINUTE, 72, 70.2, 0, 7.9, '40')");
            Site site = OpenTab(2);
            site.Post("AutoCalibration1$CommandSettings1$btnGo", Form("AutoCalibration1$CommandSettings1$ddlNode", "257"));
            // The text after the 'Status ' header is the single data row; with no calibration yet,
            // its fields are dashes.
            Assert.Equal("0101 -- -- -- Not calibrated", site.Text("gvCalibrationStatus").Split(new[] { "Status " }, StringSplitOptions.None)[1]);

            site.Post("btnCalibrate", Form("tbControlPressure", "8"));
            // The offset is shown as 2.0 beside the control pressure 8, queued as command 10's
            // Param1 2, and stored in WPT_NodeCalibrationStatus as 2.00 with Status 1.
            Assert.Matches("0101 2.0 8 \\S+ \\S+ \\S+ Calibrated", site.Text("gvCalibrationStatus"));
            Assert.Equal(2, Site.Int("SELECT Param1 FROM WPT_BackChannelData WHERE NodeID = 257 AND Command = 10"));
            Assert.Equal("2.00 1", string.Join(" ", Site.Rows("SELECT [Offset], Status FROM WPT_NodeCalibrationStatus WHERE NodeID = 257").Single()));
            Assert.Contains("return confirm('A Auto Calibration command is still pending for node 0101.", site.Attr("btnCalibrate", "onclick"));

            site.Post("btnCalibrate", Form("tbControlPressure", "30"));
            Assert.Equal("Zone Control Pressure should be in the range of (0-20).", site.Text("AutoCalibration1_objWPT_DisplayMessage_lblMessage"));

            // Clear queues a second command 10 with Param1 0, so the queue reads 2 then 0.
            site.Post("btnClear");
            Assert.Contains("Calibration cleared", site.Text("gvCalibrationStatus"));
            Assert.Equal("2 0", string.Join(" ", Site.Rows("SELECT Param1 FROM WPT_BackChannelData WHERE Command = 10 ORDER BY ID").Select(r => r[0])));

            // In group mode a pending command of any member prompts, even when a later member has none.
            Site.Execute("INSERT INTO WPT_Nodes (ID, NodeName, NetworkID, IsDeadband) VALUES (259, 'Room C', 1, 0); INSERT INTO WPT_NodeGroupDetails VALUES (1, 259);");
            site.Post("AutoCalibration1$CommandSettings1$btnGo", Form("ctl00$ContentPlaceHolder1$AutoCalibration1$CommandSettings1$CommandMode", "rbtnNodeGroup",
                "AutoCalibration1$CommandSettings1$ddlNodeGroup", "1"));
            Assert.Contains("return confirm('A Auto Calibration command is still pending for node 0101.", site.Attr("btnCalibrate", "onclick"));
        }

        [Fact]
        public void CalibrationSetupIsSavedReloadedAndChecked()
        {
            // Removing the stored setup makes the tab show its default control pressure of 8.0.
            Site.Execute("DELETE FROM WPT_SysConfig WHERE ConfigName = 'CalibrationSetup'");
            Site site = OpenTab(2);
            Assert.Equal("8.0", site.Attr("tbSetupControlPressure", "value"));
            site.Post("AutoCalibration1$btnSave", Form("tbSetupControlPressure", "9.5", "ddlPeriod", "7"));
            // The setup is one comma-separated string; 9.5 and 7 come from this post, and the
            // three values between are the ones the form already carried.
            Assert.Equal("9.5,0.5,1,1.0,7", Site.Scalar("SELECT ConfigValue FROM WPT_SysConfig WHERE ConfigName = 'CalibrationSetup'"));
            // A fresh GET followed by the tab postback shows that the value is read back from
            // WPT_SysConfig.
            site.Get("wpt_commands.aspx").Post(null, eventTarget: Menu, eventArgument: "2");
            Assert.Equal("9.5", site.Attr("tbSetupControlPressure", "value"));

            site.Post("AutoCalibration1$btnSave", Form("tbSetupControlPressure", "25"));
            Assert.Equal("Control Pressure should be in the range of (0-20).", site.Text("WPT_DisplayMessageSetup_lblMessage"));
            // The refused pressure of 25 leaves the stored string unchanged.
            Assert.Equal("9.5,0.5,1,1.0,7", Site.Scalar("SELECT ConfigValue FROM WPT_SysConfig WHERE ConfigName = 'CalibrationSetup'"));
        }

        [Fact]
        public void CommandDetailsListTheLimitsInTheUnit()
        {
            Site.Execute("INSERT INTO WPT_NodeCommandStatus (NodeID, SetPointLowLimit, SetPointHighLimit, KeypadLocked) VALUES (257, 59, 86, 1)");
            Site site = OpenTab(6);
            // The headers carry (F) because Data.Reset sets the temperature unit registry value to
            // Fahrenheit.
            Assert.Equal("Node ID Node Name SetPointLowLimit(F) SetPointHighLimit(F) Keypad Command Status Last Updated 0101 Room A 59 86 Locked",
                site.Text("WPT_RptCmdDetails1_GridView1"));
            Site.Execute("UPDATE WPT_NodeCommandStatus SET SetPointLowLimit = 60");
            // Clicking View re-queries the table, so the changed low limit of 60 shows without
            // reopening the tab.
            site.Post("WPT_RptCmdDetails1$btnViewChart");
            Assert.Contains("0101 Room A 60 86", site.Text("WPT_RptCmdDetails1_GridView1"));
        }

        [Fact]
        public void DemandResponseSettingsLoadAndSave()
        {
            Site site = OpenTab(7);
            Assert.Equal("2", site.Attr("txtModDeltaValue", "value"));
            // An empty password field keeps the stored password, as the row check that follows
            // shows.
            site.Post("IxteDorSettings1$btnSave", Form("txtModDeltaValue", "3", "txtHighDeltaValue", "5", "txtPassword", ""));
            Assert.Contains("alert('Successfully Updated.')", site.Html);
            Assert.Equal("3 5 wpt", string.Join(" ", Site.Rows("SELECT Delta1, Delta2, DRAPWSPassword FROM WPT_IxteDorSettings").Single()));

            site.Post("IxteDorSettings1$btnSave", Form("txtModDeltaValue", "30", "txtHighDeltaValue", "x"));
            Assert.StartsWith("Failed to Update.", site.Text("IxteDorSettings1_objWPT_DisplayMessage_lblMessage"));
            // The rejected save of 30 and x leaves Delta1 at 3 from the previous save.
            Assert.Equal(3, Site.Int("SELECT Delta1 FROM WPT_IxteDorSettings"));
        }

        [Fact]
        public void RawDataQueryDownloadsEveryResultSet()
        {
            DateTime now = DateTime.Now;
            Site site = OpenTab(8);
            Dictionary<string, string> form = site.FormFields();
            // Start and end default to the current hour and the next one, e.g. at 3:40 PM the pair
            // is '3:00 PM 4:00 PM'; when the hour is 12 the end is expected to equal the start.
            Assert.Equal(now.ToString("h:00 tt") + " " + (now.Hour == 12 ? now : now.AddHours(1)).ToString("h:00 tt"),
                form[site.Name("RawDataQuery1$StartTime_DropDownList")] + " " + form[site.Name("RawDataQuery1$EndTime_DropDownList")]);
            site.Post("RawDataQuery1$btnGetRawData", Form("RawDataQuery1$txtNodeIDs", "0101,01G2"));
            // 01G2 is not a hexadecimal node id, so the whole request fails.
            Assert.StartsWith("Failed to get rawdata.", site.Text("RawDataQuery1_objWPT_DisplayMessage_lblMessage"));

            site.Post("RawDataQuery1$btnGetRawData", Form("RawDataQuery1$txtNodeIDs", "0101,0102"));
            // The response is a tab-separated text download, not an HTML page; lines are split on
            // either line ending, and blank ones are dropped.
            string[] lines = site.Html.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("NodeID\tNodeName\tLocation\tBACnetObjectID\tNetworkID\tIsDeadband\t", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("OriginatorID\tCreatedTime\tAmbientTemp(F)\tSetTemp(F)\tCoolAbove(F)\tHeatBelow(F)"));
            // Node 257's reading lists AmbientTemp 71.5 before SetTemp 70.0, matching the header
            // order.
            Assert.Contains(lines, l => l.StartsWith("257\t") && l.Contains("\t71.5\t70.0\t"));
            Assert.Contains(lines, l => l.Contains("Setpointtemperature(F)"));
            Assert.Contains(lines, l => l.Contains("Occupancytemp(F)"));
            Assert.DoesNotContain("<html", site.Html);
        }

        [Fact]
        public void ArchivePanelShowsTheRangeAndBacksUp()
        {
            Site site = OpenTab(3);
            Assert.Equal("No data available in the archive database", site.Text("WPT_Arch_Label"));
            Site.Execute(@"INSERT INTO WPT_Arch.WPT_FwdChannelData (OrginatorID, CreatedTime, SetTemp, AmbientTemp) VALUES (257, '2025-01-02 10:00:00', 68, 69);
                INSERT INTO WPT_Arch.WPT_FCDHistory (OrginatorID, CreatedTime, SetTemp, AmbientTemp) VALUES (258, '2024-06-01 08:00:00', 70, 70);");
            // The tab is opened again because the label is computed when the tab renders.
            site = OpenTab(3);
            // The range spans both archive tables: the earliest time comes from WPT_FCDHistory and
            // the latest from WPT_FwdChannelData.
            Assert.Equal("Data available in the archive database from 6/1/2024 8:00:00 AM-1/2/2025 10:00:00 AM", site.Text("WPT_Arch_Label"));

            site.Post("btnBackupDatabase");
            Assert.Contains("alert('Successfully Done.')", site.Html);
            // The backup path is read from the label, and the file must contain node 257's archive
            // row as tab-separated text.
            string file = site.Text("lblBackupPath").Replace("Backup Location : ", "");
            Assert.StartsWith("/var/tmp/wpt_backup/WPT_", file);
            Assert.Contains("\t257\t1\t", File.ReadAllText(file));
        }

        [Fact]
        public void ArchiveDailyReportListsTheArchiveRowsAndOpensFromThePanel()
        {
            Site.Execute("INSERT INTO WPT_Arch.WPT_FwdChannelData (OrginatorID, CreatedTime, SetTemp, AmbientTemp, Battery, HopCount, RoutingInfo, RSSI) VALUES (257, NOW() - INTERVAL 2 HOUR, 66, 67, 90, 1, '01', '-50')");
            Site site = OpenTab(4);
            site.Post("ArchiveDaily1$btnViewChart", Period("ArchiveDaily1"));
            string grid = site.Text("ArchiveDaily1_GridView1");
            // Only the archived reading for 257 appears; Room B's live reading from Data.Reset is
            // absent, so the report reads the archive table.
            Assert.Matches("0101 Room A \\S+ \\S+ \\S+ 66.0 67.0 90% 01 83%", grid);
            Assert.DoesNotContain("Room B", grid);

            site.Post(null, eventTarget: Menu, eventArgument: "3");
            site.Post("btnDailyPerformanceReport");
            // The panel button redirects to the archive daily performance page, which lists the
            // same archived row.
            Assert.Equal(Site.Root + "WPT_RptDailyPerformanceMixed_Arch.aspx", site.Url);
            site.Post("btnViewChart", Period("WPT_RptDailyPerformanceMixed_Arch1"));
            Assert.Matches("0101 Room A \\S+ \\S+ \\S+ 66.0 67.0", site.Text("GridView1"));
        }
    }
}

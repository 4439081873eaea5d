/*
 * Exercises the four report sub-tabs against a fixed seed. Each test opens the Reports tab through
 * two menu postbacks, then posts the report control's period fields with its view button and reads
 * the rendered grid or chart. It then clicks the export button and counts the tab-separated lines
 * that come back. The constructor reseeds before every test, so counts such as 25 readings for
 * node 0102 hold in any test order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace WPT.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Site.Name takes keys starting with ctl00$ as full names, so prefixed keys resolve to
        /// exactly this report control instead of the first control whose name merely ends the same
        /// way.
        /// </summary>
        private const string Prefix = "ctl00$ContentPlaceHolder1$WPT_Report1$";

        public ReportTests()
        {
            Data.Reset();
            // xUnit builds a new instance per test, so the reset and this seed run before every
            // test. The seed adds 24 readings for node 258, shown as 0102, at 2, 4, … 48 minutes
            // ago. It also adds one alarm of type 6 each for nodes 258 and 300, two hours ago.
            Site.Execute(@"INSERT INTO WPT_FwdChannelData (OrginatorID, CreatedTime, SetTemp, AmbientTemp, Battery, HopCount, RoutingInfo, RSSI)
                SELECT 258, NOW() - INTERVAL (2 * seq) MINUTE, 71, 72, 55, 1, '01 03', '-50 -60' FROM seq_1_to_24;
                INSERT INTO WPT_DiagnosticData (NodeID, AlarmTypeID, AlarmValue, AlarmFlag, NoOfCycle, CreatedTime)
                  VALUES (258, 6, '45', 0, 2, NOW() - INTERVAL 2 HOUR), (300, 6, '30', 0, 1, NOW() - INTERVAL 2 HOUR);");
        }

        /// <summary>The Reports tab with one of its sub-tabs open (0 daily, 1 alarms, 2 after hours, 3 graph).</summary>
        private static Site OpenReport(int tab)
        {
            Site site = Site.LoggedIn();
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$Menu3", eventArgument: "2");
            // Post builds each request from the page the last one returned, so the inner menu
            // postback only works after the outer one has opened the Reports tab.
            site.Post(null, eventTarget: Prefix + "Menu3", eventArgument: tab.ToString());
            return site;
        }

        private static string[] Lines(Site site)
        {
            // Empty lines are dropped, so the export counts below are the header plus one line per
            // data row.
            return site.Html.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void DailyPerformancePagesAndExports()
        {
            Site site = OpenReport(0);
            site.Post(Prefix + "WPT_RptDailyPerformance1$btnViewChart", Site.Period(Prefix + "WPT_RptDailyPerformance1"));
            string grid = site.Text("WPT_RptDailyPerformance1_GridView1");
            // Room B is node 0102: its 24 seeded readings plus one already present give 25 rows,
            // 19 on the first grid page and 6 on the second.
            Assert.Equal(19, Regex.Matches(grid, "Room B").Count);
            // The \S+ tokens accept any value in columns this test does not pin; the other values
            // must match exactly.
            Assert.Matches("0101 Room A \\S+ \\S+ \\S+ 70.0 71.5 80% 01 02 100% 50%", grid);

            // Page$2 is the grid's paging postback argument for its second page.
            site.Post(null, eventTarget: Prefix + "WPT_RptDailyPerformance1$GridView1", eventArgument: "Page$2");
            Assert.Equal(6, Regex.Matches(site.Text("WPT_RptDailyPerformance1_GridView1"), "Room B").Count);

            site.Post(Prefix + "WPT_RptDailyPerformance1$Export_Button");
            string[] lines = Lines(site);
            Assert.StartsWith("Node ID\tNode Name\tTime\tSetpoint (F)\tCool Above (F)\tHeat Below (F)\tZone Temp (F)\tPressure\tBattery\tHop-1\tHop-2\tHop-3\tFW Version\tRSSI-1\tRSSI-2\tRSSI-3", lines[0]);
            // 27 lines is the header, 25 Room B rows and the Room A row, so the export holds every
            // row and not only the page on view.
            Assert.Equal(27, lines.Length);
            // The empty Hop-3 and FW Version columns show up as adjacent tabs between 02 and 100%.
            Assert.Contains(lines, l => l.StartsWith("0101\tRoom A\t") && l.Contains("\t80%\t01\t02\t\t\t100%\t50%\t"));
        }

        [Fact]
        public void AlarmDetailsListsAndExportsTheGroupsAlarms()
        {
            Site site = OpenReport(1);
            site.Post(Prefix + "WPT_TableAlarmDetails1$btnViewChart", Site.Period(Prefix + "WPT_TableAlarmDetails1"));
            string grid = site.Text("WPT_TableAlarmDetails1_GridView1");
            // The type 6 alarm seeded for node 258 is listed as Occupancy Override with value 45;
            // the Low Battery alarm of 0101 comes from the reset data.
            Assert.Contains("0102 Room B Occupancy Override 45", grid);
            Assert.Contains("0101 Room A Low Battery 15", grid);
            Assert.DoesNotContain("Hall", grid);

            site.Post(Prefix + "WPT_TableAlarmDetails1$Export_Button");
            string[] lines = Lines(site);
            Assert.Equal("Node ID\tNo. of Cycles\tNode Name\tAlarm Type\tAlarm Value\tAlarm Time\tAcknowledged\t", lines[0]);
            // Header plus the two alarms checked above; node 300's seeded alarm is not among them.
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void AfterHoursListsAndExportsTheOccupancyOverrides()
        {
            Site site = OpenReport(2);
            site.Post(Prefix + "WPT_RptOccOverrideAlarm1$btnViewChart", Site.Period(Prefix + "WPT_RptOccOverrideAlarm1"));
            // The grid line ends with the seeded alarm value 45.
            Assert.Matches("0102 Room B L1 \\S+ \\S+ \\S+ 45$", site.Text("WPT_RptOccOverrideAlarm1_GridView1"));

            site.Post(Prefix + "WPT_RptOccOverrideAlarm1$Export_Button");
            string[] lines = Lines(site);
            Assert.Equal("Node ID\tNo. of Overrides\tNode Name\tLocation\tOverride Time\tDuration (min)\t", lines[0]);
            // The override count 2 is the seeded NoOfCycle of node 258.
            Assert.StartsWith("0102\t2\tRoom B\tL1\t", lines[1]);
            // Only one data line, so node 300's alarm of the same type is left out here too.
            Assert.Equal(2, lines.Length);
        }

        [Fact]
        public void TrendGraphDrawsAndExportsTheSeededPoints()
        {
            Site site = OpenReport(3);
            Dictionary<string, string> form = Site.Period(Prefix + "TrendReport1");
            form[Prefix + "TrendReport1$txtNodeIDs"] = "0101,0102";
            form[Prefix + "TrendReport1$Tooltip_CheckBox"] = "on";
            site.Post(Prefix + "TrendReport1$btnViewChart", form);
            // With tooltips on, each plotted point carries a title, and 0102 is expected 25 times:
            // one earlier reading plus the 24 seeded.
            Assert.Equal(1 + 24, Regex.Matches(site.Html, "title=\"0102_ZoneTemp").Count);
            // The title holds a newline before the timestamp, so the match uses \n rather than a
            // space.
            Assert.Contains("title=\"0101_ZoneTemp\n Timestamp=", site.Html);

            // A listed node without readings in the period leaves the nodes after it plotted.
            form[Prefix + "TrendReport1$txtNodeIDs"] = "012C,0101";
            site.Post(Prefix + "TrendReport1$btnViewChart", form);
            Assert.Contains("title=\"0101_ZoneTemp\n Timestamp=", site.Html);
            // The export runs on the same two nodes as the first view, so its row counts match.
            form[Prefix + "TrendReport1$txtNodeIDs"] = "0101,0102";

            site.Post(Prefix + "TrendReport1$Export_Button", form);
            string[] lines = Lines(site);
            Assert.StartsWith("NodeID\tAmbient Temp(F)\tSet Temp(F)\tCreatedTime", lines[0]);
            // Header, one 0101 row and 25 rows for 0102; the 0101 values 71.50 and 70.00 are the
            // grid's 71.5 and 70.0 with two decimals.
            Assert.Equal(1 + 1 + 25, lines.Length);
            Assert.StartsWith("0101\t71.50\t70.00\t", lines[1]);

            // Two nodes over a past period: the shared X axis ends at the last reading, not now,
            // so the points spread across the plot.
            Site.Execute(@"INSERT INTO WPT_FwdChannelData (OrginatorID, CreatedTime, SetTemp, AmbientTemp)
                SELECT id, NOW() - INTERVAL 3 DAY - INTERVAL seq HOUR, 70, 71 FROM seq_0_to_9, (SELECT 257 AS id UNION SELECT 258) n;");
            // The period from four days back to two days back brackets the readings just inserted,
            // which lie three days back minus 0 to 9 hours for nodes 257 and 258.
            form[Prefix + "TrendReport1$txtStartDate"] = DateTime.Now.AddDays(-4).ToString("M/d/yyyy");
            form[Prefix + "TrendReport1$txtEndDate"] = DateTime.Now.AddDays(-2).ToString("M/d/yyyy");
            // A fresh login reopens the tab; the form dictionary overrides only its own keys, and
            // the new page supplies the other fields.
            site = OpenReport(3).Post(Prefix + "TrendReport1$btnViewChart", form);
            int[] xs = Regex.Matches(site.Html, "<area shape=\"circle\" coords=\"(\\d+),").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            Assert.Equal(2 * 2 * 10, xs.Length); // zone temp and setpoint of each node
            Assert.True(xs.Max() - xs.Min() > 400, "points spread from x " + xs.Min() + " to " + xs.Max());
        }

        [Fact]
        public void TrendGraphRefusesAnEndBeforeTheStartAndAnEmptyNodeList()
        {
            Site site = OpenReport(3);
            string yesterday = DateTime.Now.AddDays(-3).ToString("M/d/yyyy");
            site.Post(Prefix + "TrendReport1$btnViewChart", new Dictionary<string, string>
            {
                { Prefix + "TrendReport1$txtNodeIDs", "0101" },
                { Prefix + "TrendReport1$txtStartDate", DateTime.Now.ToString("M/d/yyyy") },
                { Prefix + "TrendReport1$txtEndDate", yesterday }
            });
            Assert.Contains("End date is before the Start date.", site.Text("TrendReport1_objWPT_DisplayMessage_lblMessage"));

            // Only the node list is sent, so the dates and times come from the page the previous
            // post returned.
            site.Post(Prefix + "TrendReport1$btnViewChart", new Dictionary<string, string> { { Prefix + "TrendReport1$txtNodeIDs", "" } });
            Assert.Contains("Node list field is empty.", site.Text("TrendReport1_objWPT_DisplayMessage_lblMessage"));
        }
    }
}

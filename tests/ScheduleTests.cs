/*
 * Saves, reloads and deletes a set-point profile for node group 1 through the Schedule page. It
 * checks the stored set-point rows and the hour and AM/PM drop-downs the page shows back. The
 * constructor clears every profile first, so the page opens on its default times.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace WPT.Tests
{
    public class ScheduleTests
    {
        public ScheduleTests()
        {
            Data.Reset();
            Site.Execute("DELETE FROM WPT_ProfileSetPoints; DELETE FROM WPT_Profile;");
        }

        /// <summary>The selected value of a drop-down list whose name ends with the given name.</summary>
        private static string Selected(Site site, string name)
        {
            // FormFields gives the option marked selected, or the list's first option when none
            // is.
            return site.FormFields()[site.Name(name)];
        }

        private static string Shown(Site site)
        {
            // Pickers 1, 5, 6 and 7 hold the four set-point times, each read as hour plus AM/PM,
            // such as 7AM.
            return string.Join(" ", new[] { 1, 5, 6, 7 }.Select(i => Selected(site, "TimePicker" + i + "$ddlHour") + Selected(site, "TimePicker" + i + "$ddlAMPM")));
        }

        [Fact]
        public void FourSetpointWeekdayProfileIsSavedShownAndDeleted()
        {
            Site site = Site.LoggedIn().Get("Schedule.aspx");
            Assert.Equal("1", Selected(site, "TimePicker1$ddlHour"));
            // The first level is picked in two-point mode; the four levels still alternate from it.
            site.Post(null, new Dictionary<string, string> { { "ddlSetPoint1", "0" } }, "ctl00$ContentPlaceHolder1$SetPointSettings1$ddlSetPoint1");
            // The radio is posted as the event target with its group set, so the page switches to
            // four set-points before the save.
            site.Post(null, new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$SetPointSettings1$SetPointCount", "rdFourSetPoint" } },
                "ctl00$ContentPlaceHolder1$SetPointSettings1$rdFourSetPoint");
            site.Post("btnSave", new Dictionary<string, string>
            {
                { "TimePicker1$ddlHour", "7" }, { "TimePicker1$ddlAMPM", "AM" }, { "TimePicker5$ddlHour", "11" }, { "TimePicker5$ddlMinute", "30" },
                { "TimePicker5$ddlAMPM", "AM" }, { "TimePicker6$ddlHour", "1" }, { "TimePicker6$ddlAMPM", "PM" },
                { "TimePicker7$ddlHour", "6" }, { "TimePicker7$ddlAMPM", "PM" }
            });
            Assert.Contains("alert('Successfully Saved.')", site.Html);
            // Each row is number, time and level: 1 PM is stored as 13:00:00 and 6 PM as 18:00:00,
            // with levels alternating 0, 1, 0, 1.
            Assert.Equal("1:07:00:0 2:11:30:1 3:13:00:0 4:18:00:1", string.Join(" ", Site.Rows(
                "SELECT s.SetPointNo, s.SetPointTime, s.SetPointTemp FROM WPT_Profile p JOIN WPT_ProfileSetPoints s ON s.ProfileID = p.ID " +
                "WHERE p.NodeGroupID = 1 AND p.ProfileTypeID = 1 AND p.StatusID = 1 AND s.StatusID = 1 ORDER BY s.SetPointNo").Select(r => r[0] + ":" + r[1] + ":" + r[2])));

            site.Get("Schedule.aspx");
            Assert.Equal("7AM 11AM 1PM 6PM", Shown(site));
            Assert.Equal("30", Selected(site, "TimePicker5$ddlMinute"));

            site.Post("btnDelete");
            Assert.Contains("alert('Successfully Deleted.')", site.Html);
            Assert.Equal(0, Site.Int("SELECT COUNT(*) FROM WPT_Profile WHERE StatusID = 1"));
            Assert.Equal("1", Selected(site, "TimePicker1$ddlHour"));
            // After the delete, the page no longer renders the four-set-point panel.
            Assert.DoesNotContain("panel4SetPoint", site.Html);
        }
    }
}

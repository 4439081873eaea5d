/*
 * Covers the alarm configuration page: alarm group rows, each binding a node group, an alarm type
 * and a user group, and the limits tab that writes WPT_NetworkSettings. The constructor replaces
 * the user groups with Operators (1) and Managers (2) and empties the alarm groups. AlarmGroups
 * renders WPT_AlarmGroups as NodeGroupID:AlarmTypeID:UserGroupID in ID order, so each check sees
 * the exact rows and their order.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static WPT.Tests.Site;

namespace WPT.Tests
{
    public class ConfigureAlarmTests
    {
        public ConfigureAlarmTests()
        {
            Data.Reset();
            Site.Execute(@"DELETE FROM WPT_AlarmGroups; DELETE FROM WPT_UserGroupDetails; DELETE FROM WPT_UserGroups;
                INSERT INTO WPT_UserGroups (ID, GroupName) VALUES (1, 'Operators'), (2, 'Managers');");
        }

        private static string AlarmGroups()
        {
            return string.Join(" ", Site.Rows("SELECT NodeGroupID, AlarmTypeID, UserGroupID FROM WPT_AlarmGroups ORDER BY ID").Select(r => r[0] + ":" + r[1] + ":" + r[2]));
        }

        [Fact]
        public void AlarmGroupsAreAddedUpdatedAndDeleted()
        {
            Site site = Site.LoggedIn().Get("WPT_ConfigureAlarm.aspx");
            site.Post("Alarms1$btnAdd", Form("WPT_NodeGroupList1$ddlNodeGroup", "2", "ddlAlarmType", "1", "ddlUserGroup", "1"));
            Assert.Contains("alert('Successfully Added/Updated.')", site.Html);
            Assert.Equal("2:1:1", AlarmGroups());
            // Node group 2 is named Second by Data.Reset, and user group 1 is Operators.
            Assert.Contains("Second Low Battery Operators", site.Text("gvAlarmDetails"));

            // Selecting row 0 turns the button into Update, so the next press changes that row in
            // place instead of adding one.
            site.Post(null, eventTarget: site.Name("gvAlarmDetails"), eventArgument: "Select$0");
            Assert.Equal("Update", site.Attr("Alarms1$btnAdd", "value"));
            site.Post("Alarms1$btnAdd", Form("ddlUserGroup", "2"));
            Assert.Equal("2:1:2", AlarmGroups());

            // ctl02 is the naming container of the grid's first data row.
            site.Post("gvAlarmDetails$ctl02$btnDelete");
            Assert.Equal("", AlarmGroups());
        }

        [Fact]
        public void AddAfterCancelInsertsInsteadOfUpdating()
        {
            Site site = Site.LoggedIn().Get("WPT_ConfigureAlarm.aspx");
            site.Post("Alarms1$btnAdd", Form("WPT_NodeGroupList1$ddlNodeGroup", "1", "ddlAlarmType", "2", "ddlUserGroup", "1"));
            site.Post(null, eventTarget: site.Name("gvAlarmDetails"), eventArgument: "Select$0");
            // Cancel must drop the selection; otherwise the next press would overwrite 1:2:1
            // instead of adding 1:3:2.
            site.Post("Alarms1$btnCancel");
            site.Post("Alarms1$btnAdd", Form("WPT_NodeGroupList1$ddlNodeGroup", "1", "ddlAlarmType", "3", "ddlUserGroup", "2"));
            Assert.Equal("1:2:1 1:3:2", AlarmGroups());
        }

        [Fact]
        public void AlarmLimitsAreShownAndSavedWithTheBatteryAndPressureLimits()
        {
            Site.Execute("UPDATE WPT_NetworkSettings SET PressureLowLimit = 5, PressureHighLimit = 25");
            Site site = Site.LoggedIn().Get("WPT_ConfigureAlarm.aspx");
            site.Post(null, eventTarget: "ctl00$ContentPlaceHolder1$menuAlarm", eventArgument: "1");
            Assert.Equal("55", site.Attr("txtSetTempMinVal", "value"));
            Assert.Equal("85", site.Attr("txtSetTempMaxVal", "value"));
            site.Post("NetworkSettings1$btnUpdate", Form("txtSetTempMinVal", "60", "txtSetTempMaxVal", "80", "txtTempHighLimit", "4", "txtTempLowLimit", "5", "ddlBatteryLimit", "50"));
            Assert.Contains("alert('Successfully Updated.')", site.Html);
            // txtTempLowLimit 5 lands in AmbLowLimit and txtTempHighLimit 4 in AmbHighLimit, and
            // the pressure limits come out as 0 and 30 although the table held 5 and 25 and the
            // form sent none.
            Assert.Equal("60 80 5 4 0 30 50", string.Join(" ", Site.Rows("SELECT SetPointMinVal, SetPointMaxVal, AmbLowLimit, AmbHighLimit, PressureLowLimit, PressureHighLimit, BatteryAlarmLimit FROM WPT_NetworkSettings").Single()));
        }
    }
}

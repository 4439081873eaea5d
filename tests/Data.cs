/*
 * Provides Reset, which every test class calls in its constructor to put the shared database and
 * registry value into a known state. Test parallelization is switched off for the assembly because
 * all tests read and rewrite that same shared state.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WPT.Tests
{
    /// <summary>The network most tests start from: two groups, three nodes, their readings and one alarm.</summary>
    public static class Data
    {
        public static void Reset()
        {
            // The site keeps the temperature unit in the registry (Mono's file store, shared on this machine): °F.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\BelmeTec"))
                key.SetValue("TemperatureUnit_F", "1");
            // Group 1, the admin user and the BACnetRestartFlag setting survive the deletes. Node
            // 257's reading is one hour old with two hops, 258's is current with deadband values,
            // and 257's alarm starts unacknowledged, which the dashboard acknowledgement test then
            // sets.
            Site.Execute(@"DELETE FROM WPT_Nodes; DELETE FROM WPT_NodeGroupDetails; DELETE FROM WPT_NodeGroup WHERE ID <> 1;
                DELETE FROM WPT_NodeGroupSetPoint WHERE NodeGroupID <> 1; DELETE FROM WPT_FwdChannelData; DELETE FROM WPT_DiagnosticData;
                DELETE FROM WPT_DefectiveNodes; DELETE FROM WPT_NodeCommandStatus; DELETE FROM WPT_BackChannelData;
                DELETE FROM WPT_NodeCalibrationStatus; DELETE FROM WPT_Users WHERE UserID <> 'admin';
                DELETE FROM WPT_Repeaters; DELETE FROM WPT_Hub; INSERT INTO WPT_Hub VALUES (1, 'Main');
                DELETE FROM WPT_SysConfig WHERE ConfigName <> 'BACnetRestartFlag';
                UPDATE WPT_NetworkSettings SET SetPointMinVal = 55, SetPointMaxVal = 85, AmbLowLimit = 3, AmbHighLimit = 3, BatteryAlarmLimit = 75;
                INSERT INTO WPT_Nodes (ID, NodeName, Location, NetworkID, IsDeadband) VALUES
                  (257, 'Room A', 'L1', 1, 0), (258, 'Room B', 'L1', 1, 1), (300, 'Hall', 'L2', 1, 0);
                INSERT INTO WPT_NodeGroup (ID, NodeGroupName, Remarks) VALUES (2, 'Second', '');
                INSERT INTO WPT_NodeGroupSetPoint (NodeGroupID, IsToDEnabled) VALUES (2, 0);
                INSERT INTO WPT_NodeGroupDetails VALUES (1, 257), (1, 258), (2, 300);
                INSERT INTO WPT_FwdChannelData (OrginatorID, NetworkID, CreatedTime, SetTemp, AmbientTemp, DeadbandSpan, CoolAbove, HeatBelow,
                  Battery, HopCount, RoutingInfo, RSSI, ProcessStatusID) VALUES
                  (257, 1, NOW() - INTERVAL 1 HOUR, 70, 71.5, NULL, NULL, NULL, 80, 2, '01 02', '-40 -70', 2410),
                  (258, 1, NOW(), 72, 73, 4, 74, 70, 60, 1, '01', '-55', 2410);
                INSERT INTO WPT_DiagnosticData (NodeID, AlarmTypeID, AlarmValue, AlarmFlag, NoOfCycle, AlarmAckFlag, CreatedTime)
                  VALUES (257, 1, '15', 1, 1, 0, NOW());
                INSERT INTO WPT_Users (UserID, UserName, Password, UserType) VALUES ('viewer', 'Viewer', 'pw1', 1), ('operator', 'Operator', 'pw2', 2);");
        }
    }
}

-- The rows a new install needs to open its screens.
USE dbo;
INSERT INTO WPT_Users (UserID, UserName, Password, UserType, CreatedBy, CreatedDate)
VALUES ('admin', 'Administrator', 'admin123', 9, 'admin', NOW());
INSERT INTO WPT_Hub (ID, Location) VALUES (1, 'Main');
INSERT INTO WPT_NodeGroup (ID, NodeGroupName, Remarks) VALUES (1, 'Default', 'All nodes');
INSERT INTO WPT_NodeGroupSetPoint (NodeGroupID, IsToDEnabled) VALUES (1, 0);
INSERT INTO WPT_NetworkSettings (ID, NetworkID, SetPointMinVal, SetPointMaxVal, SetPointLowLimit, SetPointHighLimit,
  AmbLowLimit, AmbHighLimit, PressureLowLimit, PressureHighLimit, BatteryAlarmLimit)
VALUES (1, 1, 55, 85, 2, 2, 3, 3, 0, 30, 75);
INSERT INTO WPT_SysConfig (ConfigName, ConfigValue) VALUES ('BACnetRestartFlag', '0');
INSERT INTO WPT_AlarmTypes (ID, AlarmType) VALUES
  (1, 'Low Battery'), (2, 'High Zone Temperature'), (3, 'Low Zone Temperature'),
  (4, 'Setpoint Out of Range'), (5, 'Node Not Reporting'), (6, 'Occupancy Override');

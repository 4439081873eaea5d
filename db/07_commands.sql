-- Procedures of the command center: keypad lock, auto calibration, demand response settings, raw data
-- query and database backup.
USE dbo;
DELIMITER //

CREATE PROCEDURE usp_GetNodeCommandDetails(IN p_NodeID INT)
BEGIN
  SELECT NodeID, SetPointLowLimit, SetPointHighLimit, KeypadLocked, CommandStatus, ModifiedDate
  FROM WPT_NodeCommandStatus WHERE NodeID = p_NodeID;
END //

-- The calibration status of one node or of a node group's nodes: the latest saved offset (°F) and status
-- (5, NONE, when never calibrated); the text columns are filled in by the page.
CREATE PROCEDURE usp_GetCalibrationStatus(IN p_NodeGroupID INT, IN p_NodeID INT, IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  SELECT LPAD(HEX(n.ID), 4, '0') AS NodeID, n.ID AS NodeIntID, n.IsDeadband,
         CAST(IFNULL(c.[Offset], 0) AS DOUBLE) AS CalOffset,
         CAST(CASE WHEN c.ID IS NULL THEN '--' WHEN TempUnitF = 0 THEN FORMAT(c.[Offset] / 1.8, 1) ELSE FORMAT(c.[Offset], 1) END AS CHAR(20)) AS CalOffsetStr,
         CAST(IFNULL(c.ControlPressure, '--') AS CHAR(20)) AS ControlPressure,
         CAST(IFNULL(DATE_FORMAT(c.Date, '%c/%e/%Y %l:%i:%s %p'), '--') AS CHAR(30)) AS Date,
         CAST(IFNULL(c.Status, 5) AS SIGNED) AS Status,
         CAST(IFNULL((SELECT f.FWVersion FROM WPT_FwdChannelData f WHERE f.OrginatorID = n.ID AND f.FWVersion IS NOT NULL
                      ORDER BY f.CreatedTime DESC LIMIT 1), '37') AS SIGNED) AS FWVersion
  FROM WPT_Nodes n
  LEFT JOIN WPT_NodeCalibrationStatus c ON c.ID = (SELECT MAX(x.ID) FROM WPT_NodeCalibrationStatus x WHERE x.NodeID = n.ID)
  WHERE (p_NodeID IS NOT NULL AND n.ID = p_NodeID)
     OR (p_NodeID IS NULL AND n.ID IN (SELECT g.NodeID FROM WPT_NodeGroupDetails g WHERE g.NodeGroupID = p_NodeGroupID))
  ORDER BY n.ID;
END //

-- A node's readings of the last periodDays days, oldest first, in °F.
CREATE PROCEDURE usp_GetNodeCalibrationData(IN p_NodeID INT, IN periodDays INT)
BEGIN
  SELECT AmbientTemp, SetTemp, IFNULL(CalOffset, 0) AS CalOffset, Pressure, CreatedTime
  FROM WPT_FwdChannelData
  WHERE OrginatorID = p_NodeID AND CreatedTime >= NOW() - INTERVAL periodDays DAY
    AND AmbientTemp IS NOT NULL AND SetTemp IS NOT NULL AND Pressure IS NOT NULL
  ORDER BY CreatedTime;
END //

CREATE PROCEDURE usp_InsertNodeCalibrationStatus(IN p_NodeID INT, IN p_Offset DECIMAL(6,2), IN p_ControlPressure DECIMAL(8,2),
                                                 IN p_Date DATETIME, IN p_Status SMALLINT)
BEGIN
  INSERT INTO WPT_NodeCalibrationStatus (NodeID, [Offset], ControlPressure, Date, Status)
  VALUES (p_NodeID, p_Offset, p_ControlPressure, p_Date, p_Status);
END //

-- Saves the demand response settings (the single row).
CREATE PROCEDURE usp_InsertIxteDorSettings(IN p_SetTempOption SMALLINT, IN p_Delta1 SMALLINT, IN p_Delta2 SMALLINT,
  IN p_Price1SetTemp SMALLINT, IN p_Price3SetTemp SMALLINT, IN p_Price5SetTemp SMALLINT, IN p_DRAPWSUsername VARCHAR(100),
  IN p_DRAPWSPassword VARCHAR(100), IN p_DRAPWSUrl VARCHAR(255), IN p_UserParticipationFlag SMALLINT, OUT p_ErrorMsg VARCHAR(300))
BEGIN
  SET p_ErrorMsg = '';
  UPDATE WPT_IxteDorSettings SET SetTempOption = p_SetTempOption, Delta1 = p_Delta1, Delta2 = p_Delta2,
    Price1SetTemp = p_Price1SetTemp, Price3SetTemp = p_Price3SetTemp, Price5SetTemp = p_Price5SetTemp,
    DRAPWSUsername = p_DRAPWSUsername, DRAPWSPassword = p_DRAPWSPassword,
    DRAPHost = p_DRAPWSUrl, UserParticipationFlag = p_UserParticipationFlag;
END //

-- Everything recorded about a comma list of nodes in a period, as 14 result sets in a fixed order.
CREATE PROCEDURE usp_GetDiagnosticData(IN p_NodeID VARCHAR(4000), IN p_StartDate DATETIME, IN p_EndDate DATETIME, IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  -- 0 nodes
  SELECT LPAD(HEX(ID), 4, '0') AS NodeID, NodeName, Location, BACnetObjectID, NetworkID, IsDeadband FROM WPT_Nodes
  WHERE FIND_IN_SET(ID, p_NodeID) > 0 ORDER BY ID;
  -- 1 readings
  SELECT OrginatorID AS OrginatorId, CreatedTime, fn_Temp(AmbientTemp, TempUnitF) AS AmbientTemp, fn_Temp(SetTemp, TempUnitF) AS SetTemp,
         fn_Temp(CoolAbove, TempUnitF) AS CoolAbove, fn_Temp(HeatBelow, TempUnitF) AS HeatBelow, Pressure, Battery, HopCount,
         RoutingInfo, RSSI, ProcessStatusID
  FROM WPT_FwdChannelData WHERE FIND_IN_SET(OrginatorID, p_NodeID) > 0 AND CreatedTime BETWEEN p_StartDate AND p_EndDate
  ORDER BY OrginatorID, CreatedTime;
  -- 2 alarms
  SELECT d.NodeID, t.AlarmType, d.AlarmValue, d.AlarmFlag, d.NoOfCycle, d.AlarmAckFlag, d.CreatedTime FROM WPT_DiagnosticData d
  JOIN WPT_AlarmTypes t ON t.ID = d.AlarmTypeID
  WHERE FIND_IN_SET(d.NodeID, p_NodeID) > 0 AND d.CreatedTime BETWEEN p_StartDate AND p_EndDate ORDER BY d.CreatedTime;
  -- 3 back-channel commands
  SELECT NodeID AS OrginatorId, Command, Param1, Param2, StatusID, CreatedTime FROM WPT_BackChannelData
  WHERE FIND_IN_SET(NodeID, p_NodeID) > 0 AND CreatedTime BETWEEN p_StartDate AND p_EndDate ORDER BY CreatedTime;
  -- 4 calibration
  SELECT NodeID, [Offset], ControlPressure, Date, Status FROM WPT_NodeCalibrationStatus
  WHERE FIND_IN_SET(NodeID, p_NodeID) > 0 AND Date BETWEEN p_StartDate AND p_EndDate ORDER BY Date;
  -- 5 command status
  SELECT NodeID, SetPointLowLimit, SetPointHighLimit, KeypadLocked, CommandStatus, ModifiedDate FROM WPT_NodeCommandStatus
  WHERE FIND_IN_SET(NodeID, p_NodeID) > 0;
  -- 6 faulty nodes
  SELECT NodeID, DefectiveNodeFlag, DefectiveNodeACKFlag, CreatedTime FROM WPT_DefectiveNodes WHERE FIND_IN_SET(NodeID, p_NodeID) > 0;
  -- 7 group membership
  SELECT d.NodeID, d.NodeGroupID, g.NodeGroupName FROM WPT_NodeGroupDetails d JOIN WPT_NodeGroup g ON g.ID = d.NodeGroupID
  WHERE FIND_IN_SET(d.NodeID, p_NodeID) > 0;
  -- 8 hub
  SELECT ID, Location FROM WPT_Hub;
  -- 9 repeaters
  SELECT ID, RepeaterType, NetworkID, Location FROM WPT_Repeaters;
  -- 10 occupancy state
  SELECT ID AS NodeID, OccState FROM WPT_Nodes WHERE FIND_IN_SET(ID, p_NodeID) > 0;
  -- 11 setpoint commands
  SELECT NodeID, fn_Temp(Param1, TempUnitF) AS [setpointtemperature(F)], Param2 AS DeadbandSpan, StatusID, CreatedTime FROM WPT_BackChannelData
  WHERE Command = 1 AND FIND_IN_SET(NodeID, p_NodeID) > 0 AND CreatedTime BETWEEN p_StartDate AND p_EndDate ORDER BY CreatedTime;
  -- 12 schedules
  SELECT p.NodeGroupID, p.ProfileTypeID, s.SetPointNo, s.SetPointTime, s.SetPointTemp FROM WPT_Profile p
  JOIN WPT_ProfileSetPoints s ON s.ProfileID = p.ID AND s.StatusID = 1
  WHERE p.StatusID = 1 AND p.NodeGroupID IN (SELECT NodeGroupID FROM WPT_NodeGroupDetails WHERE FIND_IN_SET(NodeID, p_NodeID) > 0);
  -- 13 group setpoints
  SELECT s.NodeGroupID, s.IsToDEnabled, fn_Temp(s.OccupancyTemp, TempUnitF) AS [Occupancytemp(F)],
         fn_Temp(s.UnOccupancyTemp, TempUnitF) AS [Unoccupancytemp(F)], s.OccupiedDBSpan, s.UnoccupiedDBSpan,
         fn_Temp(s.OccupiedDBTemp, TempUnitF) AS [OccupiedDBTemp(F)], fn_Temp(s.UnoccupiedDBTemp, TempUnitF) AS [UnoccupiedDBTemp(F)]
  FROM WPT_NodeGroupSetPoint s
  WHERE s.NodeGroupID IN (SELECT NodeGroupID FROM WPT_NodeGroupDetails WHERE FIND_IN_SET(NodeID, p_NodeID) > 0);
END //

-- MariaDB has no BACKUP DATABASE: the readings of the main database go to the file (tab-separated).
CREATE PROCEDURE usp_BackupDatabase(IN p_Path VARCHAR(1000), OUT p_ErrorMsg VARCHAR(3000))
BEGIN
  DECLARE EXIT HANDLER FOR SQLEXCEPTION
  BEGIN
    GET DIAGNOSTICS CONDITION 1 p_ErrorMsg = MESSAGE_TEXT;
  END;
  SET p_ErrorMsg = '';
  SET @backup = CONCAT('SELECT * FROM dbo.WPT_FwdChannelData INTO OUTFILE ', QUOTE(p_Path));
  PREPARE backup_stmt FROM @backup;
  EXECUTE backup_stmt;
  DEALLOCATE PREPARE backup_stmt;
END //

DELIMITER ;

INSERT INTO WPT_IxteDorSettings (ID, SetTempOption, Delta1, Delta2, Price1SetTemp, Price3SetTemp, Price5SetTemp,
  DRAPWSUsername, DRAPWSPassword, DRAPHost, UserParticipationFlag, IsAPEEventPending)
VALUES (1, 1, 2, 4, 72, 76, 80, 'wpt', 'wpt', 'https://dras.example.com', 1, 0);

-- The archive database's daily performance report reads the archive's readings and the main database's nodes.
USE WPT_Arch;
DELIMITER //
CREATE PROCEDURE usp_DailyPerformanceReport(IN p_NodeGroupID INT, IN p_FromDate DATETIME, IN p_ToDate DATETIME, IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  SELECT LPAD(HEX(n.ID), 4, '0') AS NodeID, f.HopCount, n.NodeName, f.CreatedTime,
         dbo.fn_Temp(f.SetTemp, TempUnitF) AS SetTemp, dbo.fn_Temp(f.CoolAbove, TempUnitF) AS CoolAbove,
         dbo.fn_Temp(f.HeatBelow, TempUnitF) AS HeatBelow, dbo.fn_Temp(f.AmbientTemp, TempUnitF) AS AmbientTemp,
         f.Pressure, f.Battery, f.RoutingInfo, f.FWVersion, f.RSSI
  FROM (SELECT * FROM WPT_FwdChannelData UNION ALL SELECT * FROM WPT_FCDHistory) f
  JOIN dbo.WPT_Nodes n ON n.ID = f.OrginatorID
  JOIN dbo.WPT_NodeGroupDetails g ON g.NodeID = n.ID AND g.NodeGroupID = p_NodeGroupID
  WHERE f.CreatedTime BETWEEN p_FromDate AND p_ToDate
  ORDER BY n.ID, f.CreatedTime;
END //
DELIMITER ;

-- Procedures of the reports tab: daily performance, alarm details, after-hours usage, trend graph.
USE dbo;
DELIMITER //

-- The readings of a node group's nodes in a period.
CREATE PROCEDURE usp_DailyPerformanceReport(IN p_NodeGroupID INT, IN p_FromDate DATETIME, IN p_ToDate DATETIME, IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  SELECT LPAD(HEX(n.ID), 4, '0') AS NodeID, f.HopCount, n.NodeName, f.CreatedTime,
         fn_Temp(f.SetTemp, TempUnitF) AS SetTemp, fn_Temp(f.CoolAbove, TempUnitF) AS CoolAbove,
         fn_Temp(f.HeatBelow, TempUnitF) AS HeatBelow, fn_Temp(f.AmbientTemp, TempUnitF) AS AmbientTemp,
         f.Pressure, f.Battery, f.RoutingInfo, f.FWVersion, f.RSSI
  FROM WPT_FwdChannelData f JOIN WPT_Nodes n ON n.ID = f.OrginatorID
  JOIN WPT_NodeGroupDetails g ON g.NodeID = n.ID AND g.NodeGroupID = p_NodeGroupID
  WHERE f.CreatedTime BETWEEN p_FromDate AND p_ToDate
  ORDER BY n.ID, f.CreatedTime;
END //

-- The alarms of a node group's nodes raised in a period.
CREATE PROCEDURE usp_RptGetAlarmDetails(IN p_NodeGroupID INT, IN p_AlarmStartDate DATETIME, IN p_AlarmEndDate DATETIME)
BEGIN
  SELECT LPAD(HEX(n.ID), 4, '0') AS NodeID, d.NoOfCycle, n.NodeName, t.AlarmType, d.AlarmValue, d.CreatedTime AS AlarmTime,
         CASE WHEN d.AlarmAckFlag = 1 THEN 'Yes' ELSE 'No' END AS Acknowledged
  FROM WPT_DiagnosticData d JOIN WPT_Nodes n ON n.ID = d.NodeID JOIN WPT_AlarmTypes t ON t.ID = d.AlarmTypeID
  JOIN WPT_NodeGroupDetails g ON g.NodeID = n.ID AND g.NodeGroupID = p_NodeGroupID
  WHERE d.CreatedTime BETWEEN p_AlarmStartDate AND p_AlarmEndDate
  ORDER BY d.CreatedTime, n.ID;
END //

-- After-hours usage: the occupancy overrides of a node group's nodes in a period.
CREATE PROCEDURE usp_RptGetOccOverrideAlarm(IN p_NodeGroupID INT, IN p_AlarmStartDate DATETIME, IN p_AlarmEndDate DATETIME)
BEGIN
  SELECT LPAD(HEX(n.ID), 4, '0') AS NodeID, d.NoOfCycle, n.NodeName, n.Location, d.CreatedTime AS OverrideTime, d.AlarmValue AS Duration
  FROM WPT_DiagnosticData d JOIN WPT_Nodes n ON n.ID = d.NodeID
  JOIN WPT_NodeGroupDetails g ON g.NodeID = n.ID AND g.NodeGroupID = p_NodeGroupID
  WHERE d.AlarmTypeID = 6 AND d.CreatedTime BETWEEN p_AlarmStartDate AND p_AlarmEndDate
  ORDER BY d.CreatedTime, n.ID;
END //

-- The trend graph's readings of a comma list of node ids in a period.
CREATE PROCEDURE usp_RptGetDataForGraph(IN p_NodeID VARCHAR(4000), IN p_StartDate DATETIME, IN p_EndDate DATETIME, IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  SELECT f.OrginatorID,
         CASE WHEN TempUnitF = 0 THEN ROUND((f.AmbientTemp - 32) / 1.8, 1) ELSE f.AmbientTemp END AS AmbientTemp,
         CASE WHEN TempUnitF = 0 THEN ROUND((f.SetTemp - 32) / 1.8, 1) ELSE f.SetTemp END AS SetTemp,
         f.CreatedTime, f.Pressure, f.DeadbandSpan AS DeadBandSpan, LPAD(HEX(f.OrginatorID), 4, '0') AS NodeID,
         CASE WHEN TempUnitF = 0 THEN ROUND((f.CoolAbove - 32) / 1.8, 1) ELSE f.CoolAbove END AS CoolAbove,
         CASE WHEN TempUnitF = 0 THEN ROUND((f.HeatBelow - 32) / 1.8, 1) ELSE f.HeatBelow END AS HeatBelow
  FROM WPT_FwdChannelData f
  WHERE FIND_IN_SET(f.OrginatorID, p_NodeID) > 0 AND f.CreatedTime BETWEEN p_StartDate AND p_EndDate
  ORDER BY f.OrginatorID, f.CreatedTime;
END //
DELIMITER ;

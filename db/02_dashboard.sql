-- Procedures of the dashboard: node monitor, acknowledgements, alarm details popup, node status.
USE dbo;
DELIMITER //

-- °F to the display unit: °C when TempUnitF is 0.
CREATE FUNCTION fn_Temp(v DECIMAL(8,2), TempUnitF INT) RETURNS DECIMAL(8,1) DETERMINISTIC
RETURN CASE WHEN v IS NULL THEN NULL WHEN TempUnitF = 0 THEN ROUND((v - 32) / 1.8, 1) ELSE ROUND(v, 1) END //

-- The node monitor's rows: the nodes of a group (group 0: every node) or one node, with their latest
-- reading, active alarm and faulty-node flags.
CREATE PROCEDURE usp_GetGridViewData(IN p_NodeGroupID INT, IN p_NodeID INT, IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  SELECT IFNULL(d.ID, 0) AS DiagnosticID, n.ID AS NodeID, LPAD(HEX(n.ID), 4, '0') AS NodeHexID, n.NodeName,
         fn_Temp(f.SetTemp, TempUnitF) AS SetTemp, fn_Temp(f.AmbientTemp, TempUnitF) AS AmbientTemp,
         fn_Temp(f.CoolAbove, TempUnitF) AS CoolAbove, fn_Temp(f.HeatBelow, TempUnitF) AS HeatBelow,
         f.CreatedTime AS LastUpdated, f.Battery,
         CASE WHEN d.ID IS NULL THEN 0 ELSE 1 END AS AlarmFlag, IFNULL(c.NoOfCycle, 0) AS NoOfCycle,
         d.AlarmAckFlag, dn.DefectiveNodeFlag, dn.DefectiveNodeACKFlag
  FROM WPT_Nodes n
  LEFT JOIN WPT_FwdChannelData f ON f.ID = (SELECT MAX(x.ID) FROM WPT_FwdChannelData x WHERE x.OrginatorID = n.ID)
  LEFT JOIN WPT_DiagnosticData d ON d.ID = (SELECT MAX(y.ID) FROM WPT_DiagnosticData y WHERE y.NodeID = n.ID AND y.AlarmFlag = 1)
  LEFT JOIN (SELECT NodeID, SUM(NoOfCycle) AS NoOfCycle FROM WPT_DiagnosticData GROUP BY NodeID) c ON c.NodeID = n.ID
  LEFT JOIN WPT_DefectiveNodes dn ON dn.NodeID = n.ID
  WHERE (p_NodeID IS NOT NULL AND n.ID = p_NodeID)
     OR (p_NodeID IS NULL AND (IFNULL(p_NodeGroupID, 0) = 0
         OR n.ID IN (SELECT g.NodeID FROM WPT_NodeGroupDetails g WHERE g.NodeGroupID = p_NodeGroupID)))
  ORDER BY n.ID;
END //

-- Sets the acknowledgement flags of alarms: p_DiagnosticDataID and p_AckFlag are parallel comma lists.
CREATE PROCEDURE usp_UpdateAcknowledgement(IN p_DiagnosticDataID VARCHAR(4000), IN p_AckFlag VARCHAR(4000), OUT p_ErrorMsg VARCHAR(300))
BEGIN
  DECLARE i INT DEFAULT 1;
  SET p_ErrorMsg = '';
  WHILE i <= 1 + LENGTH(p_DiagnosticDataID) - LENGTH(REPLACE(p_DiagnosticDataID, ',', '')) DO
    UPDATE WPT_DiagnosticData SET AlarmAckFlag = SUBSTRING_INDEX(SUBSTRING_INDEX(p_AckFlag, ',', i), ',', -1)
    WHERE ID = SUBSTRING_INDEX(SUBSTRING_INDEX(p_DiagnosticDataID, ',', i), ',', -1);
    SET i = i + 1;
  END WHILE;
END //

-- Sets the acknowledgement flags of faulty nodes: p_NodeIDs and p_AckFlag are parallel comma lists.
CREATE PROCEDURE usp_UpdateDefectiveNodeACK(IN p_NodeIDs VARCHAR(4000), IN p_AckFlag VARCHAR(4000), OUT p_ErrorMsg VARCHAR(300))
BEGIN
  DECLARE i INT DEFAULT 1;
  SET p_ErrorMsg = '';
  WHILE i <= 1 + LENGTH(p_NodeIDs) - LENGTH(REPLACE(p_NodeIDs, ',', '')) DO
    UPDATE WPT_DefectiveNodes SET DefectiveNodeACKFlag = SUBSTRING_INDEX(SUBSTRING_INDEX(p_AckFlag, ',', i), ',', -1)
    WHERE NodeID = SUBSTRING_INDEX(SUBSTRING_INDEX(p_NodeIDs, ',', i), ',', -1);
    SET i = i + 1;
  END WHILE;
END //

-- The alarm details popup: setpoints, node details, alarms and calibration of one node.
CREATE PROCEDURE usp_GetNodeAlarmDetails(IN p_NodeID INT, IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  SELECT fn_Temp(f.SetTemp, TempUnitF) AS Setpoint, fn_Temp(f.CoolAbove, TempUnitF) AS CoolAbove,
         fn_Temp(f.HeatBelow, TempUnitF) AS HeatBelow, fn_Temp(s.SetPointLowLimit, TempUnitF) AS SetpointLowLimit,
         fn_Temp(s.SetPointHighLimit, TempUnitF) AS SetpointHighLimit, f.CreatedTime AS Time
  FROM WPT_FwdChannelData f LEFT JOIN WPT_NodeCommandStatus s ON s.NodeID = f.OrginatorID
  WHERE f.OrginatorID = p_NodeID ORDER BY f.CreatedTime DESC LIMIT 10;

  SELECT LPAD(HEX(n.ID), 4, '0') AS NodeID, n.NodeName, fn_Temp(f.SetTemp, TempUnitF) AS Setpoint,
         fn_Temp(f.AmbientTemp, TempUnitF) AS ZoneTemp, fn_Temp(f.CoolAbove, TempUnitF) AS CoolAbove,
         fn_Temp(f.HeatBelow, TempUnitF) AS HeatBelow, f.Pressure, f.Battery, f.HopCount, f.RoutingInfo,
         f.FWVersion, f.CreatedTime AS LastUpdated, f.RSSI
  FROM WPT_Nodes n JOIN WPT_FwdChannelData f ON f.ID = (SELECT MAX(x.ID) FROM WPT_FwdChannelData x WHERE x.OrginatorID = n.ID)
  WHERE n.ID = p_NodeID;

  SELECT t.AlarmType, d.CreatedTime AS AlarmTime, d.NoOfCycle,
         CASE WHEN t.AlarmType LIKE '%Battery%' THEN CONCAT(d.AlarmValue, '%') ELSE d.AlarmValue END AS AlarmValue,
         d.AlarmAckFlag AS Acknowledged
  FROM WPT_DiagnosticData d JOIN WPT_AlarmTypes t ON t.ID = d.AlarmTypeID
  WHERE d.NodeID = p_NodeID AND d.AlarmFlag = 1 ORDER BY d.CreatedTime DESC;

  SELECT CASE WHEN TempUnitF = 0 THEN c.[Offset] / 1.8 ELSE c.[Offset] END AS CalibrationOffset,
         c.ControlPressure, c.Date AS CalibrationDate, c.Status
  FROM WPT_NodeCalibrationStatus c WHERE c.NodeID = p_NodeID AND c.[Offset] IS NOT NULL ORDER BY c.ID DESC LIMIT 5;
END //

-- Network health of every node: latest reading, routing and RSSI (current per hop; minimum and average of each reading's weakest hop).
CREATE PROCEDURE usp_GetNodeStatus(IN TempUnitF INT)
BEGIN
  SET TempUnitF = IFNULL(TempUnitF, 1);
  SELECT LPAD(HEX(n.ID), 4, '0') AS NodeID, n.NodeName, fn_Temp(f.SetTemp, TempUnitF) AS Setpoint,
         fn_Temp(f.CoolAbove, TempUnitF) AS CoolAbove, fn_Temp(f.HeatBelow, TempUnitF) AS HeatBelow,
         fn_Temp(f.AmbientTemp, TempUnitF) AS ZoneTemp,
         CASE WHEN TempUnitF = 0 THEN ROUND(f.CalOffset / 1.8, 1) ELSE f.CalOffset END AS CalOffset,
         f.HopCount, f.Battery, f.RoutingInfo, f.RSSI AS RSSICurrent, r.RSSIMin, r.RSSIAvgMin, f.CreatedTime AS Time
  FROM WPT_Nodes n
  JOIN WPT_FwdChannelData f ON f.ID = (SELECT MAX(x.ID) FROM WPT_FwdChannelData x WHERE x.OrginatorID = n.ID)
  LEFT JOIN (SELECT OrginatorID, MIN(Weakest) AS RSSIMin, ROUND(AVG(Weakest)) AS RSSIAvgMin
             FROM (SELECT x.OrginatorID, MIN(h.Hop) AS Weakest
                   FROM WPT_FwdChannelData x, JSON_TABLE(CONCAT('[', REPLACE(TRIM(x.RSSI), ' ', ','), ']'), '$[*]' COLUMNS (Hop INT PATH '$')) h
                   WHERE x.RSSI IS NOT NULL AND x.RSSI <> '' GROUP BY x.ID, x.OrginatorID) w
             GROUP BY OrginatorID) r ON r.OrginatorID = n.ID
  ORDER BY n.ID;
END //

DELIMITER ;

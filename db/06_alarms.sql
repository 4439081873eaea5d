-- Procedures of the configure alarm page: alarm groups and alarm limits.
USE dbo;
DELIMITER //

-- Adds (p_ID 0) or updates an alarm group: which user group gets which alarm type of a node group.
CREATE PROCEDURE usp_InsertAlarmGroup(IN p_ID INT, IN p_NodeGroupID INT, IN p_AlarmTypeID INT, IN p_UserGroupID INT, OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  IF EXISTS (SELECT 1 FROM WPT_AlarmGroups WHERE NodeGroupID = p_NodeGroupID AND AlarmTypeID = p_AlarmTypeID
             AND UserGroupID = p_UserGroupID AND ID <> p_ID) THEN
    SET p_ErrorMsg = 'This alarm group already exists.';
  ELSEIF p_ID = 0 THEN
    INSERT INTO WPT_AlarmGroups (NodeGroupID, AlarmTypeID, UserGroupID) VALUES (p_NodeGroupID, p_AlarmTypeID, p_UserGroupID);
  ELSE
    UPDATE WPT_AlarmGroups SET NodeGroupID = p_NodeGroupID, AlarmTypeID = p_AlarmTypeID, UserGroupID = p_UserGroupID WHERE ID = p_ID;
  END IF;
END //

CREATE PROCEDURE usp_DeleteAlarmGroup(IN p_AlarmGroupID INT, OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  DELETE FROM WPT_AlarmGroups WHERE ID = p_AlarmGroupID;
END //

CREATE PROCEDURE usp_UpdateAlarmLimit(IN p_SetPointMinVal INT, IN p_SetPointMaxVal INT, IN p_SetPointLowLimit INT, IN p_SetPointHighLimit INT,
                                      IN p_AmbLowLimit INT, IN p_AmbHighLimit INT, IN p_PressureLowLimit INT, IN p_PressureHighLimit INT,
                                      IN p_BatteryAlarmLimit INT)
BEGIN
  UPDATE WPT_NetworkSettings SET SetPointMinVal = p_SetPointMinVal, SetPointMaxVal = p_SetPointMaxVal, SetPointLowLimit = p_SetPointLowLimit,
    SetPointHighLimit = p_SetPointHighLimit, AmbLowLimit = p_AmbLowLimit, AmbHighLimit = p_AmbHighLimit, PressureLowLimit = p_PressureLowLimit,
    PressureHighLimit = p_PressureHighLimit, BatteryAlarmLimit = p_BatteryAlarmLimit;
END //

DELIMITER ;

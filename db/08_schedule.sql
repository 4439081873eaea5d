-- Procedures of the schedule page: a node group's weekday (1) and weekend (2) setpoint profiles.
USE dbo;
DELIMITER //

-- Saves a profile: p_SetPointTime ("HH:mm") and p_SetPointTemp (1 occupied, 0 unoccupied) are parallel
-- comma lists of the setpoints, in the order the widget shows them.
CREATE PROCEDURE usp_UpdateProfileData(IN p_ProfileID INT, IN p_ProfileTypeID INT, IN p_ProfileName VARCHAR(100), IN p_CustomDate DATETIME,
  IN p_NodeGroupID INT, IN p_CreatedBy VARCHAR(50), IN p_SetPointTime VARCHAR(100), IN p_SetPointTemp VARCHAR(100), OUT p_ErrorMsg VARCHAR(300))
BEGIN
  DECLARE v_Count INT DEFAULT 1 + LENGTH(p_SetPointTime) - LENGTH(REPLACE(p_SetPointTime, ',', ''));
  DECLARE v_ProfileID INT DEFAULT IFNULL(p_ProfileID, 0);
  DECLARE i INT DEFAULT 1;
  SET p_ErrorMsg = '';
  IF v_ProfileID = 0 THEN
    INSERT INTO WPT_Profile (ProfileName, ProfileTypeID, CustomDate, NodeGroupID, StatusID, CreatedBy, CreatedDate)
    VALUES (p_ProfileName, p_ProfileTypeID, p_CustomDate, p_NodeGroupID, 1, p_CreatedBy, NOW());
    SET v_ProfileID = LAST_INSERT_ID();
  ELSE
    UPDATE WPT_Profile SET ProfileName = p_ProfileName, CustomDate = p_CustomDate WHERE ID = v_ProfileID;
    UPDATE WPT_ProfileSetPoints SET StatusID = 2 WHERE ProfileID = v_ProfileID AND StatusID = 1;
  END IF;
  WHILE i <= v_Count DO
    INSERT INTO WPT_ProfileSetPoints (ProfileID, SetPointNo, SetPointTime, SetPointTemp, StatusID)
    VALUES (v_ProfileID, i, SUBSTRING_INDEX(SUBSTRING_INDEX(p_SetPointTime, ',', i), ',', -1),
            SUBSTRING_INDEX(SUBSTRING_INDEX(p_SetPointTemp, ',', i), ',', -1), 1);
    SET i = i + 1;
  END WHILE;
END //

CREATE PROCEDURE usp_DeleteProfileData(IN p_ProfileTypeID INT, IN p_NodeGroupID INT, IN p_ModifiedBy VARCHAR(50), OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  UPDATE WPT_ProfileSetPoints SET StatusID = 2
  WHERE StatusID = 1 AND ProfileID IN (SELECT ID FROM WPT_Profile WHERE ProfileTypeID = p_ProfileTypeID AND NodeGroupID = p_NodeGroupID AND StatusID = 1);
  UPDATE WPT_Profile SET StatusID = 0 WHERE ProfileTypeID = p_ProfileTypeID AND NodeGroupID = p_NodeGroupID AND StatusID = 1;
END //

DELIMITER ;

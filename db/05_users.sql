-- Procedures of the user admin page: users and user groups.
USE dbo;
DELIMITER //

-- Adds a user, or updates an existing one; an update with a blank password keeps the stored one.
CREATE PROCEDURE usp_InsertUserDetails(IN p_UserId VARCHAR(50), IN p_UserName VARCHAR(100), IN p_Password VARCHAR(100),
  IN p_Location VARCHAR(100), IN p_EmailID VARCHAR(100), IN p_Phone VARCHAR(30), IN p_PhonePrefix VARCHAR(10),
  IN p_UserType INT, IN p_CreatedBy VARCHAR(50), OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  INSERT INTO WPT_Users (UserID, UserName, Password, Location, Email, Phone, PhonePrefix, UserType, CreatedBy, CreatedDate)
  VALUES (p_UserId, p_UserName, IFNULL(p_Password, ''), p_Location, p_EmailID, p_Phone, p_PhonePrefix, p_UserType, p_CreatedBy, NOW())
  ON DUPLICATE KEY UPDATE UserName = VALUES(UserName), Password = IF(VALUES(Password) = '', Password, VALUES(Password)), Location = VALUES(Location),
    Email = VALUES(Email), Phone = VALUES(Phone), PhonePrefix = VALUES(PhonePrefix), UserType = VALUES(UserType);
END //

CREATE PROCEDURE usp_DeleteUser(IN p_UserID VARCHAR(50), OUT p_ErrorMsg VARCHAR(300))
BEGIN
  SET p_ErrorMsg = '';
  DELETE FROM WPT_UserGroupDetails WHERE UserID = p_UserID;
  DELETE FROM WPT_Users WHERE UserID = p_UserID;
END //

-- Adds (p_GroupID 0) or updates a user group; p_UserIDList is the comma list of its members.
CREATE PROCEDURE usp_InsertUserGroupDetails(IN p_GroupID INT, IN p_GroupName VARCHAR(100), IN p_UserIDList VARCHAR(4000), OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  DECLARE v_GroupID INT DEFAULT p_GroupID;
  SET p_ErrorMsg = '';
  IF EXISTS (SELECT 1 FROM WPT_UserGroups WHERE GroupName = p_GroupName AND ID <> p_GroupID) THEN
    SET p_ErrorMsg = 'CUSTOM ERRORUser group already exist.';
  ELSE
    IF v_GroupID = 0 THEN
      INSERT INTO WPT_UserGroups (GroupName) VALUES (p_GroupName);
      SET v_GroupID = LAST_INSERT_ID();
    ELSE
      UPDATE WPT_UserGroups SET GroupName = p_GroupName WHERE ID = v_GroupID;
    END IF;
    DELETE FROM WPT_UserGroupDetails WHERE UserGroupID = v_GroupID;
    INSERT INTO WPT_UserGroupDetails (UserGroupID, UserID)
    SELECT v_GroupID, u.UserID FROM WPT_Users u WHERE FIND_IN_SET(u.UserID, p_UserIDList) > 0;
  END IF;
END //

CREATE PROCEDURE usp_DeleteUserGroup(IN p_UserGroupID INT, OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  DELETE FROM WPT_UserGroupDetails WHERE UserGroupID = p_UserGroupID;
  DELETE FROM WPT_AlarmGroups WHERE UserGroupID = p_UserGroupID;
  DELETE FROM WPT_UserGroups WHERE ID = p_UserGroupID;
END //

DELIMITER ;

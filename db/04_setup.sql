-- Procedures of the setup page: hub, repeaters, nodes and node groups.
USE dbo;
DELIMITER //

-- Sets the network ID and location of the single hub; every node and repeater moves to the new network.
-- The insert comes last, so the call reports its row.
CREATE PROCEDURE usp_AddHub(IN HubID SMALLINT, IN Location VARCHAR(100))
BEGIN
  DELETE FROM WPT_Hub;
  UPDATE WPT_Nodes SET NetworkID = HubID;
  UPDATE WPT_Repeaters SET NetworkID = HubID;
  INSERT INTO WPT_Hub (ID, Location) VALUES (HubID, Location);
END //

-- Adds a repeater, or updates the location of an existing one.
CREATE PROCEDURE usp_AddRepeater(IN RepeaterType SMALLINT, IN RepeaterID INT, IN Location VARCHAR(100), OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  INSERT INTO WPT_Repeaters (ID, RepeaterType, NetworkID, Location)
  VALUES (RepeaterID, RepeaterType, (SELECT ID FROM WPT_Hub LIMIT 1), Location)
  ON DUPLICATE KEY UPDATE Location = VALUES(Location);
END //

CREATE PROCEDURE usp_AddNode(IN NodeID INT, IN NodeName VARCHAR(100), IN Location VARCHAR(100), IN BacnetID VARCHAR(50),
                             IN OffsetValue INT, IN p_CreatedBy VARCHAR(50), OUT p_ErrorMsg VARCHAR(1000), IN IsDeadband INT)
BEGIN
  SET p_ErrorMsg = '';
  INSERT INTO WPT_Nodes (ID, NodeName, Location, BACnetObjectID, OffsetValue, NetworkID, IsDeadband, CreatedBy, CreatedDate)
  VALUES (NodeID, NodeName, Location, BacnetID, OffsetValue, (SELECT ID FROM WPT_Hub LIMIT 1), IsDeadband, p_CreatedBy, NOW());
END //

-- Adds or updates a node group; NodeList is the comma list of its member node IDs.
CREATE PROCEDURE usp_AddNodeGroup(IN NodeGroupID INT, IN NodeGroupName VARCHAR(100), IN Remarks VARCHAR(255), IN NodeList VARCHAR(4000), OUT p_ErrorMsg VARCHAR(300))
BEGIN
  SET p_ErrorMsg = '';
  IF EXISTS (SELECT 1 FROM WPT_NodeGroup g WHERE g.NodeGroupName = NodeGroupName AND g.ID <> NodeGroupID) THEN
    SET p_ErrorMsg = 'Group Name already exists.';
  ELSE
    INSERT INTO WPT_NodeGroup (ID, NodeGroupName, Remarks) VALUES (NodeGroupID, NodeGroupName, Remarks)
    ON DUPLICATE KEY UPDATE NodeGroupName = VALUES(NodeGroupName), Remarks = VALUES(Remarks);
    INSERT IGNORE INTO WPT_NodeGroupSetPoint (NodeGroupID, IsToDEnabled) VALUES (NodeGroupID, 0);
    DELETE FROM WPT_NodeGroupDetails WHERE WPT_NodeGroupDetails.NodeGroupID = NodeGroupID;
    INSERT INTO WPT_NodeGroupDetails (NodeGroupID, NodeID)
    SELECT NodeGroupID, n.ID FROM WPT_Nodes n WHERE FIND_IN_SET(n.ID, NodeList) > 0;
  END IF;
END //

CREATE PROCEDURE usp_DeleteNode(IN p_NodeID INT, OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  DELETE FROM WPT_NodeGroupDetails WHERE NodeID = p_NodeID;
  DELETE FROM WPT_NodeCommandStatus WHERE NodeID = p_NodeID;
  DELETE FROM WPT_Nodes WHERE ID = p_NodeID;
END //

CREATE PROCEDURE usp_DeleteRepeater(IN p_RepeaterID INT, OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  DELETE FROM WPT_Repeaters WHERE ID = p_RepeaterID;
END //

CREATE PROCEDURE usp_DeleteNodeGroup(IN p_NodeGroupID INT, OUT p_ErrorMsg VARCHAR(1000))
BEGIN
  SET p_ErrorMsg = '';
  DELETE FROM WPT_NodeGroupDetails WHERE NodeGroupID = p_NodeGroupID;
  DELETE FROM WPT_NodeGroupSetPoint WHERE NodeGroupID = p_NodeGroupID;
  DELETE FROM WPT_AlarmGroups WHERE NodeGroupID = p_NodeGroupID;
  DELETE FROM WPT_NodeGroup WHERE ID = p_NodeGroupID;
END //

DELIMITER ;

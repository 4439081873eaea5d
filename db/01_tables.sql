-- Tables of the main database (dbo). Loaded by run.sh on a fresh data folder, with --sql-mode=MSSQL.
CREATE DATABASE IF NOT EXISTS dbo CHARACTER SET utf8mb4;
USE dbo;

CREATE TABLE WPT_Users (
  UserID VARCHAR(50) NOT NULL PRIMARY KEY,
  UserName VARCHAR(100) NOT NULL,
  Password VARCHAR(100) NOT NULL,
  Location VARCHAR(100) NULL,
  Email VARCHAR(100) NULL,
  Phone VARCHAR(30) NULL,
  PhonePrefix VARCHAR(10) NULL,
  UserType INT NOT NULL,
  CreatedBy VARCHAR(50) NULL,
  CreatedDate DATETIME NULL
);

CREATE TABLE WPT_UserGroups (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  GroupName VARCHAR(100) NOT NULL
);

CREATE TABLE WPT_UserGroupDetails (
  UserGroupID INT NOT NULL,
  UserID VARCHAR(50) NOT NULL
);

CREATE TABLE WPT_Hub (
  ID SMALLINT NOT NULL PRIMARY KEY,
  Location VARCHAR(100) NULL
);

CREATE TABLE WPT_Repeaters (
  ID INT NOT NULL,
  RepeaterType SMALLINT NOT NULL,
  NetworkID SMALLINT NULL,
  Location VARCHAR(100) NULL,
  PRIMARY KEY (ID, RepeaterType)
);

CREATE TABLE WPT_Nodes (
  ID INT NOT NULL PRIMARY KEY,
  NodeName VARCHAR(100) NOT NULL,
  Location VARCHAR(100) NULL,
  BACnetObjectID VARCHAR(50) NULL,
  OffsetValue INT NULL,
  NetworkID SMALLINT NULL,
  IsDeadband TINYINT(1) NOT NULL DEFAULT 0,
  OccState INT NULL,
  CreatedBy VARCHAR(50) NULL,
  CreatedDate DATETIME NULL,
  ModifiedBy VARCHAR(50) NULL,
  ModifiedDate DATETIME NULL
);

CREATE TABLE WPT_NodeGroup (
  ID INT NOT NULL PRIMARY KEY,
  NodeGroupName VARCHAR(100) NOT NULL,
  Remarks VARCHAR(255) NULL
);

CREATE TABLE WPT_NodeGroupDetails (
  NodeGroupID INT NOT NULL,
  NodeID INT NOT NULL,
  PRIMARY KEY (NodeGroupID, NodeID)
);

CREATE TABLE WPT_NodeGroupSetPoint (
  NodeGroupID INT NOT NULL PRIMARY KEY,
  IsToDEnabled TINYINT(1) NOT NULL DEFAULT 0,
  OccupancyTemp INT NULL,
  UnOccupancyTemp INT NULL,
  OccupiedDBSpan SMALLINT NULL,
  UnoccupiedDBSpan SMALLINT NULL,
  OccupiedDBTemp INT NULL,
  UnoccupiedDBTemp INT NULL,
  ModifiedBy VARCHAR(50) NULL
);

CREATE TABLE WPT_NodeCommandStatus (
  NodeID INT NOT NULL PRIMARY KEY,
  NetworkID SMALLINT NULL,
  SetPointLowLimit INT NULL,
  SetPointHighLimit INT NULL,
  KeypadLocked TINYINT(1) NULL,
  CommandStatus VARCHAR(50) NULL,
  ModifiedDate DATETIME NULL
);

CREATE TABLE WPT_NetworkSettings (
  ID INT NOT NULL PRIMARY KEY,
  NetworkID SMALLINT NULL,
  SetPointMinVal INT NOT NULL,
  SetPointMaxVal INT NOT NULL,
  SetPointLowLimit INT NOT NULL,
  SetPointHighLimit INT NOT NULL,
  AmbLowLimit INT NOT NULL,
  AmbHighLimit INT NOT NULL,
  PressureLowLimit INT NOT NULL,
  PressureHighLimit INT NOT NULL,
  BatteryAlarmLimit INT NOT NULL
);

-- Readings the devices send (through the relay service); OrginatorID is the node id.
CREATE TABLE WPT_FwdChannelData (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  OrginatorID INT NOT NULL,
  NetworkID SMALLINT NULL,
  CreatedTime DATETIME NOT NULL,
  SetTemp DECIMAL(6,2) NULL,
  AmbientTemp DECIMAL(6,2) NULL,
  DeadbandSpan DECIMAL(6,2) NULL,
  CoolAbove DECIMAL(6,2) NULL,
  HeatBelow DECIMAL(6,2) NULL,
  Pressure DECIMAL(8,2) NULL,
  CalOffset DECIMAL(6,2) NULL,
  Battery INT NULL,
  HopCount INT NULL,
  RoutingInfo VARCHAR(100) NULL,
  RSSI VARCHAR(100) NULL,
  FWVersion VARCHAR(20) NULL,
  ProcessStatusID INT NULL,
  KEY (OrginatorID, CreatedTime)
);

-- Alarms and diagnostics raised from the readings.
CREATE TABLE WPT_AlarmTypes (
  ID INT NOT NULL PRIMARY KEY,
  AlarmType VARCHAR(100) NOT NULL
);

CREATE TABLE WPT_DiagnosticData (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  NodeID INT NOT NULL,
  AlarmTypeID INT NOT NULL,
  AlarmValue VARCHAR(50) NULL,
  AlarmFlag TINYINT(1) NOT NULL DEFAULT 1,
  NoOfCycle INT NOT NULL DEFAULT 1,
  AlarmAckFlag TINYINT(1) NOT NULL DEFAULT 0,
  CreatedTime DATETIME NOT NULL
);

CREATE TABLE WPT_DefectiveNodes (
  NodeID INT NOT NULL PRIMARY KEY,
  DefectiveNodeFlag TINYINT(1) NOT NULL DEFAULT 1,
  DefectiveNodeACKFlag TINYINT(1) NOT NULL DEFAULT 0,
  CreatedTime DATETIME NULL
);

CREATE TABLE WPT_AlarmGroups (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  NodeGroupID INT NOT NULL,
  AlarmTypeID INT NOT NULL,
  UserGroupID INT NOT NULL
);

CREATE TABLE WPT_NodeCalibrationStatus (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  NodeID INT NOT NULL,
  [Offset] DECIMAL(6,2) NULL,
  ControlPressure DECIMAL(8,2) NULL,
  Date DATETIME NULL,
  Status SMALLINT NOT NULL
);

-- Back-channel command queue: the relay service sends each pending row (StatusID 0) to its node and
-- marks it sent (StatusID 1).
CREATE TABLE WPT_BackChannelData (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  NodeID INT NOT NULL,
  Command INT NOT NULL,
  Param1 INT NULL,
  Param2 INT NULL,
  StatusID INT NOT NULL DEFAULT 0,
  CreatedTime DATETIME NOT NULL,
  KEY (NodeID, StatusID)
);

CREATE TABLE WPT_SysConfig (
  ConfigName VARCHAR(100) NOT NULL PRIMARY KEY,
  ConfigValue VARCHAR(255) NULL
);

CREATE TABLE WPT_IxteDorSettings (
  ID INT NOT NULL PRIMARY KEY,
  SetTempOption SMALLINT NULL,
  Delta1 SMALLINT NULL,
  Delta2 SMALLINT NULL,
  Price1SetTemp SMALLINT NULL,
  Price3SetTemp SMALLINT NULL,
  Price5SetTemp SMALLINT NULL,
  DRAPWSUsername VARCHAR(100) NULL,
  DRAPWSPassword VARCHAR(100) NULL,
  DRAPHost VARCHAR(255) NULL,
  UserParticipationFlag TINYINT(1) NOT NULL DEFAULT 0,
  IsAPEEventPending TINYINT(1) NOT NULL DEFAULT 0,
  APEEventPendingTime DATETIME NULL
);

CREATE TABLE WPT_Profile (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProfileName VARCHAR(100) NULL,
  ProfileTypeID INT NOT NULL,
  CustomDate DATETIME NULL,
  NodeGroupID INT NOT NULL,
  StatusID INT NOT NULL DEFAULT 1,
  CreatedBy VARCHAR(50) NULL,
  CreatedDate DATETIME NULL
);

CREATE TABLE WPT_ProfileSetPoints (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  ProfileID INT NOT NULL,
  SetPointNo INT NOT NULL,
  SetPointTime VARCHAR(10) NOT NULL,
  SetPointTemp INT NOT NULL,
  StatusID INT NOT NULL DEFAULT 1
);

-- T-SQL's getdate(), so the given SQL runs unchanged.
CREATE FUNCTION getdate() RETURNS DATETIME NOT DETERMINISTIC RETURN NOW();

-- Archive database: readings moved out of the main database.
CREATE DATABASE IF NOT EXISTS WPT_Arch CHARACTER SET utf8mb4;
CREATE TABLE WPT_Arch.WPT_FwdChannelData LIKE dbo.WPT_FwdChannelData;
CREATE TABLE WPT_Arch.WPT_FCDHistory LIKE dbo.WPT_FwdChannelData;

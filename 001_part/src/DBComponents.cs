/*
 * Data-access methods for the WPT pages: each public method builds a stored-procedure or SQL-text
 * command, fills in typed parameters, runs it and hands back a DataSet, its first DataTable, a
 * scalar, a string or a bool. Most methods take a fresh Database from
 * DatabaseFactory.CreateDatabase, two open the WPTConnectionString_Arch connection instead, and
 * DBComponent supplies node group details. Every ExecuteNonQuery call goes through the private
 * executeNonQuery, and existence checks go through isRecordExist. Many procedures report failure
 * through an output @p_ErrorMsg, where empty text means success; some methods then return false
 * with that text, others throw it. The only state kept between calls is the repeater type used by
 * GetMaxID.
 */
using System;
using System.Data;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.SqlClient;
using System.Data.Common;
using WPT_BackChannelDataComponent;



/// <summary>
/// Summary description for DBComponents
/// </summary>
public class DBComponents
{
    /// <summary>
    /// Selectors for GetMaxID: 1 picks WPT_Hub, 2 picks WPT_Repeaters filtered by repeater type and
    /// 3 picks WPT_Nodes; any other value, such as 0 or 4, falls through to WPT_NodeGroup.
    /// </summary>
    public const int constHub = 1;
    public const int constRepeater = 2;
    public const int constNode = 3;

    /// <summary>
    /// Repeater type kept between calls: GetMaxID(int, string) stores it here, and GetMaxID(int)
    /// reads it only when the selector is constRepeater. A direct GetMaxID(constRepeater) call
    /// therefore uses whatever type the last two-argument call left on this instance, or null if
    /// there was none.
    /// </summary>
    string strRepeaterType;

    public DBComponents()
    {
    }
    
    /// <summary>
    /// To get All the data for Performance report - New
    /// </summary>
    public DataSet GetGridViewData()
    {
        // Runs usp_GetGridViewData with no parameters and returns every result set it produces;
        // GetSetpointForNodeGroupID instead calls usp_getgridviewData with a group ID and a unit
        // flag and keeps only the first table.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("usp_GetGridViewData");
        DataSet ds = null;

        ds = db.ExecuteDataSet(dbcommand);

        return ds;
    }
    /// <summary>
    /// Returns the set-point rows of one profile whose StatusID is 1, with the integer ID formatted
    /// straight into the SQL text; an ID with no rows yields a DataSet whose single table is empty.
    /// </summary>
    public DataSet GetProfileSetPointData(int ProfileID)
    {
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = String.Format("SELECT * from WPT_ProfileSetPoints WHERE ProfileID={0} AND StatusID=1", ProfileID);
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        DataSet ds = null;
        ds = db.ExecuteDataSet(dbcommand);

		return ds;
	}


    /// <summary>
    /// Fetches the holidays and special days of one node group through usp_GetHolidayAndSpecialDay
    /// and returns the procedure's result sets unchanged.
    /// </summary>
    public DataSet GetHolidayAndSpecialDay(int NodeGroupID)
    {
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_GetHolidayAndSpecialDay]");
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        DataSet ds = null;

        ds = db.ExecuteDataSet(dbcommand);

        return ds;
    }

    /// <summary>
    /// To update Profile Data
    /// </summary>
    public bool UpdateProfileData(int intProfileID, string strProfileName, int intProfileType, DateTime dtCustomdate, int intNodeGroupID, string strCreatedBy, string strSetPointTime, string strSetPointTemp, out string strErrorMessage)
    {
        // The message is cleared first so callers see an empty string on success; the procedure
        // reports failure only through @p_ErrorMsg, and the affected-row count from
        // executeNonQuery is ignored below.
        strErrorMessage = "";

        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_UpdateProfileData]");

        db.AddInParameter(dbcommand, "@p_ProfileID", DbType.Int32, intProfileID);
        db.AddInParameter(dbcommand, "@p_ProfileTypeID", DbType.Int32, intProfileType);
        db.AddInParameter(dbcommand, "@p_ProfileName", DbType.String, strProfileName);

        // The custom date is sent only when the profile type is 4; for every other type the call
        // carries no @p_CustomDate at all, so dtCustomdate can hold any value, such as
        // DateTime.MinValue, and is not checked.
        if (intProfileType == 4)
        {
            db.AddInParameter(dbcommand, "@p_CustomDate", DbType.DateTime, dtCustomdate);
        }

        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, intNodeGroupID);
        db.AddInParameter(dbcommand, "@p_CreatedBy", DbType.String, strCreatedBy);


        // Set-point times and temperatures each travel as a single string; their format is agreed
        // between the caller and usp_UpdateProfileData and is not parsed here.
        db.AddInParameter(dbcommand, "@p_SetPointTime", DbType.String, strSetPointTime);
        db.AddInParameter(dbcommand, "@p_SetPointTemp", DbType.String, strSetPointTemp);
        // Output slot of 300 characters for the procedure's error text; the message handed back
        // cannot be longer than that.
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);

        // The bool from executeNonQuery is discarded, because success is judged only by the error
        // text read afterwards.
        executeNonQuery(db, dbcommand);

        // A NULL output arrives as DBNull, whose ToString is an empty string, so a procedure that
        // never sets @p_ErrorMsg also counts as success. Any non-empty text returns false and is
        // passed back through strErrorMessage.
        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }
    /// <summary>
    /// To get the ID of the active profile for a node group and profile type
    /// </summary>	
    public int GetProfileID(int NodeGroupID, int ProfileTypeID)
    {

        // Finds the active (StatusID 1) profile of one type in one node group, returning 0 for
        // "none". A null from ExecuteScalar when no row matches keeps the string "0", and a DBNull
        // ID becomes an empty string that int.TryParse rejects, leaving ProfileId at 0. Example: a
        // matching row with ID 42 gives "42" and returns 42; with several matching rows
        // ExecuteScalar uses the first column of the first row.
        int ProfileId = 0;

        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "";
        strSQL = String.Format("SELECT ID AS ProfileID FROM WPT_Profile WHERE ProfileTypeID={0} AND NodeGroupID={1} AND StatusID=1", ProfileTypeID, NodeGroupID);
        string ProfileID = "0";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        object value = db.ExecuteScalar(dbcommand);
        if (value != null)
        {
            ProfileID = value.ToString();
        }
        int.TryParse(ProfileID, out ProfileId);

        return ProfileId;

    }

    /// <summary>
    /// To get all the NodeGroupSetPoints
    /// </summary>
    public DataTable GetNodeGroupSetPoint(int NodeGroupID)
    {
        // Returns only the first table of the procedure's result; Tables[0] requires the procedure
        // to produce at least one result set.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_GetNodeGroupSetPoint]");
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

    /// <summary>
    /// To Update the Node Group Set Point 
    /// </summary>
    public bool UpdateNodeGroupSetPoint(int NodeGroupID, int OccupanyTemp, int UnOccupanyTemp, string ModifiedBy,int IsToDEnabled, out string strErrorMessage)
    {
        // Sends the plain occupancy and unoccupancy set points and the IsToDEnabled flag to
        // usp_UpdateNodeGroupSetPoint; unlike the _DB and _Mixed variants, no dead band parameters
        // are added to the call.
        strErrorMessage = "";
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_UpdateNodeGroupSetPoint]");
        db.AddInParameter(dbcommand, "@NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@OccupancyTemp", DbType.Int32, OccupanyTemp);
        db.AddInParameter(dbcommand, "@UnOccupancyTemp", DbType.Int32, UnOccupanyTemp);
        db.AddInParameter(dbcommand, "@ModifiedBy", DbType.String, ModifiedBy);
        db.AddInParameter(dbcommand, "@p_IsToDEnabled", DbType.Int32, IsToDEnabled);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);
        // Success is read from @p_ErrorMsg afterwards, not from the affected-row count.
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// To Update the Node Group Set Point for the Hybrid Mixed Group with dead band span2 values
    /// </summary>
    public bool UpdateNodeGroupSetPoint_DB(int NodeGroupID, int OccupanyTemp, int UnOccupanyTemp, string ModifiedBy, int IsToDEnabled, out string strErrorMessage, int OccupancyDBspan, int UnoccupancyDBSpan)
    {
        // Same procedure as UpdateNodeGroupSetPoint with the dead band spans and dead band
        // temperatures added.
        strErrorMessage = "";
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_UpdateNodeGroupSetPoint]");
        db.AddInParameter(dbcommand, "@NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@OccupancyTemp", DbType.Int32, OccupanyTemp);
        db.AddInParameter(dbcommand, "@UnOccupancyTemp", DbType.Int32, UnOccupanyTemp);
        db.AddInParameter(dbcommand, "@ModifiedBy", DbType.String, ModifiedBy);
        db.AddInParameter(dbcommand, "@p_IsToDEnabled", DbType.Int32, IsToDEnabled);
        // The spans are cast to short to match DbType.Int16; in the default unchecked context a
        // value outside -32768..32767 wraps, so 40000 would become -25536, while a span such as 2
        // passes through unchanged.
        db.AddInParameter(dbcommand, "@OccupiedDBSpan", DbType.Int16, (short)OccupancyDBspan);
        db.AddInParameter(dbcommand, "@UnoccupiedDBSpan", DbType.Int16, (short)UnoccupancyDBSpan);

        // Here the dead band temperatures receive the same values as the occupancy and unoccupancy
        // temperatures; UpdateNodeGroupSetPoint_Mixed is the variant that takes separate dead band
        // temperatures.
        db.AddInParameter(dbcommand, "@OccupiedDBTemp", DbType.Int32, OccupanyTemp);
        db.AddInParameter(dbcommand, "@UnoccupiedDBTemp", DbType.Int32, UnOccupanyTemp);

        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// Fullest form of the set-point update: everything the _DB variant sends, plus independent
    /// OccupancyDBTemp and UnoccupancyDBTemp, so a group can keep dead band temperatures that
    /// differ from its plain set points. Spans are cast to short with the same wrapping rule as in
    /// the _DB variant.
    /// </summary>
    public bool UpdateNodeGroupSetPoint_Mixed(int NodeGroupID, int OccupanyTemp, int UnOccupanyTemp, string ModifiedBy, int IsToDEnabled, out string strErrorMessage, int OccupancyDBspan, int UnoccupancyDBSpan, int OccupancyDBTemp, int UnoccupancyDBTemp)
    {
        strErrorMessage = "";
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_UpdateNodeGroupSetPoint]");
        db.AddInParameter(dbcommand, "@NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@OccupancyTemp", DbType.Int32, OccupanyTemp);
        db.AddInParameter(dbcommand, "@UnOccupancyTemp", DbType.Int32, UnOccupanyTemp);
        db.AddInParameter(dbcommand, "@ModifiedBy", DbType.String, ModifiedBy);
        db.AddInParameter(dbcommand, "@p_IsToDEnabled", DbType.Int32, IsToDEnabled);
        db.AddInParameter(dbcommand, "@OccupiedDBSpan", DbType.Int16, (short)OccupancyDBspan);
        db.AddInParameter(dbcommand, "@UnoccupiedDBSpan", DbType.Int16, (short)UnoccupancyDBSpan);

        db.AddInParameter(dbcommand, "@OccupiedDBTemp", DbType.Int32, OccupancyDBTemp);
        db.AddInParameter(dbcommand, "@UnoccupiedDBTemp", DbType.Int32, UnoccupancyDBTemp);

        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// To add Holidays
    /// </summary>
    public bool AddHoliday(string strRemarks, DateTime dtHoliday, string strCreatedBy, int NodeGroupID, out string strErrorMessage)
    {
        // The error slot here holds 1000 characters, larger than the 300 used by the profile and
        // set-point updates; the rule is the same, with empty or NULL text meaning true.
        strErrorMessage = "";

        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_AddHoliday]");

        db.AddInParameter(dbcommand, "@p_Remarks", DbType.String, strRemarks);
        db.AddInParameter(dbcommand, "@p_HolidayDate", DbType.DateTime, dtHoliday);
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@p_CreatedBy", DbType.String, strCreatedBy);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// Function to delete a profile
    /// </summary>
    public bool DeleteProfile(int NodeGroupID, int ProfileTypeID, string strCreatedBy, out string strErrorMessage)
    {
        // Deletes by node group and profile type rather than by profile ID, so the procedure
        // decides which rows those two keys select; strCreatedBy is sent as the modifier.
        strErrorMessage = "";

        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_DeleteProfileData]");

        db.AddInParameter(dbcommand, "@p_ProfileTypeID", DbType.Int32, ProfileTypeID);
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@p_ModifiedBy", DbType.String, strCreatedBy);

        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// To delete Holidays
    /// </summary>
    public bool DeleteHoliday(int intHolidayId)
    {
        // Removes one holiday row by ID and returns executeNonQuery's verdict: true when at least
        // one row was deleted, false for an ID that matches nothing, such as 0.
        Database db = DatabaseFactory.CreateDatabase();
        string strSql = String.Format("DELETE FROM WPT_Holidays WHERE ID={0}", intHolidayId);
        DbCommand dbcommand = db.GetSqlStringCommand(strSql);
        return executeNonQuery(db, dbcommand);
    }
    /// <summary>
    /// Deletes no rows: it runs two UPDATE statements in one batch, setting the profile's StatusID
    /// to 0 and its set points' StatusID to 2, with the same ID used as the profile ID and as the
    /// ProfileID filter. The bool is executeNonQuery's reading of the affected-row count the driver
    /// reports for the batch.
    /// </summary>
    public bool DeleteSpecialday(int intSpecialdayId)
    {
        Database db = DatabaseFactory.CreateDatabase();
        string strSql = String.Format("UPDATE WPT_Profile SET StatusID=0 WHERE ID={0};UPDATE WPT_ProfileSetPoints SET StatusID=2 WHERE ProfileID={0};", intSpecialdayId);
        DbCommand dbcommand = db.GetSqlStringCommand(strSql);
        return executeNonQuery(db, dbcommand);
    }

    /// <summary>
    /// To get Alarm details of a node
    /// </summary>
    public DataSet GetNodeAlarmDetails(int intNodeID, int TempUnitF)
    {
        // @TempUnitF is added only when the flag is 0; for any other value, such as 1, the call
        // carries just the node ID.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_GetNodeAlarmDetails]");

        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, intNodeID);
        if (TempUnitF == 0)
        {
            db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, TempUnitF);
        }
        DataSet ds = null;

        ds = db.ExecuteDataSet(dbcommand);

        return ds;
    }
         
    /// <summary>
    /// To acknowledge alarm
    /// </summary>
    public bool UpdateAcknowledgement(string strDiagnosticID, string strAckFlag)
    {
        // Unlike the methods that return false with a message, this one throws when @p_ErrorMsg is
        // non-empty, so a caller gets true or an Exception and never false. The diagnostic ID and
        // the flag are both passed as strings.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_UpdateAcknowledgement]");

        db.AddInParameter(dbcommand, "@p_DiagnosticDataID", DbType.String, strDiagnosticID);
        db.AddInParameter(dbcommand, "@p_AckFlag", DbType.String, strAckFlag);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);

        executeNonQuery(db, dbcommand);
        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To acknowledge defective node
    /// </summary>
    public bool UpdateDefectiveNodeACK(string strNodeID, string strAckFlag)
    {
        // Same throw-on-error contract as UpdateAcknowledgement; the node IDs travel as one string
        // under @p_NodeIDs, and this method does no splitting or checking of its format.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_UpdateDefectiveNodeACK]");

        db.AddInParameter(dbcommand, "@p_NodeIDs", DbType.String, strNodeID);
        db.AddInParameter(dbcommand, "@p_AckFlag", DbType.String, strAckFlag);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);

        executeNonQuery(db, dbcommand);
        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To Add/Update an alarm group
    /// </summary>
    public bool UpdateAlarmGroup(int AlarmID, int NodeGroupID, int AlarmTypeID, int UserGroupID, ref string strErrorMessage)
    {
        // strErrorMessage is a ref parameter, but it is overwritten with an empty string before
        // use, so its incoming value is ignored; the rest follows the empty-means-success rule.
        strErrorMessage = "";

        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_InsertAlarmGroup]");

        db.AddInParameter(dbcommand, "@p_ID", DbType.Int32, AlarmID);
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@p_AlarmTypeID", DbType.Int32, AlarmTypeID);
        db.AddInParameter(dbcommand, "@p_UserGroupID", DbType.Int32, UserGroupID);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// To get Previous 1 month trend details of a Node
    /// </summary>
    public DataSet GetTrendReportDetails(int NodeID, DateTime dtStartTime, DateTime dtEndTime)
    {
        // Calls usp_RptGetTrendDetails without @TempUnitF and returns the whole DataSet, while
        // GetTrendReport calls the same procedure with a unit flag and returns only the first
        // table. The date range is whatever the caller passes; no window is applied here.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_RptGetTrendDetails]");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, NodeID);
        db.AddInParameter(dbcommand, "@p_StartDate", DbType.DateTime, dtStartTime);
        db.AddInParameter(dbcommand, "@p_EndDate", DbType.DateTime, dtEndTime);
        DataSet ds = null;
        ds = db.ExecuteDataSet(dbcommand);
        return ds;
    }

    /// <summary>
    /// To get Network Settings
    /// </summary>
    public DataSet GetNwSettings()
    {
        // Reads named columns of WPT_NetworkSettings as a DataSet; GetNetworkSettings reads every
        // column of the same table and returns only the first DataTable.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "SELECT [NetworkID], [SetPointMinVal], [SetPointMaxVal], [SetPointLowLimit], [ID], [SetPointHighLimit], " +
            "[AmbLowLimit], [AmbHighLimit], [PressureLowLimit], [PressureHighLimit], [BatteryAlarmLimit] FROM [dbo].[WPT_NetworkSettings]";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        DataSet ds = null;
        ds = db.ExecuteDataSet(dbcommand);
        return ds;
    }

    /// <summary>
    /// To Update the AlarmLimits / Network Settings
    /// </summary>
    public void UpdateNwSettings(int SetPointMinVal, int SetPointMaxVal, int SetPointLowLimit, int SetPointHighLimit, int AmbLowLimit, int AmbHighLimit, int PressureLowLimit, int PressureHighLimit, int BatteryAlarmLimit)
    {
        // Returns nothing and ignores the affected-row count, so the only failure a caller can see
        // is an exception from the database call; no error text is read back.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_UpdateAlarmLimit]");

        db.AddInParameter(dbcommand, "@p_SetPointMinVal", DbType.Int32, SetPointMinVal);
        db.AddInParameter(dbcommand, "@p_SetPointMaxVal", DbType.Int32, SetPointMaxVal);
        db.AddInParameter(dbcommand, "@p_SetPointLowLimit", DbType.Int32, SetPointLowLimit);
        db.AddInParameter(dbcommand, "@p_SetPointHighLimit", DbType.Int32, SetPointHighLimit);
        db.AddInParameter(dbcommand, "@p_AmbLowLimit", DbType.Int32, AmbLowLimit);
        db.AddInParameter(dbcommand, "@p_AmbHighLimit", DbType.Int32, AmbHighLimit);
        db.AddInParameter(dbcommand, "@p_PressureLowLimit", DbType.Int32, PressureLowLimit);
        db.AddInParameter(dbcommand, "@p_PressureHighLimit", DbType.Int32, PressureHighLimit);
        db.AddInParameter(dbcommand, "@p_BatteryAlarmLimit", DbType.Int32, BatteryAlarmLimit);
        executeNonQuery(db, dbcommand);
    }

    /// <summary>
    /// To Get the Hub Details
    /// </summary>
    public DataTable GetHubData()
    {
        // Returns ID and Location for every hub; an empty table means no hub row exists.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetSqlStringCommand("SELECT ID,Location FROM WPT_Hub");
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

    /// <summary>
    /// To Add a Hub
    /// </summary>
    public bool AddHub(short intHubID, string strLocation)
    {
        // The hub ID is sent as Int16 and the result is executeNonQuery's, so true means the
        // driver reported at least one affected row; no error text is read.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("usp_AddHub");

        db.AddInParameter(dbcommand, "@HubID", DbType.Int16, intHubID);
        db.AddInParameter(dbcommand, "@Location", DbType.String, strLocation);
        return executeNonQuery(db, dbcommand);
    }

    /// <summary>
    /// To Add a Repeater
    /// </summary>
    public bool AddRepeater(short intRepeaterType, int intRepeaterID, short intNetworkID, string strLocation, out string strErrorMessage)
    {
        // Sends type, ID and location to usp_AddRepeater; success is decided only by @p_ErrorMsg,
        // not by the row count.
        strErrorMessage = "";

        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("usp_AddRepeater");

        db.AddInParameter(dbcommand, "@RepeaterType", DbType.Int16, intRepeaterType);
        db.AddInParameter(dbcommand, "@RepeaterID", DbType.Int32, intRepeaterID);
        db.AddInParameter(dbcommand, "@Location", DbType.String, strLocation);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// To Add a Node
    /// </summary>
    public bool AddNode(int intNodeID, int intNetworkID, string strNodeName, string strLocation, string BacnetID, int OffsetValue, string CreatedBy, out string strErrorMessage,int intIsDeadband)
    {
        // Sends the node's ID, name, location, BACnet ID, offset, creator and dead band flag to
        // usp_AddNode. IsNodeIDExist and IsBACnetIDExist are not called here, so duplicate
        // handling rests on the text the procedure puts in @p_ErrorMsg.
        strErrorMessage = "";

        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("usp_AddNode");
        
        db.AddInParameter(dbcommand, "@NodeID", DbType.Int32, intNodeID);
        db.AddInParameter(dbcommand, "@NodeName", DbType.String, strNodeName);
        db.AddInParameter(dbcommand, "@Location", DbType.String, strLocation);
        db.AddInParameter(dbcommand, "@BacnetID", DbType.String, BacnetID);
        db.AddInParameter(dbcommand, "@OffsetValue", DbType.Int32, OffsetValue);
        db.AddInParameter(dbcommand, "@p_CreatedBy", DbType.String, CreatedBy);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);
        db.AddInParameter(dbcommand, "@IsDeadband", DbType.Int32, intIsDeadband);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// Checks whether another node already uses a BACnet ID. The node's own ID is excluded with
    /// ID&lt;&gt;, so editing node 5 while keeping its own value is not a clash, and a node not yet
    /// in the table is compared with every row. The value is trimmed first, so "A1 " is looked up
    /// as "A1"; a null BACnetID throws at Trim.
    /// </summary>
    public bool IsBACnetIDExist(int intNodeID, string BACnetID)
    {
        string strSql = string.Format("SELECT COUNT(*) FROM WPT_Nodes WHERE BACnetObjectID=@BACnetID AND ID<>{0}", intNodeID);
        return isRecordExist(strSql, "@BACnetID", BACnetID.Trim());
    }

    /// <summary>
    /// True when any WPT_Nodes row has this ID; the count goes through isRecordExist with no string
    /// parameter bound.
    /// </summary>
    public bool IsNodeIDExist(int intNodeID)
    {
        string strSql = string.Format("SELECT COUNT(*) FROM WPT_Nodes WHERE ID={0}", intNodeID);
        return isRecordExist(strSql);
    }

    /// <summary>
    /// Repeater counterpart of IsNodeIDExist; the count is not filtered by repeater type, so an ID
    /// used by any type counts as taken.
    /// </summary>
    public bool IsRepeaterIDExist(int intRepeaterID)
    {
        string strSql = string.Format("SELECT COUNT(*) FROM WPT_Repeaters WHERE ID={0}", intRepeaterID);
        return isRecordExist(strSql);
    }

    /// <summary>
    /// Runs a COUNT query and treats any result other than the text "0" as existing: a count of 3
    /// returns true, 0 returns false. One optional string parameter can be bound, and a given name
    /// with a null value binds an empty string. The query must return a row, because a null from
    /// ExecuteScalar would make ToString throw.
    /// </summary>
    private bool isRecordExist(string strSQL, string strParamName = null, string strParamValue = null)
    {
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        if (strParamName != null)
        {
            db.AddInParameter(dbcommand, strParamName, DbType.String, strParamValue ?? "");
        }
        string strValue = db.ExecuteScalar(dbcommand).ToString();
        if (strValue != "0")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// To delete a node
    /// </summary>
    public bool DeleteNode(int intNodeID)
    {
        // Returns true or throws an Exception carrying the procedure's error text; a false return
        // does not occur.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("usp_DeleteNode");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, intNodeID);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);

        executeNonQuery(db, dbcommand);
        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To delete a Repeater
    /// </summary>
    public bool DeleteRepeater(int intRepeaterID)
    {
        // Same true-or-throw contract as DeleteNode, keyed by repeater ID.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("usp_DeleteRepeater");
        db.AddInParameter(dbcommand, "@p_RepeaterID", DbType.Int32, intRepeaterID);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To Update a Node
    /// </summary>
    public bool UpdateNode(int intNodeID, int intNetworkID, string strNodeName, string strLocation, string BacnetID, int OffsetValue, string ModifiedBy,int IsDeadband)
    {
        // Updates WPT_Nodes directly with parameterised SQL text and stamps ModifiedDate from the
        // server clock; true when a row with that ID was changed, false when none matched.
        Database db = DatabaseFactory.CreateDatabase();

        string strSQL = "UPDATE WPT_Nodes SET NodeName=@NodeName, Location=@Location,BACnetObjectID=@BacnetID,OffsetValue=@OffsetValue,ModifiedBy=@ModifiedBy,ModifiedDate=getdate() WHERE id=@NodeID";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        db.AddInParameter(dbcommand, "@NodeID", DbType.Int32, intNodeID);
        db.AddInParameter(dbcommand, "@NodeName", DbType.String, strNodeName);
        db.AddInParameter(dbcommand, "@Location", DbType.String, strLocation);
        db.AddInParameter(dbcommand, "@BacnetID", DbType.String, BacnetID);
        db.AddInParameter(dbcommand, "@OffsetValue", DbType.Int32, OffsetValue);
        db.AddInParameter(dbcommand, "@ModifiedBy", DbType.String, ModifiedBy);
       
        return executeNonQuery(db, dbcommand);
    }

    /// <summary>
    /// To Add a Node Group
    /// </summary>
    public bool AddNodeGroup(int intNodeGroupID, string strNodeGroupName, string strRemarks, string strNodeList, out string strErrorMessage)
    {
        // The group's members travel as one string in @NodeList; its format is left to
        // usp_AddNodeGroup and nothing is parsed here.
        strErrorMessage = "";
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("usp_AddNodeGroup");

        db.AddInParameter(dbcommand, "@NodeGroupID", DbType.Int32, intNodeGroupID);
        db.AddInParameter(dbcommand, "@NodeGroupName", DbType.String, strNodeGroupName);
        db.AddInParameter(dbcommand, "@Remarks", DbType.String, strRemarks);
        db.AddInParameter(dbcommand, "@NodeList", DbType.String, strNodeList);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// To add/Update User Details
    /// </summary>
    public bool AddUser(string UserID, string UserName, string Password, string Location, string EmailID, string Phone, string PhonePrefix, int UserType, string CreatedBy)
    {
        // Sends every user field to usp_InsertUserDetails, with the password string forwarded as
        // supplied; non-empty error text is thrown rather than returned.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_InsertUserDetails]");
        db.AddInParameter(dbcommand, "@p_UserId", DbType.String, UserID);
        db.AddInParameter(dbcommand, "@p_UserName", DbType.String, UserName);
        db.AddInParameter(dbcommand, "@p_Password", DbType.String, Password);
        db.AddInParameter(dbcommand, "@p_Location", DbType.String, Location);
        db.AddInParameter(dbcommand, "@p_EmailID", DbType.String, EmailID);
        db.AddInParameter(dbcommand, "@p_Phone", DbType.String, Phone);
        db.AddInParameter(dbcommand, "@p_PhonePrefix", DbType.String, PhonePrefix);
        db.AddInParameter(dbcommand, "@p_UserType", DbType.Int32, UserType);
        db.AddInParameter(dbcommand, "@p_CreatedBy", DbType.String, CreatedBy);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To Delete a User
    /// </summary>
    public bool DeleteUser(string strUserID)
    {
        // User deletion by string ID, with the same true-or-throw contract and a 300-character
        // error slot.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("usp_DeleteUser");

        db.AddInParameter(dbcommand, "@p_UserID", DbType.String, strUserID);

        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To Delete a Node Group
    /// </summary>
    public bool DeleteNodeGroup(int intNodeGroupID)
    {
        // Group deletion by ID; returns true or throws with the text from usp_DeleteNodeGroup.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_DeleteNodeGroup]");

        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, intNodeGroupID);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }
    /// <summary>
    /// To Delete a User Group
    /// </summary>
    public bool DeleteUserGroup(int intUserGroupID)
    {
        // Same true-or-throw contract, applied to a user group.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_DeleteUserGroup]");

        db.AddInParameter(dbcommand, "@p_UserGroupID", DbType.Int32, intUserGroupID);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To Delete a Alarm Group
    /// </summary>
    public bool DeleteAlarmGroup(int intAlarmGroupID)
    {
        // Same true-or-throw contract, applied to an alarm group.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_DeleteAlarmGroup]");

        db.AddInParameter(dbcommand, "@p_AlarmGroupID", DbType.Int32, intAlarmGroupID);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To Update User Group
    /// </summary>
    public bool UpdateUserGroup(int GroupID, string GroupName, string UserList)
    {
        // GroupID and GroupName are sent with the member list as one string in @p_UserIDList,
        // whose format is left to usp_InsertUserGroupDetails; error text is thrown.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_InsertUserGroupDetails]");

        db.AddInParameter(dbcommand, "@p_GroupID", DbType.Int32, GroupID);
        db.AddInParameter(dbcommand, "@p_GroupName", DbType.String, GroupName);
        db.AddInParameter(dbcommand, "@p_UserIDList", DbType.String, UserList);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 1000);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To Get the User Details
    /// </summary>
    public DataSet GetUserDetails(string strUserID)
    {
        // Parameterised lookup by user ID; an unknown ID gives a DataSet whose table is empty.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetSqlStringCommand("Select * from WPT_Users Where UserID=@p_UserID");
        db.AddInParameter(dbcommand, "@p_UserID", DbType.String, strUserID);
        DataSet ds = null;
        ds = db.ExecuteDataSet(dbcommand);

        return ds;
    }
    
    /// <summary>
    /// To check whether the User group exists or not
    /// </summary>
    public bool IsUserGroupExist(string strGroupName)
    {
        // The name is compared as given, without trimming, so case and trailing spaces follow the
        // database's comparison rules; isRecordExist binds a null name as an empty string.
        string strSql = "SELECT COUNT(*) FROM WPT_UserGroups WHERE GroupName=@GroupName";
        return isRecordExist(strSql, "@GroupName", strGroupName);
    }

    /// <summary>
    /// To get the Alarm Report
    /// </summary>
    public DataTable GetAlarmReport(int NodeGroupID, DateTime dtFromDate, DateTime dtToDate)
    {
        // Alarm rows for one node group between two dates; only the first result table is
        // returned.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_RptGetAlarmDetails]");
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@p_AlarmStartDate", DbType.DateTime, dtFromDate);
        db.AddInParameter(dbcommand, "@p_AlarmEndDate", DbType.DateTime, dtToDate);
        DataSet ds = db.ExecuteDataSet(dbcommand);

        return ds.Tables[0];
    }

    /// <summary>
    /// To get the Daily Monitoring Report
    /// </summary>
    public DataTable GetDailyReport(int NodeGroupID, DateTime dtFromDate, DateTime dtToDate)
    {
        // Same procedure as GetDailyPerformanceReport, but without @TempUnitF and with the default
        // command timeout.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_DailyPerformanceReport]");
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@p_FromDate", DbType.DateTime, dtFromDate);
        db.AddInParameter(dbcommand, "@p_ToDate", DbType.DateTime, dtToDate);
        DataSet ds = db.ExecuteDataSet(dbcommand);

        return ds.Tables[0];
    }

    /// <summary>
    /// To get the Daily Monitoring Report for Node Group
    /// </summary>
    public DataTable GetDailyPerformanceReport(int NodeGroupID, string dtFromDate, string dtToDate,string tempUnitFlag)
    {
        // The dates arrive as strings but are declared DbType.DateTime, so conversion happens in
        // the provider and text it cannot convert fails at execution. tempUnitFlag must be numeric
        // text, since Int32.Parse throws on anything else, including null.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_DailyPerformanceReport]");
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, NodeGroupID);
        db.AddInParameter(dbcommand, "@p_FromDate", DbType.DateTime, dtFromDate);
        db.AddInParameter(dbcommand, "@p_ToDate", DbType.DateTime, dtToDate);
        db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, Int32.Parse(tempUnitFlag));
        // A timeout of 3600 seconds lets the report run for up to one hour.
        dbcommand.CommandTimeout = 3600;
        DataSet ds = db.ExecuteDataSet(dbcommand);

        return ds.Tables[0];
    }

    /// <summary>
    /// To get Previous 1 month trend details of a Node
    /// </summary>
    public DataTable GetTrendReport(int NodeID, DateTime dtFromDate, DateTime dtToDate, int TempUnitF)
    {

        // Trend rows for one node in the given range with the unit flag applied; only the first
        // table is returned.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_RptGetTrendDetails]");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, NodeID);
        db.AddInParameter(dbcommand, "@p_StartDate", DbType.DateTime, dtFromDate);
        db.AddInParameter(dbcommand, "@p_EndDate", DbType.DateTime, dtToDate);
        db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, TempUnitF);
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }
	/// <summary>
    /// To get Previous 1 month trend details of a Node
    /// </summary>
    public DataTable GetDataForGraph(string NodeIDList , DateTime dtFromDate, DateTime dtToDate, int TempUnitF)
    {

        // Node IDs go as one string under @p_NodeID, with the format left to
        // usp_RptGetDataForGraph; the first result table is returned.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_RptGetDataForGraph]");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.String, NodeIDList);
        db.AddInParameter(dbcommand, "@p_StartDate", DbType.DateTime, dtFromDate);
        db.AddInParameter(dbcommand, "@p_EndDate", DbType.DateTime, dtToDate);
        db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, TempUnitF);
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

  
    /// <summary>
    /// To get Previous 1 month trend details of a Node from WPT_Arch database
    /// </summary>
    public DataTable GetDataForGraph_Arch(string NodeIDList, DateTime dtFromDate, DateTime dtToDate, int TempUnitF)
    {
        // Builds a SqlDatabase from the WPTConnectionString_Arch connection string instead of the
        // default DatabaseFactory database, then runs the same graph procedure with the same
        // parameters; a missing connection string makes ToString throw NullReferenceException.
        Database db = new SqlDatabase(System.Configuration.ConfigurationManager.ConnectionStrings["WPTConnectionString_Arch"].ToString());
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_RptGetDataForGraph]");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.String, NodeIDList);
        db.AddInParameter(dbcommand, "@p_StartDate", DbType.DateTime, dtFromDate);
        db.AddInParameter(dbcommand, "@p_EndDate", DbType.DateTime, dtToDate);
        db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, TempUnitF);
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

    /// <summary>
    /// To check whether required record is present in WPT_Arch database or not
    /// </summary>
    public bool IsDataInWPT_Arch(ref string FromDate, ref string ToDate)
    {
        // Runs two queries in one batch against the archive database: the first gives the earliest
        // CreatedTime across WPT_FwdChannelData and WPT_FCDHistory, the second the latest, each
        // reduced to one value by MIN or MAX over the union.
        Database db = new SqlDatabase(System.Configuration.ConfigurationManager.ConnectionStrings["WPTConnectionString_Arch"].ToString());
        DbCommand dbcommand = db.GetSqlStringCommand("select Min(CT) as CT from ( select MIN(CreatedTime) as CT from WPT_FwdChannelData union select MIN(CreatedTime) as CT from WPT_FCDHistory ) tmp1; " +
          "select Max(CT) as CT from ( select Max(CreatedTime) as CT from WPT_FwdChannelData union select Max(CreatedTime) as CT from WPT_FCDHistory ) tmp1 ");

        DataSet ds = db.ExecuteDataSet(dbcommand);
        // The extremes come back as ToString text through the ref parameters; a NULL extreme
        // becomes an empty string. The second value is read from Tables[1], the result of the
        // second query in the batch.
        if (ds.Tables[0].Rows.Count > 0)
        {
            FromDate = ds.Tables[0].Rows[0].ItemArray[0].ToString();
            ToDate = ds.Tables[1].Rows[0].ItemArray[0].ToString();
            return true;
        }
        return false;
    }

    public DataSet GetNodeGroup()
    {
        // Lists every node group as NodeGroupID and NodeGroupName, ordered by ID.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "SELECT [ID] as 'NodeGroupID',[NodeGroupName] FROM [WPT_NodeGroup] ORDER BY ID";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        DataSet ds = null;
        ds = db.ExecuteDataSet(dbcommand);
        return ds;
    }

    /// <summary>
    /// To get the Node Group and Nodes Details
    /// This function is only for Node Group Report
    /// </summary>
    public DataSet GetNodeGroupDetails()
    {
        // Delegates to DBComponent from WPT_BackChannelDataComponent, creating a fresh instance
        // per call, and returns its DataSet unchanged.
        DBComponent db = new DBComponent();
        return db.GetNodeGroupDetails();

    }
    /*To get nodegroup and their schedule allocated*/
    public DataSet GetNodeGroupDetailsAndSchedule(int NodeGroupID)
    {
        // Lists one group's nodes with name, dead band flag and the group's IsToDEnabled, limited
        // to nodes whose NetworkID equals the first WPT_Hub ID. A group without a
        // WPT_NodeGroupSetPoint row yields no rows, because that join is an inner join.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = String.Format("SELECT DISTINCT a.[NodeGroupID] ,a.[NodeID],b.NodeName,b.IsDeadband,c.IsToDEnabled FROM [WPT_NodeGroupDetails] a INNER JOIN WPT_Nodes b ON " +
                      "a.NodeID=b.ID JOIN WPT_NodeGroupSetPoint c on c.NodeGroupID=a.NodeGroupID WHERE a.NodeGroupID={0} AND b.NetworkID=(SELECT ID FROM WPT_Hub LIMIT 1) ORDER BY a.[NodeID]", NodeGroupID);
        // The value 9999 replaces the query: it returns the member rows of every group, with no
        // hub filter and no set-point join, so the result has no IsToDEnabled column and callers
        // reading it must handle this case.
        if (NodeGroupID == 9999)
        {
            strSQL = "SELECT DISTINCT a.[NodeGroupID] ,a.[NodeID],b.NodeName,b.IsDeadband FROM [WPT_NodeGroupDetails] a INNER JOIN WPT_Nodes b ON " +
                        "a.NodeID=b.ID ORDER BY a.[NodeID]";
        }
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        DataSet ds = null;
        ds = db.ExecuteDataSet(dbcommand);
        return ds;
    }

    /// <summary>
    /// To get the Network Settings
    /// </summary>
    public DataTable GetNetworkSettings()
    {
        // Every column of WPT_NetworkSettings, returned as the first table.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "Select * from WPT_NetworkSettings";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

    /// <summary>
    /// To get node SetPoint Limit
    /// </summary>
    public DataTable GetNodeSetpointLimit(int nodeID)
    {
        // All command-status columns for one node; the table is empty when the node has no status
        // row.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = String.Format("Select * from WPT_NodeCommandStatus Where NodeID={0}", nodeID);
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);

        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

    /// <summary>
    /// To get Node Group SetPoint Limit
    /// </summary>
    public DataTable GetNodeGroupSetpointLimit(int nodeGroupID)
    {
        // One row per member node that has a command-status row, with its low and high set-point
        // limits and dead band flag; members without a status row drop out of the inner joins.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = " Select a.NodeID,a.SetPointLowLimit, a.SetPointHighLimit,b.NodeGroupID,c.IsDeadband from WPT_NodeCommandStatus a " +
            " join WPT_NodeGroupDetails b on a.NodeID=b.NodeID join WPT_Nodes c on c.ID=a.NodeID Where b.NodeGroupID=" + nodeGroupID + " order by b.NodeGroupID ASC ";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);

        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }
    /// <summary>
    /// To get the Setpoint for the given nodegroupid to displayin the gridview NodeGroup setpoint
    /// </summary>
    /// <param name="nodeGroupID">Node group ID</param>
    public DataTable GetSetpointForNodeGroupID(int nodeGroupID)
    {
        // The unit flag is fixed at 1 here, while the other report methods take it from their
        // callers.
        int TempUnitF = 1;
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_getgridviewData]");
        db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, nodeGroupID);
        db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, TempUnitF);

        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

    /// <summary>
    /// Computes the set-point range that every node in a group can accept: the highest low limit
    /// and the lowest high limit among the group's nodes on the hub network. Example: nodes limited
    /// to 60..80 and 62..78 give SetpointLowLimit 62 and SetpointHighLimit 78. The return value is
    /// 0 on every path; the results come through the out parameters.
    /// </summary>
    public int GetGroupMinSetpointLimits(int groupID, out int SetpointLowLimit, out int SetpointHighLimit)
    {
        // The defaults come from the SetpointLowerLimit and SetpointUpperLimit app settings and
        // are parsed as short before the query runs; a missing setting throws
        // NullReferenceException at ToString, and non-numeric text throws FormatException.
        short DefSetpointLowLimit = short.Parse(System.Configuration.ConfigurationManager.AppSettings["SetpointLowerLimit"].ToString());
        short DefSetpointHighLimit = short.Parse(System.Configuration.ConfigurationManager.AppSettings["SetpointUpperLimit"].ToString());
        // The scalar subquery needs WPT_Hub to return one ID, and the GROUP BY leaves at most one
        // row for the requested group.
        string strsql = "SELECT      g.[NodeGroupID], MAX([SetpointLowLimit]) as MaxLowLimit, MIN([SetpointHighLimit]) as MinHighLimit " +
                        " FROM  [WPT_NodeCommandStatus] n  " +
                        " JOIN [WPT_NodeGroupDetails] g " +
                        " ON n.NodeID = g.NodeID WHERE   [NodeGroupID]= " + groupID +
                        " AND NetworkID = (Select ID from WPT_Hub) group by g.[NodeGroupID]";
        
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetSqlStringCommand(strsql);

        DataSet ds = db.ExecuteDataSet(dbcommand);
        DataTable dt= ds.Tables[0];
        // No row (no member nodes with a status row on that network) falls back to both defaults;
        // a NULL aggregate, which ToString turns into an empty string, falls back for that limit
        // only.
        if (dt.Rows.Count > 0)
        {
            if (dt.Rows[0]["MaxLowLimit"].ToString() != "")
            {
                SetpointLowLimit = int.Parse(dt.Rows[0]["MaxLowLimit"].ToString());
            }
            else
            {
                SetpointLowLimit = DefSetpointLowLimit;
            }
            if (dt.Rows[0]["MinHighLimit"].ToString() != "")
            {
                SetpointHighLimit = int.Parse(dt.Rows[0]["MinHighLimit"].ToString());
            }
            else
            {
                SetpointHighLimit = DefSetpointHighLimit;
            }

        }
        else
        {
            SetpointLowLimit = DefSetpointLowLimit;
            SetpointHighLimit = DefSetpointHighLimit;
        }
        return 0;
    }
    /// <summary>
    /// To get the latest set and ambient temperature of a node
    /// </summary>
    /// <param name="nodeID">Node ID</param>
    public DataTable GetNodeCurrentTemp(int nodeID)
    {
        
        // Takes the newest forward-channel row for the node by CreatedTime, so the table holds one
        // row or none.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = String.Format("Select SetTemp,AmbientTemp,DeadbandSpan from WPT_FwdChannelData Where OrginatorID={0} ORDER BY CreatedTime DESC LIMIT 1",nodeID);
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);

        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }
    /// <summary>
    /// To get the latest set and ambient temperature of each node in a node group
    /// </summary>
    /// <param name="groupID">Node group ID</param>
    public DataTable GetNodegroupCurrentTemp(int groupID)
    {

        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "";
        // The derived table a finds each originator's latest CreatedTime, and the join on both
        // originator and time picks up that row's values. Two rows sharing the latest time for one
        // node both appear. Members with no forward-channel data are absent, and rows come ordered
        // by node ID descending.
        strSQL = "Select SetTemp,AmbientTemp,DeadbandSpan,b.OrginatorID,a.LastRec from  (SELECT	OrginatorID, MAX(CreatedTime) AS LastRec  FROM	dbo.WPT_FwdChannelData  GROUP BY OrginatorID) a "+
                 " JOIN WPT_FwdChannelData b on b.CreatedTime=a.LastRec AND b.OrginatorID=a.OrginatorID  Where a.OrginatorID in (select NodeID from WPT_NodeGroupDetails where NodeGroupID=" + groupID + ")" +
                 " ORDER BY b.OrginatorID DESC ";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);

        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }
    /// <summary>
    /// Reads one WPT_SysConfig value by name. A missing row or a NULL value returns string.Empty,
    /// so an absent setting looks the same as one stored as empty text. A null name is bound as an
    /// empty string, and the reader is disposed by the using block before returning.
    /// </summary>
    public string GetSysConfigValue(string configName)
    {
        string configValue = string.Empty;
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "Select ConfigValue from WPT_SysConfig where ConfigName = @ConfigName";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        db.AddInParameter(dbcommand, "@ConfigName", DbType.String, configName ?? "");
        using (DbDataReader dbReader = db.ExecuteReader(dbcommand) as DbDataReader)
        {
            if (dbReader.HasRows && dbReader.Read() && !dbReader.IsDBNull(0))
                configValue = dbReader["ConfigValue"].ToString();
        }

        return configValue;
    }

    /// <summary>
    /// To save the different configuration values in WPT_SysConfig table
    /// </summary>
    public bool SaveSysConfigValue(string configName, string configValue)
    {
        // Upsert: inserts the pair or, when the key already exists, overwrites ConfigValue. Null
        // name or value is stored as empty text, and the bool reflects only the affected-row count
        // the driver reports.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = @"
	            insert WPT_SysConfig(ConfigName, ConfigValue) Values(@ConfigName, @ConfigValue)
	            on duplicate key update ConfigValue = @ConfigValue";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        db.AddInParameter(dbcommand, "@ConfigName", DbType.String, configName ?? "");
        db.AddInParameter(dbcommand, "@ConfigValue", DbType.String, configValue ?? "");
        return executeNonQuery(db, dbcommand);
    }

    /// <summary>
    /// To set the Restart Flag of the BACnet Serivce
    /// </summary>
    public void RestartBACnet()
    {
        // Signals a restart only by setting the BACnetRestartFlag row to 1; if that row does not
        // exist nothing is updated, and because the result is discarded nothing is reported.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetSqlStringCommand("Update WPT_SysConfig"+
                                                     " Set ConfigValue=1"+
                                                     " Where ConfigName ='BACnetRestartFlag'");

        executeNonQuery(db, dbcommand);
    }


    /// <summary>
    /// To get the Last ID in the table
    /// </summary>
    public int GetMaxID(int TableConstant, string RepeaterType)
    {
        // Stores the type in the shared field before delegating, so it also stays in place for
        // later single-argument calls on this instance.
        strRepeaterType = RepeaterType;
        return GetMaxID(TableConstant);
    }

    /// <summary>
    /// To get the Last ID in the table
    /// </summary>
    public int GetMaxID(int TableConstant)
    {
        // Returns the next ID to use, one more than the table's current MAX(ID). Example: hubs
        // with IDs 1, 2 and 7 give 8. An empty table yields NULL, DBNull.ToString gives an empty
        // string, TryParse fails and the result is 1.
        Database db = DatabaseFactory.CreateDatabase();
        string strTMPValue = "";
        string strSQL = "SELECT MAX(ID) FROM ";

        switch (TableConstant)
        {
            case constHub:
                strTMPValue = "[WPT_Hub]";
                break;
            case constRepeater:
                // Only the repeater branch filters, by the type held in strRepeaterType, so
                // repeater IDs are counted per type.
                strTMPValue = "[WPT_Repeaters] where RepeaterType=@RepeaterType";
                break;
            case constNode:
                strTMPValue = "[WPT_Nodes]";
                break;
            default:
                strTMPValue = "[WPT_NodeGroup]";
                break;
        }

        strSQL = strSQL + strTMPValue;
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        // The parameter is added only in the repeater case, because only that SQL text contains
        // @RepeaterType.
        if (TableConstant == constRepeater)
        {
            db.AddInParameter(dbcommand, "@RepeaterType", DbType.String, strRepeaterType);
        }
        int intID;

        if (int.TryParse(db.ExecuteScalar(dbcommand).ToString(), out intID))
        {
            intID = intID + 1;
        }
        else
        {
            intID = 1;
        }
        return intID;
    }


    /// <summary>
    /// To execute the non Query input
    /// </summary>
    private bool executeNonQuery(Database db, DbCommand dbcommand)
    {
        // Shared helper for every ExecuteNonQuery call in the class: true when the driver reports
        // more than zero affected rows, false for zero or a negative count. Many callers discard
        // this value and judge success by @p_ErrorMsg, while DeleteHoliday, UpdateNode, AddHub and
        // the config savers return it directly. Exceptions from the database pass through
        // unchanged.
        int intResult = db.ExecuteNonQuery(dbcommand);
        if (intResult > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// To get the command status of Nodes
    /// </summary>
    public DataTable GetNodeCommandStatus(int intNodeID)
    {
        // Command details for one node from usp_GetNodeCommandDetails; only the first table is
        // returned.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("usp_GetNodeCommandDetails");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, intNodeID);
        DataSet ds = null;

        ds = db.ExecuteDataSet(dbcommand);

        return ds.Tables[0];
    }

    /// <summary>
    /// To get the Node Group Type
    /// </summary>
    public string GetNodeGroupType(int intNodeGroupID)
    {
        // Classifies a group by its members' dead band flags. The inner query counts nodes per
        // group and flag, with NULL treated as 0; the middle query counts the distinct flag values
        // (TypeCount) and keeps MAX(NodeCount*IsDeadBand). A single flag value of 0 gives 'WPT', a
        // single nonzero value gives 'DB', mixed flags give 'Hybrid'. Example: 3 plain nodes and 2
        // dead band nodes make TypeCount 2, so 'Hybrid'.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = String.Format(@"SELECT	a.[ID], a.NodeGroupName, 
                                        CASE WHEN d.TypeCount = 1 AND IsDeadBand = 0 THEN 'WPT' 
                                            WHEN d.TypeCount = 1 AND IsDeadBand <> 0 THEN 'DB' 
	                                        ELSE 'Hybrid' 
	                                    END GroupType 
                                          FROM	[WPT_NodeGroup] a 
                                            JOIN
		                                    (
			                                    SELECT NodeGroupID, Count(NodeCount) as TypeCount, MAX(NodeCount*IsDeadBand) as IsDeadBand
			                                    from
			                                    ( 
				                                    SELECT	a.[NodeGroupID], Count(a.[NodeID]) as NodeCount, IFNULL(b.IsDeadband, 0) as IsDeadBand 
				                                    FROM	[WPT_NodeGroupDetails] a 
					                                    JOIN WPT_Nodes b 
						                                    ON a.NodeID = b.ID 
				                                    group by NodeGroupID, IsDeadBand
			                                    ) c
			                                    Group BY NodeGroupID
		                                    ) d
			                                    ON a.[ID] = d.[NodeGroupID]
                                          where [NodeGroupID] = {0}", intNodeGroupID);

        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        DataSet ds = db.ExecuteDataSet(dbcommand);
        DataTable dt = ds.Tables[0];
        // A group with no member rows drops out of the join and is reported as 'WPT', the same as
        // a group of plain nodes.
        if(dt.Rows.Count > 0)
        {
            return ds.Tables[0].Rows[0]["GroupType"].ToString();
        }
        return "WPT";
    }

    /// <summary>
    /// To get the Node Temperature Offset
    /// </summary> 
    public bool GetTempOffset(int intNodeID, int intControlPressure, out string TempOffset, out string strErrorMessage)
    {
        // Reads the offset through an Int32 output parameter and hands it back as text, together
        // with any error text.
        strErrorMessage = "";
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_GetNodeTempOffset]");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, intNodeID);
        db.AddInParameter(dbcommand, "@p_ControlPressure", DbType.Int32, intControlPressure);
        db.AddOutParameter(dbcommand, "@p_TempOffset", DbType.Int32, 2);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);

        executeNonQuery(db, dbcommand);
        // TempOffset is filled before the error check, so it is set even when the procedure
        // reports an error; DBNull becomes an empty string, which is replaced by "0".
        TempOffset = dbcommand.Parameters["@p_TempOffset"].Value.ToString();
        if (TempOffset == "")
        {
            TempOffset = "0";
        }

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }
    }

    /// <summary>
    /// To update the IxteDor settings into the table
    /// </summary>
    public bool AddIxteDorSettings(int setTempOption, int delta1, int delta2, int price1, int price3, int price5, string DRAPWSUsername, string DRAPWSPassword, string DRAPHost, int userParticipationFlag, ref string strErrorMessage)
    {
        // Stores the settings with one procedure call: the integer arguments are declared as
        // DbType.Int16, and the host text is sent under @p_DRAPWSUrl. The ref message is cleared
        // first, then filled with any error text, in which case false is returned.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_InsertIxteDorSettings]");
        strErrorMessage = "";
        db.AddInParameter(dbcommand, "@p_SetTempOption", DbType.Int16, setTempOption);
        db.AddInParameter(dbcommand, "@p_Delta1", DbType.Int16, delta1);
        db.AddInParameter(dbcommand, "@p_Delta2", DbType.Int16, delta2);
        db.AddInParameter(dbcommand, "@p_Price1SetTemp", DbType.Int16, price1);
        db.AddInParameter(dbcommand, "@p_Price3SetTemp", DbType.Int16, price3);
        db.AddInParameter(dbcommand, "@p_Price5SetTemp", DbType.Int16, price5);
        db.AddInParameter(dbcommand, "@p_DRAPWSUsername", DbType.String, DRAPWSUsername);
        db.AddInParameter(dbcommand, "@p_DRAPWSPassword", DbType.String, DRAPWSPassword);
        db.AddInParameter(dbcommand, "@p_DRAPWSUrl", DbType.String, DRAPHost);
        db.AddInParameter(dbcommand, "@p_UserParticipationFlag", DbType.Int16, userParticipationFlag);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 300);

        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            strErrorMessage = dbcommand.Parameters["@p_ErrorMsg"].Value.ToString();
            return false;
        }

    }

    /// <summary>
    /// To get the IxteDor settings from the table
    /// </summary>
    public DataTable GetIxteDorSettings()
    {
        // Every row and column of WPT_IxteDorSettings, returned as the first table.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "SELECT * FROM [dbo].[WPT_IxteDorSettings]";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        DataSet ds = null;
        ds = db.ExecuteDataSet(dbcommand);

        return ds.Tables[0];
    }


    /// <summary>
    /// To get all the NodeStatusData
    /// </summary>
    public DataSet GetNodeStatusData(string tempUnitFlag)
    {
        // Int32.Parse requires numeric text for the unit flag; the timeout of 3600 seconds matches
        // GetDailyPerformanceReport.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_GetNodeStatus]");
        db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, Int32.Parse(tempUnitFlag));
        dbcommand.CommandTimeout = 3600;
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds;
    }

    /// <summary>
    /// To check the SetPoint for the given Node or NodeGroupID is allowed
    /// </summary>
    public bool IsSetpointAllowed(int NodeID, int NodeGroupID, out string Message)
    {
        // Decides whether set points may be sent by looking for WPT_FwdChannelData rows with
        // ProcessStatusID 2410. A positive NodeID checks that node alone; zero or a negative
        // NodeID checks every member of NodeGroupID. On failure Message names the nodes that lack
        // such a row.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "";
        Message = "";
        if (NodeID > 0)
        {
            // Node path: any matching row allows the set point; no row puts just the node ID, for
            // example "12", into Message and returns false.
            strSQL = "SELECT HopCount, NetworkID, OrginatorID, RoutingInfo FROM WPT_FwdChannelData WHERE ProcessStatusID=2410 and OrginatorID=" + NodeID;
            DbCommand dbcommand1 = db.GetSqlStringCommand(strSQL);
            DataSet dsHubDet1 = null;
            dsHubDet1 = db.ExecuteDataSet(dbcommand1);
            if (dsHubDet1.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                Message = NodeID.ToString();
                return false;
            }
        }
        else
        {
            // The group's members come from DBComponent.GetNodeGroupDetails, whose first table
            // must carry a NodeID column; the SQL below finds which members have a qualifying
            // forward-channel row on the hub network.
            DBComponent WCcomponent = new DBComponent();
            DataSet ds = WCcomponent.GetNodeGroupDetails(NodeGroupID);
            strSQL = " SELECT DISTINCT a.[NodeGroupID] ,a.[NodeID],b.NodeName,b.IsDeadband,fwd.NetworkId " +
             " FROM [WPT_NodeGroupDetails] a INNER JOIN WPT_Nodes b ON a.NodeID=b.ID " +
             " JOIN ( select HopCount, NetworkID, OrginatorID, RoutingInfo,ProcessStatusID FROM WPT_FwdChannelData) fwd ON fwd.OrginatorID=a.NodeID " +
             " WHERE a.NodeGroupID=" + NodeGroupID + " AND b.NetworkID=(SELECT ID FROM WPT_Hub LIMIT 1) and fwd.ProcessStatusID=2410 ORDER BY a.[NodeID] ";

            DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
            DataSet dsHubDet = null;
            dsHubDet = db.ExecuteDataSet(dbcommand);
            string hubNodeList = "";
            // Builds a delimiter-framed list such as ";5;7" from the qualifying node IDs; an ID
            // repeated by several matching rows only repeats an entry, which the membership test
            // below tolerates.
            foreach (DataRow dr in dsHubDet.Tables[0].Rows)
            {
                int temp = int.Parse(dr["NodeID"].ToString());
                hubNodeList = hubNodeList + ";" + temp.ToString();
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int n = int.Parse(dr["NodeID"].ToString());
                // Appending ";" gives ";5;7;", and each member is searched for as ";n;", so node 7
                // matches while node 1 cannot match inside 12. Missing members are added with a
                // leading comma, for example ",9,11", and any non-empty Message makes the method
                // return false.
                if (!(hubNodeList + ";").Contains(";" + n.ToString() + ";"))
                {
                    Message = Message + "," + n.ToString();
                }
            }
            if (Message != "")
            {
                return false;
            }
            return true;
        }

    }

    /// <summary>
    /// To get the nodes Calibration data
    /// </summary>
    public DataSet GetNodeCalibrationData(int nodeID, int periodInDays)
    {
        // periodInDays is sent as @periodDays; the window it defines is applied inside the
        // procedure.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_GetNodeCalibrationData]");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, nodeID);
        db.AddInParameter(dbcommand, "@periodDays", DbType.Int32, periodInDays);
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds;
    }
    /// <summary>
    /// To save the nodes Calibration offset and control pressure
    /// </summary>
    public void SaveCalibrationStatusData(int nodeID, int calOffset, double controlPressure,DateTime date,short statusID)
    {
        // The integer offset and the double pressure are both sent as DbType.Decimal; no result or
        // error text is read back.
        Database db = DatabaseFactory.CreateDatabase();
        DbCommand dbcommand = db.GetStoredProcCommand("[usp_InsertNodeCalibrationStatus]");
        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, nodeID);
        db.AddInParameter(dbcommand, "@p_Offset", DbType.Decimal, calOffset);
        db.AddInParameter(dbcommand, "@p_ControlPressure", DbType.Decimal, controlPressure);
        db.AddInParameter(dbcommand, "@p_Date", DbType.DateTime, date);
        db.AddInParameter(dbcommand, "@p_Status", DbType.Int16, statusID);
        executeNonQuery(db, dbcommand);
    }

        /// <summary>
        /// To get the Node Calibration Status of all node based on nodeGroupID
        /// </summary>
        public DataSet GetCalibrationStatusData(string tempUnitFlag, int nodeOrGroupID,bool isGroup)
        {
            // Sends either @p_NodeGroupID or @p_NodeID, chosen by isGroup and never both, with the
            // same integer serving as either ID; the unit flag must be numeric text for
            // Int32.Parse.
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbcommand = db.GetStoredProcCommand("[usp_GetCalibrationStatus]");
            if (isGroup)
            {
                db.AddInParameter(dbcommand, "@p_NodeGroupID", DbType.Int32, nodeOrGroupID);
            }
            else
            {
                db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, nodeOrGroupID);
            }
            db.AddInParameter(dbcommand, "@TempUnitF", DbType.Int32, Int32.Parse(tempUnitFlag));
            DataSet ds = db.ExecuteDataSet(dbcommand);
            return ds;
        }
    /// <summary>
    /// To get the previously saved Calibration Page setup values from WPT_SysConfig 
    /// </summary>
    public string GetCalibrationSetupValues(string defaultValues)
    {
        // Starts from the caller's default and replaces it only when a CalibrationSetup row with a
        // non-NULL value exists, so before any save the method returns defaultValues unchanged.
        string configValue = defaultValues;
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "Select ConfigValue from WPT_SysConfig where ConfigName = 'CalibrationSetup'";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        using (DbDataReader dbReader = db.ExecuteReader(dbcommand) as DbDataReader)
        {
            if (dbReader.HasRows && dbReader.Read() && !dbReader.IsDBNull(0))
                configValue = dbReader["ConfigValue"].ToString();
        }

        return configValue;
    }

    /// <summary>
    /// To store the calibration page setup values to WPT_SysConfig 
    /// </summary>
    public bool SaveCalibrationSetupValues(string setupValueStr)
    {
        // Upsert under the fixed name CalibrationSetup, the same key GetCalibrationSetupValues
        // reads; a null string is stored as empty text.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = @"
	            insert WPT_SysConfig(ConfigName, ConfigValue) Values('CalibrationSetup', @ConfigValue)
	            on duplicate key update ConfigValue = @ConfigValue";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
        db.AddInParameter(dbcommand, "@ConfigValue", DbType.String, setupValueStr ?? "");
        return executeNonQuery(db, dbcommand);
    }

    /// <summary>
    /// To Verify the user login
    /// </summary>
    public DataTable VerifyLoginData(string UserID, string Password)
    {
        // Returns the user's ID, name and type when both values match, and an empty table when the
        // login fails. The binary collation on the password comparison makes it case-sensitive, so
        // "Abc" and "abc" differ.
        Database db = DatabaseFactory.CreateDatabase();
        string strSQL = "Select UserID,UserName,UserType from WPT_Users where UserId=@UserId and Password=@Password COLLATE utf8mb4_bin";
        DbCommand dbcommand = db.GetSqlStringCommand(strSQL); 
        db.AddInParameter(dbcommand, "@UserID", DbType.String, UserID);
        db.AddInParameter(dbcommand, "@Password", DbType.String, Password);
        DataSet ds = db.ExecuteDataSet(dbcommand);
        return ds.Tables[0];
    }

    /// <summary>
    ///To take the database backup
    /// </summary>
    /// <param name="BackupPath">Path of the backup file</param>
    public bool BackupDatabase(string BackupPath)
    {
        // A timeout of 300 seconds gives the backup five minutes; the path is handed to the
        // procedure, and error text of up to 3000 characters is thrown, so the method returns true
        // or throws.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_BackupDatabase]");
        dbcommand.CommandTimeout = 300;
        db.AddInParameter(dbcommand, "@p_Path", DbType.String, BackupPath);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 3000);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }

    /// <summary>
    /// To generate the raw data
    /// </summary>
    /// <param name="rawDatapath">Path of the raw data output</param>
    public bool GenerateRawdata(string rawDatapath)
    {
        // Same true-or-throw contract as BackupDatabase, but with the default command timeout.
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("[usp_GenerateRawData]");

        db.AddInParameter(dbcommand, "@p_Path", DbType.String, rawDatapath);
        db.AddOutParameter(dbcommand, "@p_ErrorMsg", DbType.String, 3000);
        executeNonQuery(db, dbcommand);

        if (dbcommand.Parameters["@p_ErrorMsg"].Value.ToString() == "")
        {
            return true;
        }
        else
        {
            Exception err = new Exception(dbcommand.Parameters["@p_ErrorMsg"].Value.ToString());
            throw err;
        }
    }



    public int checkBCDExistOrNot(int NodeID, int Command)
    {
        Database db = DatabaseFactory.CreateDatabase();

        DbCommand dbcommand = db.GetStoredProcCommand("usp_CheckBCDExist");

        db.AddInParameter(dbcommand, "@p_NodeID", DbType.Int32, NodeID);
        db.AddInParameter(dbcommand, "@p_Command", DbType.Int16, Command);
        db.AddOutParameter(dbcommand, "@p_IsBCDExist", DbType.Int16, 4);

        executeNonQuery(db, dbcommand);

        int result = 0;
        int.TryParse(dbcommand.Parameters["@p_IsBCDExist"].Value.ToString(), out result);
        return result;
    }
    
}

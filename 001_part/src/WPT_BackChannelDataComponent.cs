using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace WPT_BackChannelDataComponent
{
    /// <summary>
    /// Summary description for DBComponent
    /// </summary>
    public class DBComponent
    {
        public DBComponent()
        {
        }

        /// <summary>
        /// To get the members of every node group
        /// </summary>
        public DataSet GetNodeGroupDetails()
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strSQL = "SELECT a.NodeGroupID, a.NodeID, b.NodeName, b.IsDeadband FROM WPT_NodeGroupDetails a " +
                            "INNER JOIN WPT_Nodes b ON a.NodeID=b.ID ORDER BY a.NodeGroupID, a.NodeID";
            DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
            return db.ExecuteDataSet(dbcommand);
        }

        /// <summary>
        /// To get the members of one node group
        /// </summary>
        public DataSet GetNodeGroupDetails(int NodeGroupID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strSQL = "SELECT a.NodeGroupID, a.NodeID, b.NodeName, b.IsDeadband FROM WPT_NodeGroupDetails a " +
                            "INNER JOIN WPT_Nodes b ON a.NodeID=b.ID WHERE a.NodeGroupID=@NodeGroupID ORDER BY a.NodeID";
            DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
            db.AddInParameter(dbcommand, "@NodeGroupID", DbType.Int32, NodeGroupID);
            return db.ExecuteDataSet(dbcommand);
        }

        /// <summary>
        /// To get the members of a node group with the group's ToD flag and each member's occupancy state
        /// </summary>
        public DataSet GetNodeDetailsAndOccState(int NodeGroupID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strSQL = "SELECT a.NodeID, c.IsToDEnabled, b.OccState FROM WPT_NodeGroupDetails a " +
                            "INNER JOIN WPT_Nodes b ON a.NodeID=b.ID INNER JOIN WPT_NodeGroupSetPoint c ON c.NodeGroupID=a.NodeGroupID " +
                            "WHERE a.NodeGroupID=@NodeGroupID";
            DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
            db.AddInParameter(dbcommand, "@NodeGroupID", DbType.Int32, NodeGroupID);
            return db.ExecuteDataSet(dbcommand);
        }

        /// <summary>
        /// To set the occupancy state of a node
        /// </summary>
        public bool UpdateOccState(int nodeID, int occState)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbcommand = db.GetSqlStringCommand("UPDATE WPT_Nodes SET OccState=@OccState WHERE ID=@NodeID");
            db.AddInParameter(dbcommand, "@OccState", DbType.Int32, occState);
            db.AddInParameter(dbcommand, "@NodeID", DbType.Int32, nodeID);
            return db.ExecuteNonQuery(dbcommand) > 0;
        }
    }

    /// <summary>
    /// Queues back-channel commands in WPT_BackChannelData, from where the relay service sends them to the nodes
    /// </summary>
    public class BCDCommandBuilder
    {
        private int intParam1;
        private int intParam2;
        private string strErrorMessage = "";

        public BCDCommandBuilder()
        {
        }

        /// <summary>
        /// First parameter of the next command
        /// </summary>
        public int Param1
        {
            get { return intParam1; }
            set { intParam1 = value; }
        }

        /// <summary>
        /// Second parameter of the next command
        /// </summary>
        public int Param2
        {
            get { return intParam2; }
            set { intParam2 = value; }
        }

        public string ErrorMessage
        {
            get { return strErrorMessage; }
        }

        /// <summary>
        /// To queue a command with Param1 and Param2 for a node, or for each member of a node group when nodeID is 0
        /// </summary>
        public bool SendBCDCommand(int nodeID, int nodeGroupID, int command)
        {
            strErrorMessage = "";
            try
            {
                if (nodeID > 0)
                {
                    QueueCommand(nodeID, command);
                }
                else
                {
                    DataSet ds = new DBComponent().GetNodeGroupDetails(nodeGroupID);
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        strErrorMessage = "The node group has no nodes.";
                        return false;
                    }
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        QueueCommand(int.Parse(dr["NodeID"].ToString()), command);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// To queue the keypad lock (Param1 1) or unlock (Param1 0) command
        /// </summary>
        public bool ChangeKeypadLock(int nodeID, int nodeGroupID, bool lockFlag)
        {
            intParam1 = lockFlag ? 1 : 0;
            intParam2 = 0;
            return SendBCDCommand(nodeID, nodeGroupID, new WPT_Common().constintCmdKeyLock);
        }

        /// <summary>
        /// To queue the temperature offset (auto calibration) command
        /// </summary>
        public bool ChangeOffsetTemp(int nodeID, int nodeGroupID, int offsetTemp)
        {
            intParam1 = offsetTemp;
            intParam2 = 0;
            return SendBCDCommand(nodeID, nodeGroupID, new WPT_Common().constintCmdTempOffset);
        }

        private void QueueCommand(int nodeID, int command)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbcommand = db.GetSqlStringCommand("INSERT INTO WPT_BackChannelData (NodeID, Command, Param1, Param2, StatusID, CreatedTime) " +
                                                         "VALUES (@NodeID, @Command, @Param1, @Param2, 0, NOW())");
            db.AddInParameter(dbcommand, "@NodeID", DbType.Int32, nodeID);
            db.AddInParameter(dbcommand, "@Command", DbType.Int32, command);
            db.AddInParameter(dbcommand, "@Param1", DbType.Int32, intParam1);
            db.AddInParameter(dbcommand, "@Param2", DbType.Int32, intParam2);
            db.ExecuteNonQuery(dbcommand);
        }

        /// <summary>
        /// To get the command still pending for the node: 0 when none
        /// </summary>
        public int IsBCDExist(int nodeID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            DbCommand dbcommand = db.GetSqlStringCommand("SELECT Command FROM WPT_BackChannelData WHERE NodeID=@NodeID AND StatusID=0 ORDER BY ID DESC LIMIT 1");
            db.AddInParameter(dbcommand, "@NodeID", DbType.Int32, nodeID);
            object value = db.ExecuteScalar(dbcommand);
            return value == null ? 0 : Convert.ToInt32(value);
        }
    }
}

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
            string strSQL = String.Format("SELECT a.NodeGroupID, a.NodeID, b.NodeName, b.IsDeadband FROM WPT_NodeGroupDetails a " +
                            "INNER JOIN WPT_Nodes b ON a.NodeID=b.ID WHERE a.NodeGroupID={0} ORDER BY a.NodeID", NodeGroupID);
            DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
            return db.ExecuteDataSet(dbcommand);
        }
    }

    /// <summary>
    /// Queues back-channel commands in WPT_BackChannelData, from where the relay service sends them to the nodes
    /// </summary>
    public class BCDCommandBuilder
    {
        public BCDCommandBuilder()
        {
        }

        /// <summary>
        /// To get the command still pending for the node: 0 when none
        /// </summary>
        public int IsBCDExist(int nodeID)
        {
            Database db = DatabaseFactory.CreateDatabase();
            string strSQL = String.Format("SELECT Command FROM WPT_BackChannelData WHERE NodeID={0} AND StatusID=0 ORDER BY ID DESC LIMIT 1", nodeID);
            DbCommand dbcommand = db.GetSqlStringCommand(strSQL);
            object value = db.ExecuteScalar(dbcommand);
            return value == null ? 0 : Convert.ToInt32(value);
        }
    }
}

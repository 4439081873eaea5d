// Stand-in for Enterprise Library Data (Microsoft.Practices.EnterpriseLibrary.Data), which cannot be had here.
// Only the members the program calls; the work is done through ADO.NET on the provider that web.config names.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>The &lt;dataConfiguration defaultDatabase="..."/&gt; section of web.config.</summary>
    public class DatabaseSettings : ConfigurationSection
    {
        [ConfigurationProperty("defaultDatabase", IsRequired = true)]
        public string DefaultDatabase
        {
            get { return (string)this["defaultDatabase"]; }
        }
    }

    public static class DatabaseFactory
    {
        public static Database CreateDatabase()
        {
            DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[settings.DefaultDatabase];
            return new Database(cs.ConnectionString, DbProviderFactories.GetFactory(cs.ProviderName));
        }
    }

    public class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        public Database(string connectionString, DbProviderFactory factory)
        {
            this.connectionString = connectionString;
            this.factory = factory;
        }

        public DbCommand GetStoredProcCommand(string procName)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = procName;
            return command;
        }

        public DbCommand GetSqlStringCommand(string sql)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = sql;
            return command;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            AddParameter(command, name, dbType, ParameterDirection.Input, 0, value);
        }

        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            AddParameter(command, name, dbType, ParameterDirection.Output, size, DBNull.Value);
        }

        private static void AddParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction, int size, object value)
        {
            command.Parameters.Add(NewParameter(command, name, dbType, direction, size, value));
        }

        private static DbParameter NewParameter(DbCommand command, string name, DbType dbType, ParameterDirection direction, int size, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = direction;
            parameter.Size = size;
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            using (DbConnection connection = Open(command))
            {
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (Open(command))
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar(DbCommand command)
        {
            using (Open(command))
                return command.ExecuteScalar();
        }

        /// <summary>Returns the provider's DbDataReader; closing it closes the connection.</summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            Open(command);
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        private DbConnection Open(DbCommand command)
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            command.Connection = connection;
            // Unlike Enterprise Library, each stored-procedure call here costs an extra
            // information_schema query on the same connection before the procedure runs.
            if (command.CommandType == CommandType.StoredProcedure)
                AddMissingProcedureParameters(command);
            return connection;
        }

        /// <summary>
        /// SQL Server gives a procedure parameter that the caller leaves out its default; MariaDB has no
        /// defaults, so each missing parameter goes as NULL and the procedure applies the default. The call
        /// passes the parameters in the procedure's order.
        /// </summary>
        private static void AddMissingProcedureParameters(DbCommand command)
        {
            DbCommand query = command.Connection.CreateCommand();
            query.CommandText = "SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS " +
                                "WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND PARAMETER_NAME IS NOT NULL " +
                                "ORDER BY ORDINAL_POSITION";
            DbParameter name = query.CreateParameter();
            name.ParameterName = "@name";
            name.Value = command.CommandText.Trim('[', ']');
            query.Parameters.Add(name);
            List<DbParameter> ordered = new List<DbParameter>();
            using (DbDataReader reader = query.ExecuteReader())
            {
                while (reader.Read())
                {
                    string parameterName = "@" + reader.GetString(0);
                    if (command.Parameters.Contains(parameterName))
                    {
                        ordered.Add(command.Parameters[parameterName]);
                        continue;
                    }
                    ParameterDirection direction = reader.GetString(1) == "IN" ? ParameterDirection.Input : ParameterDirection.InputOutput;
                    ordered.Add(NewParameter(command, parameterName, DbType.String, direction, 0, DBNull.Value));
                }
            }
            // Enterprise Library sends just the parameters the caller added, in the caller's
            // order; here the list is rebuilt in the procedure's order, with NULL for each
            // parameter the caller left out.
            command.Parameters.Clear();
            foreach (DbParameter parameter in ordered)
                command.Parameters.Add(parameter);
        }
    }
}

// Stand-in for Enterprise Library Data's SqlDatabase: a Database on the given connection string, through
// the provider of the default database that web.config names.
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString)
            : base(connectionString, DbProviderFactories.GetFactory(
                ConfigurationManager.ConnectionStrings[((DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration")).DefaultDatabase].ProviderName))
        {
        }
    }
}

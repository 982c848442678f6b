/*
 * Nests the enum of provider kinds that the factory matches against the configured provider name;
 * SqlClient is the first member and so the default.
 */
namespace Project.Web.Configuration.Data
{
    public class DataProviderType
    {
        public enum dataProviderType
        {
            SqlClient,
            oledb,
            odbc,
            OracleClient,
            MySqlClient
        }
    }
}

/*
 * Lists provider kinds; the factory builds only SqlClient and rejects the rest.
 */
namespace RalraVan.Models.DataManager
{
    public class DataProviderType
    {
        public enum dataProviderType
        {
            SqlClient,
            oledb,
            odbc,
            OracleClient
        } 
    }
 
}

/*
 * Creates the data provider for the connection string named sqlCon in the application
 * configuration. The provider class is picked from the last dot-separated segment of that entry's
 * provider name, so System.Data.SqlClient gives SqlClient and a SqlDataProvider. An empty or
 * unparseable name also gives SqlClient, because TryParse sets the enum's default, first member on
 * failure.
 */
using System;
using System.Configuration;
using System.Linq;

namespace Project.Web.Configuration.Data
{
    public sealed class DataProviderFactory
    {

        public static DataProviderBase DataProvider()
        {
            ConnectionStringSettings connection = ConfigurationManager.ConnectionStrings["sqlCon"];
            if (connection != null)
            {
                try
                {
                    DataProviderType.dataProviderType provider = DataProviderType.dataProviderType.SqlClient;
                    Enum.TryParse(Convert.ToString(connection.ProviderName).Split('.').Last(), out provider);
                    return DataProvider(provider, connection.ConnectionString);
                }
                catch (Exception)
                {
                    // Any failure, including an enum member with no case below, surfaces as this
                    // ArgumentException in place of the original exception.
                    throw new ArgumentException("Invalid parameter");
                }


            }
            // Returns null when no sqlCon entry exists, so callers must check.
            return null;
        }



        private static DataProviderBase DataProvider(DataProviderType.dataProviderType dataProviderType, string conSetting)
        {
            switch (dataProviderType)
            {
                case DataProviderType.dataProviderType.SqlClient:
                    return new SqlDataProvider(conSetting);
                case DataProviderType.dataProviderType.MySqlClient:
                    return new MySqlDataProvider(conSetting);

            }
            // oledb, odbc and OracleClient parse successfully but end here.
            throw new ArgumentException("Invalid parameter");
        }
    }
}

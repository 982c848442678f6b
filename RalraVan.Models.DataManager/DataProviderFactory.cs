/*
 * Creates a data provider from the connection string named sqlCon in the application
 * configuration. SQL Server is the only provider type it builds.
 */
using System;
using System.Configuration;
namespace RalraVan.Models.DataManager
{
    public sealed class DataProviderFactory
    {
        #region Public Method
        public static DataProviderBase DataProvider()
        {
           
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["sqlCon"];
            // When the entry is missing the method returns null, so callers must check the result
            // before using it.
            if (settings != null)
            {
                try
                {
                    DataProviderType.dataProviderType dataProviderType = DataProviderType.dataProviderType.SqlClient;
                    return DataProvider(dataProviderType, settings.ConnectionString);
                }
                catch (Exception)
                {
                    // Any failure while building the provider is replaced by an ArgumentException,
                    // so the original exception type and message do not reach the caller.
                    throw new ArgumentException("Invalid parameter");
                }
            }
              
            return null;
        }
        #endregion

        #region Private Methods
        private static DataProviderBase DataProvider(DataProviderType.dataProviderType dataProviderType, string conSetting)
        {
            switch (dataProviderType)
            {
                case DataProviderType.dataProviderType.SqlClient://supports for only Sql server 
                    return new SqlDataProvider(conSetting);
                // The oledb, odbc and OracleClient values have no provider and end here.
                default:
                    throw new ArgumentException("Invalid parameter");
            }
        }
        #endregion
    }
}

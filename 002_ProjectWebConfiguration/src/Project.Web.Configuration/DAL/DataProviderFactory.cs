using System;
using System.Configuration;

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
                    return DataProvider(provider, connection.ConnectionString);
                }
                catch (Exception)
                {
                    throw new ArgumentException("Invalid parameter");
                }


            }
            return null;
        }



        private static DataProviderBase DataProvider(DataProviderType.dataProviderType dataProviderType, string conSetting)
        {
            switch (dataProviderType)
            {
                case DataProviderType.dataProviderType.SqlClient:
                    return new SqlDataProvider(conSetting);


            }
            throw new ArgumentException("Invalid parameter");
        }
    }
}

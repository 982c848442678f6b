using MySqlConnector;
using System.Data;

namespace Project.Web.Configuration.Data
{
    internal class MySqlDataProvider : DataProviderBase
    {
        public MySqlDataProvider(string conString)
        {
            this.ConnectionString = conString;
        }

        internal override IDbConnection GetDataProviderConnection()
        {
            // Returned unopened and without a connection string; the caller must set both.
            return new MySqlConnection();
        }

        internal override IDbCommand GetDataProviderCommand()
        {
            return new MySqlCommand();
        }

        internal override IDbDataAdapter GetDataProviderDataAdaptor()
        {
            return new MySqlDataAdapter();
        }

        /// <summary>
        /// DbType is copied only for non-input parameters; input parameters keep the type
        /// MySqlParameter infers from Value.
        /// </summary>
        internal override IDataParameter CastDataProviderDataParameter(DataParameter parameter)
        {
            MySqlParameter _paramter = new MySqlParameter(parameter.ParameterName, parameter.Value);
            if (parameter.Direction != ParameterDirection.Input)
                _paramter.DbType = parameter.DbType;
            _paramter.Size = parameter.Size;
            _paramter.IsNullable = parameter.IsNullable;
            _paramter.Direction = parameter.Direction;
            return _paramter;
        }
    }
}

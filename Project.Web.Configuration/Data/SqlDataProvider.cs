/*
 * Supplies the SQL Server connection, command, adapter and parameter objects that DataProviderBase
 * uses to run stored procedures. Each factory method returns a new, unconfigured object, and the
 * base class then sets the connection string, command text and connection.
 */
using System.Data.SqlClient;
using System.Configuration;
using System.Data;

namespace Project.Web.Configuration.Data
{
    internal class SqlDataProvider : DataProviderBase
    {
        public SqlDataProvider(string conString)
        {
            this.ConnectionString = conString;
        }

        internal override IDbConnection GetDataProviderConnection()
        {
            return new SqlConnection();
        }

        internal override IDbCommand GetDataProviderCommand()
        {
            return new SqlCommand();
        }

        internal override IDbDataAdapter GetDataProviderDataAdaptor()
        {
            return new SqlDataAdapter();
        }

        /// <summary>
        /// Input parameters keep the DbType that SqlParameter infers from the value, since the
        /// value constructor never sets DbType. Non-Input ones take the declared DbType, because
        /// their null value gives nothing to infer from.
        /// </summary>
        internal override IDataParameter CastDataProviderDataParameter(DataParameter parameter)
        {
            SqlParameter _paramter = new SqlParameter(parameter.ParameterName, parameter.Value);
            if (parameter.Direction != ParameterDirection.Input)
                _paramter.DbType = parameter.DbType;
            _paramter.Size = parameter.Size;
            _paramter.IsNullable = parameter.IsNullable;
            _paramter.Direction = parameter.Direction;
            return _paramter;
        }
        
    }
}

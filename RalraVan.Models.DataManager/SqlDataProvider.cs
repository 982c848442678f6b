/*
 * Supplies SQL Server connections, commands and adapters to DataProviderBase, and converts each
 * DataParameter into a new SqlParameter.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace RalraVan.Models.DataManager
{
    internal class SqlDataProvider : DataProviderBase
    {
        #region Constructors

        public SqlDataProvider(string conString)
        {
            this.ConnectionString = conString;
        }

        #endregion

        #region Override Methods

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

        internal override IDataParameter CastDataProviderDataParameter(DataParameter parameter)
        {
            // DbType is not copied for Input parameters, so SqlParameter infers the type from the
            // value. Other directions need the declared type, because their value may be null.
            SqlParameter sqlParameter = new SqlParameter(parameter.ParameterName, parameter.Value);
            if (parameter.Direction != ParameterDirection.Input)
                sqlParameter.DbType = parameter.DbType;
            // Size is copied for every direction. Output parameters of variable-length types need
            // it set, because SqlClient rejects a size of 0 at execution.
            sqlParameter.Size = parameter.Size;
            sqlParameter.IsNullable = parameter.IsNullable;
            sqlParameter.Direction = parameter.Direction;
            return sqlParameter;
        }

        #endregion
    }
}

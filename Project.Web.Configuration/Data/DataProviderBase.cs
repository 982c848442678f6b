/*
 * Runs stored procedures through a connection, command, adapter and parameter type that a subclass
 * supplies through four abstract methods. Each call builds a fresh command with prepareCommand,
 * binding every DataParameter in the instance's parameter collection. It then executes the command
 * and copies output values back into those same DataParameter objects. This code never clears the
 * collection, so parameters added on one instance remain for later calls. A non-null _transaction
 * makes commands use its connection and leave it open; otherwise each call opens its own
 * connection and closes it after success or failure.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Globalization;
namespace Project.Web.Configuration.Data
{
    public abstract class DataProviderBase : IDisposable
    {

        private DataParameterCollection parameters = new DataParameterCollection();
        private string connectionString;
        private IDbTransaction _transaction;
        private bool disposed = false;

        internal abstract IDbConnection GetDataProviderConnection();
        internal abstract IDbCommand GetDataProviderCommand();
        internal abstract IDbDataAdapter GetDataProviderDataAdaptor();
        internal abstract IDataParameter CastDataProviderDataParameter(DataParameter parameter);
        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public DataParameterCollection parameter
        {
            get { return parameters; }
        }


        /// <summary>
        /// Returns the count from ExecuteNonQuery. On any exception the connection is closed when
        /// no transaction is held, and the exception is rethrown unchanged.
        /// </summary>
        public int ExecuteProcedure(string storedProcedure)
        {
            string values = string.Empty;
            IDbCommand _command = null;
            try
            {
                using (_command = prepareCommand(storedProcedure))
                {
                    // This also overwrites each non-Output parameter's Value with the value now
                    // held by the matching command parameter.
                    values = BuildParameterValues(_command);
                    Int32 returnValue = _command.ExecuteNonQuery();
                    // Output values are read only after execution, because the provider fills them
                    // in once the command has run.
                    AssignOutParameterValues(_command);
                    if (_transaction == null)
                    {
                        CloseConnection(_command.Connection);
                    }
                    _command.Dispose();
                    return returnValue;
                }
            }
            catch (Exception)
            {
                if (_transaction == null && _command != null)
                {
                    CloseConnection(_command.Connection);
                }
                throw;
            }
        }


        /// <summary>
        /// Fills a new DataSet with the procedure's result sets. The DataSet uses invariant
        /// culture, so culture-sensitive operations on its tables do not depend on the server's
        /// locale.
        /// </summary>
        public DataSet ExecuteDataset(string stroedProcedure)
        {

            string values = string.Empty;
            IDbCommand _command = null;
            try
            {
                using (_command = prepareCommand(stroedProcedure))
                {
                    values = BuildParameterValues(_command);
                    IDbDataAdapter _adapter = GetDataProviderDataAdaptor();
                    _adapter.SelectCommand = _command;
                    DataSet _data = new DataSet();
                    _data.Locale = CultureInfo.InvariantCulture;
                    // Fill leaves an already open connection open, so the explicit close below is
                    // what releases it.
                    _adapter.Fill(_data);
                    AssignOutParameterValues(_command);
                    if (_transaction == null)
                    {
                        CloseConnection(_command.Connection);
                    }
                    _adapter = null;
                    _command.Dispose();
                    return _data;
                }
            }
            catch (Exception)
            {
                if (_transaction == null && _command != null)
                {
                    CloseConnection(_command.Connection);
                }
                throw;
            }
        }




        private IDbCommand prepareCommand(string storedProcedure)
        {
            IDbCommand _command = GetDataProviderCommand();
            // CommandTimeout is in seconds, so a procedure may run for up to 250 seconds.
            _command.CommandTimeout = 250;
            _command.CommandText = storedProcedure;
            _command.CommandType = CommandType.StoredProcedure;
            if (_transaction != null)
            {
                _command.Transaction = _transaction;
                _command.Connection = _transaction.Connection;
            }
            else
            {
                _command.Connection = GetDataProviderConnection();
            }

            // Only a connection that is not Open receives the connection string and is opened; a
            // transaction's open connection is used as it is.
            if (_command.Connection.State != ConnectionState.Open)
            {
                _command.Connection.ConnectionString = connectionString;
                _command.Connection.Open();
            }

            if (parameter != null)
            {
                foreach (DataParameter p in parameters)
                {
                    // Each DataParameter becomes a new provider parameter, so the same collection
                    // can be bound to successive commands.
                    _command.Parameters.Add(CastDataProviderDataParameter(p));
                }
            }

            return _command;
        }


        private string BuildParameterValues(IDbCommand command)
        {
            StringBuilder sb = null;
            if (parameter.Count > 0)
            {
                sb = new StringBuilder();
                foreach (IDataParameter p in this.parameter)
                {
                    if (p.Direction != ParameterDirection.Output)
                        p.Value = ((DbCommand)command).Parameters[p.ParameterName].Value;
                    if (sb.Length == 0)
                    {
                        sb.Append(p.ParameterName + "=" + (p.Value != null ? p.Value.ToString() : null));
                    }
                    else
                    {
                        sb.Append("," + p.ParameterName + "=" + (p.Value != null ? p.Value.ToString() : null));
                    }

                }
            }
            return Convert.ToString(sb);
        }

        /// <summary>
        /// Only parameters recorded as non-Input are refreshed, and callers read the results from
        /// the DataParameter objects they added.
        /// </summary>
        private void AssignOutParameterValues(IDbCommand _command)
        {
            if (parameter.OutParameter.Count > 0)
            {
                foreach (IDataParameter p in this.parameter.OutParameter)
                {
                    p.Value = ((DbCommand)_command).Parameters[p.ParameterName].Value;
                }
            }
        }

        /// <summary>
        /// Closes and disposes only a connection whose state is not Closed.
        /// </summary>
        private void CloseConnection(IDbConnection _connection)
        {
            if (_connection != null)
            {
                if (_connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                    _connection.Dispose();
                    _connection = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Nothing is released in the disposing branch; the flag only makes repeated calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                }

                this.disposed = true;
            }

        }
    }
}

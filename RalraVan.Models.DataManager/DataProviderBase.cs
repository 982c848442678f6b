/*
 * Runs stored procedures through connection, command and adapter objects that a subclass supplies.
 * Each call builds a fresh command from the shared parameter collection and opens a connection. It
 * then executes the command and copies returned parameter values back onto the caller's
 * DataParameter objects. Finally it closes the connection unless a transaction is held. The
 * parameter collection lives on the instance, so parameters added for one call remain for the next
 * call on the same provider.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace RalraVan.Models.DataManager
{
    public abstract class DataProviderBase: IDisposable
    {
        #region Private Properties
        private string connectionString;
        private DataParameterCollection parameters = new DataParameterCollection();
        private IDbTransaction _transaction = null;
        private bool disposed = false;
        #endregion

        /// <summary>
        /// Subclasses supply a new unopened connection, command and adapter on request, plus the
        /// conversion from DataParameter to the provider's own parameter type.
        /// </summary>
        internal abstract IDbConnection GetDataProviderConnection();
        internal abstract IDbCommand GetDataProviderCommand();
        internal abstract IDbDataAdapter GetDataProviderDataAdaptor();
        internal abstract IDataParameter CastDataProviderDataParameter(DataParameter parameter);

        public string ConnectionString
        {
            set
            {
                this.connectionString = value;

            }
            get
            {
                return this.connectionString;
            }
        }
        /// <summary>
        /// Returns the live collection. Callers add parameters to it before executing, then read
        /// output values from the same DataParameter objects afterwards.
        /// </summary>
        public DataParameterCollection parameter
        {
            get
            {
                return this.parameters;
            }
        }
        #region Public Methods

        public int ExecuteProcedure(string storedProcedure)
        {
            string paramvalue = string.Empty;
            IDbCommand command = null;
            try
            {
                using (command = this.prepareCommand(storedProcedure))
                {
                    paramvalue = this.BuildParameterValues(command);
                    int rowsAffected = command.ExecuteNonQuery();

                    // Copy-back must follow execution. The provider parameters carry the returned
                    // values, and the DataParameter objects see them only through this step.
                    this.AssignOutParameterValues(command);
                    // With a transaction, the connection belongs to the transaction and stays open
                    // for its later commands.
                    if (this._transaction == null)
                        this.CloseConnection(command.Connection);
                    command.Dispose();
                    return rowsAffected;
                }
            }
            catch (Exception)
            {
                // On failure, the connection is closed only when a command was created and no
                // transaction owns the connection. Then throw; rethrows the exception with its
                // original stack trace.
                if (this._transaction == null && command != null)
                    this.CloseConnection(command.Connection);
                throw;
            }
        }
        public DataSet ExecuteDataset(string stroedProcedure)
        {
            string paramvalue = string.Empty;
            IDbCommand command = null;
            try
            {
                using (command = this.prepareCommand(stroedProcedure))
                {
                    paramvalue = this.BuildParameterValues(command);
                    IDbDataAdapter adaptor = GetDataProviderDataAdaptor();
                    adaptor.SelectCommand = command;
                    DataSet ds = new DataSet();
                    // The invariant culture keeps the DataSet's string comparison and sorting
                    // independent of regional settings.
                    ds.Locale = CultureInfo.InvariantCulture;
                    // The connection is already open, so Fill leaves it open and the explicit
                    // close below is still needed. Fill reads every result set, after which output
                    // values are available.
                    adaptor.Fill(ds);

                    this.AssignOutParameterValues(command);
                    if (this._transaction == null)
                        this.CloseConnection(command.Connection);
                    adaptor = null;
                    command.Dispose();
                    return ds;
                }
            }
            catch (Exception)
            {
                if (this._transaction == null && command != null)
                    this.CloseConnection(command.Connection);
                throw;
            }

        }
        #endregion

        #region Private Methods

        private IDbCommand prepareCommand(string storedProcedure)
        {
            IDbCommand command = GetDataProviderCommand();
            // The command timeout is measured in seconds.
            command.CommandTimeout = 250;
            command.CommandText = storedProcedure;
            command.CommandType = CommandType.StoredProcedure;
            // Inside a transaction, the command must use the transaction's own connection. That
            // connection is normally already open, so the open step below is skipped.
            if (this._transaction != null)
            {
                command.Transaction = this._transaction;
                command.Connection = this._transaction.Connection;
            }
            else
            {
                command.Connection = this.GetDataProviderConnection();
            }
            //open the connection if not already open.
            if (command.Connection.State != ConnectionState.Open)
            {
                command.Connection.ConnectionString = this.connectionString;
                command.Connection.Open();
            }
            //Add all parameter to command object
            if (this.parameter != null)
            {
                foreach (DataParameter _dataParameter in this.parameters)
                {
                    // Each DataParameter becomes a new provider parameter, so values the database
                    // returns land on those copies, not on the originals. That is why values are
                    // later looked up by name on the command.
                    command.Parameters.Add(CastDataProviderDataParameter(_dataParameter));
                }
            }
            return command;
        }

        private string BuildParameterValues(IDbCommand command)
        {
            System.Text.StringBuilder _buildParameterValues = null;
            if (this.parameter.Count > 0)
            {
                _buildParameterValues = new System.Text.StringBuilder();
                foreach (IDataParameter _dataParameter in this.parameter)
                {
                    // Every parameter not marked Output takes its value from the command parameter
                    // of the same name. The lookup needs the command to derive from DbCommand and
                    // each name to exist in its collection.
                    if (_dataParameter.Direction != ParameterDirection.Output)
                        _dataParameter.Value = ((DbCommand)command).Parameters[_dataParameter.ParameterName].Value;

                    if (_buildParameterValues.Length == 0)
                    {
                        // Builds text such as @Id=5,@Name=abc. With no parameters the builder
                        // stays null, and Convert.ToString turns it into an empty string.
                        _buildParameterValues.Append(_dataParameter.ParameterName + "=" + _dataParameter.Value);
                    }
                    else
                    {
                        _buildParameterValues.Append("," + _dataParameter.ParameterName + "=" + _dataParameter.Value);
                    }
                }
            }
            return Convert.ToString(_buildParameterValues);
        }
        private void AssignOutParameterValues(IDbCommand _command)
        {
            
            if ( this.parameter.OutParameter.Count > 0)
            {
                foreach (IDataParameter _dataParameter in this.parameter.OutParameter)
                {
                    _dataParameter.Value = ((DbCommand)_command).Parameters[_dataParameter.ParameterName].Value;
                }
            }
        }
        private void CloseConnection(IDbConnection _connection)
        {
            if (_connection != null)
            {
                // Only a connection that is not already closed is closed and disposed.
                if (_connection.State != ConnectionState.Closed)
                {
                    _connection.Close();
                    _connection.Dispose();
                    _connection = null;
                }
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            //Cleans up the resource used
            Dispose(true);
            //this method completes cleaning
            GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// The disposed flag makes every Dispose call after the first do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {

                }
                disposed = true;
            }
        }
    }
}

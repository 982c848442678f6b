/*
 * Holds one stored-procedure parameter in a provider-neutral form: its name, direction, type, size
 * and value. A concrete provider later copies it into its own parameter type. The value
 * constructor always sets the direction to Input. The typed constructor sets no value, which suits
 * parameters whose value is read back after execution.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Project.Web.Configuration.Data
{
    public class DataParameter : DbParameter
    {

        ParameterDirection _direction;
        string _paramterName;
        object _value;
        DbType _dbType;
        int _size;
        bool _isNullable;
        DataRowVersion _dataRowVersion;
        string _sourceColumn;
        bool _sourceColumnNullMapping;
        public DataParameter(string paramterName, object value)
        {
            _paramterName = paramterName;
            _direction = ParameterDirection.Input;
            // A null argument is stored as DBNull.Value, so the database receives SQL NULL.
            _value = value == null ? DBNull.Value : value;
        }
        /// <summary>
        /// Value stays null and Size stays 0 unless the caller sets them afterwards.
        /// </summary>
        public DataParameter(string paramterName, DbType type, ParameterDirection direction)
        {
            _dbType = type;
            _direction = direction;
            _paramterName = paramterName;
        }

        public override string ParameterName
        {
            get { return _paramterName; }
            set { _paramterName = value; }
        }

        public override ParameterDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public override DbType DbType
        {
            get { return _dbType; }
            set { _dbType = value; }
        }

        public override int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public override object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override bool IsNullable
        {
            get { return _isNullable; }
            set { _isNullable = value; }
        }

        public override DataRowVersion SourceVersion
        {
            get { return _dataRowVersion; }
            set { _dataRowVersion = value; }
        }

        public override string SourceColumn
        {
            get { return _sourceColumn; }
            set { _sourceColumn = value; }
        }
        public override bool SourceColumnNullMapping
        {
            get { return _sourceColumnNullMapping; }
            set { _sourceColumnNullMapping = value; }
        }

        /// <summary>
        /// Resets to String in every case, whatever the current value holds.
        /// </summary>
        public override void ResetDbType()
        {
            _dbType = DbType.String;
        }
    }
}

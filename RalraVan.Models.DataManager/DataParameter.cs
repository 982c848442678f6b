/*
 * Defines a provider-neutral stored-procedure parameter and a collection that holds such
 * parameters. Each DataParameter is a plain property bag over DbParameter with no provider
 * behavior of its own, and a data provider later turns it into its own parameter type. When the
 * collection's Add methods add a parameter whose direction is not Input, they also copy it into a
 * second list. The data provider reads that list after execution to write returned values back
 * onto the same objects.
 */
using System;
using System.Data;
using System.Data.Common;

namespace RalraVan.Models.DataManager
{
   /// <summary>
   /// Each DbParameter property is stored in its own field with no validation, so any direction,
   /// size or type set here reaches the provider conversion unchanged.
   /// </summary>
   public class DataParameter : DbParameter
    {

        private ParameterDirection _direction;
        private String _paramterName;
        private Object _value;
        private DbType _dbType;
        private Int32 _size;
        private Boolean _isNullable;
        private DataRowVersion _dataRowVersion;
        private string _sourceColumn;
        private bool _sourceColumnNullMapping;

        /// <summary>
        /// This is the input-only form: DbType and Size keep their defaults, so the provider infers
        /// the type from the value. A null value becomes DBNull.Value, so the parameter is sent as
        /// SQL NULL rather than left without a value.
        /// </summary>
        public DataParameter(string paramterName, object value)
        {
            this._paramterName = paramterName;
            this._direction = ParameterDirection.Input;
            this._value = value == null ? DBNull.Value : value;
        }

        /// <summary>
        /// This form suits output or return parameters. Value stays null and DbType is set
        /// explicitly, because the provider copies DbType only when the direction is not Input.
        /// </summary>
        public DataParameter(string paramterName, DbType type, ParameterDirection direction)
        {
            this._dbType = type;
            this._direction = direction;
            this._paramterName = paramterName;
        }

        public override string ParameterName
        {
            get
            {
                return (this._paramterName);
            }
            set
            {
                this._paramterName = value;
            }
        }
        public override ParameterDirection Direction
        {
            get
            {
                return this._direction;
            }
            set
            {
                this._direction = value;
            }
        }
        public override DbType DbType
        {
            get
            {
                return this._dbType;
            }
            set
            {
                this._dbType = value;
            }
        }
        public override Int32 Size
        {
            get
            {
                return (this._size);
            }
            set
            {
                this._size = value;
            }
        }
        public override Object Value
        {
            get
            {
                return (this._value);
            }
            set
            {
                this._value = value;
            }
        }
        public override Boolean IsNullable
        {
            get
            {
                return (this._isNullable);
            }
            set
            {
                this._isNullable = value;
            }
        }
        public override DataRowVersion SourceVersion
        {
            get
            {
                return (this._dataRowVersion);
            }
            set
            {
                this._dataRowVersion = value;
            }
        }
        public override String SourceColumn
        {
            get
            {
                return (this._sourceColumn);
            }
            set
            {
                this._sourceColumn = value;
            }
        }
        public override Boolean SourceColumnNullMapping
        {
            get
            {
                return (this._sourceColumnNullMapping);
            }
            set
            {
                this._sourceColumnNullMapping = value;
            }
        }
        public override void ResetDbType()
        {
            throw new NotImplementedException();
        }     
    }
    /// <summary>
    /// Adding through this type keeps two lists in step: the main list in insertion order, and
    /// OutParameter, which holds only the parameters whose direction is not Input.
    /// </summary>
    public sealed class DataParameterCollection : System.Collections.ObjectModel.Collection<DataParameter>
    {
        private ParameterDirection parameterDirection;
        private System.Collections.ObjectModel.Collection<DataParameter> _OutParameter;

        public DataParameterCollection()
            : base()
        {
            this._OutParameter = new System.Collections.ObjectModel.Collection<DataParameter>();
        }

        // Getter
        internal System.Collections.ObjectModel.Collection<DataParameter> OutParameter
        {
            get
            {
                return this._OutParameter;
            }
        }
        public void Add(string parameterName, DbType type, ParameterDirection direction)
        {
            this.Add(new DataParameter(parameterName, type, direction));
        }
        public void Add(string parameterName, object value)
        {
            this.Add(new DataParameter(parameterName, value));
        }
        /// <summary>
        /// This Add hides the base Add with new, so out tracking happens only when the call goes
        /// through this type. Adding through a Collection&lt;DataParameter&gt; reference, Insert or
        /// the indexer puts the parameter in the main list only. Direction is checked at add time,
        /// so changing it afterwards does not move the parameter into or out of OutParameter.
        /// </summary>
        new public void Add(DataParameter parameter)
        {
            base.Add(parameter);
            this.checkforOutParameter(parameter);
        }
        public void checkforOutParameter(DataParameter parameter)
        {
            // Output, InputOutput and ReturnValue all pass this test, so each of them has its
            // value copied back after execution.
            if (parameter.Direction != ParameterDirection.Input)
            {
                this._OutParameter.Add(parameter);
            }
        }
    }
}

/*
 * Collects DataParameter objects. Each parameter added through these Add overloads whose direction
 * is not Input is also recorded in OutParameter, which the provider walks after execution to copy
 * returned values back.
 */
using System;
using System.Data.Common;
using System.Collections.ObjectModel;
using System.Data;

namespace Project.Web.Configuration.Data
{
    public sealed class DataParameterCollection : Collection<DataParameter>
    {
        Collection<DataParameter> _OutParameter;
        ParameterDirection parameterDirection;

        public DataParameterCollection()
        {
            _OutParameter = new Collection<DataParameter>();
        }

        internal Collection<DataParameter> OutParameter
        { get { return _OutParameter; } }

        public void Add(string parameterName, DbType type, ParameterDirection direction)
        {
            Add(new DataParameter(parameterName, type, direction));
        }

        public void Add(string parameterName, Object value)
        {
            Add(new DataParameter(parameterName, value));
        }

        /// <summary>
        /// Because this hides the base Add with new, adding through a
        /// Collection&lt;DataParameter&gt; reference, or through Insert, skips the OutParameter
        /// tracking.
        /// </summary>
        public new void Add(DataParameter parameter)
        {
            base.Add(parameter);
            checkforOutParameter(parameter);
        }


        public void checkforOutParameter(DataParameter parameter)
        {
            // A null parameter counts as Input, so it is never recorded in OutParameter.
            parameterDirection = parameter != null ? parameter.Direction : ParameterDirection.Input;
            if (parameterDirection != ParameterDirection.Input)
            {
                _OutParameter.Add(parameter);
            }
        }
    }
}

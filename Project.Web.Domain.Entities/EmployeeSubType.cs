/*
 * Lookup entity for employee subtypes, carrying the name of its list procedure.
 */
using System;

namespace Project.Web.Domain.Entities
{
    public class EmployeeSubType : Entity
    {     
        public Int64 Id { get; set; }
        public string Name { get; set; }
        private string spName = "EmployeeSubTypeList";
        /// <summary>
        /// The setter ignores the assigned value, so the property always returns
        /// "EmployeeSubTypeList".
        /// </summary>
        public string StoredProcName { get { return spName; } set { spName = "EmployeeSubTypeList"; } }
    }
}

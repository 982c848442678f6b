/*
 * Lookup entity for employee types, carrying the name of its list procedure.
 */
using System;

namespace Project.Web.Domain.Entities
{
    public class EmployeeType : Entity
    {     
        public Int64 Id { get; set; }
        public string Name { get; set; }        
        private string spName = "EmployeeTypeList";
        /// <summary>
        /// The setter ignores the assigned value, so the property always returns
        /// "EmployeeTypeList".
        /// </summary>
        public string StoredProcName { get { return spName; } set { spName = "EmployeeTypeList"; } }

    }
}

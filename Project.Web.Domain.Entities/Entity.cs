using System;

namespace Project.Web.Domain.Entities
{
    /// <summary>
    /// Base for all entities, holding audit and company fields; the two dates are nullable, and
    /// every Int64 id defaults to 0.
    /// </summary>
    public class Entity
    {
        public Int64 CompanyId { get; set; }
        public Int64 SaasId { get; set; }
        public Int64 Createdby { get; set; }
        public DateTime? CreatedDate { get; set; }
        public Int64 Modifiedby { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool IsActive { get; set; }
        public int Flag { get; set; }
        public int SearchTypeId { get; set; }
        public Int64 EmployeeId { get; set; }
        public string CompanyName { get; set; }
    }
}

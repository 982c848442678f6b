/*
 * Pairs an employee id (EmpId) with a boolean EntitlementId; it does not derive from Entity.
 */
namespace Project.Web.Domain.Entities
{
    public class EmployeeEntitlementDetails
    {
        public long Id { get; set; }
        public long EmpId { get; set; }
        public bool EntitlementId { get; set; }
    }

}

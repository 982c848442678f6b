/*
 * A plain holder for a user's employee id, name, role, company and SaasId; unlike most types here,
 * it does not derive from Entity.
 */
using System;

namespace Project.Web.Domain.Entities
{   
    public class AppPrincipalModel
    {
        public Int64 EmployeeId { get; set; }
        public string Name { get; set; }
        public Int64 RoleId { get; set; }
        public Int64 CompanyId { get; set; }
        public Int64 SaasId { get; set; }
        
    }

}

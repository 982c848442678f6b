/*
 * Holds one employee's record: names, type and subtype, dates, manager, department and role ids,
 * contact data, and the approval and file-share fields. Text fields such as TypeName,
 * DepartmentName and ManagerName sit beside the matching ids for display. The entitlement arrays
 * are attached to the same object, so one instance can carry an employee together with their
 * entitlements.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Project.Web.Domain.Entities
{
    public class Employee:Entity
    {
        public Int64 Id { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public int TypeId { get; set; }
        public int SubTypeId { get; set; }
        public DateTime JoiningDate { get; set; }        
        public DateTime? TerminationDate { get; set; }
        public string Period { get; set; }
        public int ManagerId { get; set; }
        public int DeptId { get; set; }
        public int RoleId { get; set; }
        public int? ApprovalStatusId { get; set; }
        public string Phone { get; set; }

        /// <summary>
        /// Validation requires exactly eight digits and nothing else: "12345678" passes, while
        /// "1234567", "123456789" and "+1234567" fail. An empty value is caught by Required, whose
        /// message is only ".".
        /// </summary>
        [Display(Name = "Mobile Number")]
        [Required(ErrorMessage = ".")]
        [RegularExpression(@"^([0-9]{8})$", ErrorMessage = "Please Enter Valid Mobile Number.")]
        public string Mobile { get; set; }
        public long CprNo { get; set; }
        public string Email { get; set; }       
        public string FileShareComments { get; set; }
        public string FileShareApprove { get; set; }
        public string FileShareDeny { get; set; }
        public int? StatusId { get; set; }
        public string WebSiteAccess { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string Youtube { get; set; }
        public string HrSubmitter { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// These display fields are filled separately from the ids above, and nothing here keeps
        /// the two in step.
        /// </summary>
        public string TypeName { get; set; }
        public string SubTypeName { get; set; }
        public string DepartmentName { get; set; }
        public string ManagerName { get; set; }
        public string ManagerEmail { get; set; }
        public string ApprovalStatus { get; set; }
        public string RoleName { get; set; }
        public string DistinguishedName { get; set; }

        public string OUManager { get; set; }

        public DateTime? FromDate { get; set; }

        /// <summary>
        /// These are public fields, not properties, so they stay null until a caller assigns them.
        /// </summary>
        public Entitlement[] Entitlement;
        public EmployeeEntitlementDetails[] EntitlementDetails;
    }
}

/*
 * Declares three enums whose Display names repeat their member names: approval and termination
 * states, document identifiers, and employee types. The numeric values are explicit wherever the
 * default numbering does not apply.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.UI.WebControls;

namespace IDM_app.Models.Enums
{
    public enum ApprovalTypes
    {
        [Display(Name = "ApprovalPending")]
        ApprovalPending,

        [Display(Name = "ApprovalRejected")]
        ApprovalRejected,

        [Display(Name = "ApprovalConfirmed")]
        ApprovalConfirmed,

        [Display(Name = "TerminationPending")]
        TerminationPending,

        [Display(Name = "TerminationRejected")]
        TerminationRejected,

        [Display(Name = "TerminationConfirmed")]
        TerminationConfirmed,

        /// <summary>
        /// The six members above take 0 to 5. This jump makes the department-change states 10, 11
        /// and 12, leaving 6 to 9 unassigned.
        /// </summary>
        [Display(Name = "DepartmentChangePending")]
        DepartmentChangePending = 10 ,

        [Display(Name = "DepartmentChangeRejected")]
        DepartmentChangeRejected,

        [Display(Name = "DepartmentChangeConfirmed")]
        DepartmentChangeConfirmed,

    }

    /// <summary>
    /// 00 is just 0, so Department, ChangeDepartment, Role and Privilege all share 0, and Employee
    /// and Termination share 11. Code comparing these values cannot tell members with the same
    /// number apart, and converting 0 or 11 back gives a single shared value.
    /// </summary>
    public enum EnumDocument
    {
        [Display(Name = "Dashboard")]
        Dashboard = 1,
        [Display(Name = "Profile")]
        Profile = 4,
        [Display(Name = "Employee")]
        Employee = 11,
        [Display(Name = "Department")]
        Department = 00, 
        [Display(Name = "ChangeDepartment")]
        ChangeDepartment = 00, 
        [Display(Name = "Termination")]
        Termination = 11,
  
        [Display(Name = "Role")]
        Role = 00,
        [Display(Name = "Privilege")]
        Privilege = 00,
        [Display(Name = "Requests")]
        Requests = 20,
        
    }

    /// <summary>
    /// Values jump from 2 to 10003. Casting any int outside these six values produces an unnamed
    /// value rather than an error.
    /// </summary>
    public enum EnumEmployeeType
    {
        [Display(Name = "HR")]
        HR = 1,
        [Display(Name = "Chief")]
        Chief = 2,
        [Display(Name = "Director")]
        Director = 10003,
        [Display(Name = "AUS")]
        AUS = 10004,
        [Display(Name = "US")]
        US = 10011,
        [Display(Name = "Normal Employee")]
        NormalEmployee = 10012,
    }
}

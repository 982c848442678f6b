/*
 * Records one delegation of an employee's role to another employee, with its period, approval
 * state and remarks.
 */
using System;

namespace Project.Web.Domain.Entities
{   
    public class DelegationDetails : Entity
    {
        public Int64 Id { get; set; }
        public Int64 DelegatedEmployeeId { get; set; }
        /// <summary>
        /// DelegatedFrom, DelegatedTo and TestDate are nullable, so a record can exist with either
        /// bound of the period unset.
        /// </summary>
        public DateTime? DelegatedFrom { get; set; }
        public DateTime? DelegatedTo { get; set; }
        public DateTime? TestDate { get; set; }
        public Int64 RoleId { get; set; }
        public Int64 EmployeeTypeId { get; set; }
        public Int32? ApprovalStatusId { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// The name and text fields sit beside the matching id fields, so one object can carry both
        /// the keys and their display values.
        /// </summary>
        public string EmployeeName { get; set; }
        public string DelegatedEmployeeName { get; set; }
        public string ApprovalStatus { get; set; }
        public string TypeName { get; set; }
    }

}

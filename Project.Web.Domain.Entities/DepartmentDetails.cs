/*
 * Records a department change request with its period, approval status and remarks.
 */
using System;

namespace Project.Web.Domain.Entities
{
    public class DepartmentDetails : Entity
    {
        public Int64 Id { get; set; }
        public Int64 DeptId { get; set; }
        /// <summary>
        /// Unlike the other status ids, this one is not nullable, so it reads as 0 when never set.
        /// </summary>
        public Int32 ApprovalStatusId { get; set; }
        public DateTime? ChangeFrom { get; set; }
        public DateTime? ChangeTo { get; set; }
        public string Remarks { get; set; }
    }
}

using Project.Web.Configuration.Manager.Employee;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IDM_app.Models
{
    public class DelegationModel
    {
        /// <summary>
        /// Only the two delegation dates may be DBNull and become null. A DBNull in any id or
        /// status column throws, while text columns turn DBNull into an empty string.
        /// </summary>
        public static List<DelegationDetails> FetchList(DelegationDetails delegationDetails)
        {
            DataSet dataSet = DelegationRepository.FetchList(delegationDetails);
            return (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                    select new DelegationDetails()
                    {
                        Id = Convert.ToInt64(dr["Id"]),
                        EmployeeId = Convert.ToInt64(dr["EmployeeId"]),
                        EmployeeName = Convert.ToString(dr["EmployeeName"]),
                        DelegatedEmployeeId = Convert.ToInt64(dr["DelegatedEmployeeId"]),
                        DelegatedEmployeeName = Convert.ToString(dr["DelegatedEmployeeName"]),
                        DelegatedFrom = dr["DelegatedFrom"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["DelegatedFrom"]),
                        DelegatedTo = dr["DelegatedTo"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["DelegatedTo"]),
                        RoleId = Convert.ToInt64(dr["RoleId"]),
                        ApprovalStatusId = Convert.ToInt32(dr["ApprovalStatusId"]),
                        Remarks = Convert.ToString(dr["Remarks"])
                    }).ToList();
        }

        /// <summary>
        /// Passes the details straight to the repository and returns its numeric result unchanged.
        /// </summary>
        public static long IUDAction(DelegationDetails delegationDetails)
        {
            return DelegationRepository.IUDAction(delegationDetails);
        }
    }
}

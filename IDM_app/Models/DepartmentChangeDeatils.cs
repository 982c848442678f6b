/*
 * Maps department-change records between the repository and DepartmentDetails objects. FetchObject
 * turns the repository's DataSet into one record, and IUDAction passes a record to the repository
 * and returns its integer result.
 */
using Project.Web.Configuration.Manager.Employee;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace IDM_app.Models
{
    public class DepartmentChangeDeatils
    {
        #region "Get Set Function"
        public List<DepartmentDetails> FetchList(DepartmentDetails employee)
        {
            return null;
        }

        public static DepartmentDetails FetchObject(DepartmentDetails departmentDetails)
        {
            // The DataSet must hold at least one table, since Tables[0] is read without a check.
            DataSet dataSet = DepartmentChangeRepository.FetchObject(departmentDetails);
            DepartmentDetails DepList = new DepartmentDetails();
            // Only the first row is kept, and an empty table yields null. A null Remarks column
            // becomes an empty string, while a null id or date column throws.
            DepList = dataSet.Tables[0].Rows.Cast<DataRow>().Select(dr => new DepartmentDetails
            {
                Id = Convert.ToInt32(dr["Id"]),
                DeptId = Convert.ToInt32(dr["DeptId"]),
                EmployeeId = Convert.ToInt32(dr["EmployeeId"]),
                ChangeFrom = Convert.ToDateTime(dr["ChangeFrom"]),
                ChangeTo = Convert.ToDateTime(dr["ChangeTo"]),
                Remarks = Convert.ToString(dr["Remarks"])

            }).FirstOrDefault();
            return DepList;
        }

        public static DepartmentDetails IUDObject()
        {
            return null;
        }

        public int IUDAction(DepartmentDetails DepartmentDetails)
        {
            return DepartmentChangeRepository.IUDAction(DepartmentDetails);
        }
        #endregion
    }
}

/*
 * Turns department-change records from the employee repository's DataSet into DepartmentDetails
 * objects and passes writes straight through. FetchObject reads only the first row of the first
 * table, and IUDAction hands the object to DepartmentChangeRepository and returns its integer
 * result unchanged.
 */
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Manager.Employee;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;

namespace IDM_app.Models
{
    public class DepartmentChangeModel
    {

        public List<DepartmentDetails> FetchList(DepartmentDetails employee)
        {

            return null;
        }

        public static DepartmentDetails FetchObject(DepartmentDetails departmentDetails)
        {
            DataSet dataSet = DepartmentChangeRepository.FetchObject(departmentDetails);
            DepartmentDetails department = new DepartmentDetails();

            // With no rows, FirstOrDefault yields null, so callers must check for it.
            // Convert.ToInt32 and Convert.ToDateTime throw on a DBNull value, so Id, EmployeeId,
            // DeptId, ChangeFrom and ChangeTo must all be filled in the row.
            department = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                          select new DepartmentDetails()
                          {
                              Id = Convert.ToInt32(dr["Id"]),
                              EmployeeId = Convert.ToInt32(dr["EmployeeId"]),
                              DeptId = Convert.ToInt32(dr["DeptId"]),
                              ChangeFrom = Convert.ToDateTime(dr["ChangeFrom"]),
                              ChangeTo = Convert.ToDateTime(dr["ChangeTo"]),
                              Remarks = Convert.ToString(dr["Remarks"])
                          }).FirstOrDefault();


            return department;
        }

        public static DepartmentDetails IUDObject()
        {

            return null;
        }

        public int IUDAction(DepartmentDetails DepartmentDetails)
        {

            return DepartmentChangeRepository.IUDAction(DepartmentDetails);
        }
    }
}

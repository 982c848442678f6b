/*
 * Reads and writes employee login records through EmployeeManagementRepository. FetchObject maps
 * the first row of Tables[0] to an EmployeeLogin with id, role, user name and two 64-bit ids,
 * while FetchList maps each row but fills only Id. IUDAction and the static IUDObject make the
 * same repository call and return its int result.
 */
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Manager.Employee;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;

namespace IDM_app.Models
{
    public class EmployeeLoginModel
    {

        public int IUDAction(EmployeeLogin employeeLogin)
        {
            return EmployeeManagementRepository.IUDAction(employeeLogin);
        }

        public static EmployeeLogin FetchObject(EmployeeLogin employeeLogin)
        {
            DataSet dataSet = EmployeeManagementRepository.FetchObject(employeeLogin);
            EmployeeLogin employee = new EmployeeLogin();

            // With no rows, FirstOrDefault returns null. CompanyId and SaasId use Convert.ToInt64,
            // so values beyond the int range are kept. A DBNull in any of the numeric columns
            // throws.
            employee = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                        select new EmployeeLogin()
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            RoleId = Convert.ToInt32(dr["RoleId"]),
                            UserName = Convert.ToString(dr["UserName"]),
                            CompanyId = Convert.ToInt64(dr["CompanyId"]),
                            SaasId = Convert.ToInt64(dr["SaasId"])
                        }).FirstOrDefault();
            return employee;
        }

        public static int IUDObject(EmployeeLogin employeeLogin)
        {

            return EmployeeManagementRepository.IUDAction(employeeLogin);
        }

        public List<EmployeeLogin> FetchList(EmployeeLogin employeeLogin)
        {

            DataSet dataSet = EmployeeManagementRepository.FetchList(employeeLogin);
            List<EmployeeLogin> employeelog = new List<EmployeeLogin>();

            employeelog = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                           select new EmployeeLogin()
                           {
                               Id = Convert.ToInt32(dr["Id"])
                           }).ToList();

            return employeelog;
        }


    }
}

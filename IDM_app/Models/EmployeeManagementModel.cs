/*
 * Wraps EmployeeManagementRepository for EmployeeLogin records, mapping only the Id column on
 * reads. FetchObject returns the first row's Id, or null when the table is empty, and FetchList
 * returns one object per row. IUDAction returns the repository's int, and IUDObject returns
 * whatever EmployeeLogin the repository's IUDObject produces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Project.Web.Configuration.Manager.Employee;
using System.Data;
using System;
using Project.Web.Domain.Entities;

namespace IDM_app.Models
{
    public class EmployeeManagementModel
    {
        public int IUDAction(EmployeeLogin employeeLogin)
        {
            return EmployeeManagementRepository.IUDAction(employeeLogin);
        }

        public static EmployeeLogin FetchObject(EmployeeLogin employeeLogin)
        {
            DataSet dataSet = EmployeeManagementRepository.FetchObject(employeeLogin);
            EmployeeLogin employee = new EmployeeLogin();

            // Unlike EmployeeLoginModel.FetchObject, only Id is filled here; RoleId, UserName,
            // CompanyId and SaasId are left unset by this mapping.
            employee = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                        select new EmployeeLogin()
                        {
                            Id = Convert.ToInt32(dr["Id"])
                        }).FirstOrDefault();
            return employee;
        }

        public static EmployeeLogin IUDObject(EmployeeLogin employeeLogin)
        {

            return EmployeeManagementRepository.IUDObject(employeeLogin);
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

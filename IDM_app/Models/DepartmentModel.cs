/*
 * Reads departments from DepartmentRepository and returns them as a list of Department objects, a
 * single Department, or an MVC SelectList for dropdowns. Each read method runs its own LINQ
 * projection over Tables[0], so a renamed column has to be changed in every one of them.
 * FetchObject also maps DomainName and OUPath, which the list methods never read, so the list
 * query does not need to return those columns. IUDAction forwards a Department to the repository
 * and returns its int result.
 */
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Manager.Employee;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using System.Web.Mvc;

namespace IDM_app.Models
{
    public class DepartmentModel
    {
        public static List<Department> FetchList(Department department)
        {
            DataSet dataSet = DepartmentRepository.FetchList(department);
            List<Department> list_dep = new List<Department>();

            // Each row becomes one Department, so an empty table gives an empty list rather than
            // null. ParentId goes through Convert.ToInt32, so a DBNull ParentId, for example on a
            // top-level row, throws instead of becoming 0.
            list_dep = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                        select new Department()
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            ParentId = Convert.ToInt32(dr["ParentId"]),
                            Name = Convert.ToString(dr["Name"]),
                            Remarks = Convert.ToString(dr["Remarks"])
                        }).ToList();

            return list_dep;
        }


        public static Department FetchObject(Department department)
        {
            DataSet dataSet = DepartmentRepository.FetchObject(department);
            Department employee = new Department();

            // FirstOrDefault keeps the first row and returns null when the table is empty.
            // DomainName and OUPath must exist as columns in this result set, or the DataRow
            // indexer throws.
            employee = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                        select new Department()
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            ParentId = Convert.ToInt32(dr["ParentId"]),
                            Name = Convert.ToString(dr["Name"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            DomainName = Convert.ToString(dr["DomainName"]),
                            OUPath = Convert.ToString(dr["OUPath"])
                        }).FirstOrDefault();

            return employee;
        }

        public static Department IUDObject()
        {

            return null;
        }

        public int IUDAction(Department DepartmentDetails)
        {

            return DepartmentRepository.IUDAction(DepartmentDetails);
        }

        public static SelectList SelectDepartmentList(Department department)
        {
            DataSet dataSet = DepartmentRepository.FetchList(department);
            List<Department> dat = new List<Department>();

            dat = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                   select new Department()
                   {
                       Id = Convert.ToInt32(dr["Id"]),
                       ParentId = Convert.ToInt32(dr["ParentId"]),
                       Name = Convert.ToString(dr["Name"]),
                       Remarks = Convert.ToString(dr["Remarks"])
                   }).ToList();
            // Id becomes each option's value and Name its shown text. For example, a row with Id 7
            // and Name "Finance" becomes an option with value "7" and text "Finance".
            return new SelectList(dat, "Id", "Name");
        }

        public static SelectList SelectDepartmentLevelList(Department department)
        {
            DataSet dataSet = DepartmentRepository.FetchList(department);
            List<Department> dat = new List<Department>();

            dat = (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                   select new Department()
                   {
                       Id = Convert.ToInt32(dr["Id"]),
                       ParentId = Convert.ToInt32(dr["ParentId"]),
                       Name = Convert.ToString(dr["Name"]),
                       Remarks = Convert.ToString(dr["Remarks"])
                   }).ToList();
            // The code is the same as SelectDepartmentList and uses the same FetchList query, so
            // the output differs only through the department argument passed in.
            return new SelectList(dat, "Id", "Name");
        }
    }

}

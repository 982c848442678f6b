/*
 * Turns DataSet results from the employee, employee-type and master repositories into view data:
 * SelectList drop-down sources keyed by Id, lists of Employee or Entitlement objects, or a single
 * Employee. Each fetch reads only the first table of the returned DataSet and maps each DataRow by
 * column name, so a renamed or missing column throws while mapping. Save calls are forwarded
 * unchanged to EmployeeRepository. The static masters object is shared by every master-data fetch,
 * and only FetchDepartmentList sets its CompanyId and SaasId. So the filter that the role,
 * entitlement and manager fetches send depends on whether FetchDepartmentList has already run in
 * the process.
 */
using Project.Web.Configuration.Manager.Common;
using Project.Web.Configuration.Manager.Employee;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace IDM_app.Models
{
    public class EmployeeModel
    {
        /// <summary>
        /// Because it is static, this one instance is shared by all requests for the life of the
        /// AppDomain. The master-data fetches below pass this same object to MasterRepository.
        /// </summary>
        static Masters masters = new Masters();
        public static SelectList FetchEmployeeTypeList()
        {
            EmployeeType empType = new EmployeeType();
            // The new EmployeeType is passed as the filter argument, and none of its fields is set
            // here.
            var query = EmployeeTypeRepository.FetchList(empType);
            List<EmployeeType> type1 = new List<EmployeeType>();
            // Convert.ToInt32 throws on a DBNull Id, while a DBNull Name becomes an empty string
            // through ToString.
            type1 = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                     select new EmployeeType
                     {
                         Id = Convert.ToInt32(dr["Id"]),
                         Name = dr["Name"].ToString()
                     }).ToList();
            // Id becomes each option's value and Name its displayed text.
            return new SelectList(type1, "Id", "Name");
        }

        public static SelectList FetchEmployeeSubTypeList()
        {
            EmployeeSubType empSubTypeVar = new EmployeeSubType();
            // Uses the same mapping and SelectList shape as FetchEmployeeTypeList, over the first
            // table that the sub-type repository returns.
            var query = EmployeeSubTypeRepository.FetchList(empSubTypeVar);
            List<EmployeeSubType> subType1 = new List<EmployeeSubType>();
            subType1 = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                        select new EmployeeSubType
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            Name = dr["Name"].ToString()
                        }).ToList();
            return new SelectList(subType1, "Id", "Name");
        }
        public static SelectList FetchDepartmentList()
        {
            // Writes 1 into both fields of the shared masters object before the query. These
            // values stay set for the later role, entitlement and manager fetches that reuse it.
            masters.CompanyId = 1;
            masters.SaasId = 1;
            var query = MasterRepository.FetchDepartmentList(masters);
            List<Project.Web.Domain.Entities.Department> departmentList = new List<Project.Web.Domain.Entities.Department>();
            departmentList = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                              select new Project.Web.Domain.Entities.Department
                              {
                                  Id = Convert.ToInt32(dr["Id"]),
                                  Name = dr["Name"].ToString()
                              }).ToList();
            return new SelectList(departmentList, "Id", "Name");
        }
        public static SelectList FetchEmployeeRoleList()
        {
            // Sends masters in its current state. CompanyId and SaasId are 1 only after
            // FetchDepartmentList has run; otherwise they hold whatever the Masters constructor
            // left.
            var query = MasterRepository.FetchEmployeeRoleList(masters);
            List<Role> roleList = new List<Role>();
            roleList = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                        select new Role
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            Name = dr["Name"].ToString()
                        }).ToList();
            return new SelectList(roleList, "Id", "Name");
        }
        /// <summary>
        /// Returns the Entitlement objects themselves rather than a SelectList. Like the role
        /// fetch, it relies on the current state of masters.
        /// </summary>
        public static List<Entitlement> FetchEntitlementList()
        {
            var query = MasterRepository.FetchEntitlementList(masters);
            List<Entitlement> entitlementList = new List<Entitlement>();
            entitlementList = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                               select new Entitlement
                               {
                                   Id = Convert.ToInt32(dr["Id"]),
                                   Name = dr["Name"].ToString()
                               }).ToList();
            return entitlementList;
        }
        public static SelectList FetchEmployeeByCPR()
        {
            // Takes the manager list from MasterRepository and stores each row's Name in
            // FirstName, which the SelectList then uses as display text.
            var query = MasterRepository.FetchManagerList(masters);
            List<Employee> typeVar = new List<Employee>();
            // When the repository returns null, the empty list stays in place, giving an empty
            // SelectList instead of an exception.
            if(query!=null)
            {
                typeVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                           select new Employee
                           {
                               Id = Convert.ToInt32(dr["Id"]),
                               FirstName = dr["Name"].ToString()
                           }).ToList();
            }
           
            return new SelectList(typeVar, "Id", "FirstName");
        }

        #region EMPLOYEE CRUD
        /// <summary>
        /// Unlike the static helpers, this method needs an EmployeeModel instance. The repository's
        /// long result is passed back as is.
        /// </summary>
        public long IUDAction(Employee employee)
        {
            return EmployeeRepository.IUDAction(employee);
        }

        public static Employee FetchObject(Employee employee)
        {
            var query = EmployeeRepository.FetchObject(employee);
            // This starting instance is replaced by the query result below, so the method returns
            // null, not an empty Employee, when no row matches.
            Employee employeeVar = new Employee();

            // Only the first row is used, and ApprovalStatusId is read from the
            // ChangeApprovedStatus column. Every Int32, Int64 and DateTime column is converted
            // without a DBNull check, so a null ManagerId, CprNo or JoiningDate throws, while
            // string columns become empty strings.
            employeeVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                           select new Employee
                           {
                               Id = Convert.ToInt32(dr["Id"]),
                               TypeId = Convert.ToInt32(dr["TypeId"]),
                               TypeName = Convert.ToString(dr["TypeName"]),
                               SubTypeId = Convert.ToInt32(dr["SubTypeId"]),
                               SubTypeName = Convert.ToString(dr["SubTypeName"]),
                               FirstName = dr["FirstName"].ToString(),
                               MiddleName = dr["MiddleName"].ToString(),
                               LastName = dr["LastName"].ToString(),
                               CprNo = Convert.ToInt64(dr["CprNo"]),
                               RoleId = Convert.ToInt32(dr["RoleId"]),
                               RoleName = Convert.ToString(dr["RoleName"]),
                               DeptId = Convert.ToInt32(dr["DeptId"]),
                               ManagerId = Convert.ToInt32(dr["ManagerId"]),
                               ManagerName = Convert.ToString(dr["ManagerName"]),
                               ManagerEmail = Convert.ToString(dr["ManagerEmail"]),
                               DepartmentName = Convert.ToString(dr["DepartmentName"]),
                               Mobile = Convert.ToString(dr["Mobile"]),
                               Phone = Convert.ToString(dr["Phone"]),
                               Email = Convert.ToString(dr["Email"]),
                               JoiningDate = Convert.ToDateTime(dr["JoiningDate"]),
                               ApprovalStatusId = Convert.ToInt32(dr["ChangeApprovedStatus"])
                           }).FirstOrDefault();
            return employeeVar;
        }
        public static int IUDObject(Employee employee)
        {
            return EmployeeRepository.IUDObject(employee);
        }

        public List<Employee> FetchList(Employee employee)
        {
            var query = EmployeeRepository.FetchList(employee);
            List<Employee> employeeVar = new List<Employee>();

            // The list query returns different columns from FetchObject. The name arrives in the
            // Name column and is stored in FirstName, and ApprovalStatusId comes from its own
            // column.
            employeeVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                           select new Employee
                           {
                               Id = Convert.ToInt32(dr["Id"]),
                               FirstName = dr["Name"].ToString(),
                               TypeName = Convert.ToString(dr["TypeName"]),
                               SubTypeName = Convert.ToString(dr["SubTypeName"]),
                               ManagerId = Convert.ToInt32(dr["ManagerId"]),
                               ManagerName = Convert.ToString(dr["ManagerName"]),
                               DepartmentName = Convert.ToString(dr["DepartmentName"]),
                               Mobile = Convert.ToString(dr["Mobile"]),
                               ApprovalStatusId = Convert.ToInt32(dr["ApprovalStatusId"]),
                               ApprovalStatus = Convert.ToString(dr["ApprovalStatus"])
                       }).ToList();
            return employeeVar;
        }
        #endregion

        public static SelectList FetchEmployeeList(Employee employee)
        {
            // Runs the same repository query as FetchList but keeps only Id and Name, giving one
            // drop-down option per employee row.
            var query = EmployeeRepository.FetchList(employee);
            List<Employee> employeeVar = new List<Employee>();

            employeeVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                           select new Employee
                           {
                               Id = Convert.ToInt32(dr["Id"]),
                               FirstName = dr["Name"].ToString()
                           }).ToList();
            return new SelectList(employeeVar, "Id", "FirstName");
        }
        public static SelectList SelectManagerList(Employee employee)
        {
            // Sets SearchTypeId to 1 on the caller's object before querying, so the caller still
            // sees this change after the call returns.
            employee.SearchTypeId = 1;
            var query = EmployeeRepository.FetchList(employee);
            List<Employee> managerVar = new List<Employee>();

            // Options come from each row's ManagerId and ManagerName columns, and rows are not
            // deduplicated. A manager shared by three rows therefore appears three times.
            managerVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                          select new Employee
                          {
                              Id = Convert.ToInt32(dr["ManagerId"]),
                              FirstName = dr["ManagerName"].ToString()
                          }).ToList();
            return new SelectList(managerVar, "Id", "FirstName");
        }
    }
}

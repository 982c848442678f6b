/*
 * Reads and writes employee records for one tenant. FetchList chooses between a full employee list
 * and a manager list by SearchTypeId, and FetchObject reads one employee by Id and CprNo.
 * IUDObject records a termination stamped with the current time. IUDAction saves the full employee
 * record and reads back the employee id that dbo.IUDEmployee places in an output parameter. Each
 * method uses its own provider from DataProviderFactory and disposes it at the end of the call, so
 * results travel only through return values.
 */
using System;
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;
using Project.Web.Configuration.Manager.Common;

namespace Project.Web.Configuration.Manager.Employee
{
    public class EmployeeRepository
    {
        #region FetchMethod
        public static DataSet FetchList(Project.Web.Domain.Entities.Employee Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                // Returned as-is when SearchTypeId is neither 0 nor 1, so such calls yield an
                // empty DataSet without touching the database.
                DataSet ds = new DataSet();
                if(Tobject.SearchTypeId == 0)
                {
                    dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                    dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                    ds =  dataProvider.ExecuteDataset("EmployeeList");
                }
                if (Tobject.SearchTypeId == 1)
                {
                    dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                    dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                    // With SearchTypeId 1, the employee's DeptId is added and the rows come from
                    // ManagerList instead of EmployeeList.
                    dataProvider.parameter.Add("DeptId", Tobject.DeptId);
                    ds =  dataProvider.ExecuteDataset("ManagerList");
                }
                return ds;
            }
        }

        public static DataSet FetchObject(Project.Web.Domain.Entities.Employee Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                // Id and CprNo are both sent. How they combine in the lookup is decided by
                // EmployeeById.
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("CprNo", Tobject.CprNo);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("EmployeeById");
            }
        }
        #endregion


        #region EmployeeIUDMethod
        public static int IUDObject(Project.Web.Domain.Entities.Employee Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                // The termination date is always the current local time as a culture-formatted
                // string, so any TerminationDate set on the entity is not used by this method.
                dataProvider.parameter.Add("TerminationDate", DateTime.Now.ToString());
                dataProvider.parameter.Add("Remarks", Tobject.Remarks);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
                // Unlike TerminationDate, ModifiedDate comes from the entity, so the caller must
                // set it.
                dataProvider.parameter.Add("ModifiedDate", Tobject.ModifiedDate);
                dataProvider.parameter.Add("Flag", Tobject.Flag);
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                return dataProvider.ExecuteProcedure("dbo.IUDTermination");
            }
        }
        public static long IUDAction(Project.Web.Domain.Entities.Employee Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {

                // This output parameter must stay the first one added, because the id is read back
                // below from parameter[0]. Adding any parameter ahead of it would make the method
                // return a different value.
                dataProvider.parameter.Add("OutputEmployeeId", DbType.Int64, ParameterDirection.Output);
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("FirstName", Tobject.FirstName);
                dataProvider.parameter.Add("MiddleName", Tobject.MiddleName);   
                dataProvider.parameter.Add("LastName", Tobject.LastName);
                dataProvider.parameter.Add("TypeId", Tobject.TypeId);
                dataProvider.parameter.Add("SubtypeId", Tobject.SubTypeId);
                dataProvider.parameter.Add("JoiningDate", Tobject.JoiningDate);
                dataProvider.parameter.Add("TerminationDate", Tobject.TerminationDate);
                dataProvider.parameter.Add("Period", Tobject.Period);
                dataProvider.parameter.Add("ManagerId", Tobject.ManagerId);
                dataProvider.parameter.Add("DeptId", Tobject.DeptId);
                dataProvider.parameter.Add("RoleId", Tobject.RoleId);
                dataProvider.parameter.Add("Mobile", Tobject.Mobile);
                dataProvider.parameter.Add("Phone", Tobject.Phone);
                dataProvider.parameter.Add("CprNo", Tobject.CprNo);
                dataProvider.parameter.Add("Email", Tobject.Email);
                dataProvider.parameter.Add("FileShareComments", Tobject.FileShareComments);
                dataProvider.parameter.Add("FileShareApprove", Tobject.FileShareApprove);
                dataProvider.parameter.Add("FileShareDeny", Tobject.FileShareDeny);
                dataProvider.parameter.Add("StatusId", Tobject.StatusId);
                dataProvider.parameter.Add("WebSiteAccess", Tobject.WebSiteAccess);
                dataProvider.parameter.Add("Facebook", Tobject.Facebook);
                dataProvider.parameter.Add("Twitter", Tobject.Twitter);
                dataProvider.parameter.Add("Youtube", Tobject.Youtube);
                dataProvider.parameter.Add("HrSubmitter", Tobject.HrSubmitter);
                dataProvider.parameter.Add("Remarks", Tobject.Remarks);
                // ApprovalStatusId is converted to int before binding. Convert.ToInt32 turns a
                // null into 0, and a value that cannot be converted throws before the procedure
                // runs.
                dataProvider.parameter.Add("ApprovalStatusId", Convert.ToInt32(Tobject.ApprovalStatusId) );
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("Createdby", Tobject.Createdby);
                dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
                dataProvider.parameter.Add("CreatedDate", Tobject.CreatedDate);
                dataProvider.parameter.Add("ModifiedDate", Tobject.ModifiedDate);
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                dataProvider.parameter.Add("Flag", Tobject.Flag);
                // The integer from ExecuteProcedure is discarded. The method's result comes from
                // the output parameter instead.
                dataProvider.ExecuteProcedure("dbo.IUDEmployee");
                // The output value can only be read after execution. A null value becomes 0
                // through Convert.ToInt64.
                long employeeId = Convert.ToInt64(dataProvider.parameter[0].Value);
                return employeeId;
            }
        }
        #endregion
    }
}

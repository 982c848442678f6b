/*
 * Reads and writes department change records for an employee. FetchObject looks up changes by
 * employee and returns the DataSet from DepartmentChangeByEmployeeId. IUDAction binds every change
 * field, including Flag, runs dbo.IUDDepartmentChange and returns the integer that
 * ExecuteProcedure yields. Each of these opens its own provider and disposes it when the call
 * ends, so calls share no parameter state.
 */
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Employee
{
    public class DepartmentChangeRepository
    {
        #region FetchMethod
        public static DataSet FetchList(DepartmentDetails Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                return null;
            }
        }

        public static DataSet FetchObject(DepartmentDetails Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                // The parameter named Id carries the employee's id, not the change record's own
                // Id, which is why the lookup matches by employee.
                dataProvider.parameter.Add("Id", Tobject.EmployeeId);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("DepartmentChangeByEmployeeId");
            }
        }
        #endregion

    
        #region IUDMethod
        public static Users IUDObject(DepartmentDetails Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {

                return null;
            }
        }
        public static int IUDAction(DepartmentDetails Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("DeptId", Tobject.DeptId);
                dataProvider.parameter.Add("EmployeeId", Tobject.EmployeeId);
                dataProvider.parameter.Add("ChangeFrom", Tobject.ChangeFrom);
                dataProvider.parameter.Add("ApprovalStatusId", Tobject.ApprovalStatusId);
                dataProvider.parameter.Add("Remarks", Tobject.Remarks);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("Createdby", Tobject.Createdby);
                dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
                // Unlike DepartmentRepository, the created and modified dates come from the entity
                // as the caller set them, not from the current clock, so callers must fill them
                // before calling.
                dataProvider.parameter.Add("CreatedDate", Tobject.CreatedDate);
                dataProvider.parameter.Add("ModifiedDate", Tobject.ModifiedDate);
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                // Flag is passed through unchanged, and no field is checked here before the
                // procedure runs.
                dataProvider.parameter.Add("Flag", Tobject.Flag);
                return dataProvider.ExecuteProcedure("dbo.IUDDepartmentChange");
            }
        }
        #endregion

    }
}

/*
 * Handles employee login records. FetchList returns the employee type list for a tenant.
 * FetchObject passes a username and password to LoginByEmployee and returns whatever rows come
 * back. IUDAction writes a login record, including role and credentials, through
 * dbo.IUDEmployeeManagement. Each method that uses the database creates and disposes its own
 * provider.
 */
using System;
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;
using Project.Web.Configuration.Manager.Common;

namespace Project.Web.Configuration.Manager.Employee
{
    public class EmployeeManagementRepository
    {
        #region FetchMethod
        public static DataSet FetchList(EmployeeLogin Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                // Runs EmployeeTypeList, the same routine EmployeeTypeRepository.FetchList uses,
                // so both return the same data for the same tenant keys.
                return dataProvider.ExecuteDataset("EmployeeTypeList");
            }
        }

        public static DataSet FetchObject(EmployeeLogin Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {

                // No tenant keys are sent, so the lookup depends only on these two values. The
                // caller decides from the returned DataSet whether a row matched.
                dataProvider.parameter.Add("UserName", Tobject.UserName);
                dataProvider.parameter.Add("Password", Tobject.Password);
                return dataProvider.ExecuteDataset("LoginByEmployee");
            }
        }
        #endregion

        
        #region IUDMethod
        public static EmployeeLogin IUDObject(EmployeeLogin Tobject)
        {
            return null;
        }
        #endregion


        #region EmployeeIUDMethod
       
        public static int IUDAction(EmployeeLogin Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("EmployeeId",Tobject.EmployeeId);
                dataProvider.parameter.Add("RoleId", Tobject.RoleId);
                dataProvider.parameter.Add("UserName", Tobject.UserName);
                dataProvider.parameter.Add("Password", Tobject.Password);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("Createdby", Tobject.Createdby);
                dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
                // The created and modified stamps are both the current local time as
                // culture-formatted strings, and any dates on the entity are ignored.
                dataProvider.parameter.Add("CreatedDate", DateTime.Now.ToString());
                dataProvider.parameter.Add("ModifiedDate", DateTime.Now.ToString());
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                dataProvider.parameter.Add("Flag", Tobject.Flag);
                return dataProvider.ExecuteProcedure("dbo.IUDEmployeeManagement");
            }
        }
        #endregion
    }
}

/*
 * Reads and saves employee roles for one tenant. FetchList returns the tenant's roles through
 * EmployeeRoleList, and FetchObject reads one role by Id through EmployeeRoleById. IUDAction binds
 * the role's name, remarks, tenant keys, audit users and Flag, runs dbo.IUDEmployeeRole and
 * returns the integer that ExecuteProcedure yields. Database work goes through a provider created
 * for each call and disposed when that call ends.
 */
using System;
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Roles
{
    public class RoleRepository
    {
        #region FetchMethod
        public static DataSet FetchList(Role Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("EmployeeRoleList");
            }
        }

        public static DataSet FetchObject(Role Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                // The role Id is always sent together with the caller's CompanyId and SaasId.
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("EmployeeRoleById");
            }
        }
        #endregion

    
        #region IUDMethod
        public static int IUDObject(Role Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                return 0;
            }
        }
        public static int IUDAction(Role Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("Name", Tobject.Name);
                dataProvider.parameter.Add("Remarks", Tobject.Remarks);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("Createdby", Tobject.Createdby);
                dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
                // Created and modified dates are both set from DateTime.Now at call time and sent
                // as culture-formatted strings, so the entity's own dates are not used here.
                dataProvider.parameter.Add("CreatedDate", DateTime.Now.ToString());
                dataProvider.parameter.Add("ModifiedDate", DateTime.Now.ToString());
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                dataProvider.parameter.Add("Flag", Tobject.Flag);
                return dataProvider.ExecuteProcedure("dbo.IUDEmployeeRole");
            }
        }


        #endregion
    }
}

/*
 * Queries and saves departments for one tenant. FetchList chooses its query from SearchTypeId, and
 * FetchObject reads one department by Id. IUDAction binds the department's fields plus the current
 * time and runs dbo.IUDDepartment. Each database call opens a new provider inside a using block,
 * so calls share no connection or parameter state.
 */
using System;
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Employee
{
    public class DepartmentRepository
    {
        #region FetchMethod
        public static DataSet FetchList(Department Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                // Starts as an empty DataSet, so a SearchTypeId other than 0 or 1 returns an empty
                // set rather than null and runs no query. For example, SearchTypeId 2 matches
                // neither branch, and the caller gets a DataSet with no tables.
                DataSet ds = new DataSet();
                 if (Tobject.SearchTypeId == 0)
                {
                    dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                    dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                    ds = dataProvider.ExecuteDataset("DepartmentList");
                }
                // Both checks cannot hold at once, so parameters are never added twice. With
                // SearchTypeId 1, the department's Id is sent as DeptId to DepartmentListById.
                if (Tobject.SearchTypeId == 1)
                {
                    dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                    dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                    dataProvider.parameter.Add("DeptId", Tobject.Id);
                    ds =  dataProvider.ExecuteDataset("DepartmentListById");
                }
                return ds;
            }
        }
        public static DataSet FetchObject(Department Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("DepartmentById");
            }
        }
        #endregion

  
        #region IUDMethod
        public static Users IUDObject(Department Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                
                return null;
            }
        }
        public static int IUDAction(Department Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("ParentId", Tobject.ParentId);
                dataProvider.parameter.Add("Name", Tobject.Name);
                dataProvider.parameter.Add("Remarks", Tobject.Remarks);
                dataProvider.parameter.Add("DomainName", Tobject.DomainName);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("Createdby", Tobject.Createdby);
                dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
                // Both stamps are read from DateTime.Now at call time and formatted as strings in
                // the current culture. Any dates on the entity are not sent.
                dataProvider.parameter.Add("CreatedDate", DateTime.Now.ToString());
                dataProvider.parameter.Add("ModifiedDate", DateTime.Now.ToString());
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                dataProvider.parameter.Add("Flag", Tobject.Flag);
                return dataProvider.ExecuteProcedure("dbo.IUDDepartment");
            }
        }
        #endregion

    }
}

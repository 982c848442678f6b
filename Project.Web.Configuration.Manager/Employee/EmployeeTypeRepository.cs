/*
 * Lists employee types for one tenant. FetchList binds CompanyId and SaasId from the entity, runs
 * EmployeeTypeList and returns its DataSet. EmployeeManagementRepository.FetchList calls the same
 * routine.
 */
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Employee
{
    public class EmployeeTypeRepository
    {

        #region FetchMethod
        public static DataSet FetchList(EmployeeType Tobject)
        {
            // A new provider is created for this call and disposed after the query, so parameters
            // never carry over from one call to the next.
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("EmployeeTypeList");
            }
        }

        public static DataSet FetchObject(EmployeeType Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                    return null;
            }
        }
        #endregion

        #region IUDMethod
        public static Users IUDObject(EmployeeType Tobject)
        {
            return null;
        }
        public static int IUDAction(EmployeeType Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                return 0;
            }
        }
        #endregion


    }
}

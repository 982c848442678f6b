/*
 * Reads employee subtypes for one tenant. FetchList binds CompanyId and SaasId from the entity,
 * runs EmployeeSubTypeList through a provider it creates and disposes, and returns the DataSet.
 */
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Employee
{
   public class EmployeeSubTypeRepository
    {
        public static DataSet FetchList(EmployeeSubType Tobject)
        {
            // The provider is disposed when the using block ends, so the returned DataSet is the
            // only result callers keep.
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("EmployeeSubTypeList");
            }
        }

        public static DataSet FetchObject(EmployeeSubType Tobject)
        {
            using(DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {

                return null;
            }
        }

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
    }
}

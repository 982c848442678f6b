using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.ActiveDirectory
{
    /// <summary>
    /// Thin wrappers that call stored procedures scoped by CompanyId and SaasId.
    /// </summary>
    public class ActiveDirectoryRepository
    {
        #region FetchMethod
        public static DataSet FetchList(Project.Web.Domain.Entities.ActiveDirectory Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                // The provider is disposed after ExecuteDataset returns. The DataSet it returns is
                // disconnected and stays usable.
                return dataProvider.ExecuteDataset("ActiveDirectoryList");
            }
        }

        /// <summary>
        /// Takes an Employee and looks it up by Id within the company and SaaS scope.
        /// </summary>
        public static DataSet FetchObject(Project.Web.Domain.Entities.Employee Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("OUByEmployeeId");
            }
        }
        #endregion
    }
}

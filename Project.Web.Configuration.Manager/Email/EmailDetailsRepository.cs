/*
 * Reads email detail rows for one tenant. FetchList copies CompanyId and SaasId from the entity
 * into parameters, runs EmailDetailsList through a provider from DataProviderFactory and hands
 * back the resulting DataSet. The provider lives only inside its using block, so no state is
 * shared between calls.
 */
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;


namespace Project.Web.Configuration.Manager.Email
{
    public class EmailDetailsRepository
    {
        #region FetchMethod
        public static DataSet FetchList(EmailDetails Tobject)
        {
            // The provider is disposed as soon as ExecuteDataset returns, so the returned DataSet
            // is the only thing that outlives this call.
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("EmailDetailsList");
            }
        }

        public static DataSet FetchObject(EmailSubject Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {

                return null;
            }
        }
        #endregion

        #region IUDMethod
        public static EmailSubject IUDObject(EmailSubject Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {

                return null;
            }
        }
        public static int IUDAction(EmailSubject Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                return 0;
            }
        }
        #endregion
    }
}

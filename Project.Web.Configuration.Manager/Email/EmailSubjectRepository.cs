/*
 * Looks up email subject data for one approval status within one tenant. FetchObject binds the
 * entity's ApprovalStatusId under the name StatusId, adds CompanyId and SaasId, and runs
 * EmailSubjectByApprovalId through a provider it creates. It returns that routine's DataSet and
 * disposes the provider when the call ends.
 */
using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;


namespace Project.Web.Configuration.Manager.Email
{
    public class EmailSubjectRepository
    {
        #region FetchMethod
        public static DataSet FetchList(EmailSubject Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                return null;
            }
        }

        public static DataSet FetchObject(EmailSubject Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                // The value comes from ApprovalStatusId but is bound as StatusId, so the property
                // name and the parameter name differ here.
                dataProvider.parameter.Add("StatusId", Tobject.ApprovalStatusId);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("EmailSubjectByApprovalId");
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

using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Employee
{
    public class DelegationRepository
    {
        #region FetchMethod
        /// <summary>
        /// The list is filtered only by company and SaaS, not by employee.
        /// </summary>
        public static DataSet FetchList(DelegationDetails Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("DelegationList");
            }
        }
        #endregion

        #region IUDMethod
        /// <summary>
        /// Insert, update and delete share one procedure, and Flag is passed straight through to
        /// it. The result is the affected-row count from ExecuteNonQuery.
        /// </summary>
        public static int IUDAction(DelegationDetails Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("Id", Tobject.Id);
                dataProvider.parameter.Add("EmployeeId", Tobject.EmployeeId);
                dataProvider.parameter.Add("DelegatedEmployeeId", Tobject.DelegatedEmployeeId);
                dataProvider.parameter.Add("DelegatedFrom", Tobject.DelegatedFrom);
                dataProvider.parameter.Add("DelegatedTo", Tobject.DelegatedTo);
                dataProvider.parameter.Add("RoleId", Tobject.RoleId);
                dataProvider.parameter.Add("EmployeeTypeId", Tobject.EmployeeTypeId);
                dataProvider.parameter.Add("ApprovalStatusId", Tobject.ApprovalStatusId);
                dataProvider.parameter.Add("Remarks", Tobject.Remarks);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("Createdby", Tobject.Createdby);
                dataProvider.parameter.Add("Modifiedby", Tobject.Modifiedby);
                dataProvider.parameter.Add("IsActive", Tobject.IsActive);
                dataProvider.parameter.Add("Flag", Tobject.Flag);
                // This is the only call here that names its procedure with a schema.
                return dataProvider.ExecuteProcedure("dbo.IUDDelegation");
            }
        }
        #endregion
    }
}

using System.Data;
using Project.Web.Domain.Entities;
using Project.Web.Configuration.Data;

namespace Project.Web.Configuration.Manager.Common
{
    /// <summary>
    /// Lookup procedures. Each call creates its own provider, so parameters never carry over
    /// between calls.
    /// </summary>
    public class MasterRepository
    {
        #region FetchMethod
        public static DataSet FetchDepartmentList(Masters Tobject)
        {
            return FetchList(Tobject, "DepartmentList");
        }

        public static DataSet FetchEmployeeRoleList(Masters Tobject)
        {
            return FetchList(Tobject, "EmployeeRoleList");
        }

        public static DataSet FetchEntitlementList(Masters Tobject)
        {
            return FetchList(Tobject, "EntitlementList");
        }

        /// <summary>
        /// Masters.Id is sent as DeptId, so the department filter is whatever Id holds on the
        /// passed object.
        /// </summary>
        public static DataSet FetchManagerList(Masters Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                dataProvider.parameter.Add("DeptId", Tobject.Id);
                return dataProvider.ExecuteDataset("ManagerList");
            }
        }

        public static DataSet FetchDashboardList(Dashboard Tobject)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("DayCount", Tobject.DayCount);
                dataProvider.parameter.Add("DepartmentId", Tobject.DepartmentId);
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset("DashboardList");
            }
        }

        /// <summary>
        /// No parameters are added, so the procedure is called with an empty collection.
        /// </summary>
        public static DataSet FetchDataBaseDateTime()
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                return dataProvider.ExecuteDataset("DataBaseDateTime");
            }
        }

        /// <summary>
        /// Shared body for the lookups that differ only in procedure name.
        /// </summary>
        private static DataSet FetchList(Masters Tobject, string storedProcedure)
        {
            using (DataProviderBase dataProvider = DataProviderFactory.DataProvider())
            {
                dataProvider.parameter.Add("CompanyId", Tobject.CompanyId);
                dataProvider.parameter.Add("SaasId", Tobject.SaasId);
                return dataProvider.ExecuteDataset(storedProcedure);
            }
        }
        #endregion
    }
}

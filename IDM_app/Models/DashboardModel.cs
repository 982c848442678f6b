using Project.Web.Configuration.Manager.Common;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace IDM_app.Models
{
    public class DashboardModel
    {
        /// <summary>
        /// Only the first table is read. All three numeric columns must be non-null, since
        /// Convert.ToInt32 throws on DBNull.
        /// </summary>
        public static List<Dashboard> FetchList(Dashboard dashboard)
        {
            DataSet dataSet = MasterRepository.FetchDashboardList(dashboard);
            return (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                    select new Dashboard()
                    {
                        Name = Convert.ToString(dr["Name"]),
                        DepartmentId = Convert.ToInt32(dr["DepartmentId"]),
                        TotalEmployees = Convert.ToInt32(dr["TotalEmployees"]),
                        TotalExpireEmployees = Convert.ToInt32(dr["TotalExpireEmployees"])
                    }).ToList();
        }
    }
}

/*
 * Maps privilege rows from PrivilegeRepository into Privilege objects and forwards saves to it.
 * Nullable columns are guarded by replacing DBNull with 0 before conversion. A missing DocumentId,
 * MenuId or RoleId therefore becomes 0, and a missing IsAdd, IsEdit, IsDelete or IsView flag
 * becomes false; Id has no guard and throws on DBNull. FetchObject and FetchList return every row
 * of the first table. FetchPagePrivilege builds its filter from an AppPrincipalModel and a
 * document id, and returns only the first row, or null when none match.
 */
using Project.Web.Configuration.Manager.Common;
using Project.Web.Configuration.Manager.Roles;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace IDM_app.Models
{
    public class PrivilegeModel
    {
        #region Role CRUD
        public int IUDAction(Privilege privilege)
        {
            return PrivilegeRepository.IUDAction(privilege);
        }
        /// <summary>
        /// Passes the whole list to the repository in one call and returns its int result.
        /// </summary>
        public int IUDActionList(List<Privilege> privilegeList)
        {
            return PrivilegeRepository.IUDActionList(privilegeList);
        }
        /// <summary>
        /// Returns every row that the repository's FetchObject query yields as a list. This
        /// includes Title, TargetName, RouteUrl and Icon, which FetchList does not read.
        /// </summary>
        public static List<Privilege> FetchObject(Privilege privilege)
        {
            var query = PrivilegeRepository.FetchObject(privilege);
            List<Privilege> privliegeVar = new List<Privilege>();

            // Example: an IsAdd of DBNull becomes 0 through the ternary, and Convert.ToBoolean(0)
            // gives false, while a stored 1 or true gives true. String columns use
            // Convert.ToString, which turns DBNull into an empty string.
            privliegeVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                            select new Privilege
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                DocumentId = Convert.ToInt32(dr["DocumentId"] == DBNull.Value ? 0 : dr["DocumentId"]),
                                DocumentName = Convert.ToString(dr["DocumentName"]),
                                Title = Convert.ToString(dr["Title"]),
                                TargetName = Convert.ToString(dr["TargetName"]),
                                RouteUrl = Convert.ToString(dr["RouteUrl"]),
                                Icon = Convert.ToString(dr["Icon"]),
                                MenuId = Convert.ToInt32(dr["MenuId"] == DBNull.Value ? 0 : dr["MenuId"]),
                                RoleId = Convert.ToInt32(dr["RoleId"] == DBNull.Value ? 0 : dr["RoleId"]),
                                IsAdd = Convert.ToBoolean(dr["IsAdd"] == DBNull.Value ? 0 : dr["IsAdd"]),
                                IsEdit = Convert.ToBoolean(dr["IsEdit"] == DBNull.Value ? 0 : dr["IsEdit"]),
                                IsDelete = Convert.ToBoolean(dr["IsDelete"] == DBNull.Value ? 0 : dr["IsDelete"]),
                                IsView = Convert.ToBoolean(dr["IsView"] == DBNull.Value ? 0 : dr["IsView"]),
                            }).ToList();
            return privliegeVar;
        }
        public static int IUDObject(Privilege role)
        {
            return PrivilegeRepository.IUDObject(role);
        }

        public static List<Privilege> FetchList(Privilege role)
        {
            var query = PrivilegeRepository.FetchList(role);
            List<Privilege> privliegeVar = new List<Privilege>();

            // DocumentName is guarded explicitly here, and the menu display columns are not read,
            // so Title, RouteUrl and Icon stay unset.
            privliegeVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                            select new Privilege
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                DocumentName = Convert.ToString(dr["DocumentName"] == DBNull.Value ? "" : dr["DocumentName"]),
                                DocumentId = Convert.ToInt32(dr["DocumentId"] == DBNull.Value ? 0 : dr["DocumentId"]),
                                MenuId = Convert.ToInt32(dr["MenuId"] == DBNull.Value ? 0 : dr["MenuId"]),
                                RoleId = Convert.ToInt32(dr["RoleId"] == DBNull.Value ? 0 : dr["RoleId"]),
                                IsAdd = Convert.ToBoolean(dr["IsAdd"] == DBNull.Value ? 0 : dr["IsAdd"]),
                                IsEdit = Convert.ToBoolean(dr["IsEdit"] == DBNull.Value ? 0 : dr["IsEdit"]),
                                IsDelete = Convert.ToBoolean(dr["IsDelete"] == DBNull.Value ? 0 : dr["IsDelete"]),
                                IsView = Convert.ToBoolean(dr["IsView"] == DBNull.Value ? 0 : dr["IsView"]),
                            }).ToList();
            return privliegeVar;
        }
        /// <summary>
        /// DocumentId is taken as object and converted with Convert.ToInt64. A null gives 0, a
        /// numeric string such as "12" gives 12, and a non-numeric string throws FormatException.
        /// </summary>
        public static Privilege FetchPagePrivilege(AppPrincipalModel AuthenticatedModel, object DocumentId)
        {
            Privilege privilege = new Privilege();
            // Each value from AuthenticatedModel must convert to Int64, or the call throws before
            // any query runs.
            privilege.CompanyId = Convert.ToInt64(AuthenticatedModel.CompanyId);
            privilege.SaasId = Convert.ToInt64(AuthenticatedModel.SaasId);
            privilege.RoleId = Convert.ToInt64(AuthenticatedModel.RoleId);
            privilege.EmployeeId = Convert.ToInt64(AuthenticatedModel.EmployeeId);
            privilege.DocumentId = Convert.ToInt64(DocumentId);
            // SearchTypeId is fixed at 1 for this lookup, whereas FetchObject above passes
            // whatever the caller set.
            privilege.SearchTypeId = 1;

            var query = PrivilegeRepository.FetchObject(privilege);
            // This instance is overwritten by FirstOrDefault, so callers get null, not an empty
            // Privilege, when no row matches this role and document.
            Privilege privliegeVar=new Privilege();
            privliegeVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                            select new Privilege
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                DocumentId = Convert.ToInt32(dr["DocumentId"] == DBNull.Value ? 0 : dr["DocumentId"]),
                                DocumentName = Convert.ToString(dr["DocumentName"]),
                                Title = Convert.ToString(dr["Title"]),
                                TargetName = Convert.ToString(dr["TargetName"]),
                                RouteUrl = Convert.ToString(dr["RouteUrl"]),
                                Icon = Convert.ToString(dr["Icon"]),
                                MenuId = Convert.ToInt32(dr["MenuId"] == DBNull.Value ? 0 : dr["MenuId"]),
                                RoleId = Convert.ToInt32(dr["RoleId"] == DBNull.Value ? 0 : dr["RoleId"]),
                                IsAdd = Convert.ToBoolean(dr["IsAdd"] == DBNull.Value ? 0 : dr["IsAdd"]),
                                IsEdit = Convert.ToBoolean(dr["IsEdit"] == DBNull.Value ? 0 : dr["IsEdit"]),
                                IsDelete = Convert.ToBoolean(dr["IsDelete"] == DBNull.Value ? 0 : dr["IsDelete"]),
                                IsView = Convert.ToBoolean(dr["IsView"] == DBNull.Value ? 0 : dr["IsView"])
                            }).FirstOrDefault();
            return privliegeVar;
        }
        #endregion
    }
}

/*
 * Maps role rows from RoleRepository into Role objects, returning a single role, a list or a
 * SelectList, and forwards saves to the repository unchanged. Each mapping reads Id, Name and
 * Remarks from the first table of the result, and throws if Id is DBNull.
 */
using Project.Web.Configuration.Manager.Roles;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace IDM_app.Models
{
    public class RoleModel
    {
        #region Role CRUD
        /// <summary>
        /// Unlike IUDObject, this is an instance method; it returns the repository's int result as
        /// is.
        /// </summary>
        public int IUDAction(Role role)
        {
            return RoleRepository.IUDAction(role);
        }
        public static Role FetchObject(Role role)
        {
            var query = RoleRepository.FetchObject(role);
            // Replaced by FirstOrDefault, so a lookup with no matching row returns null.
            Role roleVar = new Role();

            roleVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                       select new Role
                       {
                           Id = Convert.ToInt32(dr["Id"]),
                           Name = Convert.ToString(dr["Name"]),
                           Remarks = Convert.ToString(dr["Remarks"])
                       }).FirstOrDefault();
            return roleVar;
        }
        public static int IUDObject(Role role)
        {
            return RoleRepository.IUDObject(role);
        }

        public static List<Role> FetchList(Role role)
        {
            var query = RoleRepository.FetchList(role);
            List<Role> roleVar = new List<Role>();

            roleVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                       select new Role
                       {
                           Id = Convert.ToInt32(dr["Id"]),
                           Name = dr["Name"].ToString(),
                           Remarks = Convert.ToString(dr["Remarks"])
                       }).ToList();
            return roleVar;
        }
        public static SelectList SelectRoleList(Role role)
        {
            // Uses the same query and mapping as FetchList. The SelectList takes Id as the option
            // value and Name as its text, so Remarks is carried but not shown.
            var query = RoleRepository.FetchList(role);
            List<Role> roleVar = new List<Role>();

            roleVar = (from dr in query.Tables[0].Rows.Cast<System.Data.DataRow>()
                       select new Role
                       {
                           Id = Convert.ToInt32(dr["Id"]),
                           Name = dr["Name"].ToString(),
                           Remarks = Convert.ToString(dr["Remarks"])
                       }).ToList();
            return new SelectList(roleVar, "Id", "Name");
        }
        #endregion
    }
}

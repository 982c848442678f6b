using Project.Web.Configuration.Manager.ActiveDirectory;
using Project.Web.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Web.Mvc;

namespace IDM_app.Models
{
    /// <summary>
    /// Runs LDAP reads and writes against the directory named in app settings. Every path is the
    /// server prefix, then the server name, a slash and a distinguished name.
    /// </summary>
    public class ActiveDirectoryModel
    {
        #region Settings
        /// <summary>
        /// A missing appSettings key comes back as null. Entry concatenates these values, so a null
        /// prefix or server name quietly drops out of the path instead of throwing.
        /// </summary>
        public ActiveDirectorySettings ActiveDirectorySettings()
        {
            return new ActiveDirectorySettings()
            {
                LDAPServerPrefix = ConfigurationManager.AppSettings["LDAPServerPrefix"],
                ServerName = ConfigurationManager.AppSettings["ServerName"],
                LDAPRoot = ConfigurationManager.AppSettings["LDAPRoot"],
                DomainName = ConfigurationManager.AppSettings["DomainName"],
                ADUser = ConfigurationManager.AppSettings["ADUser"],
                ADUserPassword = ConfigurationManager.AppSettings["ADUserPassword"],
                UserPrincipalSuffix = ConfigurationManager.AppSettings["UserPrincipalSuffix"]
            };
        }

        /// <summary>
        /// The list is always fetched for company 1 and SaaS 1, whatever the caller's context.
        /// </summary>
        public List<ActiveDirectory> ActiveDirectoryNameList()
        {
            ActiveDirectory activeDirectory = new ActiveDirectory();
            activeDirectory.CompanyId = 1;
            activeDirectory.SaasId = 1;
            return FetchList(activeDirectory);
        }

        /// <summary>
        /// The option value is DomainName and the displayed text is Name.
        /// </summary>
        public static SelectList DomainControllerList(ActiveDirectory activeDirectory)
        {
            return new SelectList(FetchList(activeDirectory), "DomainName", "Name");
        }

        /// <summary>
        /// Only the first table is read. A DBNull Id makes Convert.ToInt64 throw, while DBNull in
        /// the string columns becomes an empty string.
        /// </summary>
        private static List<ActiveDirectory> FetchList(ActiveDirectory activeDirectory)
        {
            DataSet dataSet = ActiveDirectoryRepository.FetchList(activeDirectory);
            return (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                    select new ActiveDirectory()
                    {
                        Id = Convert.ToInt64(dr["Id"]),
                        Name = Convert.ToString(dr["Name"]),
                        DomainName = Convert.ToString(dr["DomainName"]),
                        DistinguishedName = Convert.ToString(dr["DistinguishedName"])
                    }).ToList();
        }

        /// <summary>
        /// Returns null when no row comes back, and uses only the first row when several do.
        /// </summary>
        public ActiveDirectory FetchOUbyEmployeeId(Employee employee)
        {
            DataSet dataSet = ActiveDirectoryRepository.FetchObject(employee);
            return (from dr in dataSet.Tables[0].Rows.Cast<DataRow>()
                    select new ActiveDirectory()
                    {
                        OU = Convert.ToString(dr["OU"]),
                        DistinguishedName = Convert.ToString(dr["DistinguishedName"]),
                        DomainName = Convert.ToString(dr["DomainName"])
                    }).FirstOrDefault();
        }
        #endregion

        #region Directory
        /// <summary>
        /// A null Id starts the search at LDAPRoot. OneLevel returns direct children only, not the
        /// whole subtree.
        /// </summary>
        public List<ActiveDirectory> FetchOrganizationalUnits(List<ActiveDirectory> ouList, ActiveDirectorySettings settings, string Id)
        {
            return Search(settings, Id, "(objectClass=organizationalUnit)", "ou");
        }

        public List<ActiveDirectory> FetchUsersByOrganizationalUnit(List<ActiveDirectory> ouList, ActiveDirectorySettings settings, string Id)
        {
            return Search(settings, Id, "(objectClass=user)", "cn");
        }

        public List<ActiveDirectory> FetchManagersByOrganizationalUnit(List<ActiveDirectory> ouList, ActiveDirectorySettings settings, string Id)
        {
            // The filter requires manager to be present, so indexing its first value below cannot
            // miss.
            using (DirectoryEntry entry = Entry(settings, Id ?? settings.LDAPRoot))
            using (DirectorySearcher searcher = new DirectorySearcher(entry, "(&(objectClass=user)(manager=*))", new[] { "manager" }, SearchScope.OneLevel))
            using (SearchResultCollection results = searcher.FindAll())
            {
                // Distinct keeps a manager shared by many users only once. The name is the first
                // RDN with its first three characters ("CN=") cut off, e.g. "CN=Sara
                // Ali,OU=Staff,DC=example,DC=com" gives "Sara Ali".
                return results.Cast<SearchResult>()
                    .Select(result => Convert.ToString(result.Properties["manager"][0])).Distinct()
                    .Select(manager => new ActiveDirectory() { DistinguishedName = manager, Name = manager.Split(',')[0].Substring(3) })
                    .ToList();
            }
        }

        public void CreateOrganizationalUnit(Department department, ActiveDirectorySettings settings)
        {
            // department.OUPath is the parent distinguished name. The RDN is escaped, but the ou
            // attribute keeps the raw name.
            using (DirectoryEntry parent = Entry(settings, department.OUPath))
            {
                DirectoryEntry ou = parent.Children.Add("OU=" + EscapeDn(department.Name), "organizationalUnit");
                ou.Properties["objectClass"].Value = "organizationalUnit";
                ou.Properties["ou"].Value = department.Name;
                // Nothing reaches the directory until this commit.
                ou.CommitChanges();
            }
        }

        public void CreateNewUser(Employee employee, ActiveDirectorySettings settings)
        {
            using (DirectoryEntry ou = Entry(settings, employee.DistinguishedName))
            {
                // FirstName is the cn, the sAMAccountName and the start of the userPrincipalName.
                // DeleteUser finds the account again by this same value.
                DirectoryEntry user = ou.Children.Add("CN=" + EscapeDn(employee.FirstName), "user");
                user.Properties["objectClass"].Value = "user";
                user.Properties["cn"].Value = employee.FirstName;
                user.Properties["sAMAccountName"].Value = employee.FirstName;
                user.Properties["userPrincipalName"].Value = employee.FirstName + settings.UserPrincipalSuffix;
                user.Properties["givenName"].Value = employee.FirstName;
                // sn falls back to FirstName when no last name is given.
                user.Properties["sn"].Value = string.IsNullOrEmpty(employee.LastName) ? employee.FirstName : employee.LastName;
                // Empty parts are skipped, so there are no doubled spaces: "Ali", null, "Hasan"
                // gives "Ali Hasan".
                user.Properties["displayName"].Value = string.Join(" ", new[] { employee.FirstName, employee.MiddleName, employee.LastName }.Where(name => !string.IsNullOrEmpty(name)));
                user.Properties["mail"].Value = employee.Email;
                // Optional attributes are written only when given, so otherwise they stay absent
                // on the new account.
                if (!string.IsNullOrEmpty(employee.Mobile))
                    user.Properties["mobile"].Value = employee.Mobile;
                if (!string.IsNullOrEmpty(employee.OUManager))
                    user.Properties["manager"].Value = employee.OUManager;
                user.CommitChanges();
            }
        }

        public void DeleteUser(Employee employee, ActiveDirectorySettings settings)
        {
            // DirectorySearcher's default scope is the subtree, so every matching account under
            // the root is removed.
            using (DirectoryEntry root = Entry(settings, settings.LDAPRoot))
            using (DirectorySearcher searcher = new DirectorySearcher(root, "(&(objectClass=user)(sAMAccountName=" + EscapeFilter(employee.FirstName) + "))"))
            using (SearchResultCollection results = searcher.FindAll())
            {
                foreach (SearchResult result in results)
                {
                    using (DirectoryEntry user = result.GetDirectoryEntry())
                    {
                        // DeleteTree removes the account together with any child objects.
                        user.DeleteTree();
                    }
                }
            }
        }

        private static DirectoryEntry Entry(ActiveDirectorySettings settings, string distinguishedName)
        {
            return new DirectoryEntry(settings.LDAPServerPrefix + settings.ServerName + "/" + distinguishedName, settings.ADUser, settings.ADUserPassword,
                AuthenticationTypes.Secure | AuthenticationTypes.Signing | AuthenticationTypes.Sealing);
        }

        // A name as the value of a distinguished name's RDN, its special characters escaped (RFC 4514)
        private static string EscapeDn(string name)
        {
            // Each listed character gets a backslash, e.g. "Sales, East" gives "Sales\, East".
            return string.Concat(name.Select(c => "\\,+\"<>;=".IndexOf(c) >= 0 ? "\\" + c : c.ToString()));
        }

        // A value inside a search filter, its special characters escaped (RFC 4515)
        private static string EscapeFilter(string value)
        {
            // Each listed character becomes a backslash and two hex digits, e.g. "a*b" gives
            // "a\2ab" and "(x)" gives "\28x\29".
            return string.Concat(value.Select(c => "\\*()\0".IndexOf(c) >= 0 ? "\\" + ((int)c).ToString("x2") : c.ToString()));
        }

        private static List<ActiveDirectory> Search(ActiveDirectorySettings settings, string Id, string filter, string nameAttribute)
        {
            using (DirectoryEntry entry = Entry(settings, Id ?? settings.LDAPRoot))
            using (DirectorySearcher searcher = new DirectorySearcher(entry, filter, new[] { nameAttribute }, SearchScope.OneLevel))
            using (SearchResultCollection results = searcher.FindAll())
            {
                return results.Cast<SearchResult>()
                    .Select(result => new ActiveDirectory()
                    {
                        Name = Convert.ToString(result.Properties[nameAttribute][0]),
                        DistinguishedName = result.Path.Substring(result.Path.IndexOf('/', settings.LDAPServerPrefix.Length) + 1)
                    }).ToList();
            }
        }
        #endregion
    }
}

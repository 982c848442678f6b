/*
 * Drives the role and privilege pages end to end through a signed-in Site session and checks the
 * database with Database.Query. One test adds a role, reads it back through the list and edit
 * form, and updates it. Another reaches the same pages under the HR prefix. The longest test saves
 * privileges for a new role, rejects a forged post, creates a login for that role, and checks the
 * menu that login gets.
 */
using System.Net;
using Xunit;

namespace IDM.Tests
{
    public class RoleTests
    {
        [Fact]
        public void RoleIsAddedListedAndEdited()
        {
            Site site = Site.SignedIn();
            Assert.Contains("<h2>Roles</h2>", site.Get("/Role/Index"));
            // Loading the Add page first makes the next post carry that form's anti-forgery token.
            site.Get("/Role/Add");
            string name = Site.Unique("role");
            string list = site.Post("/Role/Add", "Id", "0", "Flag", "1", "Name", name, "Remarks", "first");
            Assert.Contains("Saved Successfully", list);
            Assert.Contains(name, list);
            // Site.Unique makes the name distinct, so this lookup finds only the row just added.
            string id = Database.Query("SELECT Id FROM EmployeeRole WHERE Name = '" + name + "'");
            string form = site.Get("/Role/Edit/" + id);
            Assert.Contains("value=\"" + name + "\"", form);
            // The edit form carries Flag 2 in a hidden field. The update below is posted to the
            // same Add action with that flag and the existing id.
            Assert.Contains("id=\"Flag\" name=\"Flag\" type=\"hidden\" value=\"2\"", form);
            site.Post("/Role/Add", "Id", id, "Flag", "2", "Name", name + "x", "Remarks", "second");
            Assert.Contains(name + "x", site.Get("/Role/List"));
        }

        [Fact]
        public void HrAreaRouteReachesTheRoles()
        {
            Site site = Site.SignedIn();
            Assert.Contains("<td>Administrator</td>", site.Get("/HR/Role/List"));
            Assert.Contains("<h2>Roles</h2>", site.Get("/HR/Role"));
        }

        [Fact]
        public void SavedPrivilegesDecideTheMenuOfANewLogin()
        {
            Site site = Site.SignedIn();
            string role = Site.Unique("role");
            site.Get("/Role/Add");
            site.Post("/Role/Add", "Id", "0", "Flag", "1", "Name", role);
            string roleId = Database.Query("SELECT Id FROM EmployeeRole WHERE Name = '" + role + "'");
            Site forged = Site.SignedIn();
            // This session never loaded a privilege page, so any token it sends comes from the
            // login response and not from the privilege form.
            forged.Post("/Privilege/Add", "[0].RoleId", roleId, "[0].DocumentId", "12", "[0].CompanyId", "1", "[0].SaasId", "1", "[0].IsView", "true");
            Assert.Equal(HttpStatusCode.InternalServerError, forged.Response.StatusCode);
            // The rejected post must leave no privilege rows for the role.
            Assert.Equal("0", Database.Query("SELECT COUNT(*) FROM RolePrivilege WHERE RoleId = " + roleId));
            Assert.Contains("Requests", site.Get("/Privilege/List"));
            string saved = site.Post("/Privilege/Add",
                "[0].RoleId", roleId, "[0].DocumentId", "11", "[0].CompanyId", "1", "[0].SaasId", "1", "[0].IsView", "true", "[0].IsAdd", "true",
                "[1].RoleId", roleId, "[1].DocumentId", "20", "[1].CompanyId", "2", "[1].SaasId", "2", "[1].IsView", "false");
            Assert.Contains("Saved Successfully", saved);
            // The form sent CompanyId and SaasId as 2 for this row, but the stored values are
            // expected to be 1 and 1. The row is stored even though IsView is false.
            Assert.Equal("1\t1", Database.Query("SELECT CompanyId, SaasId FROM RolePrivilege WHERE RoleId = " + roleId + " AND DocumentId = 20"));
            Assert.Contains("\"DocumentId\":11,\"DocumentName\":\"Employee\",\"IsAdd\":true,\"IsEdit\":false,\"IsDelete\":false,\"IsView\":true", site.Get("/Privilege/Edit/" + roleId));

            string user = Site.Unique("user");
            Assert.Contains("Select an employee", site.Get("/Privilege/Management"));
            site.Post("/Privilege/Management", "EmployeeId", "3", "RoleId", roleId, "UserName", user, "Password", "pw");
            // Path is the final URL after redirects, so this shows the save ended on the privilege
            // list.
            Assert.Equal("/Privilege/List", site.Path);
            // Reusing the user name with a different employee must be refused.
            string again = site.Post("/Privilege/Management", "EmployeeId", "2", "RoleId", roleId, "UserName", user, "Password", "other");
            Assert.Contains("Saving UnSuccessfull/ Already Exists", again);

            // A fresh login as the new user should see only what the role's privileges allow: the
            // Employees link, which is document 11, and no Requests or Dashboard link.
            string menu = Site.SignedIn(user, "pw").Get("/Home/Dashboard");
            Assert.Contains("<a href=\"/Employee/List\">Employees</a>", menu);
            Assert.DoesNotContain("/Employee/Requests", menu);
            Assert.DoesNotContain("/Home/Dashboard\">", menu);
        }
    }
}

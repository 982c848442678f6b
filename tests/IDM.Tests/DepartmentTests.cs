/*
 * Each test signs in to the running site, drives the department and directory pages with plain
 * GETs and form POSTs, and checks the returned HTML together with the Department table. Names come
 * from Site.Unique, so repeated runs against the same database do not collide.
 */
using System;
using Xunit;

namespace IDM.Tests
{
    public class DepartmentTests
    {
        [Fact]
        public void DepartmentIsAddedWithItsOuEditedAndDeleted()
        {
            Site site = Site.SignedIn();
            Assert.Contains("Department list", site.Get("/Department/Index"));
            Assert.Contains("<option value=\"company.local\">COMPANY</option>", site.Get("/Department/Add"));
            string name = Site.Unique("dept");
            // Flag 1 posts a new department under department 3, which is IT in this data. The OU
            // path checked next is therefore the new name nested under OU=IT.
            string list = site.Post("/Department/Add", "Flag", "1", "Id", "3", "DomainName", "company.local", "Name", name, "Remarks", "new");
            Assert.Contains("Saved Successfully", list);
            Assert.Contains(name, list);
            string ou = "OU=" + name + ",OU=IT,DC=company,DC=local";
            Assert.Equal(ou, Database.Query("SELECT OUPath FROM Department WHERE Name = '" + name + "'"));
            // The SubOUs page for IT's OU takes the DN URL-encoded and must list the new
            // department as a link.
            Assert.Contains(">" + name + "</a>", site.Get("/ActiveDirectory/SubOUs?Id=" + Uri.EscapeDataString("OU=IT,DC=company,DC=local")));

            string id = Database.Query("SELECT Id FROM Department WHERE Name = '" + name + "'");
            Assert.Contains("value=\"" + name + "\"", site.Get("/Department/Edit/" + id));
            Assert.Contains(name + "x", site.Post("/Department/Edit", "Id", id, "Flag", "2", "ParentId", "3", "DomainName", "company.local", "Name", name + "x", "Remarks", "renamed"));
            // The DepartmentLevels action answers with serialised select-list items for the
            // departments under parent 3. The renamed department's item carries its row Id as
            // Value.
            Assert.Contains("{\"Disabled\":false,\"Group\":null,\"Selected\":false,\"Text\":\"" + name + "x\",\"Value\":\"" + id + "\"}", site.Get("/Department/DepartmentLevels/3"));

            // A GET of the delete address only shows the page and must leave the department in the
            // list.
            site.Get("/Department/Delete/" + id);
            Assert.Contains(name + "x", site.Get("/Department/List"));
            // The POST is what removes it. Finance stays listed, and the row itself stays in the
            // table with its renamed name, so the delete hides the department rather than removing
            // its row.
            string afterDelete = site.Post("/Department/Delete/" + id);
            Assert.DoesNotContain(name, afterDelete);
            Assert.Contains("Finance", afterDelete);
            Assert.Equal(name + "x", Database.Query("SELECT Name FROM Department WHERE Id = " + id));
        }

        [Fact]
        public void ManagersOfADepartmentComeAsJson()
        {
            Site site = Site.SignedIn();
            // Department 3's managers come as JSON select items: Imran with value 3, and not Hana.
            Assert.Contains("\"Text\":\"Imran\",\"Value\":\"3\"", site.Get("/Department/Managers/3"));
            Assert.DoesNotContain("Hana", site.Get("/Department/Managers/3"));
        }

        [Fact]
        public void DirectoryPagesShowTheOusUnderTheRoot()
        {
            Site site = Site.SignedIn();
            string index = site.Get("/ActiveDirectory/Index");
            Assert.Contains(">HR</a>", index);
            // The index links each OU by its DN, lower-cased and URL-encoded:
            // ou=Finance,dc=company,dc=local becomes ou%3dFinance%2cdc%3dcompany%2cdc%3dlocal.
            Assert.Contains("SubOUs?Id=ou%3dFinance%2cdc%3dcompany%2cdc%3dlocal", index);
            Assert.Contains("<h3>Users</h3>", site.Get("/ActiveDirectory/OUUsers?Id=" + Uri.EscapeDataString("OU=HR,DC=company,DC=local")));
            Assert.Contains("<h3>Managers</h3>", site.Get("/ActiveDirectory/OUManager?Id=" + Uri.EscapeDataString("OU=HR,DC=company,DC=local")));
            Assert.Contains("<h2>Organizational unit</h2>", site.Get("/ActiveDirectory/EditOU"));
            Assert.Contains("<h2>Add a user</h2>", site.Get("/ActiveDirectory/AddUser"));
            // AddOU redirects, and Site.Path holds the path reached after redirects, so it lands
            // on the department add form.
            site.Get("/ActiveDirectory/AddOU");
            Assert.Equal("/Department/Add", site.Path);
        }
    }
}

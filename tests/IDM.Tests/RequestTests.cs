using System;
using System.Net;
using Project.Web.Configuration.ActiveDirectory;
using Project.Web.Domain.Entities;
using Xunit;

namespace IDM.Tests
{
    public class RequestTests
    {
        [Fact]
        public void ApprovalCreatesTheAccountAndTerminationAfterADepartmentChangeRemovesIt()
        {
            Site site = Site.SignedIn();
            // The unique first name also becomes the account's sAMAccountName, which is how the
            // directory entry is found later.
            string name = Site.Unique("New");
            string cpr = new Random().Next(500000000, 599999999).ToString();
            EmployeeTests.AddEmployee(site, name, "1", cpr);
            string id = Database.Query("SELECT Id FROM Employee WHERE CprNo = " + cpr);
            // A new onsite employee (type 1) waits for approval, so the Requests page offers its
            // approval link.
            Assert.Contains("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=ApprovalConfirmed", site.Get("/Employee/Requests"));

            // Only the POST approves. Status goes from 0 to 2, IT support gets a mail naming the
            // login, and a directory account is made.
            site.Post("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=ApprovalConfirmed");
            Assert.Equal("2", Database.Query("SELECT ApprovalStatusId FROM Employee WHERE Id = " + id));
            Assert.Contains("Subject: New User Created", EmployeeTests.MailTo("itsupport@company.local", "User Login Name : " + name));
            string account = DirectoryStandIn.Search("(sAMAccountName=" + name + ")");
            // The account goes under IT's OU, department 3, with Imran as manager.
            Assert.Contains("dn: cn=" + name + ",ou=IT,dc=company,dc=local", account);
            Assert.Contains("manager: cn=Imran,ou=IT,dc=company,dc=local", account);
            // The directory mail is the name at company.local, not the example.org address on the
            // form.
            Assert.Contains("mail: " + name + "@company.local", account);
            // The OU pages read the directory: the new user appears under IT, and Imran among its
            // managers.
            Assert.Contains(">" + name + " (", site.Get("/ActiveDirectory/OUUsers?Id=" + Uri.EscapeDataString("OU=IT,DC=company,DC=local")));
            Assert.Contains(">Imran (", site.Get("/ActiveDirectory/OUManager?Id=" + Uri.EscapeDataString("OU=IT,DC=company,DC=local")));

            // The department change form preselects the employee by Id.
            Assert.Contains("<option selected=\"selected\" value=\"" + id + "\">", site.Get("/Employee/EmployeeDepartmentChange/" + id));
            // Asks to move the employee to department 4 from 2026-12-20. This only files a request
            // that must be confirmed.
            site.Post("/Employee/DepartmentChange", "Id", id, "DeptId", "4", "FromDate", "2026-12-20", "Remarks", "move");
            Assert.Contains("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=DepartmentChangeConfirmed", site.Get("/Employee/Requests"));
            site.Post("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=DepartmentChangeConfirmed");
            // Confirming moves the employee to department 4 and sets status 12 on both the
            // Employee and the DepartmentChange row, read back as "4\t12".
            Assert.Equal("4\t12", Database.Query("SELECT DeptId, ApprovalStatusId FROM Employee WHERE Id = " + id));
            Assert.Equal("12", Database.Query("SELECT ApprovalStatusId FROM DepartmentChange WHERE EmployeeId = " + id));

            // A Search submit with Id 0 looks the employee up by CPR and fills the hidden Id.
            string form = site.Post("/Employee/Termination", "Id", "0", "CprNo", cpr, "submit", "Search");
            Assert.Contains("<input type=\"hidden\" name=\"Id\" value=\"" + id + "\" />", form);
            // A Save submit files the termination and redirects to the employee list.
            site.Post("/Employee/Termination", "Id", id, "CprNo", cpr, "Remarks", "leaving", "submit", "Save");
            Assert.Equal("/Employee/List", site.Path);
            Assert.Contains("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=TerminationConfirmed", site.Get("/Employee/Requests"));

            site.Post("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=TerminationConfirmed");
            Assert.Equal("5", Database.Query("SELECT ApprovalStatusId FROM Employee WHERE Id = " + id));
            // Confirming sets status 5 and removes the directory account. The empty search result
            // shows no entry is left, even though the account was made under IT before the move.
            Assert.Equal("", DirectoryStandIn.Search("(sAMAccountName=" + name + ")"));

            // A contractor, type 4, is never taken through the approval link. Its termination
            // confirm must still answer 200 with the Requests page and set status 5.
            string contractorCpr = new Random().Next(700000000, 799999999).ToString();
            EmployeeTests.AddEmployee(site, Site.Unique("Con"), "4", contractorCpr);
            string contractor = Database.Query("SELECT Id FROM Employee WHERE CprNo = " + contractorCpr);
            site.Post("/Employee/Termination", "Id", contractor, "CprNo", contractorCpr, "Remarks", "leaving", "submit", "Save");
            Assert.Contains("/Employee/ApprovalOrRejectOrDelete/" + contractor + "?Id2=TerminationConfirmed", site.Get("/Employee/Requests"));
            Assert.Contains("<h2>Requests</h2>", site.Post("/Employee/ApprovalOrRejectOrDelete/" + contractor + "?Id2=TerminationConfirmed"));
            Assert.Equal(HttpStatusCode.OK, site.Response.StatusCode);
            Assert.Equal("5", Database.Query("SELECT ApprovalStatusId FROM Employee WHERE Id = " + contractor));
        }

        [Fact]
        public void TerminationSearchByAnUnknownCprLeavesTheFormAsItWas()
        {
            Site site = Site.SignedIn();
            site.Get("/Employee/Termination");
            // CPR 123 matches nobody, so Id stays 0.
            string form = site.Post("/Employee/Termination", "Id", "0", "CprNo", "123", "submit", "Search");
            Assert.Contains("<input type=\"hidden\" name=\"Id\" value=\"0\" />", form);
            // The name fields stay empty, joined by their two spaces.
            Assert.Contains("<dt>Name</dt><dd>  </dd>", form);
            // The termination page also opens by Id on this route; employee 2 is Hana Saleh.
            Assert.Contains("<dt>Name</dt><dd>Hana  Saleh</dd>", site.Get("/EmployeeTermination?Id=2"));
        }

        [Fact]
        public void RejectedOnboardingLeavesTheDirectoryAlone()
        {
            Site site = Site.SignedIn();
            string name = Site.Unique("Rej");
            string cpr = new Random().Next(600000000, 699999999).ToString();
            EmployeeTests.AddEmployee(site, name, "1", cpr);
            string id = Database.Query("SELECT Id FROM Employee WHERE CprNo = " + cpr);
            // A GET of the approval link changes nothing, and the status stays 0.
            site.Get("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=ApprovalConfirmed");
            Assert.Equal("0", Database.Query("SELECT ApprovalStatusId FROM Employee WHERE Id = " + id));
            site.Get("/Employee/List");
            // The reject POST returns a page without this employee's links and sets status 1. No
            // directory account is made.
            Assert.DoesNotContain("/Employee/ApprovalOrRejectOrDelete/" + id + "?", site.Post("/Employee/ApprovalOrRejectOrDelete/" + id + "?Id2=ApprovalReject"));
            Assert.Equal("1", Database.Query("SELECT ApprovalStatusId FROM Employee WHERE Id = " + id));
            Assert.Equal("", DirectoryStandIn.Search("(sAMAccountName=" + name + ")"));
        }

        [Fact]
        public void DelegationIsSavedAndListed()
        {
            Site site = Site.SignedIn();
            Assert.Contains("name=\"DelegatedEmployeeId\"", site.Get("/Delegation/Add"));
            string remarks = Site.Unique("leave");
            // Delegates employee 2 (Hana) to employee 3 (Imran); the list shows both first names.
            string list = site.Post("/Delegation/Add", "EmployeeId", "2", "DelegatedEmployeeId", "3", "RoleId", "2",
                "DelegatedFrom", "2026-12-11", "DelegatedTo", "2026-12-20", "Remarks", remarks);
            Assert.Contains("<td>Hana</td><td>Imran</td>", list);
            Assert.Contains(remarks, list);

            site.Get("/Delegation/Add");
            // 501 characters is more than the Remarks column holds: the database refuses the
            // insert, and the site answers 500.
            string failed = site.Post("/Delegation/Add", "EmployeeId", "2", "DelegatedEmployeeId", "3", "RoleId", "2",
                "DelegatedFrom", "2026-12-11", "DelegatedTo", "2026-12-20", "Remarks", new string('x', 501));
            Assert.Equal(HttpStatusCode.InternalServerError, site.Response.StatusCode);
            // The error page shows the database message with its quotes HTML-encoded as &#39;.
            Assert.Contains("Data too long for column &#39;Remarks&#39;", failed);
        }

        [Fact]
        public void UtilitiesByPrincipalCreatesTheEmployeesAccountAndManagesGroupMembers()
        {
            ActiveDirectorySettings settings = new ActiveDirectorySettings
            {
                ServerName = "127.0.0.1:3890", ADUser = "cn=admin,dc=company,dc=local", ADUserPassword = "secret"
            };
            string first = Site.Unique("Pri"), second = Site.Unique("Pri");
            // DistinguishedName is the OU the account goes into; the directory prints the DN back
            // in lower case.
            UtilitiesByPrincipal.CreateUser(settings, new Employee { Id = 41, FirstName = first, LastName = "Test", Email = first + "@company.local", DistinguishedName = "OU=HR,DC=company,DC=local" });
            UtilitiesByPrincipal.CreateUser(settings, new Employee { Id = 42, FirstName = second, LastName = "Test", Email = second + "@company.local", DistinguishedName = "OU=HR,DC=company,DC=local" });
            // The asterisk returns all user attributes; userPassword is named too so that its line
            // is printed.
            string account = DirectoryStandIn.Search("(sAMAccountName=" + first + ")", "*", "userPassword");
            Assert.Contains("dn: cn=" + first + ",ou=HR,dc=company,dc=local", account);
            Assert.Contains("mail: " + first + "@company.local", account);
            Assert.Contains("employeeID: 41", account);
            Assert.Contains("pwdLastSet: 0", account);
            Assert.Contains("userAccountControl: 66048", account);
            // Takes the whole first userPassword line. If the second account held the same value,
            // that same line would appear in its output.
            string password = account.Substring(account.IndexOf("userPassword", StringComparison.Ordinal)).Split('\n')[0];
            Assert.DoesNotContain(password, DirectoryStandIn.Search("(sAMAccountName=" + second + ")", "userPassword"));

            settings.ADUserPassword = "wrong";
            // A wrong bind password makes CreateUser throw before the entry is written.
            Exception error = Assert.ThrowsAny<Exception>(() => UtilitiesByPrincipal.CreateUser(settings, new Employee { FirstName = Site.Unique("Pri"), DistinguishedName = "OU=HR,DC=company,DC=local" }));
            Assert.StartsWith("Failed to create PrincipalContext", error.Message);

            // The group calls take no settings object; they add and remove the member DN in the
            // Staff group's member list.
            UtilitiesByPrincipal utilities = new UtilitiesByPrincipal();
            utilities.AddUserToGroup(first, "Staff");
            Assert.Contains("member: cn=" + first + ",ou=HR,dc=company,dc=local", DirectoryStandIn.Search("(cn=Staff)", "member"));
            utilities.RemoveUserFromGroup(first, "Staff");
            Assert.DoesNotContain(first, DirectoryStandIn.Search("(cn=Staff)", "member"));
        }
    }
}

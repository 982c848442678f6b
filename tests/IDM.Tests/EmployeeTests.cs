/*
 * Adds employees through the site's form and checks the results in the Employee and EmployeeLogin
 * tables, in the signed-in pages, and in the .eml files the application writes to its mail folder.
 * AddEmployee and MailTo are shared with RequestTests. Each test finds its own rows by a unique
 * first name or by a random CPR number.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace IDM.Tests
{
    public class EmployeeTests
    {
        /// <summary>
        /// Five levels up from the test binaries to the application's App_Data/Mail folder, where
        /// the sent mails are read from.
        /// </summary>
        static readonly string MailFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../IDM_app/App_Data/Mail");

        /// <summary>
        /// Opens the add form first, as a browser would, then posts a full new employee (Flag 1) in
        /// department 3 with manager 3 and role 3. It returns the page the post ends on. typeId
        /// picks the employee type: the tests use 1 and 2, shown as Employee and Non-employee, 3,
        /// and 4, Contractor.
        /// </summary>
        public static string AddEmployee(Site site, string firstName, string typeId, string cprNo)
        {
            site.Get("/Employee/Add");
            return site.Post("/Employee/SaveEmployee", "Id", "0", "Flag", "1", "FirstName", firstName, "MiddleName", "", "LastName", "Test",
                "TypeId", typeId, "SubTypeId", "1", "DeptId", "3", "ManagerId", "3", "RoleId", "3", "JoiningDate", "2026-12-01",
                "CprNo", cprNo, "Mobile", "33001234", "Phone", "17001234", "Email", firstName + "@example.org");
        }

        /// <summary>
        /// Returns the first .eml file in folder order whose headers contain "To: " plus the
        /// address and whose decoded body contains the text. The result is that file's headers
        /// followed by the decoded body, or null when no file matches.
        /// </summary>
        public static string MailTo(string address, string text)
        {
            foreach (string file in Directory.GetFiles(MailFolder, "*.eml"))
            {
                string mail = File.ReadAllText(file);
                // Headers end at the first blank line (CRLF CRLF); everything after it is taken as
                // the body.
                string body = mail.Substring(mail.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4);
                // The body is base64 split over CRLF lines, so the lines are joined before
                // decoding as UTF-8.
                body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "").Trim()));
                if (mail.Contains("To: " + address) && body.Contains(text))
                    return mail.Substring(0, mail.IndexOf("\r\n\r\n", StringComparison.Ordinal)) + body;
            }
            return null;
        }

        [Fact]
        public void OnsiteEmployeeWaitsForApprovalGetsALoginAndItsManagerAMail()
        {
            Site site = Site.SignedIn();
            Assert.Contains("<option value=\"4\">Contractor</option>", site.Get("/Employee/Add"));
            string name = Site.Unique("onsite");
            // An empty CPR: this test finds its row by first name instead.
            string list = AddEmployee(site, name, "1", "");
            Assert.Contains("Saved Successfully", list);
            // The list row joins first and last name with one space and shows type 1 as Employee
            // in department IT.
            Assert.Contains("<td>" + name + " Test</td><td>Employee</td><td>IT</td>", list);
            // ApprovalStatusId 0 is what a new onsite employee carries while it waits for
            // approval.
            Assert.Equal("0", Database.Query("SELECT ApprovalStatusId FROM Employee WHERE FirstName = '" + name + "'"));
            string id = Database.Query("SELECT Id FROM Employee WHERE FirstName = '" + name + "'");
            // A login row is made at once with role 3 and the new employee's Id. The two columns
            // come back tab-separated.
            Assert.Equal("3\t" + id, Database.Query("SELECT RoleId, EmployeeId FROM EmployeeLogin WHERE UserName = '" + name + "'"));
            string password = Database.Query("SELECT Password FROM EmployeeLogin WHERE UserName = '" + name + "'");
            Assert.NotEqual("123456", password);
            // Signing in with the stored Password value must work, so the column holds what the
            // login form accepts.
            Site user = Site.SignedIn(name, password);
            // The profile joins first, middle and last name with spaces, so the empty middle name
            // leaves two spaces.
            Assert.Contains("<dt>Name</dt><dd>" + name + "  Test</dd>", user.Get("/Employee/Profiles"));
            user.Get("/Employee/List");
            // A role 3 user gets the bare text Forbidden on delete, and the record stays active.
            Assert.Equal("Forbidden", user.Post("/Employee/Delete/" + id));
            Assert.Equal("1", Database.Query("SELECT IsActive FROM Employee WHERE Id = " + id));
            // The manager's mail names the employee with the same two-space full name.
            string mail = MailTo("imran@company.local", name + "  Test");
            Assert.NotNull(mail);
            Assert.Contains("Subject: New User Approval", mail);
            Assert.Contains("Dear Imran", mail);
        }

        [Fact]
        public void OtherTypesAreConfirmedAtOnceWithoutAMail()
        {
            Site site = Site.SignedIn();
            string name = Site.Unique("vendor");
            // Random.Next excludes its upper bound, so the CPR is a nine-digit number starting
            // with 3. Other tests draw from other leading digits, so their CPR numbers never meet.
            string cpr = new Random().Next(300000000, 399999999).ToString();
            Assert.Contains("Saved Successfully", AddEmployee(site, name, "3", cpr));
            // Type 3 goes straight to status 2, and no mail reaches the manager.
            Assert.Equal("2", Database.Query("SELECT ApprovalStatusId FROM Employee WHERE CprNo = " + cpr));
            Assert.Null(MailTo("imran@company.local", name + "  Test"));
        }

        [Fact]
        public void EditUpdatesWithoutANewLoginAndDeleteRemovesFromTheList()
        {
            Site site = Site.SignedIn();
            string name = Site.Unique("edit");
            string cpr = new Random().Next(400000000, 499999999).ToString();
            AddEmployee(site, name, "2", cpr);
            string id = Database.Query("SELECT Id FROM Employee WHERE CprNo = " + cpr);
            string form = site.Get("/Employee/Edit/" + id);
            Assert.Contains("value=\"" + name + "\"", form);
            Assert.Contains("<option selected=\"selected\" value=\"3\">Imran</option>", form);
            // Flag 2 edits the existing Id: department 4 (Finance), type 2, and manager 0.
            string list = site.Post("/Employee/SaveEmployee", "Id", id, "Flag", "2", "FirstName", name + "x", "LastName", "Test",
                "TypeId", "2", "SubTypeId", "2", "DeptId", "4", "ManagerId", "0", "RoleId", "3", "JoiningDate", "2026-12-01",
                "CprNo", cpr, "Mobile", "33001234", "Email", name + "@example.org");
            Assert.Contains("Saved Successfully", list);
            Assert.Contains("<td>" + name + "x Test</td><td>Non-employee</td><td>Finance</td>", list);
            // Saving an edit makes no login row under the new name.
            Assert.Equal("0", Database.Query("SELECT COUNT(*) FROM EmployeeLogin WHERE UserName = '" + name + "x'"));

            // As with departments, the GET only shows the delete page; the POST removes the
            // employee from the list.
            site.Get("/Employee/Delete/" + id);
            Assert.Contains(name, site.Get("/Employee/List"));
            Assert.DoesNotContain(name, site.Post("/Employee/Delete/" + id));
            Assert.DoesNotContain(name, site.Get("/Employee/List"));
        }

        [Fact]
        public void ProfileShowsTheSignedInUsersRecordAndThePlainPagesShow()
        {
            Site site = Site.SignedIn();
            string profile = site.Get("/Employee/Profiles");
            Assert.Contains("<dt>Department</dt><dd>IT</dd>", profile);
            Assert.Contains("<dt>E-mail</dt><dd>admin@company.local</dd>", profile);
            // Each plain page must answer 200.
            foreach (string page in new[] { "Index", "Manage", "Approve", "ReRegister", "ManageEmployees" })
            {
                site.Get("/Employee/" + page);
                Assert.Equal(System.Net.HttpStatusCode.OK, site.Response.StatusCode);
            }
        }
    }
}

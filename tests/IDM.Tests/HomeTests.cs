/*
 * Covers sign-in and sign-out, the dashboard chart, the plain Home pages, the not-found answer and
 * registration, each through the running site as a signed-in browser.
 */
using System.Net;
using Xunit;

namespace IDM.Tests
{
    public class HomeTests
    {
        [Fact]
        public void SignInLandsOnDashboardAndSignOutEndsTheSession()
        {
            Site site = Site.SignedIn();
            // Site.Path is the path reached after following redirects, so a good sign-in ends on
            // the dashboard.
            Assert.Equal("/Home/Dashboard", site.Path);
            site.Get("/EmployeeLogin/SignOut");
            // After sign-out, a page that needs a session sends the browser back to the login
            // page.
            site.Get("/Employee/List");
            Assert.Equal("/Home/Login", site.Path);

            // With redirects not followed, the sign-out answer itself must be a 302.
            Site browser = Site.SignedIn(followRedirects: false);
            browser.Get("/EmployeeLogin/SignOut");
            Assert.Equal(HttpStatusCode.Redirect, browser.Response.StatusCode);
        }

        [Fact]
        public void WrongPasswordGoesBackToLogin()
        {
            // A wrong password ends back on the login page instead of the dashboard.
            Site site = Site.SignedIn("admin", "wrong");
            Assert.Equal("/Home/Login", site.Path);
        }

        [Fact]
        public void DashboardDrawsTheChartAndTheMenuListsTheRolesDocuments()
        {
            Site site = Site.SignedIn();
            string page = site.Get("/Home/Dashboard");
            Assert.Contains("new Highcharts.Chart(", page);
            // The chart options are written as a script; the ChartTypes value Column comes out
            // lower-cased as 'column'.
            Assert.Contains("type: 'column'", page);
            Assert.Contains("Departmentwise Contract Expiry", page);
            Assert.Contains("<a href=\"/Employee/Requests\">Requests</a>", page);
            // The page loads the Highcharts script from /Scripts, so that file must be served.
            site.Get("/Scripts/highcharts.js");
            Assert.Equal(HttpStatusCode.OK, site.Response.StatusCode);
        }

        [Fact]
        public void HomePagesShowTheirMessagesAndAnUnknownUrlIsNotFound()
        {
            Site site = Site.SignedIn();
            Assert.Contains("Your application description page.", site.Get("/Home/About"));
            Assert.Contains("Your contact page.", site.Get("/Home/Contact"));
            Assert.Contains("<h2>Index</h2>", site.Get("/Home/Index"));
            // An unknown URL answers 404 with the bare body Not found.
            Assert.Equal("Not found", site.Get("/No/Such/Page"));
            Assert.Equal(HttpStatusCode.NotFound, site.Response.StatusCode);
        }

        [Fact]
        public void RegistrationSavesTheUser()
        {
            Site site = Site.SignedIn();
            Assert.Contains("name=\"Email\"", site.Get("/Home/Registration"));
            string name = Site.Unique("reg");
            // Registration's answer is not checked; only the saved Users row is.
            site.Post("/Home/Registration", "Name", name, "Pwd", "secret", "Email", name + "@company.local", "Mobile", "33000009", "Flag", "1", "IsActive", "true");
            Assert.Equal(name + "@company.local", Database.Query("SELECT Email FROM Users WHERE Name = '" + name + "'"));
        }
    }
}

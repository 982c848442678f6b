/*
 * Checks that the server-log page writes this machine's services and its event-log result to the
 * FastCGI console log, then that the plain pages and the mail templates under /Service are served.
 */
using System;
using System.IO;
using Xunit;

namespace IDM.Tests
{
    public class LogTests
    {
        [Fact]
        public void ServerLogWritesThisMachinesServicesToTheConsole()
        {
            string console = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../.run/fastcgi.log");
            // The log's length before the request lets the test read only what this request
            // appended.
            long before = new FileInfo(console).Length;
            Site site = Site.SignedIn();
            Assert.Contains("<h2>Server Log</h2>", site.Get("/Log/ViewLog"));
            string written;
            // FileShare.ReadWrite because the server keeps the log open for writing.
            using (FileStream stream = new FileStream(console, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(before, SeekOrigin.Begin);
                written = new StreamReader(stream).ReadToEnd();
            }
            Assert.Contains("Win32_Service instance", written);
            // Each service is written as Name, PathName and State lines. mariadb must be running
            // for its State to read Running.
            Assert.Contains("Name: mariadb\nPathName: /etc/init.d/mariadb\nState: Running", written);
            Assert.Contains("No Event Logs in the Log :System", written);
        }

        [Fact]
        public void PlainPagesAndTheMailTemplatesAreServed()
        {
            Site site = Site.SignedIn();
            Assert.Contains("<h2>Log Test</h2>", site.Get("/Log/Test"));
            Assert.Contains("<h2>Test</h2>", site.Get("/Test/Index"));
            Assert.Contains("<h2>Dashboard</h2>", site.Get("/Dashboard/Index"));
            // The Welcome template is served with its [Username] and [Title] placeholders still in
            // place.
            Assert.Contains("[Username]", site.Get("/Service/Welcome.html"));
            Assert.Contains("[Title]", site.Get("/Service/Welcome.html"));
            Assert.Contains("Policy", site.Get("/Service/Policy.html"));
        }
    }
}

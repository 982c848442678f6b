/*
 * Runs OpenLDAP command-line tools with a simple bind as the directory admin on port 3890 and
 * returns their standard output.
 */
using System.Diagnostics;

namespace IDM.Tests
{
    // Reads entries of the directory stand-in (OpenLDAP) that start.sh runs.
    public static class DirectoryStandIn
    {
        public static string Search(string filter, params string[] attributes)
        {
            // -LLL prints bare LDIF with no version or comment lines, so a filter that matches
            // nothing gives an empty string, as the tests expect. With no attributes named, every
            // user attribute is returned.
            return Run("ldapsearch", "-LLL -b dc=company,dc=local \"" + filter + "\" " + string.Join(" ", attributes));
        }

        static string Run(string tool, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, "-x -H ldap://127.0.0.1:3890 -D cn=admin,dc=company,dc=local -w secret " + arguments)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}

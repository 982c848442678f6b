/*
 * Sends one SQL text to the mariadb command-line client on the dbo database and returns what it
 * prints, trimmed.
 */
using System.Diagnostics;

namespace IDM.Tests
{
    // Reads what a test's requests left in the database that start.sh loaded.
    public static class Database
    {
        public static string Query(string sql)
        {
            // -N drops the header row and -B prints tab-separated rows, so one value comes back
            // bare and two columns come back as "3\t12".
            ProcessStartInfo start = new ProcessStartInfo("mariadb", "-N -B dbo") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.WriteLine(sql);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }
    }
}

/*
 * ViewLog reads the database time, then lists the services on a remote WMI host and prints the
 * newest System event log entries before rendering an empty view. Both helpers write only to the
 * console, so nothing they gather reaches the page. A WMI connection failure is caught and
 * ignored, so the event log step still runs.
 */
using IDM_app.Models;
using System;
using System.Diagnostics;
using System.Web;
using System.Web.Mvc;
using System.Management;


namespace IDM_app.Controllers
{
    public class LogController : Controller
    {

        public ActionResult ViewLog(string Id)
        {
            // Passed to GetEventLogData as start, where it has no effect on which entries are
            // printed.
            DateTime dtDatabaseDateTime = CommonModel.DataBaseDateTime();

            ServerEventLoging();


            GetEventLogData(dtDatabaseDateTime);
            return View();

        }
        public ActionResult Test()
        {
            return View();

        }


        /// <summary>
        /// Returns false on every path.
        /// </summary>
        static bool GetEventLogData(DateTime start)
        {
            string logName = "System";
            // "." is the local machine for EventLog.
            string sServerName = ".";

            EventLog myEventLogReader = new EventLog(logName, sServerName);

            int count = myEventLogReader.Entries.Count;
            // An empty log only prints a note; the loop below then runs zero times because i
            // starts at -1.
            if (count <= 0)
            {
                Console.WriteLine("No Event Logs in the Log :" + logName);
            }
            // Walks backward from the newest entry and prints two: with 100 entries i is 99, then
            // 98, and stops at 97 because the bound is count - 2 = 98.
            for (int i = myEventLogReader.Entries.Count - 1; i >= count - 2 && i >= 0; i--)
            {
                EventLogEntry eventLogEntry = myEventLogReader.Entries[i];
                Console.WriteLine("Event ID : " + eventLogEntry.EventID.ToString());
                Console.WriteLine("Entry Type : " + eventLogEntry.EntryType.ToString());
                Console.WriteLine("Message :  " + eventLogEntry.Message + "\n");
            }
            myEventLogReader.Close();
            return false;
        }
        void ServerEventLoging()
        {

            // Connection or query failures throw ManagementException, which is caught and ignored,
            // so ViewLog continues to the event log step.
            try
            {
                ConnectionOptions oConn = new ConnectionOptions();
                // Authenticates with NTLM against the named domain. No user name is set, so the
                // process's own credentials are used.
                oConn.Authority = "ntlmdomain:DOMAIN";
                ManagementScope oMs = new ManagementScope(@"\\wmi-host.example\root\CIMV2", oConn);
                oMs.Connect();
                // Selects every Win32_Service instance on the remote host.
                ObjectQuery oQuery = new ObjectQuery("SELECT * FROM Win32_Service");
                using ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);
                using ManagementObjectCollection oReturnCollection = oSearcher.Get();

                foreach (ManagementObject oReturn in oReturnCollection)
                {
                    Console.WriteLine("-----------------------------------");
                    Console.WriteLine("Win32_Service instance");
                    Console.WriteLine("-----------------------------------");
                    Console.WriteLine("Caption: {0}", oReturn["Caption"]);
                    Console.WriteLine("Description: {0}", oReturn["Description"]);
                    Console.WriteLine("Name: {0}", oReturn["Name"]);
                    Console.WriteLine("PathName: {0}", oReturn["PathName"]);
                    Console.WriteLine("State: {0}", oReturn["State"]);
                    Console.WriteLine("Status: {0}", oReturn["Status"]);
                }
            }
            catch (ManagementException e)
            {

            }
        }


    }
}

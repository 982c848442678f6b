/*
 * Appends one line, the current local time followed by the message, to a fixed log file; any
 * exception from opening or writing it is discarded.
 */
using System;
using System.IO;
using System.Web;

namespace IDM_app.Models.Log.ApplicationLog
{
    public class LogModel
    {
        public static void Error(string msg)
        {
            try
            {
                using (var tw = File.AppendText(@"C:\inetpub\wwwroot\IDM\log\log.txt"))
                {
                    tw.WriteLine(DateTime.Now.ToString() + " " + msg);
                }
            }
            catch
            {

            }
        }
    }
}

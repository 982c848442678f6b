// Stand-in for System.Management (WMI on a Windows host), which Mono cannot serve: it holds only what
// LogController calls. The host that a scope's path names is not called: the appSettings key
// "ManagementScope.Host" points the scope at a host, and only this machine can be reached. A query of
// Win32_Service answers with this machine's services, as `service --status-all` lists them.
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ConnectionOptions
    {
        public string Authority { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
            Path = path;
            Options = options;
        }

        public string Path { get; private set; }
        public ConnectionOptions Options { get; private set; }

        public void Connect()
        {
            string host = ConfigurationManager.AppSettings["ManagementScope.Host"];
            if (host != "." && host != "localhost" && host != "127.0.0.1")
                throw new ManagementException("The RPC server is unavailable: " + (host ?? Path));
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        readonly ManagementScope scope;
        readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            scope.Connect();
            // Only the FROM clause is checked. A query with a WHERE clause fails here, and every
            // object carries all six properties whatever was selected, while System.Management
            // returns only the selected ones.
            if (!query.QueryString.EndsWith("FROM Win32_Service", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid class: " + query.QueryString);
            List<ManagementObject> services = new List<ManagementObject>();
            ProcessStartInfo start = new ProcessStartInfo("service", "--status-all") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    // a line reads " [ + ]  name", "-" for stopped, "?" for unknown
                    int close = line.IndexOf(']');
                    if (close < 0) continue;
                    string name = line.Substring(close + 1).Trim();
                    string mark = line.Substring(0, close).Replace("[", "").Trim();
                    string state = mark == "+" ? "Running" : mark == "-" ? "Stopped" : "Unknown";
                    services.Add(new ManagementObject(new Dictionary<string, object>
                    {
                        { "Caption", name }, { "Description", name }, { "Name", name },
                        { "PathName", "/etc/init.d/" + name }, { "State", state }, { "Status", "OK" }
                    }));
                }
                process.WaitForExit();
            }
            return new ManagementObjectCollection(services);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            // A property missing from the dictionary throws KeyNotFoundException here, where
            // System.Management throws ManagementException.
            get { return properties[propertyName]; }
        }
    }
}

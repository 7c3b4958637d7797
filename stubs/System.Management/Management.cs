// Stand-in for Windows Management Instrumentation (System.Management), which exists on Windows only
// and which Mono does not implement. It holds only the members that SLIMProgrammer calls. Its
// Win32_SerialPort instances are the lines of the file named by the environment variable
// WMI_SERIALPORTS (default: wmi-serialports in the temp folder), each "<DeviceID>\t<PNPDeviceID>".
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        /// <summary>
        /// The path is ignored in this stub; the public ManagementScope keeps it as the namespace
        /// path it connects to.
        /// </summary>
        public ManagementScope(string path)
        {
            Options = new ConnectionOptions();
        }

        public ConnectionOptions Options { get; private set; }
    }

    public class WqlEventQuery
    {
        public WqlEventQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementPath
    {
        public string ClassName { get; internal set; }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(string className, Dictionary<string, object> properties)
        {
            ClassPath = new ManagementPath { ClassName = className };
            this.properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
        }

        public ManagementPath ClassPath { get; private set; }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value)) { throw new ManagementException("Not found"); }
                return value;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(string className, Dictionary<string, object> properties)
            : base(className, properties) { }
    }

    /// <summary>
    /// The Win32_SerialPort class: one instance for each line of the WMI_SERIALPORTS file whose
    /// DeviceID path exists.
    /// </summary>
    internal static class Win32SerialPort
    {
        /// <summary>
        /// The instances whose property equals value. In a WQL string "\\" stands for one
        /// backslash, and string comparisons ignore case.
        /// </summary>
        internal static List<ManagementObject> Select(string property, string wqlValue)
        {
            string value = wqlValue.Replace(@"\\", @"\");
            string file = Environment.GetEnvironmentVariable("WMI_SERIALPORTS")
                ?? Path.Combine(Path.GetTempPath(), "wmi-serialports");
            List<ManagementObject> found = new List<ManagementObject>();
            if (!File.Exists(file)) { return found; }

            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split('\t');
                    if (fields.Length < 2 || !File.Exists(fields[0])) { continue; }
                    ManagementObject port = new ManagementObject("Win32_SerialPort", new Dictionary<string, object>
                    {
                        { "DeviceID", fields[0] }, { "PNPDeviceID", fields[1] }, { "Status", "OK" }
                    });
                    if (string.Equals(value, port[property] as string, StringComparison.OrdinalIgnoreCase))
                    {
                        found.Add(port);
                    }
                }
            }
            return found;
        }
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex Wql = new Regex(
            @"^SELECT \* FROM Win32_SerialPort WHERE (\w+) = '(.*)'$", RegexOptions.IgnoreCase);
        private readonly string queryString;

        /// <summary>
        /// The scope is ignored in this stub, and Get returns a List rather than the public
        /// ManagementObjectCollection. Only a query of the single form that Wql matches is
        /// answered; any other WQL throws here, though the public class would run it.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.queryString = queryString;
        }

        public List<ManagementObject> Get()
        {
            Match query = Wql.Match(queryString);
            if (!query.Success) { throw new ManagementException("Invalid query"); }
            return Win32SerialPort.Select(query.Groups[1].Value, query.Groups[2].Value);
        }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class EventArrivedEventArgs : EventArgs
    {
        internal EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; private set; }
    }

    /// <summary>
    /// Polls Win32_SerialPort every WITHIN seconds on a timer thread for the instances that meet
    /// the query's TargetInstance condition, and raises __InstanceCreationEvent for each one that
    /// appeared since the last poll and __InstanceDeletionEvent for each one that went.
    /// </summary>
    public class ManagementEventWatcher
    {
        private static readonly Regex Within = new Regex(@"\bWITHIN (\d+(?:\.\d+)?)", RegexOptions.IgnoreCase);
        private static readonly Regex Condition = new Regex(@"\bTargetInstance\.(\w+) = '([^']*)'", RegexOptions.IgnoreCase);
        private readonly WqlEventQuery query;
        private readonly object polling = new object();
        private Match condition;
        private List<ManagementObject> present;
        private Timer timer;

        public event EventArrivedEventHandler EventArrived;

        /// <summary>
        /// The scope is ignored in this stub. The public class registers the query with WMI, which
        /// delivers the events; this stub instead polls the WMI_SERIALPORTS file on a timer, so
        /// EventArrived is raised on a timer thread.
        /// </summary>
        public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query)
        {
            this.query = query;
        }

        public void Start()
        {
            Match within = Within.Match(query.QueryString);
            condition = Condition.Match(query.QueryString);
            if (!within.Success || !condition.Success) { throw new ManagementException("Invalid query"); }

            present = Win32SerialPort.Select(condition.Groups[1].Value, condition.Groups[2].Value);
            TimeSpan period = TimeSpan.FromSeconds(double.Parse(within.Groups[1].Value, Globalization.CultureInfo.InvariantCulture));
            timer = new Timer(Poll, null, period, period);
        }

        public void Stop()
        {
            lock (polling)
            {
                if (timer != null) { timer.Dispose(); }
                timer = null;
            }
        }

        private void Poll(object state)
        {
            lock (polling)
            {
                if (timer == null) { return; }
                List<ManagementObject> now;
                try
                {
                    now = Win32SerialPort.Select(condition.Groups[1].Value, condition.Groups[2].Value);
                }
                catch (IOException)
                {
                    // The file is being rewritten: the next poll sees it.
                    return;
                }
                foreach (ManagementObject port in now.Where(p => !present.Any(q => SamePort(p, q))))
                {
                    Raise("__InstanceCreationEvent", port);
                }
                foreach (ManagementObject port in present.Where(p => !now.Any(q => SamePort(p, q))))
                {
                    Raise("__InstanceDeletionEvent", port);
                }
                present = now;
            }
        }

        private static bool SamePort(ManagementObject a, ManagementObject b)
        {
            return a["DeviceID"].Equals(b["DeviceID"]);
        }

        private void Raise(string className, ManagementObject targetInstance)
        {
            EventArrivedEventHandler handler = EventArrived;
            if (handler != null)
            {
                handler(this, new EventArrivedEventArgs(new ManagementBaseObject(className,
                    new Dictionary<string, object> { { "TargetInstance", targetInstance } })));
            }
        }
    }
}

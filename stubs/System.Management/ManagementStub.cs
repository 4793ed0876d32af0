// Stand-in for System.Management (WMI), which belongs to Windows: Mono's own assembly throws
// NotImplementedException from ManagementObjectSearcher.Get(). Only the members that
// LicenceInfo.GetBoardId calls are here. A query for Win32_BaseBoard answers one object whose
// SerialNumber is this machine's board serial where the system exposes one, else its machine id.
namespace System.Management
{
    using System.Collections.Generic;
    using System.IO;

    public class SelectQuery
    {
        public SelectQuery(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; private set; }
    }

    public class ManagementObjectSearcher
    {
        private readonly SelectQuery query;

        public ManagementObjectSearcher(SelectQuery query)
        {
            this.query = query;
        }

        public ManagementObject[] Get()
        {
            if (query.ClassName != "Win32_BaseBoard")
                return new ManagementObject[0];
            var properties = new Dictionary<string, object>();
            properties["SerialNumber"] = ReadFirst("/sys/class/dmi/id/board_serial", "/etc/machine-id", "/var/lib/dbus/machine-id");
            return new[] { new ManagementObject(properties) };
        }

        private static string ReadFirst(params string[] paths)
        {
            foreach (string path in paths)
            {
                try
                {
                    string value = File.ReadAllText(path).Trim();
                    if (value.Length > 0)
                        return value;
                }
                catch (Exception)
                {
                }
            }
            return "";
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}

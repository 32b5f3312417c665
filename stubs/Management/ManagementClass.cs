// Stand-in for System.Management (WMI), which throws NotImplementedException on Mono: only the classes and
// members the code calls (ManagementClass, GetInstances, the instance indexer, ManagementException), compiled
// into the program. It answers as this machine does: a Linux host holds no Windows Server roles, so
// Win32_ServerFeature has no instances; any other WMI class is unknown here and gives ManagementException.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementBaseObject>
    {
        private readonly List<ManagementBaseObject> instances = new List<ManagementBaseObject>();

        public IEnumerator<ManagementBaseObject> GetEnumerator() { return instances.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (path != "Win32_ServerFeature")
                throw new ManagementException("Invalid class " + path);
            return new ManagementObjectCollection();
        }

        public void Dispose() { }
    }
}

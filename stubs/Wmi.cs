// Stand-in for WMI (System.Management), which Mono does not implement, built where the OS is not
// Windows. A query answers one entity per serial device that /dev/serial/by-id lists, where Linux
// names USB serial devices by their descriptor strings: Caption is the link's name with '_' shown
// as ' ', then the port the link points to, resolved one level, in parentheses, e.g.
// "usb-LANNOTRA TCD-104 0001-if00 (/dev/ttyUSB0)". The query text itself is not read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            internal set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        internal readonly List<ManagementBaseObject> items = new List<ManagementBaseObject>();

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection collection = new ManagementObjectCollection();
            string folder = "/dev/serial/by-id";
            if (!Directory.Exists(folder))
                return collection;
            foreach (string link in Directory.GetFileSystemEntries(folder))
            {
                byte[] target = new byte[4096];
                int length = readlink(link, target, target.Length);
                if (length < 0)
                    continue;
                ManagementBaseObject entity = new ManagementBaseObject();
                entity["Caption"] = Path.GetFileName(link).Replace('_', ' ') + " (" + Path.GetFullPath(Path.Combine(folder, Text.Encoding.UTF8.GetString(target, 0, length))) + ")";
                collection.items.Add(entity);
            }
            return collection;
        }

        public void Dispose()
        {
        }

        [Runtime.InteropServices.DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);
    }
}

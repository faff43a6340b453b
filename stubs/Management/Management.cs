// Stand-in for System.Management (WMI), which Mono does not implement: just the members that
// FrmED calls. Win32_LogicalDisk answers one disk "C:" whose VolumeSerialNumber is the id of this
// machine's root volume (statvfs f_fsid of "/"); other classes have no instances here.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.Management
{
    /// <summary>
    /// The constructor's path is matched only as the exact class name, so a path with a namespace,
    /// such as root\cimv2:Win32_LogicalDisk, gives no instances here, though WMI would resolve it.
    /// </summary>
    public class ManagementClass
    {
        private readonly string clase;

        public ManagementClass(string path)
        {
            clase = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var lista = new List<ManagementObject>();
            if (clase == "Win32_LogicalDisk")
            {
                var disco = new ManagementObject();
                disco.Properties.Set("DeviceID", "C:");
                disco.Properties.Set("VolumeSerialNumber", IdVolumenRaiz());
                lista.Add(disco);
            }
            return new ManagementObjectCollection(lista);
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int statvfs(string path, byte[] buf);

        /// <summary>f_fsid of the root file system (struct statvfs on 64-bit Linux: offset 64).</summary>
        private static string IdVolumenRaiz()
        {
            byte[] buf = new byte[256];
            if (statvfs("/", buf) != 0)
                return "";
            // Windows reports VolumeSerialNumber as eight hex digits, but this 64-bit id prints as
            // up to sixteen, without leading zeros.
            return BitConverter.ToUInt64(buf, 64).ToString("X");
        }
    }

    public class ManagementObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> datos = new Dictionary<string, PropertyData>();

        internal void Set(string nombre, object valor)
        {
            datos[nombre] = new PropertyData { Value = valor };
        }

        public PropertyData this[string propertyName]
        {
            get
            {
                PropertyData d;
                if (!datos.TryGetValue(propertyName, out d))
                    throw new ManagementException("Not found");
                return d;
            }
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objetos;

        internal ManagementObjectCollection(List<ManagementObject> objetos)
        {
            this.objetos = objetos;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(objetos);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class ManagementObjectEnumerator : IEnumerator
        {
            private readonly List<ManagementObject> objetos;
            private int i = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> objetos)
            {
                this.objetos = objetos;
            }

            public ManagementObject Current
            {
                get { return i >= 0 && i < objetos.Count ? objetos[i] : null; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++i < objetos.Count;
            }

            public void Reset()
            {
                i = -1;
            }
        }
    }
}

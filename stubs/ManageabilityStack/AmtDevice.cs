// Stand-in for the managed device itself (the firmware behind ports 16992/16993), which is not rebuilt:
// each device of AmtDevices.xml (or of the file that AMT_DEVICES names) keeps its state in memory, in this process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace ManageabilityStack
{
    /// <summary>
    /// One managed device of the device file and the state that calls to it change.
    /// </summary>
    public partial class AmtDevice
    {
        private static List<AmtDevice> devices;

        public string Address;
        public string Hostname;
        public int Port;
        public string Username;
        public string Password;

        /// <summary>
        /// Firmware version, "major.minor.build", and its first two numbers.
        /// </summary>
        public string Version;
        public int AmtRev, AmtRevMin;

        /// <summary>
        /// Provisioning state: Pre, In (setup) or Post; and mode: Enterprise or SmallBusiness.
        /// </summary>
        public string ProvisioningState;
        public string ProvisioningMode;

        public bool Mobile;

        /// <summary>
        /// How long the device waits for a DHCPv6 answer (seconds).
        /// </summary>
        public ushort Dhcpv6Timeout;

        /// <summary>
        /// The device's element of the device file, for the state that the other parts of this class read.
        /// </summary>
        public XmlElement Element;

        /// <summary>
        /// The attribute of the device file's element, or the default when the element or the attribute is missing.
        /// </summary>
        internal static string Get(XmlElement e, string name, string defaultValue)
        {
            return e != null && e.HasAttribute(name) ? e.GetAttribute(name) : defaultValue;
        }

        /// <summary>
        /// The device's element of the name in the device file, or null.
        /// </summary>
        internal XmlElement Child(string name)
        {
            return Element == null ? null : Element[name];
        }

        /// <summary>
        /// Last heartbeat of each local watchdog agent.
        /// </summary>
        public Dictionary<Guid, DateTime> WatchdogHeartbeats = new Dictionary<Guid, DateTime>();

        private Dictionary<string, IList> items = new Dictionary<string, IList>();

        /// <summary>
        /// The devices of the device file, read once per process.
        /// </summary>
        public static List<AmtDevice> Devices
        {
            get
            {
                lock (typeof(AmtDevice))
                {
                    if (devices == null) devices = Load(Environment.GetEnvironmentVariable("AMT_DEVICES") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AmtDevices.xml"));
                    return devices;
                }
            }
        }

        private static List<AmtDevice> Load(string file)
        {
            List<AmtDevice> list = new List<AmtDevice>();
            if (!File.Exists(file)) return list;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("Device"))
            {
                AmtDevice d = new AmtDevice();
                d.Address = e.GetAttribute("address");
                d.Hostname = e.GetAttribute("hostname");
                d.Port = int.Parse(e.GetAttribute("port"));
                d.Username = e.GetAttribute("username");
                d.Password = e.GetAttribute("password");
                d.Version = e.GetAttribute("version");
                string[] v = d.Version.Split('.');
                if (v.Length > 1)
                {
                    d.AmtRev = int.Parse(v[0]);
                    d.AmtRevMin = int.Parse(v[1]);
                }
                d.ProvisioningState = e.GetAttribute("provisioningState");
                d.ProvisioningMode = e.GetAttribute("provisioningMode");
                d.Mobile = e.GetAttribute("mobile") == "true";
                d.Element = e;
                d.StartSetup(Path.GetDirectoryName(Path.GetFullPath(file)));
                list.Add(d);
            }
            return list;
        }

        /// <summary>
        /// The device that answers at host (address or name) and port, or null.
        /// </summary>
        public static AmtDevice Find(string host, int port)
        {
            foreach (AmtDevice d in Devices)
            {
                if (d.Port == port && (string.Equals(d.Address, host, StringComparison.OrdinalIgnoreCase) || string.Equals(d.Hostname, host, StringComparison.OrdinalIgnoreCase))) return d;
            }
            return null;
        }

        /// <summary>
        /// The device whose platform UUID is the GUID given, or null: a system behind an MPS server is named by it.
        /// </summary>
        public static AmtDevice FindByPlatform(string guid)
        {
            Guid uuid;
            if (!Guid.TryParse(guid, out uuid)) return null;
            foreach (AmtDevice d in Devices)
            {
                foreach (AmtHardwareComputerSystem platform in d.Items<AmtHardwareComputerSystem>("Hardware", "ComputerSystem")) if (platform.UUID == uuid) return d;
            }
            return null;
        }

        /// <summary>
        /// The device's list of T (its hardware, filters, storage entries, ...): read on first use from the elements
        /// named name under the element named group of the device's element, each attribute giving the field of its
        /// name. The calls that change the device change this list.
        /// </summary>
        public List<T> Items<T>(string group, string name) where T : new()
        {
            lock (items)
            {
                IList list;
                if (!items.TryGetValue(group + "/" + name, out list))
                {
                    List<T> read = new List<T>();
                    XmlElement g = Child(group);
                    if (g != null)
                    {
                        foreach (XmlElement e in g.GetElementsByTagName(name))
                        {
                            T o = new T();
                            foreach (XmlAttribute a in e.Attributes)
                            {
                                System.Reflection.FieldInfo f = typeof(T).GetField(a.Name);
                                f.SetValue(o, TypeDescriptor.GetConverter(f.FieldType).ConvertFromInvariantString(a.Value));
                            }
                            read.Add(o);
                        }
                    }
                    items[group + "/" + name] = list = read;
                }
                return (List<T>)list;
            }
        }

        /// <summary>
        /// True when the account is the device's.
        /// </summary>
        public bool Authenticate(string username, string password)
        {
            return Username == username && Password == password;
        }
    }
}

// Stand-in for the stack library's network settings of a managed system: the host and domain name the device is set
// to (AmtDevice.Setup.cs) and its IPv6 settings per interface, which are the device's state (AmtDevice.Items, the
// <Network><Ipv6 InstanceID="..."/> elements, and AmtDevice.Network.cs).
using System.Collections.Generic;
using System.Net;

namespace ManageabilityStack
{
    /// <summary>
    /// The IPv6 settings of one network interface of a device.
    /// </summary>
    public class IPv6PortSettings
    {
        public enum InterfaceIDType { Random, IntelID, Manual }

        public enum AddressType { ManuallyConfiguredAddress }

        public class AddressInfo
        {
            public AddressType Type;
        }

        public string InstanceID;
        public InterfaceIDType InterfaceID;
        public string ManualInterfaceID;
        public List<AddressInfo> CurrentAddressInfo = new List<AddressInfo>();
        public IPAddress IPv6Address, PrimaryDNS, SecondaryDNS, DefaultRouter;

        internal IPv6PortSettings Copy()
        {
            IPv6PortSettings c = (IPv6PortSettings)MemberwiseClone();
            c.CurrentAddressInfo = new List<AddressInfo>(CurrentAddressInfo);
            return c;
        }
    }

    /// <summary>
    /// The network settings of a managed system.
    /// </summary>
    public class AmtNetworkAdmin
    {
        private AmtSystem system;

        public AmtNetworkAdmin(AmtSystem system)
        {
            this.system = system;
        }

        private AmtDevice Device { get { return system.ConnectedDevice; } }

        public string GetHostName()
        {
            return Device.HostName;
        }

        /// <summary>
        /// The device's domain, or null when it has none.
        /// </summary>
        public string GetDomainName()
        {
            string domain = Device.DomainName;
            return domain.Length == 0 ? null : domain;
        }

        public AmtCallStatus SetHostName(string name)
        {
            Device.HostName = name;
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Sets the device's domain; null or empty for none.
        /// </summary>
        public AmtCallStatus SetDomainName(string domain)
        {
            Device.DomainName = domain ?? "";
            return AmtCallStatus.Ok;
        }

        private List<IPv6PortSettings> Ipv6 { get { return Device.Items<IPv6PortSettings>("Network", "Ipv6"); } }

        /// <summary>
        /// The IPv6 settings of each interface of the device, as copies to change and set.
        /// </summary>
        public IPv6PortSettings[] GetIpv6PortSettings()
        {
            List<IPv6PortSettings> all = Ipv6;
            lock (all) return all.ConvertAll(s => s.Copy()).ToArray();
        }

        public bool IsIpv6Enabled(string instanceId)
        {
            lock (Device.Ipv6Enabled) return Device.Ipv6Enabled.Contains(instanceId);
        }

        public AmtCallStatus EnableIpv6(string instanceId, bool enable)
        {
            lock (Device.Ipv6Enabled)
            {
                if (enable) Device.Ipv6Enabled.Add(instanceId);
                else Device.Ipv6Enabled.Remove(instanceId);
            }
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Sets the interface's settings; a static address other than :: becomes its manually configured address.
        /// </summary>
        public AmtCallStatus SetIpv6Settings(IPv6PortSettings settings)
        {
            IPv6PortSettings s = settings.Copy();
            s.CurrentAddressInfo.RemoveAll(a => a.Type == IPv6PortSettings.AddressType.ManuallyConfiguredAddress);
            if (s.IPv6Address != null && !s.IPv6Address.Equals(IPAddress.IPv6Any)) s.CurrentAddressInfo.Add(new IPv6PortSettings.AddressInfo { Type = IPv6PortSettings.AddressType.ManuallyConfiguredAddress });
            List<IPv6PortSettings> all = Ipv6;
            lock (all)
            {
                int i = all.FindIndex(p => p.InstanceID == settings.InstanceID);
                if (i < 0) all.Add(s); else all[i] = s;
            }
            return AmtCallStatus.Ok;
        }
    }
}

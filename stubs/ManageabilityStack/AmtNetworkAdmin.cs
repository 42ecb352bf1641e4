// Stand-in for the stack library's network settings of a managed system: the host and domain name the device is set
// to (AmtDevice.Setup.cs) and its IPv6 settings per interface, which are the device's state.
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
    }

    /// <summary>
    /// The network settings of a managed system.
    /// </summary>
    public class AmtNetworkAdmin
    {
        private AmtDeviceCache cache;

        public AmtNetworkAdmin(AmtSystem system)
        {
            cache = new AmtDeviceCache(system);
        }

        public string GetHostName()
        {
            return cache.Device.HostName;
        }

        /// <summary>
        /// The device's domain, or null when it has none.
        /// </summary>
        public string GetDomainName()
        {
            string domain = cache.Device.DomainName;
            return domain.Length == 0 ? null : domain;
        }

        public AmtCallStatus SetHostName(string name)
        {
            cache.Device.HostName = name;
            return AmtCallStatus.Ok;
        }

        /// <summary>
        /// Sets the device's domain; null or empty for none.
        /// </summary>
        public AmtCallStatus SetDomainName(string domain)
        {
            cache.Device.DomainName = domain ?? "";
            return AmtCallStatus.Ok;
        }

        private IPv6PortSettings Find(string instanceId)
        {
            List<IPv6PortSettings> all = cache.Device.Items<IPv6PortSettings>("Network", "Ipv6");
            lock (all) return all.Find(s => s.InstanceID == instanceId);
        }

        public bool IsIpv6Enabled(string instanceId)
        {
            return Find(instanceId) != null;
        }

        public AmtCallStatus EnableIpv6(string instanceId, bool enable)
        {
            List<IPv6PortSettings> all = cache.Device.Items<IPv6PortSettings>("Network", "Ipv6");
            lock (all)
            {
                all.RemoveAll(s => s.InstanceID == instanceId);
                if (enable) all.Add(new IPv6PortSettings { InstanceID = instanceId });
            }
            return AmtCallStatus.Ok;
        }

        public AmtCallStatus SetIpv6Settings(IPv6PortSettings settings)
        {
            List<IPv6PortSettings> all = cache.Device.Items<IPv6PortSettings>("Network", "Ipv6");
            lock (all)
            {
                all.RemoveAll(s => s.InstanceID == settings.InstanceID);
                all.Add(settings);
            }
            return AmtCallStatus.Ok;
        }
    }
}

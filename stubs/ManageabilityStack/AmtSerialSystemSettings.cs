// Stand-in for the stack library's saved form of a managed system or of a management proxy server (MPS) with its
// systems: kept by the tools in their settings, in XML files and on the clipboard.
using System;
using System.Net;

namespace ManageabilityStack
{
    /// <summary>
    /// What is kept of a system, or of a proxy server (Hostname "~~MPS~~", MPS true) with the systems behind it.
    /// The password is kept only when the system remembers it.
    /// </summary>
    [Serializable]
    public class AmtSerialSystemSettings
    {
        private const string MpsName = "~~MPS~~";

        public string Hostname;
        public int Port;
        public string Username;
        public string Password;
        public bool RememberPassword;
        public bool UseTls;
        public ForceIPOption ForceIPOption;
        public string IPAddress;
        public bool MPS;
        public string MpsHostname;
        public ushort MpsHttpPort;
        public ushort MpsSocksPort;
        public AmtSerialSystemSettings[] Systems;

        public AmtSerialSystemSettings()
        {
        }

        public AmtSerialSystemSettings(AmtSystem system)
        {
            Hostname = system.HostNameIdentity.DefaultName;
            Port = system.Port;
            Username = system.Username;
            RememberPassword = system.RememberPassword;
            Password = system.RememberPassword ? system.Password : null;
            UseTls = system.UseTls;
            ForceIPOption = system.HostNameIdentity.ForceIPOption;
            if (system.IPAddress != null) IPAddress = system.IPAddress.ToString();
        }

        public AmtSerialSystemSettings(AmtMpsServer mps)
        {
            Hostname = MpsName;
            MPS = true;
            MpsHostname = mps.NetworkNameIdentity.DefaultName;
            MpsHttpPort = mps.HttpPort;
            MpsSocksPort = mps.SocksPort;
            ForceIPOption = mps.NetworkNameIdentity.ForceIPOption;
            if (mps.NetworkNameIdentity.IPAddress != null) IPAddress = mps.NetworkNameIdentity.IPAddress.ToString();
            AmtSystem[] computers = mps.Computers;
            Systems = new AmtSerialSystemSettings[computers.Length];
            for (int i = 0; i < computers.Length; i++) Systems[i] = new AmtSerialSystemSettings(computers[i]);
        }

        private IPAddress GetIPAddress()
        {
            return string.IsNullOrEmpty(IPAddress) ? null : System.Net.IPAddress.Parse(IPAddress);
        }

        /// <summary>
        /// A new system with the kept settings, disconnected.
        /// </summary>
        public AmtSystem GetSystem()
        {
            AmtSystem system = new AmtSystem(Hostname, Port, Username, Password, RememberPassword, false, ForceIPOption, GetIPAddress());
            system.UseTls = UseTls;
            return system;
        }

        /// <summary>
        /// A new proxy server with the kept settings and its systems; null when this is not a server.
        /// </summary>
        public AmtMpsServer GetMPS()
        {
            if (!MPS) return null;
            AmtMpsServer mps = new AmtMpsServer(MpsHostname, MpsHttpPort, MpsSocksPort, ForceIPOption, GetIPAddress());
            if (Systems != null) foreach (AmtSerialSystemSettings s in Systems) mps.AddComputer(s.GetSystem());
            return mps;
        }
    }
}

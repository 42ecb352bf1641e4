// Stand-in for the stack library's network identity of a system or a proxy server: its name and how its address is chosen.
using System.Net;

namespace ManageabilityStack
{
    /// <summary>
    /// The network name of a system or server and the IP version forced for it.
    /// </summary>
    public class AmtNetworkIdentity
    {
        private string name;
        private ForceIPOption forceIPOption;
        private IPAddress ipAddress;

        public AmtNetworkIdentity(string name, ForceIPOption forceIPOption, IPAddress ipAddress)
        {
            this.name = name;
            this.forceIPOption = forceIPOption;
            this.ipAddress = ipAddress;
        }

        public ForceIPOption ForceIPOption { get { return forceIPOption; } }

        public IPAddress IPAddress { get { return ipAddress; } }

        /// <summary>
        /// The name as it was given.
        /// </summary>
        public string DefaultName { get { return name; } }

        /// <summary>
        /// The name to show: the given name, or the forced address when there is no name.
        /// </summary>
        public string DisplayName { get { return string.IsNullOrEmpty(name) && ipAddress != null ? ipAddress.ToString() : name; } }
    }
}

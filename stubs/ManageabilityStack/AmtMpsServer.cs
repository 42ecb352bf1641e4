// Stand-in for the stack library's management proxy server (MPS): its address, ports and the systems reached
// through it.
using System.Collections.Generic;
using System.Net;

namespace ManageabilityStack
{
    /// <summary>
    /// A management proxy server and the systems added behind it.
    /// </summary>
    public class AmtMpsServer
    {
        private AmtNetworkIdentity networkNameIdentity;
        private ushort httpPort;
        private ushort socksPort;
        private List<AmtSystem> computers = new List<AmtSystem>();

        public AmtMpsServer(string host, ushort httpPort, ushort socksPort, ForceIPOption forceIPOption, IPAddress ipAddress)
        {
            networkNameIdentity = new AmtNetworkIdentity(host, forceIPOption, ipAddress);
            this.httpPort = httpPort;
            this.socksPort = socksPort;
        }

        public AmtNetworkIdentity NetworkNameIdentity { get { return networkNameIdentity; } }

        public ushort HttpPort { get { return httpPort; } }

        public ushort SocksPort { get { return socksPort; } }

        /// <summary>
        /// The systems added behind this server.
        /// </summary>
        public AmtSystem[] Computers { get { lock (computers) return computers.ToArray(); } }

        /// <summary>
        /// Adds a system reached through this server: it connects to the device whose platform UUID is its GUID.
        /// </summary>
        public void AddComputer(AmtSystem computer)
        {
            lock (computers) computers.Add(computer);
            computer.Mps = this;
        }

        public void RemoveComputer(AmtSystem computer)
        {
            lock (computers) computers.Remove(computer);
            computer.Mps = null;
        }
    }
}

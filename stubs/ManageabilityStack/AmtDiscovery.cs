// Stand-in for the stack library's discovery of managed systems: it walks an address range on a worker thread and
// asks each address on the management ports (16992, 16993); the device stand-in (AmtDevice.cs) answers for the
// addresses of the device file, and nothing answers elsewhere.
using System;
using System.Net;
using System.Threading;

namespace ManageabilityStack
{
    /// <summary>
    /// Finds the managed systems of an address range.
    /// </summary>
    public class AmtDiscovery
    {
        public enum AmtDiscoveryEvent
        {
            /// <summary>A new scan begins; the range is known.</summary>
            NewScan,
            Started,
            /// <summary>An address was asked and nothing answered.</summary>
            WiredPing,
            /// <summary>A managed system answered (without being asked for an account).</summary>
            AmtFoundAuthNo,
            AmtNotFound,
            NonAmtFound,
            Finsihed
        }

        /// <summary>
        /// Provisioning state of a found system. The parts name the activated (provisioned) state differently.
        /// </summary>
        public enum ProvisionState
        {
            NotActivated = 0,
            InSetup = 1,
            Activated = 2,
            ProvisionIn = 2
        }

        /// <summary>
        /// How the system answered: on the plain port or the TLS port.
        /// </summary>
        public enum DiscoveryMethod { Http, Https }

        public delegate void AmtDiscoveryEventHandler(AmtDiscovery sender, IPEndPoint endPoint, AmtDiscoveryEvent e, AmtDiscoveredComputer computer);

        /// <summary>
        /// Raised on the scan's worker thread.
        /// </summary>
        public event AmtDiscoveryEventHandler OnDiscoveryEvent;

        /// <summary>
        /// A system found by a scan.
        /// </summary>
        public class AmtDiscoveredComputer
        {
            public IPEndPoint EndPoint;
            public string Hostname;
            public string Info;
            public bool IsMobile;
            public DiscoveryMethod Method;
            public ProvisionState State;
            public int AmtRev;
            public int AmtRevMin;
        }

        /// <summary>
        /// The running scan's token; a scan goes on while it is the current one.
        /// </summary>
        private object scan;

        public bool IsRunning { get { return scan != null; } }

        /// <summary>
        /// Starts a scan of the addresses from first to last (both included), ending any running scan.
        /// </summary>
        public void Start(IPAddress first, IPAddress last)
        {
            object token = new object();
            scan = token;
            Thread t = new Thread(delegate () { Walk(token, first, last); });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Ends the running scan; it raises no more events.
        /// </summary>
        public void Stop()
        {
            scan = null;
        }

        /// <summary>
        /// How many addresses come after a up to b: negative when b is before a, or when they are not both IPv4.
        /// </summary>
        public static long GetAddressDiff(IPAddress a, IPAddress b)
        {
            if (a.AddressFamily != b.AddressFamily || a.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork) return -1;
            return (long)ToNumber(b) - ToNumber(a);
        }

        private static uint ToNumber(IPAddress a)
        {
            byte[] b = a.GetAddressBytes();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }

        private void Walk(object token, IPAddress first, IPAddress last)
        {
            long count = GetAddressDiff(first, last);
            Raise(token, null, AmtDiscoveryEvent.NewScan, null);
            Raise(token, null, AmtDiscoveryEvent.Started, null);
            uint start = ToNumber(first);
            for (long i = 0; i <= count && scan == token; i++)
            {
                uint n = (uint)(start + i);
                string address = new IPAddress(new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }).ToString();
                AmtDevice d = AmtDevice.Find(address, 16992) ?? AmtDevice.Find(address, 16993);
                if (d == null)
                {
                    Raise(token, new IPEndPoint(IPAddress.Parse(address), 16992), AmtDiscoveryEvent.WiredPing, null);
                    continue;
                }
                AmtDiscoveredComputer c = new AmtDiscoveredComputer();
                c.EndPoint = new IPEndPoint(IPAddress.Parse(address), d.Port);
                c.Hostname = string.IsNullOrEmpty(d.Hostname) ? address : d.Hostname;
                c.Info = "Version " + d.Version;
                c.IsMobile = d.Mobile;
                c.Method = d.Tls ? DiscoveryMethod.Https : DiscoveryMethod.Http;
                c.State = d.ProvisioningState == "Post" ? ProvisionState.Activated : d.ProvisioningState == "In" ? ProvisionState.InSetup : ProvisionState.NotActivated;
                c.AmtRev = d.AmtRev;
                c.AmtRevMin = d.AmtRevMin;
                Raise(token, c.EndPoint, AmtDiscoveryEvent.AmtFoundAuthNo, c);
            }
            if (Interlocked.CompareExchange(ref scan, null, token) != token) return;
            AmtDiscoveryEventHandler handler = OnDiscoveryEvent;
            if (handler != null) handler(this, null, AmtDiscoveryEvent.Finsihed, null);
        }

        private void Raise(object token, IPEndPoint endPoint, AmtDiscoveryEvent e, AmtDiscoveredComputer computer)
        {
            AmtDiscoveryEventHandler handler = OnDiscoveryEvent;
            if (handler != null && scan == token) handler(this, endPoint, e, computer);
        }
    }
}

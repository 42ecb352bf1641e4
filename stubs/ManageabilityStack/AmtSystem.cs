// Stand-in for the stack library's managed system: its state and events are real; the calls that would go to
// the device over the network read or change the in-process device of AmtDevice.cs.
using System;
using System.Net;
using System.Threading;

namespace ManageabilityStack
{
    /// <summary>
    /// How a system's address is chosen. The parts name the same values differently.
    /// </summary>
    public enum ForceIPOption
    {
        ForceNone = 0,
        No = 0,
        ForceIPv4 = 1,
        v4 = 1,
        ForceIPv6 = 2,
        v6 = 2,
        /// <summary>Connect to the given address only.</summary>
        ForceIP = 3
    }

    /// <summary>
    /// Connection state of a managed system. The parts name the connected and disconnected states differently.
    /// </summary>
    public enum AmtSystemObjState
    {
        Disconnected = 0,
        QueryAMTDone = 0,
        Connecting = 1,
        WaitConnection = 2,
        Connected = 3,
        ConnectedOk = 3,
        ConnectionSucceeded = 3,
        Online = 3,
        Provisioned = 3,
        SecurityAdmin = 4
    }

    /// <summary>
    /// A managed system: where it is, the account to use and the connection to it.
    /// </summary>
    public partial class AmtSystem
    {
        public delegate void ObjectStateHandler(AmtSystem computer);

        /// <summary>
        /// Raised on a worker thread at each change of State.
        /// </summary>
        public event ObjectStateHandler OnStateChanged;

        private string host;
        private int port;
        private string username;
        private string password;
        private bool rememberPassword;
        private bool autoFetchCache;
        private ForceIPOption forceIPOption;
        private IPAddress ipAddress;
        private AmtSystemObjState state = AmtSystemObjState.Disconnected;
        private AmtDevice device;

        public AmtSystem(string host, int port, string username, string password, bool rememberPassword, bool autoFetchCache)
            : this(host, port, username, password, rememberPassword, autoFetchCache, ForceIPOption.ForceNone, null)
        {
        }

        public AmtSystem(string host, int port, string username, string password, bool rememberPassword, bool autoFetchCache, ForceIPOption forceIPOption, IPAddress ipAddress)
        {
            this.host = host;
            this.port = port;
            this.username = username;
            this.password = password;
            this.rememberPassword = rememberPassword;
            this.autoFetchCache = autoFetchCache;
            this.forceIPOption = forceIPOption;
            this.ipAddress = ipAddress;
            Watchdog = new AmtWatchdogManager(this);
        }

        public AmtSystemObjState State { get { return state; } }

        public AmtWatchdogManager Watchdog { get; private set; }

        /// <summary>
        /// The device while connected, else null.
        /// </summary>
        internal AmtDevice Device { get { return device; } }

        /// <summary>
        /// Starts connecting and returns at once: the state goes to Connecting, then to Connected when the device
        /// answers at the address and takes the account, or back to Disconnected.
        /// </summary>
        public void Connect()
        {
            lock (this)
            {
                if (state != AmtSystemObjState.Disconnected) return;
                ChangeState(AmtSystemObjState.Connecting);
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                AmtDevice d = AmtDevice.Find(ipAddress != null ? ipAddress.ToString() : host, port);
                lock (this)
                {
                    if (state != AmtSystemObjState.Connecting) return;
                    if (d != null && d.Authenticate(username, password)) device = d;
                }
                ChangeState(device != null ? AmtSystemObjState.Connected : AmtSystemObjState.Disconnected);
            });
        }

        public void Disconnect()
        {
            lock (this)
            {
                device = null;
                if (state == AmtSystemObjState.Disconnected) return;
            }
            ChangeState(AmtSystemObjState.Disconnected);
        }

        private void ChangeState(AmtSystemObjState newState)
        {
            state = newState;
            ObjectStateHandler handler = OnStateChanged;
            if (handler != null) handler(this);
        }
    }

    /// <summary>
    /// The watchdog of a managed system.
    /// </summary>
    public class AmtWatchdogManager
    {
        private AmtSystem system;

        public AmtWatchdogManager(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// Tells the device that a local agent is alive. Does nothing while disconnected.
        /// </summary>
        public void Heartbeat(Guid agentId)
        {
            AmtDevice d = system.Device;
            if (d == null) return;
            lock (d.WatchdogHeartbeats) d.WatchdogHeartbeats[agentId] = DateTime.Now;
        }
    }
}

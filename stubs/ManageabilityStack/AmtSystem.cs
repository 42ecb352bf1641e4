// Stand-in for the stack library's managed system: its state and events are real; the calls that would go to
// the device over the network read or change the in-process device of AmtDevice.cs.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml.Serialization;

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
        /// <summary>Connected with the administrator account (the Director connects with no other).</summary>
        SecurityAdmin = 3
    }

    /// <summary>
    /// Result of a call to a device. The parts name success differently.
    /// </summary>
    public enum AmtCallStatus : uint
    {
        Ok = 0,
        AMT_SUCCESS = 0,
        Success = 0,
        /// <summary>A value of the call that the device does not take.</summary>
        InvalidParameter = 1,
        /// <summary>A call that the device's state does not allow.</summary>
        NotPermitted = 2,
        /// <summary>The device does not take the credentials.</summary>
        AuthenticationFailed = 3
    }

    /// <summary>
    /// A managed system: where it is, the account to use and the connection to it.
    /// </summary>
    public partial class AmtSystem : IDisposable
    {
        public delegate void ObjectStateHandler(AmtSystem computer);

        /// <summary>
        /// fetch is the part of the system (Info, ...) whose data was read into its cache.
        /// </summary>
        public delegate void FetchHandler(AmtSystem computer, object fetch);

        [Flags]
        public enum AmtConnectWarnings
        {
            None = 0,
            NoWarnings = 0,
            /// <summary>The name used to reach the system is not the device's own name.</summary>
            NameMismatch = 1,
            Expired = 2,
            Invalid = 4,
            Untrusted = 8,
            AuthCertificatePrivateKeyNoExport = 16,
            OpenSslNotAvail = 32
        }

        /// <summary>
        /// Raised on a worker thread at each change of State.
        /// </summary>
        public event ObjectStateHandler OnStateChanged;

        /// <summary>
        /// Raised by FetchCache, on its thread, for each part read; with fetch null when a connection is done.
        /// </summary>
        public event FetchHandler OnFetchCompleted;

        private static Dictionary<string, X509Certificate2[]> tlsCertificateCache = new Dictionary<string, X509Certificate2[]>();

        private int port;
        private string username;
        private string password;
        private bool rememberPassword;
        private bool autoFetchCache;
        private AmtSystemObjState state = AmtSystemObjState.Disconnected;
        private AmtDevice device;

        /// <summary>
        /// The MPS server that the system is reached through, or null.
        /// </summary>
        internal AmtMpsServer Mps;

        public AmtSystem(string host, int port, string username, string password, bool rememberPassword, bool autoFetchCache)
            : this(host, port, username, password, rememberPassword, autoFetchCache, ForceIPOption.ForceNone, null)
        {
        }

        public AmtSystem(string host, int port, string username, string password, bool rememberPassword, bool autoFetchCache, ForceIPOption forceIPOption, IPAddress ipAddress)
        {
            HostNameIdentity = new AmtNetworkIdentity(host, forceIPOption, ipAddress);
            this.port = port;
            this.username = username;
            this.password = password;
            this.rememberPassword = rememberPassword;
            this.autoFetchCache = autoFetchCache;
            Watchdog = new AmtWatchdogManager(this);
            Info = new AmtGeneralInfo(this);
            Assets = new AmtHardwareAssets(this);
            CircuitBreaker = new AmtCircuitBreaker(this);
            Storage = new AmtStorage(this);
            Events = new AmtEventManager(this);
            AuditLog = new AmtAuditLog(this);
            RemoteAccessAdmin = new AmtRemoteAccessAdmin();
            Network = new AmtNetworkAdmin(this);
        }

        public AmtSystemObjState State { get { return state; } }

        public string Username { get { return username; } set { username = value; } }

        public string Password { get { return password; } set { password = value; } }

        public bool RememberPassword { get { return rememberPassword; } set { rememberPassword = value; } }

        /// <summary>
        /// When true, the caches are filled as soon as the system connects.
        /// </summary>
        public bool AutoFetchCache { get { return autoFetchCache; } set { autoFetchCache = value; } }

        /// <summary>
        /// The system's host name and forced IP version.
        /// </summary>
        public AmtNetworkIdentity HostNameIdentity { get; private set; }

        public IPAddress IPAddress { get { return HostNameIdentity.IPAddress; } }

        internal int Port { get { return port; } }

        /// <summary>
        /// Firmware version (major, minor): known from discovery, and read from the device on connecting.
        /// </summary>
        public int AmtRev { get; set; }

        public int AmtRevMin { get; set; }

        /// <summary>
        /// What the last connection found doubtful.
        /// </summary>
        public AmtConnectWarnings Warnings { get; private set; }

        /// <summary>
        /// True for a mobile platform, as the device told on the last connection.
        /// </summary>
        public bool IsMobile { get; private set; }

        /// <summary>
        /// Free for the caller.
        /// </summary>
        public object Tag { get; set; }

        public AmtGeneralInfo Info { get; private set; }

        public AmtHardwareAssets Assets { get; private set; }

        public AmtCircuitBreaker CircuitBreaker { get; private set; }

        public AmtStorage Storage { get; private set; }

        public AmtEventManager Events { get; private set; }

        public AmtAuditLog AuditLog { get; private set; }

        public AmtRemoteAccessAdmin RemoteAccessAdmin { get; private set; }

        public AmtNetworkAdmin Network { get; private set; }

        /// <summary>
        /// The port connected to: the TLS port, 16993, when TLS is used.
        /// </summary>
        private int ConnectPort { get { return UseTls ? 16993 : port; } }

        private string ConnectionGroupName { get { return HostNameIdentity.DisplayName + ":" + ConnectPort; } }

        /// <summary>
        /// The address of the device's web interface.
        /// </summary>
        public string WebURL { get { return (UseTls ? "https://" : "http://") + HostNameIdentity.DisplayName + ":" + ConnectPort + "/"; } }

        public AmtWatchdogManager Watchdog { get; private set; }

        /// <summary>
        /// The device while connected, else null.
        /// </summary>
        internal AmtDevice Device { get { return device; } }

        /// <summary>
        /// The device; throws while disconnected.
        /// </summary>
        internal AmtDevice ConnectedDevice { get { return device ?? throw new InvalidOperationException("The system is not connected."); } }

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
                IPAddress parsed, ipAddress = HostNameIdentity.IPAddress;
                string host = HostNameIdentity.DefaultName;
                AmtDevice d = Mps != null ? AmtDevice.FindByPlatform(host) : AmtDevice.Find(ipAddress != null ? ipAddress.ToString() : host, ConnectPort);
                lock (this)
                {
                    if (state != AmtSystemObjState.Connecting) return;
                    if (d != null && d.Authenticate(username, password))
                    {
                        device = d;
                        IsMobile = d.Mobile;
                        AmtRev = d.AmtRev;
                        AmtRevMin = d.AmtRevMin;
                        bool byName = Mps == null && !IPAddress.TryParse(host, out parsed);
                        Warnings = byName && !string.Equals(host, d.HostName, StringComparison.OrdinalIgnoreCase) ? AmtConnectWarnings.NameMismatch : AmtConnectWarnings.None;
                    }
                }
                ChangeState(device != null ? AmtSystemObjState.Connected : AmtSystemObjState.Disconnected);
                if (device != null && autoFetchCache) FetchCache();
                if (device != null) Fetched(null);
            });
        }

        public void Disconnect()
        {
            lock (this)
            {
                device = null;
                if (state == AmtSystemObjState.Disconnected) return;
            }
            Info.ClearCache();
            ChangeState(AmtSystemObjState.Disconnected);
        }

        /// <summary>
        /// Disconnects and lets go of the listeners.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            OnStateChanged = null;
            OnFetchCompleted = null;
        }

        /// <summary>
        /// Forgets what was read from the device, so the next read asks it again.
        /// </summary>
        public void ClearCache()
        {
            Info.ClearCache();
            Assets.ClearCache();
            Storage.ClearCache();
            Watchdog.ClearCache();
            Events.ClearCache();
            AuditLog.ClearCache();
            if (userConsent != null) userConsent.ClearCache();
        }

        /// <summary>
        /// Reads the device's data into the caches, raising OnFetchCompleted for each part; nothing while disconnected.
        /// </summary>
        public void FetchCache()
        {
            if (device == null) return;
            Info.Fetch();
            Fetched(Info);
            Assets.Fetch();
            Fetched(Assets);
            Storage.GetEnterpriseEntries();
            Fetched(Storage);
            Watchdog.GetWatchdogAgents();
            Fetched(Watchdog);
            Fetched(CircuitBreaker);
            Events.GetEvents();
            Fetched(Events);
            AuditLog.GetRecords();
            Fetched(AuditLog);
        }

        private void Fetched(object part)
        {
            FetchHandler handler = OnFetchCompleted;
            if (handler != null) handler(this, part);
        }

        /// <summary>
        /// Keeps the certificate chain that a TLS connection of the connection group showed.
        /// </summary>
        public static void AddTlsCertificateCache(string connectionGroupName, X509Certificate2[] chain)
        {
            lock (tlsCertificateCache) tlsCertificateCache[connectionGroupName] = chain;
        }

        /// <summary>
        /// Loads ahead of the first connection what connecting and saving need: the device file and the serializer
        /// of the saved systems.
        /// </summary>
        public static void PreLoadModules()
        {
            AmtDevice.Find("", 0);
            new XmlSerializer(typeof(AmtSerialSystemSettings[]));
        }

        private void ChangeState(AmtSystemObjState newState)
        {
            state = newState;
            ObjectStateHandler handler = OnStateChanged;
            if (handler != null) handler(this);
        }
    }
}

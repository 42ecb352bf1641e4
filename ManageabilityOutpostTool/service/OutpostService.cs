using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.ServiceProcess;
using ManageabilityOutpostTool;
using ManageabilityStack;
using Permissions = ManageabilityOutpostTool.SerialAgentPermissionCtl.Permissions;

namespace ManageabilityOutpostToolService
{
    /// <summary>
    /// The Outpost service: keeps a connection to the local device, acts as the local agent of
    /// the enabled watchdogs and runs the serial agent. The control panel sets it up through
    /// OutpostDataRegistry and custom commands; the service reports back there (Connected,
    /// SerialAgent).
    /// </summary>
    public class OutpostService : ServiceBase
    {
        /// <summary>
        /// The custom commands the control panel sends (service custom commands are 128 to 255).
        /// </summary>
        public enum OutpostCustomCommand
        {
            CONNECT_LOCAL_AMT = 128,
            DISCONNECT_LOCAL_AMT,
            ADD_WATCHDOG,
            UPDATE_WATCHDOG,
            REMOVE_WATCHDOG,
            ENABLE_SERIAL_AGENT,
            DISABLE_SERIAL_AGENT,
            UPDATE_SERIAL_AGENT_PERMISSIONS
        }

        /// <summary>
        /// How often the watchdog heartbeats are sent, in milliseconds.
        /// </summary>
        public const int HeartbeatPeriod = 10000;

        /// <summary>
        /// A failure HRESULT: the permission is denied.
        /// </summary>
        public const int E_ACCESSDENIED = unchecked((int)0x80070005);

        /// <summary>
        /// A failure HRESULT: no such provider or query.
        /// </summary>
        public const int E_INVALIDARG = unchecked((int)0x80070057);

        /// <summary>
        /// The diagnostic providers of the serial agent: provider, the permission that its queries need, and
        /// each query with the WMI query that answers it.
        /// </summary>
        private static readonly object[][] providers =
        {
            new object[] { "IntelDP.Win32ServiceInfo", Permissions.ServiceInformation, "Get All Win32 Service Information", "SELECT * FROM Win32_Service" },
            new object[] { "Win32ProcessInfo", Permissions.ProcessInformation, "Get All Processes", "SELECT * FROM Win32_Process" },
            new object[] { "Win32HardwareInventory", Permissions.HardwareInventory, "Get Operating System", "SELECT * FROM Win32_OperatingSystem", "Get Processors", "SELECT * FROM Win32_Processor", "Get BIOS", "SELECT * FROM Win32_BIOS", "Get Logical Disks", "SELECT * FROM Win32_LogicalDisk" },
            new object[] { "Win32EventLogs", Permissions.EventLogs, "Get System Events", "SELECT * FROM Win32_NTLogEvent" }
        };

        private AmtSystem amtSystem = null;
        private AmtWatchdogLocal watchdogs = new AmtWatchdogLocal();
        /// <summary>
        /// The serial agent's driver on the serial-over-LAN port, while the agent is on.
        /// </summary>
        private SerialHighDriver serialAgent = null;
        private int[] permissions = new int[8];

        public OutpostService()
        {
            ServiceName = ServiceCtlClass.ServiceName;
            CanStop = true;
            CanShutdown = true;
        }

        /// <summary>
        /// Loads the permissions and the watchdogs, restores the serial agent and connects if
        /// ConnectAutomatic is "True".
        /// </summary>
        protected override void OnStart(string[] args)
        {
            LoadPermissions();
            watchdogs.Load((string)RegistryCtlClass.OutpostDataRegistry.GetValue("WatchdogsEx", ""));
            watchdogs.Start(HeartbeatPeriod);
            if (Boolean.TrueString == RegistryCtlClass.OutpostDataRegistry.GetValue("SerialAgent", Boolean.FalseString).ToString())
                SetSerialAgent(true);
            if (Boolean.TrueString == RegistryCtlClass.OutpostDataRegistry.GetValue("ConnectAutomatic", Boolean.FalseString).ToString())
                Connect();
        }

        /// <summary>
        /// Stops the agents and disconnects.
        /// </summary>
        protected override void OnStop()
        {
            watchdogs.Stop();
            CloseSerialAgent();
            Disconnect();
        }

        protected override void OnShutdown()
        {
            OnStop();
        }

        protected override void OnCustomCommand(int command)
        {
            switch ((OutpostCustomCommand)command)
            {
                case OutpostCustomCommand.CONNECT_LOCAL_AMT:
                    Connect();
                    break;
                case OutpostCustomCommand.DISCONNECT_LOCAL_AMT:
                    Disconnect();
                    break;
                case OutpostCustomCommand.ADD_WATCHDOG:
                case OutpostCustomCommand.UPDATE_WATCHDOG:
                case OutpostCustomCommand.REMOVE_WATCHDOG:
                    watchdogs.Load((string)RegistryCtlClass.OutpostDataRegistry.GetValue("WatchdogsEx", ""));
                    break;
                case OutpostCustomCommand.ENABLE_SERIAL_AGENT:
                    SetSerialAgent(true);
                    break;
                case OutpostCustomCommand.DISABLE_SERIAL_AGENT:
                    SetSerialAgent(false);
                    break;
                case OutpostCustomCommand.UPDATE_SERIAL_AGENT_PERMISSIONS:
                    LoadPermissions();
                    break;
            }
        }

        public void DebugStart(string[] args)
        {
            OnStart(args);
        }

        public void DebugStop()
        {
            OnStop();
        }

        public void DebugShutdown()
        {
            OnShutdown();
        }

        public void DebugCustomCommand(int command)
        {
            OnCustomCommand(command);
        }

        /// <summary>
        /// Connects to the local device with the stored account; Connected becomes "True" once
        /// connected.
        /// </summary>
        private void Connect()
        {
            Disconnect();
            string user = (string)RegistryCtlClass.OutpostDataRegistry.GetValue("Username", "admin");
            byte[] passwordBin = (byte[])RegistryCtlClass.OutpostDataRegistry.GetValue("PasswordBin", new byte[] { });
            string password = "";
            if (0 != passwordBin.Length)
            {
                CryptProtectClass cp = new CryptProtectClass(CryptProtectClass.cpStore.LocalMachine);
                password = cp.ByteArrayToStr(cp.Decrypt(passwordBin, null));
            }

            amtSystem = new AmtSystem("localhost", 16992, user, password, false, false);
            amtSystem.OnStateChanged += amtSystem_OnStateChanged;
            watchdogs.amtSystem = amtSystem;
            amtSystem.Connect();
        }

        /// <summary>
        /// Disconnects from the local device and sets Connected to "False".
        /// </summary>
        private void Disconnect()
        {
            AmtSystem amt = amtSystem;
            amtSystem = null;
            watchdogs.amtSystem = null;
            if (null != amt)
            {
                amt.OnStateChanged -= amtSystem_OnStateChanged;
                amt.Disconnect();
            }
            RegistryCtlClass.OutpostDataRegistry.SetValue("Connected", Boolean.FalseString);
        }

        /// <summary>
        /// Reports the connection state in Connected; raised on a worker thread.
        /// </summary>
        private void amtSystem_OnStateChanged(AmtSystem computer)
        {
            if (computer != amtSystem)
                return;
            if (AmtSystemObjState.Connected == computer.State)
            {
                RegistryCtlClass.OutpostDataRegistry.SetValue("Connected", Boolean.TrueString);
                watchdogs.Heartbeat();
            }
            else if (AmtSystemObjState.Disconnected == computer.State)
            {
                RegistryCtlClass.OutpostDataRegistry.SetValue("Connected", Boolean.FalseString);
            }
        }

        /// <summary>
        /// Turns the serial agent on or off and reports it in SerialAgent. On, it opens the serial-over-LAN port
        /// and answers what comes on it.
        /// </summary>
        private void SetSerialAgent(bool enable)
        {
            CloseSerialAgent();
            if (enable)
            {
                Stream port = null;
                try
                {
                    string serialPort = DevDriCtlClass.GetSOLPortName();
                    if (serialPort != null)
                    {
                        SerialPort sp = new SerialPort(serialPort);
                        sp.Open();
                        port = sp.BaseStream;
                    }
                }
                catch (DllNotFoundException)
                {
                    // No Windows setup API (Mono): the host end of the local device stand-in's link.
                    AmtDevice local = AmtDevice.Find("localhost", 16992);
                    if (local != null) port = local.OpenSerialHost();
                }
                if (port != null)
                {
                    serialAgent = new SerialHighDriver(port);
                    serialAgent.ProcessDataBlockEvent += serialAgent_ProcessDataBlock;
                    serialAgent.Start();
                }
            }
            RegistryCtlClass.OutpostDataRegistry.SetValue("SerialAgent", enable.ToString());
        }

        private void CloseSerialAgent()
        {
            if (serialAgent != null) serialAgent.Close();
            serialAgent = null;
        }

        private bool Allowed(Permissions p)
        {
            return 0 != permissions[(int)p];
        }

        /// <summary>
        /// Answers a data block of the serial link: "WMIQ|" and a WMI query in the name (answered in a "WMIQ"
        /// block), or a SOLQuery in a "DIAG" block (answered with a SOLResponse). A denied query gets a
        /// failure HRESULT.
        /// </summary>
        private void serialAgent_ProcessDataBlock(SerialHighDriver sender, string name, byte[] data)
        {
            if (name.StartsWith("WMIQ|"))
            {
                if (Allowed(Permissions.RunWmiQueries))
                    sender.WriteDataBlock("WMIQ", ManagementData.ToBinary(new ManagementData[] { ManagementData.GetWmiQuery(name.Substring(5)) }));
                else
                    sender.WriteDataBlock("DIAG", new SOLResponse(0, E_ACCESSDENIED, null, null).Serialize());
            }
            else if (name == "DIAG")
            {
                sender.WriteDataBlock("DIAG", Answer(new SOLQuery(data)).Serialize());
            }
        }

        private SOLResponse Answer(SOLQuery q)
        {
            List<string> names = new List<string>();
            if (q.Method == "GetNames")
            {
                if (!Allowed(Permissions.ListProviders)) return new SOLResponse(q.Sequence, E_ACCESSDENIED, null, null);
                foreach (object[] p in providers) names.Add((string)p[0]);
                return new SOLResponse(q.Sequence, 0, names.ToArray(), null);
            }
            foreach (object[] p in providers)
            {
                if ((string)p[0] != q.Target) continue;
                if (q.Method == "GetQueries")
                {
                    if (!Allowed(Permissions.ListProviderQueries)) return new SOLResponse(q.Sequence, E_ACCESSDENIED, null, null);
                    for (int i = 2; i < p.Length; i += 2) names.Add((string)p[i]);
                    return new SOLResponse(q.Sequence, 0, names.ToArray(), null);
                }
                for (int i = 2; i < p.Length; i += 2)
                {
                    if ((string)p[i] != q.Method) continue;
                    if (!Allowed(Permissions.RunProviderQueries) || !Allowed((Permissions)p[1])) return new SOLResponse(q.Sequence, E_ACCESSDENIED, null, null);
                    return new SOLResponse(q.Sequence, 0, null, new ManagementData[] { ManagementData.GetWmiQuery("WMI||" + p[i + 1]) });
                }
            }
            return new SOLResponse(q.Sequence, E_INVALIDARG, null, null);
        }

        /// <summary>
        /// Reads the serial agent's permissions.
        /// </summary>
        private void LoadPermissions()
        {
            for (int p = 0; p < permissions.Length; p++)
                permissions[p] = SerialAgentPermissionCtl.GetPermission((Permissions)p);
        }
    }
}

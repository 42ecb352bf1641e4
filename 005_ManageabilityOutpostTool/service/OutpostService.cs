using System;
using System.ServiceProcess;
using ManageabilityOutpostTool;
using ManageabilityStack;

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

        private AmtSystem amtSystem = null;
        private AmtWatchdogLocal watchdogs = new AmtWatchdogLocal();
        private bool serialAgent = false;
        /// <summary>
        /// The serial-over-LAN port the serial agent uses; null when none is found.
        /// </summary>
        private string serialPort = null;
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
            serialAgent = false;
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
        /// Turns the serial agent on or off and reports it in SerialAgent.
        /// </summary>
        private void SetSerialAgent(bool enable)
        {
            serialPort = null;
            if (enable)
            {
                try
                {
                    serialPort = DevDriCtlClass.GetSOLPortName();
                }
                catch (DllNotFoundException)
                {
                    // No Windows setup API (Mono): the agent has no port.
                }
            }
            serialAgent = enable;
            RegistryCtlClass.OutpostDataRegistry.SetValue("SerialAgent", enable.ToString());
        }

        /// <summary>
        /// Reads the serial agent's permissions.
        /// </summary>
        private void LoadPermissions()
        {
            for (int p = 0; p < permissions.Length; p++)
                permissions[p] = SerialAgentPermissionCtl.GetPermission((SerialAgentPermissionCtl.Permissions)p);
        }
    }
}

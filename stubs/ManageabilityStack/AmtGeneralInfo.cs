// Stand-in for the stack library's general information of a managed system: its provisioning, read from the
// connected device stand-in (AmtDevice.cs) and kept in a cache until ClearCache, and unprovisioning.
using System;

namespace ManageabilityStack
{
    public enum ProvisioningStateType
    {
        PreSetupMode,
        InSetupMode,
        PostSetupMode
    }

    /// <summary>
    /// General information of a managed system.
    /// </summary>
    public class AmtGeneralInfo
    {
        public enum ProvisioningMode { Enterprise, SmallBusiness }

        private AmtSystem system;
        private AmtDevice cache;
        private ProvisioningStateType state;
        private ProvisioningMode mode;

        public AmtGeneralInfo(AmtSystem system)
        {
            this.system = system;
        }

        public ProvisioningStateType GetProvisioningState()
        {
            lock (this) { Fetch(); return state; }
        }

        public ProvisioningMode GetProvisioningMode()
        {
            lock (this) { Fetch(); return mode; }
        }

        public ushort GetDHCPv6ConfigurationTimeout()
        {
            return Device.Dhcpv6Timeout;
        }

        public AmtCallStatus SetDHCPv6ConfigurationTimeout(ushort timeout)
        {
            Device.Dhcpv6Timeout = timeout;
            return AmtCallStatus.Ok;
        }

        private AmtDevice Device { get { return system.ConnectedDevice; } }

        public void ClearCache()
        {
            lock (this) cache = null;
        }

        /// <summary>
        /// Returns the device to its pre-setup state; it resets, which ends the connection.
        /// </summary>
        public void Unprovision()
        {
            AmtDevice d = Device;
            d.ProvisioningState = "Pre";
            d.Audit(system.Username, "Security Administration", "Unprovisioned");
            d.LogEvent("Provisioning", "Warning", "The device was unprovisioned");
            ClearCache();
            system.Disconnect();
        }

        /// <summary>
        /// Reads the connected device's values unless they are cached.
        /// </summary>
        internal void Fetch()
        {
            lock (this)
            {
                if (cache != null) return;
                AmtDevice d = Device;
                state = (ProvisioningStateType)Enum.Parse(typeof(ProvisioningStateType), d.ProvisioningState + "SetupMode");
                mode = (ProvisioningMode)Enum.Parse(typeof(ProvisioningMode), d.ProvisioningMode);
                cache = d;
            }
        }
    }
}

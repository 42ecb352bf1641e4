// Stand-in for the stack library's KVM settings of a system: each call reads or changes the KVM state of the
// connected device stand-in (AmtDevice.Kvm.cs).
using System.Linq;

namespace ManageabilityStack
{
    /// <summary>
    /// Remote desktop (KVM) settings of a managed system. Reads give null and writes throw while it is not connected.
    /// </summary>
    public class AmtKVM
    {
        public enum KVMStates { Unknown, Disabled, MEBxDisabled, EnabledForRedirection, EnabledFor5900, EnabledForBoth }

        public enum EnabledStateValues { Disabled, EnabledAndRunAsSet }

        private AmtSystem system;

        public AmtKVM(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// The connected device; throws while the system is not connected.
        /// </summary>
        private AmtDevice Device { get { return system.ConnectedDevice; } }

        private AmtDevice.KvmSettings Settings { get { return Device.Kvm; } }

        /// <summary>
        /// Whether KVM is on and on which ports; MEBxDisabled when the firmware setup turned it off.
        /// </summary>
        public KVMStates? KVMState
        {
            get
            {
                AmtDevice.KvmSettings k = system.Device?.Kvm;
                if (k == null) return null;
                if (!k.MebxEnabled) return KVMStates.MEBxDisabled;
                if (!k.Enabled) return KVMStates.Disabled;
                if (k.RedirectionPort && k.Port5900) return KVMStates.EnabledForBoth;
                if (k.RedirectionPort) return KVMStates.EnabledForRedirection;
                return k.Port5900 ? KVMStates.EnabledFor5900 : KVMStates.Disabled;
            }
        }

        /// <summary>
        /// True when a session needs the user's consent: the device's consent level is KVM or above. Setting it
        /// true raises a level of none to KVM; false lowers it to none.
        /// </summary>
        public bool? KVMOptInRequired
        {
            get
            {
                AmtDevice d = system.Device;
                return d == null ? (bool?)null : d.Consent.Required != AmtUserConsent.OptInRequiredValues.NoneNecessary;
            }
            set
            {
                AmtDevice.ConsentState c = Device.Consent;
                lock (c) if (!value.Value) c.Required = AmtUserConsent.OptInRequiredValues.NoneNecessary; else if (c.Required == AmtUserConsent.OptInRequiredValues.NoneNecessary) c.Required = AmtUserConsent.OptInRequiredValues.KVM;
                system.UserConsent.ClearCache();
            }
        }

        /// <summary>
        /// Seconds that the user has to give consent.
        /// </summary>
        public ushort? KVMOptInTimeout
        {
            get { return system.Device?.Kvm.OptInTimeout; }
            set { Settings.OptInTimeout = value.Value; }
        }

        /// <summary>
        /// Monitor shown first: 0 primary, 1 secondary.
        /// </summary>
        public ushort? KVMDefaultScreen
        {
            get { return system.Device?.Kvm.DefaultScreen; }
            set { Settings.DefaultScreen = value.Value; }
        }

        /// <summary>
        /// Minutes of TCP session timeout.
        /// </summary>
        public ushort? KVMSessionTimeout
        {
            get { return system.Device?.Kvm.SessionTimeout; }
            set { Settings.SessionTimeout = value.Value; }
        }

        /// <summary>
        /// Opens or closes the redirection port; refused while KVM is disabled in firmware setup.
        /// </summary>
        public bool KVMRedirectionPortEnabled
        {
            set { AmtDevice.KvmSettings k = Settings; if (k.MebxEnabled) k.RedirectionPort = value; }
        }

        /// <summary>
        /// Opens or closes the standard port (5900); refused while KVM is disabled in firmware setup.
        /// </summary>
        public bool KVMPort5900Enabled
        {
            set { AmtDevice.KvmSettings k = Settings; if (k.MebxEnabled) k.Port5900 = value; }
        }

        /// <summary>
        /// Turns KVM on or off; refused while KVM is disabled in firmware setup.
        /// </summary>
        public void EnableKVMPort(EnabledStateValues value)
        {
            AmtDevice.KvmSettings k = Settings;
            if (k.MebxEnabled) k.Enabled = value == EnabledStateValues.EnabledAndRunAsSet;
        }

        /// <summary>
        /// Sets the standard port password. The device takes only a strong password of 8 characters: upper and
        /// lower case letters, a digit and another sign. False when refused or not connected.
        /// </summary>
        public bool SetKVMRfbPassword(string password)
        {
            AmtDevice d = system.Device;
            if (d == null || password == null || password.Length != 8 || !password.Any(char.IsUpper) || !password.Any(char.IsLower) || !password.Any(char.IsDigit) || password.All(char.IsLetterOrDigit)) return false;
            d.Kvm.RfbPassword = password;
            return true;
        }
    }
}

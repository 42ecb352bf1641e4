// Stand-in for the stack library's remote control of a managed system: the boot capabilities come from the
// device's <BootCapabilities X="true|false" .../> element of the device file (an absent X is not reported); the
// power commands change the power of the device's host (AmtDevice.Power.cs).
using System.Reflection;
using System.Xml;
using Intel.Manageability.Cim.Typed;

namespace ManageabilityStack
{
    public partial class AmtSystem
    {
        private AmtRemoteControl remote;

        /// <summary>
        /// The system's remote control (power and boot).
        /// </summary>
        public AmtRemoteControl Remote
        {
            get
            {
                if (remote == null) remote = new AmtRemoteControl(this);
                return remote;
            }
        }
    }

    /// <summary>
    /// Remote control of a managed system.
    /// </summary>
    public class AmtRemoteControl
    {
        public enum RemoteControlCommand { PowerUp, PowerDown, Reset, PowerCycle }

        private AmtSystem system;

        public AmtRemoteControl(AmtSystem system)
        {
            this.system = system;
        }

        private AmtDevice Device { get { return system.ConnectedDevice; } }

        /// <summary>
        /// True while the system's host is on.
        /// </summary>
        public bool GetPowerState()
        {
            return Device.PowerOn;
        }

        /// <summary>
        /// Turns the host on or off, or resets it (which turns it on).
        /// </summary>
        public void SendRemoteControl(RemoteControlCommand command)
        {
            Device.SetPower(system.Username, command.ToString(), command != RemoteControlCommand.PowerDown);
        }

        /// <summary>
        /// Asks the connected device which boot options it supports.
        /// </summary>
        public AMT_BootCapabilities GetBootCapabilities()
        {
            AMT_BootCapabilities bc = new AMT_BootCapabilities();
            XmlElement e = Device.Child("BootCapabilities");
            if (e == null) return bc;
            foreach (XmlAttribute a in e.Attributes)
            {
                FieldInfo value = typeof(AMT_BootCapabilities).GetField(a.Name);
                if (value == null) continue;
                value.SetValue(bc, bool.Parse(a.Value));
                typeof(AMT_BootCapabilities).GetField(a.Name + "Exist").SetValue(bc, true);
            }
            return bc;
        }
    }
}

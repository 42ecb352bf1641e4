// Stand-in for the device's control of its host's power: the host is on unless the device's element of the device
// file says power="off"; each change is logged as an event (and sent as an alert) and audited.
namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private bool? powerOn;

        public bool PowerOn
        {
            get { lock (this) return powerOn ?? (powerOn = Element == null || Element.GetAttribute("power") != "off").Value; }
        }

        /// <summary>
        /// Turns the host on or off (a reset leaves it on) for the account.
        /// </summary>
        public void SetPower(string initiator, string command, bool on)
        {
            lock (this) powerOn = on;
            Audit(initiator, "Remote Control", command);
            LogEvent("Remote Control", "Information", command + ": the system is " + (on ? "on" : "off"));
        }
    }
}

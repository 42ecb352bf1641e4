// Stand-in for the stack library's managed system: its user consent service and reboot (see AmtUserConsent.cs).
using System.Threading;

namespace ManageabilityStack
{
    public partial class AmtSystem
    {
        private AmtUserConsent userConsent;

        public AmtUserConsent UserConsent
        {
            get
            {
                if (userConsent == null) Interlocked.CompareExchange(ref userConsent, new AmtUserConsent(this), null);
                return userConsent;
            }
        }

        /// <summary>
        /// Reboots the connected system; false while disconnected.
        /// </summary>
        public bool Reboot()
        {
            AmtDevice d = Device;
            if (d == null) return false;
            d.Reboot();
            return true;
        }
    }
}

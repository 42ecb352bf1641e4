// Stand-in for the managed device's IPv6 state beside each interface's settings (AmtDevice.Items, elements Ipv6 of
// <Network>): the interfaces where IPv6 is enabled.
using System.Collections.Generic;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        /// <summary>
        /// The instance IDs of the interfaces with IPv6 enabled.
        /// </summary>
        public HashSet<string> Ipv6Enabled = new HashSet<string>();
    }
}

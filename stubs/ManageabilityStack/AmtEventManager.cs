// Stand-in for the stack library's alerts (events that a device sends) and event logs of a managed system.
using System.Net;

namespace ManageabilityStack
{
    /// <summary>
    /// An alert that a device sent.
    /// </summary>
    public class AmtAlert
    {
        public IPAddress TrapSource;
        public uint SequenceNumber;
    }

    /// <summary>
    /// The events of a managed system and the alerts it sends.
    /// </summary>
    public class AmtEventManager
    {
        public delegate void AmtNetworkEventHandler(AmtEventManager source, AmtSystem system, AmtAlert alert);

        public event AmtNetworkEventHandler OnAlert;
    }

    /// <summary>
    /// Receives the alerts of every device.
    /// </summary>
    public class AmtTrapListener
    {
        public delegate void AmtNetworkEventHandler(IPEndPoint endPoint, AmtAlert alert);
    }

    /// <summary>
    /// The audit log of a managed system.
    /// </summary>
    public class AmtAuditLog
    {
    }

    /// <summary>
    /// The remote access (inverse console) settings of a managed system.
    /// </summary>
    public class AmtRemoteAccessAdmin
    {
    }
}

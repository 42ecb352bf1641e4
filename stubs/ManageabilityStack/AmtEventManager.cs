// Stand-in for the stack library's alerts (events that a device sends), the listener of every device's alerts and
// the event and audit logs of a managed system, read from the connected device stand-in (AmtDevice.Events.cs).
using System;
using System.Collections.Generic;
using System.Net;

namespace ManageabilityStack
{
    /// <summary>
    /// A record of a device's event log.
    /// </summary>
    public class AmtEventRecord
    {
        public DateTime Time;
        public string Source, Severity, Description;
    }

    /// <summary>
    /// A record of a device's audit log: who did what, through which part of the device.
    /// </summary>
    public class AmtAuditRecord
    {
        public DateTime Time;
        public string Initiator, Application, Description;
    }

    /// <summary>
    /// An alert that a device sent: the event it logged, numbered in the order the device sent them.
    /// </summary>
    public class AmtAlert
    {
        public IPAddress TrapSource;
        public uint SequenceNumber;
        public AmtEventRecord Event;
    }

    /// <summary>
    /// The events of a managed system and the alerts it sends.
    /// </summary>
    public class AmtEventManager
    {
        public delegate void AmtNetworkEventHandler(AmtEventManager source, AmtSystem system, AmtAlert alert);

        private AmtSystem system;
        private AmtDeviceCache cache;
        private AmtNetworkEventHandler onAlert;

        public AmtEventManager(AmtSystem system)
        {
            this.system = system;
            cache = new AmtDeviceCache(system);
        }

        /// <summary>
        /// Raised on the device's thread for each alert of the device that the system is connected to.
        /// </summary>
        public event AmtNetworkEventHandler OnAlert
        {
            add
            {
                lock (this)
                {
                    if (onAlert == null) AmtDevice.AlertSent += DeviceAlert;
                    onAlert += value;
                }
            }
            remove
            {
                lock (this)
                {
                    onAlert -= value;
                    if (onAlert == null) AmtDevice.AlertSent -= DeviceAlert;
                }
            }
        }

        /// <summary>
        /// The device's event log, oldest first.
        /// </summary>
        public AmtEventRecord[] GetEvents()
        {
            return cache.Get<AmtEventRecord>("Events", "Event");
        }

        public void ClearCache()
        {
            cache.Clear();
        }

        private void DeviceAlert(AmtDevice device, AmtAlert alert)
        {
            if (system.Device != device) return;
            cache.Clear();
            AmtNetworkEventHandler handler = onAlert;
            if (handler != null) handler(this, system, alert);
        }
    }

    /// <summary>
    /// Receives the alerts of every device, and keeps them.
    /// </summary>
    public class AmtTrapListener
    {
        public delegate void AmtNetworkEventHandler(IPEndPoint endPoint, AmtAlert alert);

        /// <summary>
        /// Raised on the device's thread for each alert received.
        /// </summary>
        public event AmtNetworkEventHandler OnAlert;

        private List<AmtAlert> alerts = new List<AmtAlert>();

        public void Start()
        {
            AmtDevice.AlertSent += Received;
        }

        public void Stop()
        {
            AmtDevice.AlertSent -= Received;
        }

        /// <summary>
        /// The alerts received since the start, oldest first.
        /// </summary>
        public AmtAlert[] Alerts
        {
            get { lock (alerts) return alerts.ToArray(); }
        }

        private void Received(AmtDevice device, AmtAlert alert)
        {
            lock (alerts) alerts.Add(alert);
            AmtNetworkEventHandler handler = OnAlert;
            if (handler != null) handler(new IPEndPoint(alert.TrapSource, device.Port), alert);
        }
    }

    /// <summary>
    /// The audit log of a managed system.
    /// </summary>
    public class AmtAuditLog
    {
        private AmtDeviceCache cache;

        public AmtAuditLog(AmtSystem system)
        {
            cache = new AmtDeviceCache(system);
        }

        /// <summary>
        /// The device's audit log, oldest first.
        /// </summary>
        public AmtAuditRecord[] GetRecords()
        {
            return cache.Get<AmtAuditRecord>("AuditLog", "Record");
        }

        public void ClearCache()
        {
            cache.Clear();
        }
    }

    /// <summary>
    /// The remote access (inverse console) settings of a managed system.
    /// </summary>
    public class AmtRemoteAccessAdmin
    {
    }
}

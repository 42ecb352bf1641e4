// Stand-in for the device's event log, audit log and alerts: the records of the device file (<Events><Event .../>
// and <AuditLog><Record .../>, AmtDevice.Items) and those that the device adds as its state changes. Each event that
// the device logs also goes out as an alert to the trap listeners and to the systems connected to it.
using System;
using System.Collections.Generic;
using System.Net;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        public delegate void AlertHandler(AmtDevice device, AmtAlert alert);

        /// <summary>
        /// Raised, on the thread of the change, for each alert that a device sends.
        /// </summary>
        public static event AlertHandler AlertSent;

        private uint alertSequence;

        /// <summary>
        /// Adds the event to the device's event log and sends it as an alert.
        /// </summary>
        public void LogEvent(string source, string severity, string description)
        {
            AmtEventRecord record = new AmtEventRecord { Time = DateTime.Now, Source = source, Severity = severity, Description = description };
            AmtAlert alert = new AmtAlert { TrapSource = IPAddress.Parse(Address), Event = record };
            List<AmtEventRecord> log = Items<AmtEventRecord>("Events", "Event");
            lock (log)
            {
                log.Add(record);
                alert.SequenceNumber = ++alertSequence;
            }
            AlertHandler handler = AlertSent;
            if (handler != null) handler(this, alert);
        }

        /// <summary>
        /// Adds a record of what the account did to the device's audit log.
        /// </summary>
        public void Audit(string initiator, string application, string description)
        {
            List<AmtAuditRecord> log = Items<AmtAuditRecord>("AuditLog", "Record");
            lock (log) log.Add(new AmtAuditRecord { Time = DateTime.Now, Initiator = initiator, Application = application, Description = description });
        }
    }
}

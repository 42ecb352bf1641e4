using System.Collections.Generic;
using System.Linq;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The audit log of a connected system (obj1): who did what on the device, newest first.
    /// </summary>
    public class AuditLogPanel : ListPanel
    {
        public AuditLogPanel() : base("Audit Log", true, "Time", "Initiator", "Application", "Event")
        {
        }

        protected override IEnumerable<string[]> Rows()
        {
            AmtAuditRecord[] records = computer.AuditLog.GetRecords();
            infoLabel.Text = records.Length + " records";
            return records.Reverse().Select(r => new string[] { r.Time.ToString("G"), r.Initiator, r.Application, r.Description });
        }

        protected override void ClearCache()
        {
            computer.AuditLog.ClearCache();
        }
    }
}

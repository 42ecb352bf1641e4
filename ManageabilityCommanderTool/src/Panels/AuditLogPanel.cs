using System.Linq;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The audit log of a connected system (obj1): who did what on the device, newest first; Refresh reads it again.
    /// </summary>
    public class AuditLogPanel : ListPanel
    {
        public AuditLogPanel() : base("Audit Log", "Refresh", "Time", "Initiator", "Application", "Event")
        {
        }

        protected override void Fill()
        {
            foreach (AmtAuditRecord r in computer.AuditLog.GetRecords().Reverse()) Add(r, r.Time.ToString("G"), r.Initiator, r.Application, r.Description);
        }

        protected override void Edit()
        {
            computer.AuditLog.ClearCache();
            UpdatePanel();
        }
    }
}

using System.Windows.Forms;

// The panels of the jobs that their own issues bring (hardware aside: networking, filters, policies, heuristics,
// watchdogs, storage, event and audit logs). Until then each shows nothing.
namespace ManageabilityCommanderTool.Panels
{
    public class PendingPanel : UserControl, PanelInterface
    {
        public void Setup(MainForm parent, object obj1, object obj2) { }
        public void Cleanup() { }
        public void UpdatePanel() { }
        public void ForceUpdatePanel() { }
        public void PerformAction(string command, object[] args) { }
    }

    public class EventPanel : PendingPanel { }
    public class AuditLogPanel : PendingPanel { }
    public class StoragePanel : PendingPanel { }
    public class StorageBlockPanel : PendingPanel { }
}

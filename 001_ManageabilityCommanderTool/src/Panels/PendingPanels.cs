using System.Windows.Forms;

// The panels of the jobs that their own issues bring (hardware aside: networking, filters, policies, heuristics,
// watchdogs). Until then each shows nothing.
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

    public class NetworkingPanel : PendingPanel { }
    public class WatchdogsPanel : PendingPanel { }
    public class WatchdogAgentPanel : PendingPanel { }
    public class NetworkFilterPanel : PendingPanel { }
    public class HeuristicPanel : PendingPanel { }
    public class NetworkPolicies : PendingPanel { }
    public class NetworkPolicyPanel : PendingPanel { }
}

/*
 * Lists one row per watchdog agent, tagged with the agent. Each agent's state is read from the
 * watchdog service.
 */
using ManageabilityStack;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The watchdog agents of a system and their state.
    /// </summary>
    public class WatchdogsPanel : ListPanel
    {
        public WatchdogsPanel() : base(Resources.TreeNode_Watchdogs, null, "Agent", "Agent ID", "Timeout", "State")
        {
            // Widens the column at index 1 to 230 pixels.
            listView.Columns[1].Width = 230;
        }

        protected override void Fill()
        {
            foreach (AmtWatchdogAgent a in computer.Watchdog.GetWatchdogAgents())
                Add(a, a.Name, a.AgentID.ToString(), a.TimeoutInterval + " s", computer.Watchdog.GetAgentState(a).ToString());
        }
    }
}

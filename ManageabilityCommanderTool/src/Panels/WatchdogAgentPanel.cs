using System;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// A watchdog agent (obj2, an AmtWatchdogAgent): its state, which the refresh timer keeps current, and the
    /// policies it activates when it expires.
    /// </summary>
    public class WatchdogAgentPanel : ListPanel
    {
        public WatchdogAgentPanel() : base("", null, "Property", "Value") { }

        protected override void Fill()
        {
            AmtCompleteWatchdogAgent agent = computer.Watchdog.GetCompleteWatchdogAgent((AmtWatchdogAgent)item);
            titleLabel.Text = agent.Agent.Name;
            Add(null, "Agent ID", agent.Agent.AgentID.ToString());
            Add(null, "Timeout", agent.Agent.TimeoutInterval + " s");
            Add(null, "State", computer.Watchdog.GetAgentState(agent.Agent).ToString());
            foreach (CircuitBreakerPolicyInfoType p in computer.CircuitBreaker.GetCircuitBreakerPolicies())
                if (Array.IndexOf(agent.ExpiredPolicies, p.PolicyCreationHandle) >= 0) Add(null, "Policy on expiry", p.Policy.PolicyName);
        }
    }
}

// Stand-in for the managed device's watchdog beside its agents (AmtDevice.Items, elements Agent of <Watchdogs>)
// and their heartbeats: the actions of each agent and the state that the heartbeats give it.
using System;
using System.Collections.Generic;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        /// <summary>
        /// For each agent ID, the policies activated on every interface while the agent is expired.
        /// </summary>
        public Dictionary<Guid, uint[]> WatchdogExpiredPolicies = new Dictionary<Guid, uint[]>();

        public AmtWatchdogState WatchdogState(AmtWatchdogAgent agent)
        {
            DateTime last;
            lock (WatchdogHeartbeats) if (!WatchdogHeartbeats.TryGetValue(agent.AgentID, out last)) return AmtWatchdogState.NotStarted;
            return DateTime.Now - last > TimeSpan.FromSeconds(agent.TimeoutInterval) ? AmtWatchdogState.Expired : AmtWatchdogState.Running;
        }

        /// <summary>
        /// The policies that the expired agents activate.
        /// </summary>
        public List<uint> ExpiredAgentPolicies()
        {
            List<uint> policies = new List<uint>();
            List<AmtWatchdogAgent> agents = Items<AmtWatchdogAgent>("Watchdogs", "Agent");
            lock (agents)
            {
                foreach (AmtWatchdogAgent a in agents)
                {
                    uint[] p;
                    lock (WatchdogExpiredPolicies) WatchdogExpiredPolicies.TryGetValue(a.AgentID, out p);
                    if (p != null && WatchdogState(a) == AmtWatchdogState.Expired) policies.AddRange(p);
                }
            }
            return policies;
        }
    }
}

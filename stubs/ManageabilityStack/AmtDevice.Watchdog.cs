// Stand-in for the managed device's watchdog beside its agents (AmtDevice.Items, elements Agent of <Watchdogs>)
// and their heartbeats: the actions of each agent and the state that the heartbeats give it; an agent whose
// heartbeats stop is logged as an event (and sent as an alert).
using System;
using System.Collections.Generic;
using System.Threading;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        /// <summary>
        /// For each agent ID, the policies activated on every interface while the agent is expired.
        /// </summary>
        public Dictionary<Guid, uint[]> WatchdogExpiredPolicies = new Dictionary<Guid, uint[]>();

        private Timer heartbeatWatch;
        private HashSet<Guid> expiredAgents = new HashSet<Guid>();

        /// <summary>
        /// From the first heartbeat on, looks each second for agents whose heartbeats stopped and logs each expiry once.
        /// </summary>
        public void WatchHeartbeats()
        {
            lock (this) if (heartbeatWatch == null) heartbeatWatch = new Timer(delegate { CheckHeartbeats(); }, null, 1000, 1000);
        }

        private void CheckHeartbeats()
        {
            List<AmtWatchdogAgent> agents = Items<AmtWatchdogAgent>("Watchdogs", "Agent");
            AmtWatchdogAgent[] all;
            lock (agents) all = agents.ToArray();
            foreach (AmtWatchdogAgent a in all)
            {
                bool expired = WatchdogState(a) == AmtWatchdogState.Expired, report = false;
                lock (expiredAgents)
                {
                    if (expired) report = expiredAgents.Add(a.AgentID);
                    else expiredAgents.Remove(a.AgentID);
                }
                if (report) LogEvent("Watchdog", "Critical", "Agent " + a.Name + ": the heartbeats stopped");
            }
        }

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

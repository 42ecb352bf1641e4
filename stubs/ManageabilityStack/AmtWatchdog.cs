// Stand-in for the stack library's watchdog of a managed system: the agents that the device watches are the
// device's state (AmtDevice.Items, the <Watchdogs><Agent .../> elements, and AmtDevice.Watchdog.cs), kept in a
// cache until ClearCache; an agent's state follows the heartbeats that its local agent sends.
using System;
using System.Collections.Generic;

namespace ManageabilityStack
{
    /// <summary>
    /// NotStarted until the first heartbeat, then Running, or Expired when no heartbeat came for TimeoutInterval.
    /// </summary>
    public enum AmtWatchdogState { NotStarted, Running, Expired }

    /// <summary>
    /// A watchdog agent that the device watches.
    /// </summary>
    public class AmtWatchdogAgent
    {
        public string Name;
        public Guid AgentID;
        /// <summary>Seconds without a heartbeat before the agent expires.</summary>
        public ushort TimeoutInterval = 30;
    }

    /// <summary>
    /// A watchdog agent with its actions, as copied and pasted: the policies (creation handles) that the device
    /// activates on every interface while the agent is expired.
    /// </summary>
    public class AmtCompleteWatchdogAgent
    {
        public AmtWatchdogAgent Agent;
        public uint[] ExpiredPolicies = new uint[0];
    }

    /// <summary>
    /// The watchdog of a managed system.
    /// </summary>
    public class AmtWatchdogManager
    {
        private AmtSystem system;
        private AmtDeviceCache cache;

        public AmtWatchdogManager(AmtSystem system)
        {
            this.system = system;
            cache = new AmtDeviceCache(system);
        }

        private List<AmtWatchdogAgent> Agents { get { return cache.Device.Items<AmtWatchdogAgent>("Watchdogs", "Agent"); } }

        public AmtWatchdogAgent[] GetWatchdogAgents()
        {
            return cache.Get<AmtWatchdogAgent>("Watchdogs", "Agent");
        }

        public void ClearCache()
        {
            cache.Clear();
        }

        /// <summary>
        /// The agent's state now (not cached).
        /// </summary>
        public AmtWatchdogState GetAgentState(AmtWatchdogAgent agent)
        {
            return cache.Device.WatchdogState(agent);
        }

        public AmtCompleteWatchdogAgent GetCompleteWatchdogAgent(AmtWatchdogAgent agent)
        {
            uint[] policies;
            lock (cache.Device.WatchdogExpiredPolicies) cache.Device.WatchdogExpiredPolicies.TryGetValue(agent.AgentID, out policies);
            return new AmtCompleteWatchdogAgent { Agent = agent, ExpiredPolicies = policies ?? new uint[0] };
        }

        /// <summary>
        /// Registers the agent with its actions, in place of an agent of the same ID.
        /// </summary>
        public void AddWatchdogAgent(AmtCompleteWatchdogAgent agent)
        {
            List<AmtWatchdogAgent> all = Agents;
            lock (all)
            {
                all.RemoveAll(a => a.AgentID == agent.Agent.AgentID);
                all.Add(agent.Agent);
            }
            lock (cache.Device.WatchdogExpiredPolicies) cache.Device.WatchdogExpiredPolicies[agent.Agent.AgentID] = agent.ExpiredPolicies;
            cache.Clear();
        }

        public void RemoveWatchdogAgent(AmtWatchdogAgent agent)
        {
            List<AmtWatchdogAgent> all = Agents;
            lock (all) all.RemoveAll(a => a.AgentID == agent.AgentID);
            lock (cache.Device.WatchdogExpiredPolicies) cache.Device.WatchdogExpiredPolicies.Remove(agent.AgentID);
            cache.Clear();
        }

        /// <summary>
        /// Tells the device that a local agent is alive. Does nothing while disconnected.
        /// </summary>
        public void Heartbeat(Guid agentId)
        {
            AmtDevice d = system.Device;
            if (d == null) return;
            lock (d.WatchdogHeartbeats) d.WatchdogHeartbeats[agentId] = DateTime.Now;
            d.WatchHeartbeats();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using ManageabilityStack;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// Acts as the local agent of the enabled watchdogs: while the local device is connected, it
    /// sends each agent's heartbeat on a timer, as long as the agent's process condition holds.
    /// </summary>
    public class AmtWatchdogLocal
    {
        /// <summary>
        /// One watchdog agent as the control panel lists it.
        /// </summary>
        public class AmtWatchdog
        {
            public Guid agentID;
            public string name;
            /// <summary>
            /// The process that must be running for the heartbeat to be sent; null means always.
            /// </summary>
            public string processCondition;

            public AmtWatchdog(string name, Guid agentID)
            {
                this.name = name;
                this.agentID = agentID;
                this.processCondition = null;
            }
        }

        /// <summary>
        /// The connected device the heartbeats go to; null while there is none.
        /// </summary>
        public AmtSystem amtSystem = null;

        /// <summary>
        /// The enabled agents.
        /// </summary>
        public List<AmtWatchdog> Agents = new List<AmtWatchdog>();

        private Timer timer = null;

        /// <summary>
        /// Replaces the agents with the enabled ones of a WatchdogsEx value
        /// ("guid~name~process~0/1~" repeated); records with a bad GUID are skipped.
        /// </summary>
        public void Load(string watchdogsEx)
        {
            List<AmtWatchdog> agents = new List<AmtWatchdog>();
            string[] entries = watchdogsEx.Split('~');
            for (int i = 0; i + 3 < entries.Length; i += 4)
            {
                Guid guid;
                if (!entries[i + 3].Equals("1") || !Guid.TryParse(entries[i], out guid))
                    continue;
                AmtWatchdog agent = new AmtWatchdog(entries[i + 1], guid);
                if (entries[i + 2].Length > 0)
                    agent.processCondition = entries[i + 2];
                agents.Add(agent);
            }
            Agents = agents;
        }

        /// <summary>
        /// Sends the heartbeats every period milliseconds until Stop.
        /// </summary>
        public void Start(int period)
        {
            Stop();
            timer = new Timer(delegate { Heartbeat(); }, null, 0, period);
        }

        /// <summary>
        /// Stops the heartbeats.
        /// </summary>
        public void Stop()
        {
            if (null != timer)
                timer.Dispose();
            timer = null;
        }

        /// <summary>
        /// Sends one heartbeat for every agent whose condition holds, if the device is connected.
        /// </summary>
        public void Heartbeat()
        {
            AmtSystem amt = amtSystem;
            if (null == amt || AmtSystemObjState.Connected != amt.State)
                return;
            foreach (AmtWatchdog agent in Agents)
            {
                if (ConditionHolds(agent.processCondition))
                    amt.Watchdog.Heartbeat(agent.agentID);
            }
        }

        /// <summary>
        /// True for no condition, otherwise when a process of that name (with or without ".exe")
        /// runs.
        /// </summary>
        public static bool ConditionHolds(string processCondition)
        {
            if (string.IsNullOrEmpty(processCondition))
                return true;
            string name = processCondition;
            if (name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 4);
            return Process.GetProcessesByName(name).Length > 0;
        }
    }
}

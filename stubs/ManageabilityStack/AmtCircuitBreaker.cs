// Stand-in for the stack library's network filters and policies of a managed system (its circuit breaker): the
// capabilities come from the device's <CircuitBreaker> element of the device file; the filters, policies, the
// policies active on each network interface and the heuristics are the device's state (AmtDevice.Items and
// AmtDevice.CircuitBreaker.cs).
using System.Collections.Generic;
using System.Xml;

namespace ManageabilityStack
{
    public class CircuitBreakerCapabilitiesType
    {
        public string HardwareDescription;
        public bool IPv4_AntiSpoofingCapable, IPv6_AntiSpoofingCapable;
        public uint IPv4_MaxRxCounters, IPv4_MaxTxCounters, IPv4_MaxRxFilters, IPv4_MaxTxFilters;
        public uint IPv6_MaxRxCounters, IPv6_MaxTxCounters, IPv6_MaxRxFilters, IPv6_MaxTxFilters, IPv6_To_IPv4_Ratio;
    }

    public enum FilterDirectionType { Receive, Transmit }

    /// <summary>
    /// What a filter does with the packets it matches.
    /// </summary>
    public enum FilterProfileType { PassWithStatistics, DropWithStatistics, StatisticsOnly }

    public enum FilterProtocolType { Any, Tcp, Udp }

    /// <summary>
    /// A packet filter: the packets of one direction to or from an address (with its prefix length; empty for any
    /// address), a protocol and a port (0 for any).
    /// </summary>
    public class CircuitBreakerFilterType
    {
        public string FilterName;
        public FilterDirectionType FilterDirection;
        public FilterProfileType FilterProfile;
        public bool ActionEventOnMatch;
        public bool IPv6;
        public string Address = "";
        public byte PrefixLength;
        public FilterProtocolType Protocol;
        public ushort Port;
    }

    public class CircuitBreakerFilterInfoType
    {
        public uint FilterCreationHandle;
        public CircuitBreakerFilterType Filter;
    }

    /// <summary>
    /// A policy: the filters it applies (their creation handles), its precedence among the active policies of an
    /// interface (the lowest first) and whether it drops spoofed packets.
    /// </summary>
    public class CircuitBreakerPolicyType
    {
        public string PolicyName;
        public uint PolicyPrecedence;
        public bool AntiSpoofingSupport;
        public uint[] FilterCreationHandles = new uint[0];
    }

    public class CircuitBreakerPolicyInfoType
    {
        public uint PolicyCreationHandle;
        public CircuitBreakerPolicyType Policy;
    }

    public class TimedCounterType
    {
        public uint Threshold;
        public uint ClearTime;
    }

    /// <summary>
    /// Heuristics (connection rate) options.
    /// </summary>
    public class HcbOptionsType
    {
        public TimedCounterType FastConnectionRate, SlowConnectionRate;
        public bool BlockAll, BlockOffensivePort, PolicyCreationHandleSpecified;
        public uint PolicyCreationHandle;
        public ushort EncounterTimeout;
    }

    /// <summary>
    /// The network filters and policies of a managed system.
    /// </summary>
    public class AmtCircuitBreaker
    {
        /// <summary>
        /// A policy with its filters, as copied and pasted.
        /// </summary>
        public class TotalCircuitBreakerPolicy
        {
            public CircuitBreakerPolicyType Policy;
            public CircuitBreakerFilterType[] Filters;
        }

        private AmtSystem system;

        public AmtCircuitBreaker(AmtSystem system)
        {
            this.system = system;
        }

        private AmtDevice Device { get { return system.ConnectedDevice; } }

        private XmlElement Element { get { return Device.Child("CircuitBreaker"); } }

        private List<CircuitBreakerFilterInfoType> Filters { get { return Device.Items<CircuitBreakerFilterInfoType>("CircuitBreaker", "Filter"); } }

        private List<CircuitBreakerPolicyInfoType> Policies { get { return Device.Items<CircuitBreakerPolicyInfoType>("CircuitBreaker", "Policy"); } }

        /// <summary>
        /// One entry for each network interface (wired first); totalRecords is the device's room for filters and
        /// policies, usedRecords what they take.
        /// </summary>
        public CircuitBreakerCapabilitiesType[] GetCircuitBreakerCapabilities(out uint totalRecords, out uint usedRecords)
        {
            XmlElement e = Element;
            totalRecords = e == null ? 0 : uint.Parse(e.GetAttribute("totalRecords"));
            usedRecords = (uint)(GetCircuitBreakerFilters().Length + GetCircuitBreakerPolicies().Length);
            return Device.Items<CircuitBreakerCapabilitiesType>("CircuitBreaker", "Capabilities").ToArray();
        }

        public CircuitBreakerFilterInfoType[] GetCircuitBreakerFilters()
        {
            List<CircuitBreakerFilterInfoType> all = Filters;
            lock (all) return all.ToArray();
        }

        public CircuitBreakerPolicyInfoType[] GetCircuitBreakerPolicies()
        {
            List<CircuitBreakerPolicyInfoType> all = Policies;
            lock (all) return all.ToArray();
        }

        /// <summary>
        /// Creates the filter on the device; returns its creation handle.
        /// </summary>
        public uint AddFilter(CircuitBreakerFilterType filter)
        {
            CircuitBreakerFilterInfoType info = new CircuitBreakerFilterInfoType { FilterCreationHandle = Device.NewCircuitBreakerHandle(), Filter = filter };
            List<CircuitBreakerFilterInfoType> all = Filters;
            lock (all) all.Add(info);
            return info.FilterCreationHandle;
        }

        public void RemoveFilter(uint filterCreationHandle)
        {
            List<CircuitBreakerFilterInfoType> all = Filters;
            lock (all) all.RemoveAll(f => f.FilterCreationHandle == filterCreationHandle);
        }

        /// <summary>
        /// Creates the policy on the device, inactive; returns its creation handle.
        /// </summary>
        public uint AddPolicy(CircuitBreakerPolicyType policy)
        {
            CircuitBreakerPolicyInfoType info = new CircuitBreakerPolicyInfoType { PolicyCreationHandle = Device.NewCircuitBreakerHandle(), Policy = policy };
            List<CircuitBreakerPolicyInfoType> all = Policies;
            lock (all) all.Add(info);
            return info.PolicyCreationHandle;
        }

        /// <summary>
        /// Removes the policy, and its activation on every interface.
        /// </summary>
        public void RemovePolicy(uint policyCreationHandle)
        {
            List<CircuitBreakerPolicyInfoType> all = Policies;
            lock (all) all.RemoveAll(p => p.PolicyCreationHandle == policyCreationHandle);
            lock (Device.ActivePolicies) Device.ActivePolicies.RemoveWhere(a => (uint)a == policyCreationHandle);
        }

        /// <summary>
        /// The policy with its filters (those of its filters that the device still has).
        /// </summary>
        public TotalCircuitBreakerPolicy GetTotalPolicy(uint policyCreationHandle)
        {
            CircuitBreakerPolicyInfoType policy = System.Array.Find(GetCircuitBreakerPolicies(), p => p.PolicyCreationHandle == policyCreationHandle);
            if (policy == null) return null;
            List<CircuitBreakerFilterType> filters = new List<CircuitBreakerFilterType>();
            foreach (CircuitBreakerFilterInfoType f in GetCircuitBreakerFilters())
                if (System.Array.IndexOf(policy.Policy.FilterCreationHandles, f.FilterCreationHandle) >= 0) filters.Add(f.Filter);
            return new TotalCircuitBreakerPolicy { Policy = policy.Policy, Filters = filters.ToArray() };
        }

        /// <summary>
        /// Creates the policy's filters and then the policy, which takes their new handles; returns its handle.
        /// </summary>
        public uint AddTotalPolicy(TotalCircuitBreakerPolicy policy)
        {
            List<uint> handles = new List<uint>();
            foreach (CircuitBreakerFilterType f in policy.Filters) handles.Add(AddFilter(f));
            policy.Policy.FilterCreationHandles = handles.ToArray();
            return AddPolicy(policy.Policy);
        }

        /// <summary>
        /// Activates or deactivates the policy on the interface (0 wired, 1 wireless).
        /// </summary>
        public void SetPolicyActive(uint policyCreationHandle, uint nic, bool active)
        {
            lock (Device.ActivePolicies)
            {
                if (active) Device.ActivePolicies.Add((ulong)nic << 32 | policyCreationHandle);
                else Device.ActivePolicies.Remove((ulong)nic << 32 | policyCreationHandle);
            }
        }

        /// <summary>
        /// True when the policy is active on the interface (0 wired, 1 wireless): activated there, or on every
        /// interface by an expired watchdog agent.
        /// </summary>
        public bool IsPolicyActive(uint policyCreationHandle, uint nic)
        {
            lock (Device.ActivePolicies) if (Device.ActivePolicies.Contains((ulong)nic << 32 | policyCreationHandle)) return true;
            return Device.ExpiredAgentPolicies().Contains(policyCreationHandle);
        }

        public bool IsHeuristicSupported()
        {
            XmlElement e = Element;
            return e != null && e.GetAttribute("heuristics") == "true";
        }

        /// <summary>
        /// The heuristics options, or null when no connection-rate rule is set.
        /// </summary>
        public HcbOptionsType GetHeuristicOptions()
        {
            return Device.HeuristicOptions;
        }

        public void SetHeuristicOptions(HcbOptionsType options)
        {
            Device.HeuristicOptions = options;
        }
    }
}

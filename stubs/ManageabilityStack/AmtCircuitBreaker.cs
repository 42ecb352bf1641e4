// Stand-in for the stack library's network filters and policies of a managed system (its circuit breaker): the
// capabilities come from the device's <CircuitBreaker> element of the device file; the filters, policies and the
// policies active on each network interface are the device's state (AmtDevice.Items).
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

    public class CircuitBreakerFilterType
    {
        public string FilterName;
    }

    public class CircuitBreakerFilterInfoType
    {
        public CircuitBreakerFilterType Filter;
    }

    public class CircuitBreakerPolicyType
    {
        public string PolicyName;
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
        }

        private AmtDeviceCache cache;

        public AmtCircuitBreaker(AmtSystem system)
        {
            cache = new AmtDeviceCache(system);
        }

        private AmtDevice Device { get { return cache.Device; } }

        private XmlElement Element { get { return Device.Element == null ? null : Device.Element["CircuitBreaker"]; } }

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
            return Device.Items<CircuitBreakerFilterInfoType>("CircuitBreaker", "Filter").ToArray();
        }

        public CircuitBreakerPolicyInfoType[] GetCircuitBreakerPolicies()
        {
            return Device.Items<CircuitBreakerPolicyInfoType>("CircuitBreaker", "Policy").ToArray();
        }

        /// <summary>
        /// True when the policy is active on the interface (0 wired, 1 wireless).
        /// </summary>
        public bool IsPolicyActive(uint policyCreationHandle, uint nic)
        {
            return Device.Items<CircuitBreakerPolicyInfoType>("CircuitBreaker", "Active" + nic).Exists(p => p.PolicyCreationHandle == policyCreationHandle);
        }

        public bool IsHeuristicSupported()
        {
            XmlElement e = Element;
            return e != null && e.GetAttribute("heuristics") == "true";
        }
    }
}

// Stand-in for the managed device's circuit breaker state beside its filters and policies (AmtDevice.Items,
// elements Filter and Policy of <CircuitBreaker>): the creation handles, the policies active on each interface
// and the heuristics options.
using System.Collections.Generic;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private uint lastCircuitBreakerHandle;

        /// <summary>
        /// The activated policies, each as its interface (high 32 bits) and policy creation handle (low 32 bits).
        /// </summary>
        public HashSet<ulong> ActivePolicies = new HashSet<ulong>();

        /// <summary>
        /// The heuristics options; null when no connection-rate rule is set.
        /// </summary>
        public HcbOptionsType HeuristicOptions;

        /// <summary>
        /// A creation handle for a new filter or policy, one that the device has not given before.
        /// </summary>
        public uint NewCircuitBreakerHandle()
        {
            lock (this) return ++lastCircuitBreakerHandle;
        }
    }
}

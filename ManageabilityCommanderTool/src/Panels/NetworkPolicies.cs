using ManageabilityStack;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The network policies of a system and where each is active.
    /// </summary>
    public class NetworkPolicies : ListPanel
    {
        public NetworkPolicies() : base(Resources.TreeNode_Policies, null, "Policy", "Precedence", "Filters", "Wired NIC", "Wireless NIC") { }

        protected override void Fill()
        {
            uint total, used;
            int nics = computer.CircuitBreaker.GetCircuitBreakerCapabilities(out total, out used).Length;
            foreach (CircuitBreakerPolicyInfoType p in computer.CircuitBreaker.GetCircuitBreakerPolicies())
            {
                Add(p, p.Policy.PolicyName, p.Policy.PolicyPrecedence.ToString(), p.Policy.FilterCreationHandles.Length.ToString(),
                    Active(computer.CircuitBreaker, p.PolicyCreationHandle, 0, nics), Active(computer.CircuitBreaker, p.PolicyCreationHandle, 1, nics));
            }
        }

        /// <summary>
        /// Active or Inactive on the interface; empty where the device has no such interface.
        /// </summary>
        internal static string Active(AmtCircuitBreaker cb, uint policy, uint nic, int nics)
        {
            return nic >= nics ? "" : cb.IsPolicyActive(policy, nic) ? "Active" : "Inactive";
        }
    }
}

/*
 * Shows one network policy as property and value rows. The full policy is looked up by the item's
 * creation handle, and nothing is added when the lookup returns null. Each row after that reports
 * the policy's settings, whether it is active on each NIC, and its filters.
 */
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// A network policy (obj2, a CircuitBreakerPolicyInfoType): its settings, where it is active and its filters.
    /// </summary>
    public class NetworkPolicyPanel : ListPanel
    {
        public NetworkPolicyPanel() : base("", null, "Property", "Value") { }

        protected override void Fill()
        {
            // total and used are only filled as out arguments on the capabilities call below.
            uint handle = ((CircuitBreakerPolicyInfoType)item).PolicyCreationHandle, total, used;
            AmtCircuitBreaker.TotalCircuitBreakerPolicy policy = computer.CircuitBreaker.GetTotalPolicy(handle);
            if (policy == null) return;
            // The array length is used as the NIC count, so index 0 is queried for the wired NIC
            // and index 1 for the wireless one.
            int nics = computer.CircuitBreaker.GetCircuitBreakerCapabilities(out total, out used).Length;
            titleLabel.Text = policy.Policy.PolicyName;
            Add(null, "Precedence", policy.Policy.PolicyPrecedence.ToString());
            Add(null, "Anti-spoofing", policy.Policy.AntiSpoofingSupport.ToString());
            Add(null, "Wired NIC", NetworkPolicies.Active(computer.CircuitBreaker, handle, 0, nics));
            // With a count of 1, only the wired row appears.
            if (nics > 1) Add(null, "Wireless NIC", NetworkPolicies.Active(computer.CircuitBreaker, handle, 1, nics));
            foreach (CircuitBreakerFilterType f in policy.Filters) Add(null, "Filter", f.FilterName);
        }
    }
}

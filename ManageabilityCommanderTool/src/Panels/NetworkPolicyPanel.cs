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
            uint handle = ((CircuitBreakerPolicyInfoType)item).PolicyCreationHandle, total, used;
            AmtCircuitBreaker.TotalCircuitBreakerPolicy p = computer.CircuitBreaker.GetTotalPolicy(handle);
            if (p == null) return;
            int nics = computer.CircuitBreaker.GetCircuitBreakerCapabilities(out total, out used).Length;
            titleLabel.Text = p.Policy.PolicyName;
            Add(null, "Precedence", p.Policy.PolicyPrecedence.ToString());
            Add(null, "Anti-spoofing", p.Policy.AntiSpoofingSupport.ToString());
            Add(null, "Wired NIC", NetworkPolicies.Active(computer.CircuitBreaker, handle, 0, nics));
            if (nics > 1) Add(null, "Wireless NIC", NetworkPolicies.Active(computer.CircuitBreaker, handle, 1, nics));
            foreach (CircuitBreakerFilterType f in p.Filters) Add(null, "Filter", f.FilterName);
        }
    }
}

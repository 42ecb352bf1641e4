using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// A network filter (obj2, a CircuitBreakerFilterInfoType).
    /// </summary>
    public class NetworkFilterPanel : ListPanel
    {
        public NetworkFilterPanel() : base("", null, "Property", "Value") { }

        protected override void Fill()
        {
            CircuitBreakerFilterType f = ((CircuitBreakerFilterInfoType)item).Filter;
            titleLabel.Text = f.FilterName;
            Add(null, "Direction", f.FilterDirection.ToString());
            Add(null, "Action", f.FilterProfile.ToString());
            Add(null, "Event on match", f.ActionEventOnMatch.ToString());
            Add(null, "IP version", f.IPv6 ? "IPv6" : "IPv4");
            Add(null, "Address", f.Address.Length > 0 ? f.Address + "/" + f.PrefixLength : "Any");
            Add(null, "Protocol", f.Protocol.ToString());
            Add(null, "Port", f.Port != 0 ? f.Port.ToString() : "Any");
        }
    }
}

/*
 * Shows one circuit-breaker filter, the item from Setup, as property rows with no button. The
 * title is set to the filter name inside Fill, so it appears only after the first update while the
 * system is connected.
 */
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
            CircuitBreakerFilterType filter = ((CircuitBreakerFilterInfoType)item).Filter;
            titleLabel.Text = filter.FilterName;
            Add(null, "Direction", filter.FilterDirection.ToString());
            Add(null, "Action", filter.FilterProfile.ToString());
            Add(null, "Event on match", filter.ActionEventOnMatch.ToString());
            Add(null, "IP version", filter.IPv6 ? "IPv6" : "IPv4");
            Add(null, "Address", filter.Address.Length > 0 ? filter.Address + "/" + filter.PrefixLength : "Any");
            Add(null, "Protocol", filter.Protocol.ToString());
            // Port 0 is shown as "Any".
            Add(null, "Port", filter.Port != 0 ? filter.Port.ToString() : "Any");
        }
    }
}

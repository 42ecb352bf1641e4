using System.Collections.Generic;
using System.Linq;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The event log of a connected system (obj1), newest first.
    /// </summary>
    public class EventPanel : ListPanel
    {
        public EventPanel() : base("Event Log", true, "Time", "Source", "Severity", "Description")
        {
        }

        protected override IEnumerable<string[]> Rows()
        {
            AmtEventRecord[] events = computer.Events.GetEvents();
            infoLabel.Text = events.Length + " events";
            return events.Reverse().Select(e => new string[] { e.Time.ToString("G"), e.Source, e.Severity, e.Description });
        }

        protected override void ClearCache()
        {
            computer.Events.ClearCache();
        }
    }
}

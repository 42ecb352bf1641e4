using System.Linq;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The event log of a connected system (obj1), newest first; Refresh reads it again from the device.
    /// </summary>
    public class EventPanel : ListPanel
    {
        public EventPanel() : base("Event Log", "Refresh", "Time", "Source", "Severity", "Description")
        {
        }

        protected override void Fill()
        {
            foreach (AmtEventRecord e in computer.Events.GetEvents().Reverse()) Add(e, e.Time.ToString("G"), e.Source, e.Severity, e.Description);
        }

        protected override void Edit()
        {
            computer.Events.ClearCache();
            UpdatePanel();
        }
    }
}

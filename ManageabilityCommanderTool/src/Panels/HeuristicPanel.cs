/*
 * Lists a system's heuristic connection-rate options as property and value rows read from its
 * circuit breaker. A dialog edits them and writes them back. Fill reads the options on each
 * update. Edit loads them into the form and, only on OK, sends the form's result to the device and
 * refreshes through UpdatePanel.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The heuristics (connection rate) options of a system; Edit opens EditHeuristicForm.
    /// </summary>
    public class HeuristicPanel : ListPanel
    {
        public HeuristicPanel() : base(Resources.TreeNode_Heuristics, "Edit...", "Property", "Value") { }

        protected override void Fill()
        {
            HcbOptionsType options = computer.CircuitBreaker.GetHeuristicOptions();
            // When no options are returned, a single "None" row is shown and every other row is
            // skipped.
            if (options == null)
            {
                Add(null, "Connection rate rules", "None");
                return;
            }
            Add(null, "Fast connection rate", options.FastConnectionRate == null ? "Off" : string.Format("{0} connections in {1} ms", options.FastConnectionRate.Threshold, options.FastConnectionRate.ClearTime));
            // The fast rate shows ClearTime as stored, in ms. The slow rate divides it by 1000 for
            // seconds, so 60000 is shown as "60 s".
            Add(null, "Slow connection rate", options.SlowConnectionRate == null ? "Off" : string.Format("{0} connections in {1} s", options.SlowConnectionRate.Threshold, options.SlowConnectionRate.ClearTime / 1000));
            Add(null, "Block all traffic", options.BlockAll.ToString());
            Add(null, "Block the offending port", options.BlockOffensivePort.ToString());
            // The policy is searched for only when the handle is marked specified, matching by
            // creation handle. Array.Find gives null when nothing matches, which shows "None".
            CircuitBreakerPolicyInfoType policy = options.PolicyCreationHandleSpecified ? Array.Find(computer.CircuitBreaker.GetCircuitBreakerPolicies(), p => p.PolicyCreationHandle == options.PolicyCreationHandle) : null;
            Add(null, "Policy to activate", policy == null ? "None" : policy.Policy.PolicyName);
            Add(null, "Encounter timeout", options.EncounterTimeout == 0 ? "Stop at once" : options.EncounterTimeout + " s");
        }

        protected override void Edit()
        {
            EditHeuristicForm form = new EditHeuristicForm(computer);
            // The form gets options from a new GetHeuristicOptions call, not the rows on screen.
            form.HcbOptions = computer.CircuitBreaker.GetHeuristicOptions();
            // Any result other than OK leaves the device unchanged.
            if (form.ShowDialog(this) != DialogResult.OK) return;
            computer.CircuitBreaker.SetHeuristicOptions(form.HcbOptions);
            UpdatePanel();
        }
    }
}

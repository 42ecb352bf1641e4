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
            HcbOptionsType o = computer.CircuitBreaker.GetHeuristicOptions();
            if (o == null)
            {
                Add(null, "Connection rate rules", "None");
                return;
            }
            Add(null, "Fast connection rate", o.FastConnectionRate == null ? "Off" : string.Format("{0} connections in {1} ms", o.FastConnectionRate.Threshold, o.FastConnectionRate.ClearTime));
            Add(null, "Slow connection rate", o.SlowConnectionRate == null ? "Off" : string.Format("{0} connections in {1} s", o.SlowConnectionRate.Threshold, o.SlowConnectionRate.ClearTime / 1000));
            Add(null, "Block all traffic", o.BlockAll.ToString());
            Add(null, "Block the offending port", o.BlockOffensivePort.ToString());
            CircuitBreakerPolicyInfoType policy = o.PolicyCreationHandleSpecified ? Array.Find(computer.CircuitBreaker.GetCircuitBreakerPolicies(), p => p.PolicyCreationHandle == o.PolicyCreationHandle) : null;
            Add(null, "Policy to activate", policy == null ? "None" : policy.Policy.PolicyName);
            Add(null, "Encounter timeout", o.EncounterTimeout == 0 ? "Stop at once" : o.EncounterTimeout + " s");
        }

        protected override void Edit()
        {
            EditHeuristicForm form = new EditHeuristicForm(computer);
            form.HcbOptions = computer.CircuitBreaker.GetHeuristicOptions();
            if (form.ShowDialog(this) != DialogResult.OK) return;
            computer.CircuitBreaker.SetHeuristicOptions(form.HcbOptions);
            UpdatePanel();
        }
    }
}

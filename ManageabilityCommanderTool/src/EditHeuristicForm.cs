/*
 * Dialog that edits a circuit-breaker heuristic options object (HcbOptionsType) for one AmtSystem.
 * The constructor fills the policy list from the system's circuit breaker. Assigning HcbOptions
 * copies an existing object into the controls and matches its policy handle against that list.
 * Reading HcbOptions builds a fresh object from the current control state. UpdateInfo keeps each
 * numeric box and the policy list enabled only while its governing checkbox allows it, and it is
 * rerun by every checkbox handler, by the setter and on Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ManageabilityStack;

using static ManageabilityStack.Utils;

namespace ManageabilityCommanderTool
{
    public partial class EditHeuristicForm : Form
    {
        /// <summary>
        /// System whose circuit breaker supplies the policy list; it is stored but only read in the
        /// constructor.
        /// </summary>
        AmtSystem system;

        public EditHeuristicForm(AmtSystem system)
        {
            this.system = system;

            InitializeComponent();

            // A null or empty result leaves the combo box empty, and UpdateInfo then also forces
            // the policy checkbox off.
            CircuitBreakerPolicyInfoType[] policies = system.CircuitBreaker.GetCircuitBreakerPolicies();
            if (policies != null && policies.Length > 0)
            {
                foreach (CircuitBreakerPolicyInfoType policy in policies)
                {
                    // Each item's Tag carries the policy creation handle; the getter reads it back
                    // as PolicyCreationHandle and the setter matches on it.
                    policyComboBox.Items.Add(new DropDownItem(policy.Policy.PolicyName, 0, policy.PolicyCreationHandle));
                }
                // Preselecting the first entry keeps SelectedItem non-null if the user ticks the
                // policy box without choosing an entry.
                policyComboBox.SelectedIndex = 0;
            }
            else
            {
                // No policies, so disable the policy checkbox.
                policyCheckBox.Enabled = false;
            }
        }

        public HcbOptionsType HcbOptions
        {
            get
            {
                // With neither rate enabled the whole heuristic is reported as absent, so block,
                // policy and timeout settings are discarded too.
                if ((slowCheckBox.Checked == false) && (fastCheckBox.Checked == false)) //If the user has not checked one of the
                {                                                                       // connection-rates, do not return any options.
                    return null;
                }
                else
                {
                    HcbOptionsType ret = new HcbOptionsType();
                    if (fastCheckBox.Checked == false)
                    {
                        ret.FastConnectionRate = null;
                    }
                    else
                    {
                        ret.FastConnectionRate = new TimedCounterType();
                        ret.FastConnectionRate.Threshold = (uint)fastRateNumericUpDown.Value;
                        // The fast clear time is passed through unscaled, while the slow one below
                        // is scaled by 1000.
                        ret.FastConnectionRate.ClearTime = (uint)fastTimeNumericUpDown.Value;
                    }

                    if (slowCheckBox.Checked == false)
                    {
                        ret.SlowConnectionRate = null;
                    }
                    else
                    {
                        ret.SlowConnectionRate = new TimedCounterType();
                        ret.SlowConnectionRate.Threshold = (uint)slowRateNumericUpDown.Value;
                        // The slow box holds whole units that are multiplied by 1000 here, e.g. 30
                        // becomes ClearTime 30000; its 1..50 range caps the result at 50000.
                        ret.SlowConnectionRate.ClearTime = (uint)slowTimeNumericUpDown.Value * 1000;
                    }

                    ret.BlockAll = blockAllCheckBox.Checked;
                    ret.BlockOffensivePort = blockPortCheckBox.Checked;
                    // The handle itself is only written when the checkbox is ticked.
                    ret.PolicyCreationHandleSpecified = policyCheckBox.Checked;
                    if (ret.PolicyCreationHandleSpecified)
                    {
                        ret.PolicyCreationHandle = (uint)((DropDownItem)policyComboBox.SelectedItem).Tag;
                    }
                    if (moveToStopCheckBox.Checked == true)
                    { //Timeout is set to 0 means move to the stop state right away.
                        ret.EncounterTimeout = 0;
                    }
                    else
                    {
                        // The box's 20..65534 range keeps a typed timeout non-zero, so 0 stays
                        // reserved for the move-to-stop case, and every value fits in a ushort.
                        ret.EncounterTimeout = (ushort)encounterTimeoutNumericUpDown.Value;
                    }

                    return ret;
                }
            }
            set
            {
                // A null value only unchecks both rates, matching the getter's null result; the
                // other controls keep their current values.
                if (value == null)
                {
                    slowCheckBox.Checked = false;
                    fastCheckBox.Checked = false;
                    return;
                }

                slowCheckBox.Checked = !(value.SlowConnectionRate == null);
                if (value.SlowConnectionRate != null)
                {
                    slowRateNumericUpDown.Value = value.SlowConnectionRate.Threshold;
                    // Integer division reverses the getter's scaling, e.g. 30000 gives 30 and
                    // 30500 also gives 30; NumericUpDown throws ArgumentOutOfRangeException for
                    // results outside its Minimum..Maximum, such as 60 from 60000.
                    slowTimeNumericUpDown.Value = value.SlowConnectionRate.ClearTime / 1000;
                }

                fastCheckBox.Checked = !(value.FastConnectionRate == null);
                if (value.FastConnectionRate != null)
                {
                    fastRateNumericUpDown.Value = value.FastConnectionRate.Threshold;
                    fastTimeNumericUpDown.Value = value.FastConnectionRate.ClearTime;
                }

                blockAllCheckBox.Checked = value.BlockAll;
                blockPortCheckBox.Checked = value.BlockOffensivePort;
                policyCheckBox.Checked = value.PolicyCreationHandleSpecified;
                // If no list item has the handle, the selection stays where it was, which is the
                // first entry after construction.
                if (value.PolicyCreationHandleSpecified)
                {
                    foreach (DropDownItem item in policyComboBox.Items)
                    {
                        if ((uint)item.Tag == value.PolicyCreationHandle)
                        {
                            policyComboBox.SelectedItem = item;
                            break;
                        }
                    }
                }
                if (value.EncounterTimeout == 0)
                { //Timeout is set to 0 means move to the stop state right away.
                    moveToStopCheckBox.Checked = true;
                    // 0 is below the box's minimum of 20, so the box gets the designer default of
                    // 3600 instead, giving a usable value if the user unticks move-to-stop.
                    encounterTimeoutNumericUpDown.Value = 3600;
                }
                else
                {
                    moveToStopCheckBox.Checked = false;
                    encounterTimeoutNumericUpDown.Value = value.EncounterTimeout;
                }

                // Checkbox handlers fire only when a value actually changes, so this final call
                // makes the enable states match even when nothing toggled.
                UpdateInfo();
            }
        }

        private void EditHeuristicForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                this.Icon = Owner.Icon;
            }
            // Applies the enable states for the designer defaults when the setter was never
            // called.
            UpdateInfo();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog; the
            // cancel button does the same with Cancel through its designer property.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Recomputes which inputs are editable from the checkbox states. Besides Enabled flags, it
        /// only unchecks the policy box when the list is empty, which raises that box's
        /// CheckedChanged and reenters this method once.
        /// </summary>
        private void UpdateInfo()
        {
            if (policyComboBox.Items.Count == 0)
            {
                policyCheckBox.Checked = false;
            }
            policyComboBox.Enabled = policyCheckBox.Checked;
            encounterTimeoutNumericUpDown.Enabled = !moveToStopCheckBox.Checked;

            fastRateNumericUpDown.Enabled = fastCheckBox.Checked;
            fastTimeNumericUpDown.Enabled = fastCheckBox.Checked;
            slowRateNumericUpDown.Enabled = slowCheckBox.Checked;
            slowTimeNumericUpDown.Enabled = slowCheckBox.Checked;
        }

        private void policyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void moveToStopCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void slowCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void fastCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateInfo();
        }
    }
}

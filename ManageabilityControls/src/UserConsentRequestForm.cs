using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ManageabilityStack;
using System.Text.RegularExpressions;

namespace ManageabilityControls
{
    /// <summary>
    /// Displays information about a standard user consent request, and
    /// provides for the user to enter a code to release consent.
    /// </summary>
    public partial class UserConsentRequestForm : Form
    {
        #region Fields
        private AmtSystem _system;
        /// <summary>
        /// This stays true until the polling thread stores its first snapshot. updateForm waits for
        /// it to clear whenever the thread exists.
        /// </summary>
        private bool _dirty = true;
        private AmtUserConsent.OptInStates? _optInState = null;
        private AmtUserConsent.OptInRequiredValues? _optInRequired = null;
        /// <summary>
        /// \d also matches non-ASCII Unicode digits, which Convert.ToUInt32 rejects with
        /// FormatException, so submitCodeButton_Click still needs its catch.
        /// </summary>
        private Regex _codeRegEx = new Regex(@"^\d{6}$");
        /// <summary>
        /// -1 means no request has been made yet. Request sets it to 0, and the timer then drives
        /// both the reboot offer and the dot animation from it.
        /// </summary>
        private int _spriteCounter = -1;
        private bool _timeElapsed;
        private Thread _pollingThread;
        #endregion

        /// <summary>
        /// Initializes the display elements.
        /// </summary>
        private UserConsentRequestForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the user consent form.
        /// </summary>
        /// <param name="system">System whose user consent state will be displayed (and possibly modified).</param>
        public UserConsentRequestForm(AmtSystem system)
            : this(system, true)
        {
        }

        /// <summary>
        /// Initializes the user consent form.
        /// </summary>
        /// <param name="system">System whose user consent state will be displayed (and possibly modified).</param>
        /// <param name="standAlone">Standalone for information purposes.</param>
        public UserConsentRequestForm(AmtSystem system, bool standAlone)
            : this()
        {
            _system = system;
            if(!standAlone)
            {
                string oldInstructions = instructionsLabel.Text;
                instructionsLabel.Text = "You initiated an action that requires user consent.\n\n" + oldInstructions;
            }

            // The thread must be running before updateForm below, because only getState clears
            // _dirty. It is a foreground thread and ends only through the Interrupt in
            // FormClosing.
            _pollingThread = new System.Threading.Thread(pollState);
            _pollingThread.Name = "OptIn Poll State";
            _pollingThread.Start(null);
            _refreshTimer.Start();

            // This blocks the UI thread until the first poll has completed.
            updateForm();
        }

        /// <summary>
        /// Raises a <see cref="UserConsentRequestForm"/> if user consent is not present at the necessary level.
        ///
        /// This method updates the consent state, then returns <c>true</c> if user consent is indeed
        /// present at the requested level, or <c>false</c> if the user had an opportunity to
        /// acquire it but chose not to.
        /// </summary>
        /// <param name="system">System needing user consent.</param>
        /// <param name="level">Level of consent needed to proceed.</param>
        /// <param name="owner">Owning window.</param>
        public static bool RequestUserConsentIfNeeded(IWin32Window owner, AmtSystem system, AmtUserConsent.OptInRequiredValues level)
        {
            DialogResult result;

            // A null requirement counts as no consent needed. The comparison relies on the enum
            // values rising with the level of consent required.
            if (system.UserConsent.OptInRequired == null || system.UserConsent.OptInRequired < level)
            {
                // No consent needed.
                return true;
            }

            // If a session of either kind is already active, no dialog is shown.
            if (system.UserConsent.OptInState != ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Active
                && system.UserConsent.OptInState != ManageabilityStack.AmtUserConsent.OptInStates.KVM_Opt_In_Session_Active)
            {

                // Ask the user.
                using (UserConsentRequestForm form = new UserConsentRequestForm(system, false)) form.ShowDialog(owner);
            }

            // The state is read again after the dialog closes, so the result reflects the system
            // as it is now.
            if (system.UserConsent.OptInState != ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Active
                && system.UserConsent.OptInState !=  ManageabilityStack.AmtUserConsent.OptInStates.KVM_Opt_In_Session_Active)
            {

                // If not successful, give the user one more chance.
                result = System.Windows.Forms.MessageBox.Show(owner,
                    "User consent is required for this action, but has not been obtained.  Continuing will produce errors and unpredictable results.  Are you sure you wish to continue?",
                    "User Consent Needed",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Exclamation,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2);
                // No is the default button, so pressing Enter declines to continue.
                return result == System.Windows.Forms.DialogResult.Yes;
            }
            return true;
        }

        /// <summary>
        /// Disables the close item of the window menu.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams pms = base.CreateParams;
                // CS_NOCLOSE disables the window-menu Close item and the title-bar close button.
                // The Close button, which updateForm disables while a request is pending, remains
                // the way out.
                pms.ClassStyle |= 0x200; // CS_NOCLOSE
                return pms;
            }
        }

        /// <summary>
        /// Handles a click of the Close button.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles a click of the Request button.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void requestUserConsentButton_Click(object sender, EventArgs e)
        {
            // _dirty is set before updateForm, so the form waits for a poll taken after StartOptIn
            // rather than showing the old state.
            _system.UserConsent.StartOptIn();
            _dirty = true;
            updateForm();
            _timeElapsed = false;
            _spriteCounter = 0;
            // The snapshot may still show no session, which would have enabled Close. It stays
            // disabled until a later tick re-evaluates it.
            closeButton.Enabled = false;
        }

        /// <summary>
        /// Gives the user the option of rebooting the system later.
        /// </summary>
        private void considerReboot()
        {
            new UserConsentReboot(_system).ShowDialog(this);
        }
        /// <summary>
        /// Updates the form based on the present state of the system.
        /// </summary>
        private void updateForm()
        {
            AmtUserConsent.OptInStates? optInState = null;
            AmtUserConsent.OptInRequiredValues? optInRequired = null;

            // Get cached values, if valid.
            if (_pollingThread == null)
            {
                getState();
            }
            else
            {
                // This yields until the polling thread stores a snapshot. Polls run every 200 ms
                // plus the time the query takes.
                while (_dirty)
                {
                    Thread.Sleep(0);
                }
            }

            // Take a snapshot
            lock (this)
            {
                optInState = _optInState;
                optInRequired = _optInRequired;
            }

            // Check whether the polling thread has anything worth displaying.
            if (!optInState.HasValue || !optInRequired.HasValue)
            {
                return;
            }

            // Great; use it.
            userConsentStateLabel.Text = lookupStateString(optInState);
            if (optInRequired == AmtUserConsent.OptInRequiredValues.NoneNecessary)
            {
                userConsentPictureBox.Visible = false;
            }
            else
            {
                userConsentPictureBox.Visible = true;
                switch (optInState.GetValueOrDefault())
                {
                    case ManageabilityStack.AmtUserConsent.OptInStates.No_Opt_In_Session_Active:
                        {
                            userConsentPictureBox.BackgroundImage = ManageabilityControls.Properties.Resources.Consent_required;
                            break;
                        }
                    case ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Requested:
                    case ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Waiting:
                        {
                            userConsentPictureBox.BackgroundImage = ManageabilityControls.Properties.Resources.Consent_in_progress;
                            break;
                        }
                    case ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Active:
                    case ManageabilityStack.AmtUserConsent.OptInStates.KVM_Opt_In_Session_Active:
                        {
                            userConsentPictureBox.BackgroundImage = ManageabilityControls.Properties.Resources.Consent_granted;
                            break;
                        }
                    // Other states keep whatever image was shown last.
                    default:
                        {
                            break;
                        }
                }
            }
            requestUserConsentButton.Enabled = optInRequired != AmtUserConsent.OptInRequiredValues.NoneNecessary
                && optInState == AmtUserConsent.OptInStates.No_Opt_In_Session_Active;
            CancelUserConsentButton.Enabled = optInState != AmtUserConsent.OptInStates.No_Opt_In_Session_Active;
            if (optInState ==ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Active
                 || optInState == ManageabilityStack.AmtUserConsent.OptInStates.KVM_Opt_In_Session_Active)
            {
                CancelUserConsentButton.Text = "Release";
            }
            else
            {
                CancelUserConsentButton.Text = "Cancel Request";
            }

            consentCodeTextBox.Enabled = optInState == AmtUserConsent.OptInStates.Opt_In_Session_Waiting;
            switchMonitorButton.Enabled = optInState == AmtUserConsent.OptInStates.Opt_In_Session_Waiting;
            // Close stays disabled while a request is pending, so the dialog cannot be left
            // halfway through.
            closeButton.Enabled = optInState != ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Requested 
                && optInState != ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Waiting;
        }

        /// <summary>
        /// Enables the Submit button when the code is six digits.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void consentCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            submitCodeButton.Enabled = _codeRegEx.IsMatch(consentCodeTextBox.Text);
        }

        /// <summary>
        /// Handles a click of the cancel button.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void CancelUserConsentButton_Click(object sender, EventArgs e)
        {
            // On failure, nothing is marked dirty and the display is left as it was.
            if (!_system.UserConsent.CancelOptIn())
            {
                System.Windows.Forms.MessageBox.Show(this, "Cannot release consent at this time.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            _dirty = true;
            // Clearing the text raises TextChanged, which disables Submit.
            consentCodeTextBox.Text = String.Empty;
            updateForm();
        }

        /// <summary>
        /// Handles the timer expiration by updating the form.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // Ticks are 1 s apart. Counting starts at 0 on Request and reaches 15 after 15 ticks.
            // The next tick offers a reboot once, and after that the counter cycles 16..19, 0..
            // until Request is pressed again.
            if (_spriteCounter >= 0)
            {
                if (_spriteCounter < 15 || _timeElapsed)
                {
                    _spriteCounter = (_spriteCounter + 1) % 20;
                }
                else
                {
                    // This must be set before the modal dialog opens. Ticks keep arriving while it
                    // is open, and they then take the increment branch instead of opening a second
                    // dialog.
                    _timeElapsed = true;
                    considerReboot();
                }
            }
            updateForm();
            if (_optInState == AmtUserConsent.OptInStates.Opt_In_Session_Requested)
            {
                // updateForm has just rewritten the label, so the dots do not pile up across
                // ticks. The count ranges from 0 to 9 dots, for example 19 / 2 = 9.
                string dots = new string('.', _spriteCounter / 2);
                userConsentStateLabel.Text += dots;
            }
        }

        /// <summary>
        /// Handles a click of the Submit Code button.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void submitCodeButton_Click(object sender, EventArgs e)
        {
            uint code = 0;
            try
            {
                // Six digits are at most 999999, so the value always fits in a uint.
                code = Convert.ToUInt32(consentCodeTextBox.Text);
            }
            catch (FormatException)
            {
                System.Windows.Forms.MessageBox.Show(this, "Code was not a six-digit number.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // Even when the code is rejected, the box is cleared and the state refreshed, so a new
            // code has to be typed.
            if (!_system.UserConsent.SendUserCode(code))
            {
                System.Windows.Forms.MessageBox.Show(this, "Code not accepted.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            _dirty = true;
            submitCodeButton.Enabled = false;
            consentCodeTextBox.Text = String.Empty;
            updateForm();
        }

        /// <summary>
        /// Handles a click of the Switch Monitor button.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void switchMonitorButton_Click(object sender, EventArgs e)
        {
            _system.UserConsent.SwitchSpriteMonitor();
        }

        /// <summary>
        /// Polling thread for user consent state.
        /// </summary>
        /// <param name="x">Thread parameter (unused).</param>
        private void pollState(object x)
        {
            try
            {
                while (true)
                {
                    // The loop ends only when Interrupt raises ThreadInterruptedException,
                    // normally during the Sleep.
                    getState();
                    System.Threading.Thread.Sleep(200);
                }
            }
            catch (ThreadInterruptedException)
            {
                // Expected outcome.
            }
        }

        /// <summary>
        /// Gets a snapshot of consent state, with cache bypass.
        /// </summary>
        void getState()
        {
            AmtUserConsent.OptInRequiredValues? optInRequired;
            AmtUserConsent.OptInStates? optInState;
            AmtUserConsent userConsent = _system.UserConsent;
            bool dirty;
            lock (this) dirty = _dirty;

            // Get fresh data
            lock (userConsent)
            {
                userConsent.ClearCache();
                optInRequired = userConsent.OptInRequired;
                optInState = userConsent.OptInState;
            }

            // Store
            lock (this)
            {
                _optInRequired = optInRequired;
                _optInState = optInState;
                // Clearing the flag under the same lock releases the wait in updateForm. Only a poll
                // that began after the flag was set clears it, so a poll already under way when
                // Request set it does not release the wait with the old state.
                if (dirty) _dirty = false;
            }
        }

        /// <summary>
        /// Kills the update thread when this window closes.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void UserConsentRequestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_pollingThread != null)
            {
                // The interrupt wakes the thread out of Sleep, and pollState swallows the
                // exception and returns. Setting the field to null makes later updateForm calls
                // query directly instead of waiting on _dirty.
                _pollingThread.Interrupt();
                _pollingThread = null;
            }
            if (_refreshTimer.Enabled)
            {
                // Stopping the timer ensures no tick runs against a closed form.
                _refreshTimer.Stop();
            }
        }

        /// <summary>
        /// Takes a client state and comes up with a human-readable description.
        /// </summary>
        /// <param name="state">Code describing the state.</param>
        /// <returns>Human-readable description.</returns>
        private static string lookupStateString(AmtUserConsent.OptInStates? state)
        {
            // A null or unlisted state yields an empty string.
            string s = String.Empty;
            if (state.HasValue)
            {
                switch (state.GetValueOrDefault())
                {
                    case ManageabilityStack.AmtUserConsent.OptInStates.No_Opt_In_Session_Active:
                        s = "Press \"Request\" to begin.";
                        break;
                    case ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Requested:
                        s = "Requesting.";
                        break;
                    case ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Waiting:
                        s = "A code is now displayed on the user's system.\nEnter this code below.";
                        break;
                    case ManageabilityStack.AmtUserConsent.OptInStates.Opt_In_Session_Active:
                    case ManageabilityStack.AmtUserConsent.OptInStates.KVM_Opt_In_Session_Active:
                        s = "Request granted.";
                        break;
                    default:
                        break;
                }
            }
            return s;
        }
    }
}

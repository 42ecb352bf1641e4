using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// This class is the "Terminal Properties" form.
    /// </summary>
    public partial class TerminalPropertiesForm : Form
    {
        private AmtSystem computer;

        /// <summary>
        /// the constructor method of the class
        /// </summary>
        /// <param name="computer">AMT system</param>
        public TerminalPropertiesForm(AmtSystem computer)
        {
            // The constructor stores the system before InitializeComponent and again after it;
            // both assignments hold the same reference.
            this.computer = computer;

            InitializeComponent();

            this.computer = computer;

            // The handler is only attached for a non-null system, and FormClosing detaches it
            // under the same check.
            if (computer != null)
            {
                //Add event listener for state changed.
                computer.OnStateChanged += new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
            }
        }

        /// <summary>
        /// The event handler for state changed, we need close the form if it's disconnected
        /// </summary>
        /// <param name="computer">AMT system</param>
        private void SystemStateChangedHandler(AmtSystem computer)
        {
            try 
            {
                // State changes may be raised off the UI thread, so the real work is marshalled
                // through Invoke, which blocks until the form has handled it.
                this.Invoke( new AmtSystem.ObjectStateHandler( SystemStateChangedHandlerEx ), new object[] { computer} );
            }
            catch( Exception ) 
            { 
                //invoke during destroy will throw
            }
        }

        /// <summary>
        /// The implementation of state changed event handler
        /// </summary>
        /// <param name="computer">AMT system</param>
        private void SystemStateChangedHandlerEx(AmtSystem computer)
        {
            // Close the terminal form if desktop is disconnected.
            if (computer.State != AmtSystemObjState.ConnectedOk)
                Close();
        }

        /// <summary>
        /// UI load event handler
        /// </summary>
        /// <param name="sender">UI instance</param>
        /// <param name="e">Event data instance</param>
        private void TerminalPropertiesForm_Load(object sender, EventArgs e)
        {
            // Combo item 0 stands for "return sends LF" and item 1 for the other mode; Load and OK
            // must agree on this order.
            lockKeyboardCheckBox.Checked = Properties.Settings.Default.LockLocalKeyboard;

            if (Properties.Settings.Default.TerminalReturnSendLF)
            {
                this.returnKeyComboBox.SelectedIndex = 0;
            }
            else
            {
                this.returnKeyComboBox.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// The event handler for OK button
        /// </summary>
        /// <param name="sender">UI instance</param>
        /// <param name="e">Event data</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.LockLocalKeyboard = lockKeyboardCheckBox.Checked;
            // Any selection other than item 0 stores false.
            Properties.Settings.Default.TerminalReturnSendLF = returnKeyComboBox.SelectedIndex == 0;
            // Save persists the settings before the dialog closes, so a cancelled dialog leaves
            // them untouched.
            Properties.Settings.Default.Save();

            // The OK button has no DialogResult of its own, so it is set here, after saving, to
            // close the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The event handler for Form closing event
        /// </summary>
        /// <param name="sender">UI instance</param>
        /// <param name="e">Event data</param>
        private void TerminalPropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate instance still removes the handler, because delegates compare equal
            // when their target and method match.
            if (computer != null)
            {
                //Remove event listener for state changed.
                computer.OnStateChanged -= new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
            }
        }
    }
}
